/*
 * Backs the edit view of one PIT. Save casts the current ViewData to PitEditViewData, hands it to
 * the controller's UpdatePit and then closes the view with true. Cancelled closes it with false
 * without saving. The constructor subscribes to the controller's messenger, so when an edit
 * request arrives for the PIT this model already holds, the model claims the message and brings
 * its view forward.
 */
using Messengers;
using IxteRia.ViewModel;


namespace IxteRia.ViewModel
{
    public class PitEditViewModel : BaseViewModel
    {
        #region Properties
        IPitController PitController { get { return (IPitController)Controller; } }
        #endregion


        #region Commands

        private RelayCommand _cancelledCommand;
        public System.Windows.Input.ICommand CancelledCommand
        {
            get
            {
                return _cancelledCommand
                  ?? (_cancelledCommand =
                    new RelayCommand(() => ObeyCancelledCommand(), () => CanObeyCancelledCommand())
                  );
            }
        }

        private bool CanObeyCancelledCommand()
        {
            return true;
        }

        private void ObeyCancelledCommand()
        {
            this.CloseViewModel(false);
        }


        private RelayCommand _saveCommand;
        public System.Windows.Input.ICommand SaveCommand
        {
            get
            {
                return _saveCommand
          ?? (_saveCommand =
            new RelayCommand(() => ObeySaveCommand(), () => CanObeySaveCommand())
          );
            }
        }

        private bool CanObeySaveCommand()
        {
            return true;
        }

        /// <summary>
        /// If UpdatePit throws, CloseViewModel is not reached and the view stays open.
        /// </summary>
        private void ObeySaveCommand()
        {
            PitController.UpdatePit((PitEditViewData)ViewData);
            this.CloseViewModel(true);
        }
        #endregion


        #region Constructors

    // simply hide constructor
    protected PitEditViewModel() { }

    /// <summary>
    /// Passes a null view, so the base constructor sets no DataContext and wires no closing or
    /// activating handler; CloseViewModel and ActivateViewModel then do nothing.
    /// </summary>
    public PitEditViewModel(IPitController controller)
      : this(controller, null)
    {
    }

    public PitEditViewModel(IPitController controller, IView view)
      : base(controller, view)
    {
      // register this VM with the PitController, to handle message to edit Pit
      controller.Messenger.Register<Message>(MessageTypes.MSG_PIT_SELECTED_FOR_EDIT, HandlePitSelectedForEditMessage);
    }

        #endregion


        #region All-purpose message handling

        /// <summary>Handles the request to edit a PIT and activates
        /// this VM when it holds that PIT.
        /// </summary>
        private void HandlePitSelectedForEditMessage(Message message)
        {
            PitListItemViewData pitData = message.Payload as PitListItemViewData;

            // ViewData must already hold a PitEditViewData when this message arrives, because its
            // PitId is read for the comparison. A payload of any other type fails the as-cast and
            // is ignored.
            if (pitData != null && pitData.PitId == ((PitEditViewData)ViewData).PitId)
            {
                message.HandledStatus = MessageHandledStatus.HandledCompleted;

                // because this message was sent to all VMs,
                // we need to activate this VM explicitly
                ActivateViewModel();
            }
        }

        #endregion
    }
}
