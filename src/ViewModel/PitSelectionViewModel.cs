/*
 * Drives the main PIT list. It loads a PitSelectionViewData from the controller using three filter
 * strings. It reloads that data whenever a filter property changes or the controller's messenger
 * reports that PITs were saved, deleted, added, marked, signed, sent or checked. Row selection and
 * the many toolbar commands are thin checks over the loaded Pits list that forward to
 * IPitController methods. Most actions first require at least one marked row with a given trimmed
 * StatusLokalny and otherwise show an InfoDlg prompt.
 */
using System;
using System.Linq;
using Messengers;

namespace IxteRia.ViewModel
{
  public class PitSelectionViewModel : BaseViewModel
  {
    #region Properties
    /// <summary>
    /// Casts the base Controller on each read; the public constructors only accept an
    /// IPitController, so the cast holds for instances built through them.
    /// </summary>
    IPitController PitController { get { return (IPitController)Controller; } }
    
    private PitListItemViewData selectedItem;
    public PitListItemViewData SelectedItem {
      get
      {
        return selectedItem;
      }
      set
      {
        // Every assignment of a row flips its Zaznaczony mark and then asks the controller to open
        // the row for editing. The flip comes first, so the controller already sees the new mark.
        // Null, when the grid clears its selection, only clears SelectedItem.
        if (value != null)
          value.Zaznaczony = !value.Zaznaczony;

        // Called for null as well, so the controller also receives null when the selection is
        // cleared.
        PitController.PitSelectedForEdit(value, this);
        // There is no equality check, so reassigning the same row flips its mark again and raises
        // PropertyChanged every time.
        selectedItem = value;
        RaisePropertyChanged("SelectedItem");
      }
     }

    private string formularzFilter;
    public string FormularzFilter
    {
      get
      {
        return formularzFilter;
      }
      set
      {
        // Uses string equality, so assigning the same text raises nothing and triggers no reload
        // through filter_PropertyChanged.
        if(value != formularzFilter)
        {
          formularzFilter = value;
          RaisePropertyChanged("FormularzFilter");
        }
      }
    }

    private string rokFilter;
    public string RokFilter
    {
      get
      {
        return rokFilter;
      }
      set
      {
        if(value != rokFilter)
        {
          rokFilter = value;
          RaisePropertyChanged("RokFilter");
        }
      }
    }

    private string stanFilter;
    public string StanFilter
    {
      get
      {
        return stanFilter;
      }
      set
      {
        if (value != stanFilter)
        {
          stanFilter = value;
          RaisePropertyChanged("StanFilter");
        }
      }
    }

    /// <summary> handles ComboBox Filter change event </summary>
    private void filter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // do this only for the filter properties
      if (e.PropertyName.CompareTo("FormularzFilter") == 0) {
        // Each filter change reloads the whole list once. Other property names, including ViewData
        // and SelectedItem, fall through without a reload, which keeps the ViewData assignment
        // made by RefreshList from looping back here.
        RefreshList ();
      }
      if (e.PropertyName.CompareTo("StanFilter") == 0) {
        RefreshList(); 
      }
      if (e.PropertyName.CompareTo("RokFilter") == 0) {
        RefreshList(); 
      }
    }

    #endregion

    #region Commands
    private RelayCommand userExitCommand;
    public System.Windows.Input.ICommand UserExitCommand
    {
      get
      {
        // Built with no canExecute, so the button is always enabled and CanExecuteChanged never
        // subscribes to RequerySuggested.
        return userExitCommand
          ?? (userExitCommand =
          new RelayCommand
            (
            () => ObeyUserExitCommand()
            )
          );
      }
    }

    private RelayCommand userSelectedItemCommand;
    public System.Windows.Input.ICommand UserSelectedItemCommand
    {
      get
      {
        return userSelectedItemCommand
          ?? (userSelectedItemCommand =
          new RelayCommand( () => ObeyUserSelectedItemCommand() )
          );
      }
    }

      private RelayCommand userDeleteItemCommand;
      public System.Windows.Input.ICommand UserDeleteItemCommand
      {
          get
          {
              return userDeleteItemCommand
                ?? (userDeleteItemCommand =
                  new RelayCommand(() => ObeyUserDeleteItemCommand()) 
                  );
          }
      }

    private RelayCommand userDeleteErrCommand;
    public System.Windows.Input.ICommand UserDeleteErrCommand
    {
      get
      {
        return userDeleteErrCommand
          ?? (userDeleteErrCommand =
            new RelayCommand(() => ObeyUserDeleteErrCommand())
          );
      }
    }

    private RelayCommand userDeleteArchCommand;
    public System.Windows.Input.ICommand UserDeleteArchCommand
    {
      get
      {
        return userDeleteArchCommand
          ?? (userDeleteArchCommand =
          new RelayCommand(() => ObeyUserDeleteArchCommand())
          );
      }
    }

    private RelayCommand userDeleteTestCommand;
    public System.Windows.Input.ICommand UserDeleteTestCommand
    {
      get
      {
        return userDeleteTestCommand
          ?? (userDeleteTestCommand =
          new RelayCommand(() => ObeyUserDeleteTestCommand())
          );
      }
    }

    private RelayCommand userSelectXmlCommand;
      public System.Windows.Input.ICommand UserSelectXmlCommand
      {
          get
          {
              return userSelectXmlCommand
                ?? (userSelectXmlCommand =
                  new RelayCommand(() => ObeyUserSelectXmlCommand()) 
                  );
          }
      }

      private RelayCommand userSendPodpisaneCommand;
      public System.Windows.Input.ICommand UserSendPodpisaneCommand
      {
          get
          {
              return userSendPodpisaneCommand
                ?? (userSendPodpisaneCommand =
                  new RelayCommand(() => ObeyUserSendPodpisaneCommand()) 
                  );
          }
      }

    private RelayCommand userSprPrzetwarzaniaCommand;
    public System.Windows.Input.ICommand UserSprPrzetwarzaniaCommand
    {
      get
      {
        return userSprPrzetwarzaniaCommand
          ?? (userSprPrzetwarzaniaCommand =
            new RelayCommand(() => ObeyUserSprPrzetwarzaniaCommand()) 
            );
      }
    }

    private RelayCommand userPodpiszCommand;
    public System.Windows.Input.ICommand UserPodpiszCommand
    {
      get
      {
        return userPodpiszCommand
          ?? (userPodpiszCommand =
            new RelayCommand(() => ObeyUserPodpiszCommand()) 
            );
      }
    }

    private RelayCommand userSelectAllCommand;
    public System.Windows.Input.ICommand UserSelectAllCommand
    {
      get
      {
        return userSelectAllCommand
          ?? (userSelectAllCommand =
            new RelayCommand(() => ObeyUserSelectAllCommand())
            );
      }
    }

    private RelayCommand userDeSelectAllCommand;
    public System.Windows.Input.ICommand UserDeSelectAllCommand
    {
      get
      {
        return userDeSelectAllCommand
          ?? (userDeSelectAllCommand =
            new RelayCommand(() => ObeyUserDeSelectAllCommand())
            );
      }
    }

      private RelayCommand userPobierzUPOCommand;
      public System.Windows.Input.ICommand UserPobierzUPOCommand
      {
          get
          {
              return userPobierzUPOCommand
                ?? (userPobierzUPOCommand =
                  new RelayCommand(() => ObeyUserPobierzUPOCommand())
                  );
          }
      }

      private RelayCommand userDrukujUPOCommand;
      public System.Windows.Input.ICommand UserDrukujUPOCommand
      {
          get
          {
              return userDrukujUPOCommand
                ?? (userDrukujUPOCommand =
                  new RelayCommand(() => ObeyUserDrukujUPOCommand())
                  );
          }
      }

    private RelayCommand userDrukujWykazCommand;
    public System.Windows.Input.ICommand UserDrukujWykazCommand
    {
      get
      {
        return userDrukujWykazCommand
          ?? (userDrukujWykazCommand =
            new RelayCommand(() => ObeyUserDrukujWykazCommand())
            );
      }
    }

      private RelayCommand userArchiwizujCommand;
      public System.Windows.Input.ICommand UserArchiwizujCommand
      {
          get
          {
              return userArchiwizujCommand
                ?? (userArchiwizujCommand =
                  new RelayCommand(() => ObeyUserArchiwizujCommand()) 
                  );
          }
      }

      private RelayCommand userOProgramieCommand;
      public System.Windows.Input.ICommand UserOProgramieCommand
      {
          get
          {
              return userOProgramieCommand
                ?? (userOProgramieCommand =
                  new RelayCommand(() => ObeyUserOProgramieCommand()) 
                  );
          }
      }

    private RelayCommand userExportCommand;
    public System.Windows.Input.ICommand UserExportCommand
    {
      get
      {
        return userExportCommand
          ?? (userExportCommand =
          new RelayCommand(() => ObeyUserExportCommand())
          );
      }
    }

    private RelayCommand userImportCommand;
    public System.Windows.Input.ICommand UserImportCommand
    {
      get
      {
        return userImportCommand
          ?? (userImportCommand =
          new RelayCommand(() => ObeyUserImportCommand())
          );
      }
    }

      private void ObeyUserOProgramieCommand()
      {
          // Passed as-is to the controller's OProgramie; the leading spaces and line breaks are
          // part of the displayed text.
          string msg = "                                                    IxteRia v. 1.4.3\n Program jest przeznaczony wyłącznie do współpracy z systemem Ft-Płace7.\n Przykładowa Firma Sp. z o.o. nie ponosi żadnej odpowiedzialności za ewentualne\n problemy powstałe na skutek użycia programu niezgodnie z przeznaczeniem.\n";

          PitController.OProgramie(msg);
      }
       /// <summary>
       /// Shuts down the whole WPF application at once instead of closing only this view through
       /// CloseViewModel.
       /// </summary>
       private void ObeyUserExitCommand()
    {
      // Kill this app with a lethal shutdown :)
      System.Windows.Application.Current.Shutdown();
    }

    private void ObeyUserSelectedItemCommand()
    {
        // Unlike the SelectedItem setter, this sends the edit request again without flipping the
        // mark, then opens the row for editing.
        PitController.PitSelectedForEdit(this.SelectedItem, this);
        // The null check guards only EditPit; PitSelectedForEdit above has already been called
        // even when nothing is selected.
        if (this.SelectedItem != null)
            PitController.EditPit(this.SelectedItem.PitId, this);
    }

    private void ObeyUserDeleteItemCommand()
    {
        // Pits.Count counts every loaded row, not only marked ones, so the prompt appears only
        // when the filtered list is empty. The whole list and the code character go to UsunPity.
        if (((PitSelectionViewData)ViewData).Pits.Count > 0)
            PitController.UsunPity(((PitSelectionViewData)ViewData).Pits, 'Z');
        else
            PitController.InfoDlg("Proszę zaznaczyć deklaracje.");
    }

    private void ObeyUserDeleteErrCommand()
    {
      // Unlike the item delete, an empty list here does nothing and shows no prompt; the two
      // delete commands below follow the same pattern with their own code character.
      if (((PitSelectionViewData)ViewData).Pits.Count > 0)
      {
        PitController.UsunPity(((PitSelectionViewData)ViewData).Pits, 'E');
      }
    }

    private void ObeyUserDeleteArchCommand()
    {
      if (((PitSelectionViewData)ViewData).Pits.Count > 0)
        PitController.UsunPity(((PitSelectionViewData)ViewData).Pits, 'A');
    }

    private void ObeyUserDeleteTestCommand()
    {
      if (((PitSelectionViewData)ViewData).Pits.Count > 0)
        PitController.UsunPity(((PitSelectionViewData)ViewData).Pits, 'T');
    }

    /// <summary>
    /// No precondition: adding runs even when the list is empty.
    /// </summary>
    private void ObeyUserSelectXmlCommand()
    {
        PitController.DodajPity();
    }

    private void ObeyUserSendPodpisaneCommand()
      {
          // Counts marked rows whose trimmed StatusLokalny is exactly "PODPISANY". A marked
          // "PODPISANY " row passes because of the Trim, while a marked "NIEPODPISANY" row does
          // not. Sending receives the whole ViewData and this model, not only the matching rows.
          if (((PitSelectionViewData)ViewData).Pits.Where(p => p.Zaznaczony == true && "PODPISANY" == p.StatusLokalny.Trim()).Count() > 0)
              PitController.WyslijPity((PitSelectionViewData)ViewData, this);
          else
              PitController.InfoDlg("Proszę zaznaczyć podpisane deklaracje.");

      }

    private void ObeyUserSprPrzetwarzaniaCommand()
    {
      // Requires a marked row with status "WYSŁANY", yet passes the whole Pits list to
      // SprPityBramkaT, so choosing which rows to check is left to the controller.
      if (((PitSelectionViewData)ViewData).Pits.Where(p => p.Zaznaczony == true && "WYSŁANY" == p.StatusLokalny.Trim()).Count() > 0)
        PitController.SprPityBramkaT(((PitSelectionViewData)ViewData).Pits);
      else
        PitController.InfoDlg("Proszę zaznaczyć wysłane deklaracje.");
    }

    private void ObeyUserPobierzUPOCommand()
    {
      // Calls the same SprPityBramkaT as the check above, but only requires a non-empty list
      // rather than a marked "WYSŁANY" row.
      if (((PitSelectionViewData)ViewData).Pits.Count > 0)
      {
        PitController.SprPityBramkaT(((PitSelectionViewData)ViewData).Pits);
      }
      else
          PitController.InfoDlg("Proszę zaznaczyć deklaracje.");
    }


    private void ObeyUserPodpiszCommand()
      {
          // Signing here and exporting below share the same gate: at least one marked row in
          // "NIEPODPISANY" state.
          if (((PitSelectionViewData)ViewData).Pits.Where(p => p.Zaznaczony == true && "NIEPODPISANY" == p.StatusLokalny.Trim()).Count() > 0)
              PitController.PodpiszPity(((PitSelectionViewData)ViewData).Pits);
          else
              PitController.InfoDlg("Proszę zaznaczyć niepodpisane deklaracje.");
      }

    private void ObeyUserExportCommand()
    {
      if (((PitSelectionViewData)ViewData).Pits.Where(p => p.Zaznaczony == true && "NIEPODPISANY" == p.StatusLokalny.Trim()).Count() > 0)
        PitController.EksportujPity(((PitSelectionViewData)ViewData).Pits);
      else
        PitController.InfoDlg("Proszę zaznaczyć niepodpisane deklaracje.");
    }

    private void ObeyUserImportCommand()
    {
      PitController.ImportujPity();
    }

    private void ObeyUserSelectAllCommand()
    {
      // Marking is done by the controller with the current filter values rather than by flipping
      // Zaznaczony here; the constructor registers RefreshList for the marked-all and unmarked-all
      // messages.
      if (((PitSelectionViewData)ViewData).Pits.Count > 0)
        PitController.ZaznaczWszystkie(true, FormularzFilter, RokFilter, StanFilter);
    }

    private void ObeyUserDeSelectAllCommand()
    {
      if (((PitSelectionViewData)ViewData).Pits.Count > 0)
        PitController.ZaznaczWszystkie(false, FormularzFilter, RokFilter, StanFilter);
    }

      private void ObeyUserDrukujUPOCommand()
      {
          // Printing UPO and printing the summary both need a marked row in "ARCHIWUM" state,
          // while archiving below needs one in "UPO" state.
          if (((PitSelectionViewData)ViewData).Pits.Where(p => p.Zaznaczony == true && "ARCHIWUM" == p.StatusLokalny.Trim()).Count() > 0)
              PitController.DrukujUPO(((PitSelectionViewData)ViewData).Pits);
          else
              PitController.InfoDlg("Proszę zaznaczyć zarchiwizowane deklaracje.");
      }

    private void ObeyUserDrukujWykazCommand()
    {
      if (((PitSelectionViewData)ViewData).Pits.Where(p => p.Zaznaczony == true && "ARCHIWUM" == p.StatusLokalny.Trim()).Count() > 0)
        PitController.DrukujZbiorcze(((PitSelectionViewData)ViewData).Pits);
      else
        PitController.InfoDlg("Proszę zaznaczyć zarchiwizowane deklaracje.");
    }

      private void ObeyUserArchiwizujCommand()
      {
          if (((PitSelectionViewData)ViewData).Pits.Where(p => p.Zaznaczony == true && "UPO" == p.StatusLokalny.Trim()).Count() > 0)
              PitController.Archiwizuj(((PitSelectionViewData)ViewData).Pits);
          else
              PitController.InfoDlg("Proszę zaznaczyć deklaracje dla których pobrano UPO.");
      }

    #endregion


    #region Constructors

    // simply hide constructor
    protected PitSelectionViewModel() { }


    /// <summary>
    /// Builds a model without a view and with an empty StanFilter, so no DataContext and no closing
    /// or activating handlers are wired.
    /// </summary>
    public PitSelectionViewModel(IPitController controller, string formularzFilter = "", string rokFilter = "")
      : this(controller, null, formularzFilter, rokFilter, "")
    {
    }

    /// <summary>
    /// Each registration ties a message type to a reload. The plain ones use RefreshList(Message),
    /// while the sent, signed and checked messages go to handlers that also report counts from the
    /// payload.
    /// </summary>
    public PitSelectionViewModel(IPitController controller, IView view, string formularzFilter = "", 
        string rokFilter = "", string stanFilter = "")
      : base(controller, view)
    {
      // register this VM with the PitController, to refresh the list
      // whenever the PITs change
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_SAVED, RefreshList);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_DELETED, RefreshList);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_XML_DODANO, RefreshList);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_SIG_WYSLANO, RefreshListWyslano);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_PODPISANO, RefreshListPodpisano);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_SIG_ZAZNACZONO_ALL, RefreshList);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_SIG_ODZNACZONO_ALL, RefreshList);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_USUNIETO, RefreshList);
      controller.Messenger.Register<Message>(
        MessageTypes.MSG_PIT_SIG_SPRAWDZONO, RefreshListSprawdzono);

      // These assignments run before filter_PropertyChanged is attached, so they raise
      // PropertyChanged without reloading; the single RefreshList at the end loads the first
      // ViewData with all three filters in place.
      FormularzFilter = formularzFilter;
      RokFilter = rokFilter;
      StanFilter = stanFilter;

      // used for providing interactivity for filter ComboBox controls
      this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(filter_PropertyChanged);

      RefreshList();
    }

    #endregion


    #region All-purpose message handling


    /// <summary>Refreshes the list after a message
    /// from the PitController</summary>
    private void RefreshList(Message message)
    {
      RefreshList();

      // Marks the message HandledContinue, whereas the edit model marks the message it claims
      // HandledCompleted.
      message.HandledStatus = MessageHandledStatus.HandledContinue;
    }

    private void RefreshList()
    {
      // Replaces ViewData with a new object from the controller; the setter raises PropertyChanged
      // only when the value differs, and the Pits checks in the commands read this object.
      ViewData = PitController.GetPitSelectionViewData (FormularzFilter, RokFilter, StanFilter);
    }

    private void RefreshListZaznaczono(Message message)
    {
        // Reads a boxed int count, reloads the list with the current filters, then passes the
        // count to the one-argument InfoDlg.
        int liczba = (int)message.Payload;
        ViewData = PitController.GetPitSelectionViewData(FormularzFilter, RokFilter, StanFilter);
        PitController.InfoDlg("Zaznaczono " + liczba);
    }

    private void RefreshListPodpisano(Message message)
    {
        // The payload must be a boxed int, or the unboxing cast throws before the list is
        // reloaded. The count goes to InfoDlg together with false and this model.
        int liczba = (int)message.Payload;
        ViewData = PitController.GetPitSelectionViewData(FormularzFilter, RokFilter, StanFilter);
        PitController.InfoDlg("Liczba podpisanych deklaracji : " + liczba, false, this);
    }

    private void RefreshListWyslano(Message message)
    {
      // Same pattern as the signed count: an int payload, a reload with the current filters, then
      // the count in a dialog.
      int liczba = (int)message.Payload;
      ViewData = PitController.GetPitSelectionViewData(FormularzFilter, RokFilter, StanFilter);
      PitController.InfoDlg("Liczba wysłanych deklaracji : " + liczba, false, this);
    }

    private void RefreshListSprawdzono(Message message)
    {
      string mess = (string)message.Payload;
      string przet = null, status = null, potwUpo = null;
      // The payload must be a comma-separated string of at least three fields, or the indexing
      // throws. For example, "5,3,1" yields status "5", przet "3" and potwUpo "1", shown as the
      // checked, UPO and error counts in that order.
      string[] mes = mess.Split(new char[] { ',' });
      status = mes[0]; przet = mes[1]; potwUpo = mes[2];
      ViewData = PitController.GetPitSelectionViewData(FormularzFilter, RokFilter, StanFilter);
      PitController.InfoDlg("Liczba sprawdzonych deklaracji : " + status +
          "\nLiczba pobranych UPO : " + przet + "\nLiczba błędnych deklaracji : " + potwUpo);
    }


    #endregion
  }
}
