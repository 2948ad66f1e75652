/*
 * Backs a dialog that sends the PIT rows given at construction either to the e-Deklaracje gateway
 * or to a test gateway, chosen by two bound flags. OK asks for confirmation through InfoDlg, calls
 * the matching controller send method, broadcasts MSG_PIT_SIG_WYSLANO with its return code, then
 * closes the view with true. Anuluj shows a notice and closes with false.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Messengers;
using IxteRia.Utils;

namespace IxteRia.ViewModel
{
	internal class PitWyborMFViewModel : BaseViewModel
	{
        /// <summary>
        /// Casts the base Controller on each access, so it relies on an IPitController having been
        /// passed in.
        /// </summary>
        private IPitController PitController
        {
            get { return (IPitController)Controller; }
        }

        private PitSelectionViewData _psvd = null;
        private bool _wyborEdek = false;
        /// <summary>
        /// The test gateway is chosen by default, so pressing OK without changing anything takes
        /// the test branch.
        /// </summary>
        private bool _wyborTest = true;

        public bool WyborEdek
        {
            get { return _wyborEdek; }
            // These setters raise change notifications even when the value is unchanged.
            set { _wyborEdek = value; RaisePropertyChanged("WyborEdek"); }
        }
        public bool WyborTest
        {
            get { return _wyborTest; }
            set { _wyborTest = value; RaisePropertyChanged("WyborTest"); }
        }
        protected PitWyborMFViewModel()
            : base()
		{
		}
		
		public PitWyborMFViewModel(IPitController controller)
            : this(controller, null, null)
		{
		}

        public PitWyborMFViewModel(IPitController controller, IView view, PitSelectionViewData listaPits)
            : base(controller, view)
        {
            _psvd = listaPits;
        }


        /// <summary>
        /// This method is called when a message of type HandlePitSelectedForEditMessage is recieved.
        /// </summary>
        /// <param name="message"></param>
        private void HandlePitSelectedForEditMessage(Message message)
        {
            PitListItemViewData pitData = message.Payload as PitListItemViewData;
            // A payload of another type becomes null through as and is ignored. On an id match the
            // message is marked complete and this view model is reactivated.
            if (pitData != null && pitData.PitId == ((PitEditViewData)ViewData).PitId)
            {
                message.HandledStatus = MessageHandledStatus.HandledCompleted;
                ActivateViewModel();
            }
        }

		#region Commands

		private RelayCommand anulujCommand;
		public ICommand AnulujCommand
		{
			get
			{
				return anulujCommand ??
					(anulujCommand = new RelayCommand(() =>
					{
						ObeyAnulujCommand();
					},
					() =>
					{
						return CanObeyAnulujCommand();
					}));
			}
		}

		private bool CanObeyAnulujCommand()
		{
			return true;
		}
		
		private void ObeyAnulujCommand()
		{
            PitController.InfoDlg("Rezygnacja z wysyłania", false, null);
            this.CloseViewModel(false);
		}


        #endregion //Commands


		#region Commands

		private RelayCommand okCommand;
		public ICommand OkCommand
		{
			get
			{
				return okCommand ??
					(okCommand = new RelayCommand(() =>
					{
						ObeyOkCommand();
					},
					() =>
					{
						return CanObeyOkCommand();
					}));
			}
		}

		private bool CanObeyOkCommand()
		{
			return true;
		}
		
		private void ObeyOkCommand()
		{
            int rc = 0;

            // Each branch needs exactly one flag set. With both flags true or both false nothing
            // is sent, yet the view still closes with true below.
            if (this.WyborEdek == true && this.WyborTest == false)
            {
                var result = PitController.InfoDlg("Nastąpi wysyłka do bramki systemu e-Deklaracje.", true, null);
                if (result == true)
                {
                    rc = PitController.WyslijPityBramkaMF(this._psvd.Pits);
                    PitController.Messenger.NotifyColleagues(MessageTypes.MSG_PIT_SIG_WYSLANO, rc);
                }
            }
            if (this.WyborTest == true && this.WyborEdek == false)
            {
                var result = PitController.InfoDlg("Nastąpi wysyłka do bramki testowej.\nTO NIE JEST ZŁOŻENIE DEKLARACJI", true, null);
                if (result == true)
                {
                    rc = PitController.WyslijPityBramkaT(this._psvd.Pits);
                    PitController.Messenger.NotifyColleagues(MessageTypes.MSG_PIT_SIG_WYSLANO, rc);
                }
            }

            // Runs on every path, including when the user declines the confirmation.
            this.CloseViewModel(true);
		}


		#endregion //Commands
	}
}
