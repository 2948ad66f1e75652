/*
 * Backs a simple message dialog. It holds the text to show and whether the Anuluj button is
 * visible. Its two commands close the view through CloseViewModel, passing true for Ok and false
 * for Anuluj as the dialog result. The IView given to the constructor receives that result through
 * the closing handler that BaseViewModel wires up.
 */
using IxteRia.ViewModel;

namespace IxteRia.ViewModel
{
  class DlgOkViewModel : BaseViewModel
  {
    #region Properties
    IPitController PitController { get { return (IPitController)Controller; } }

    private bool showButtonAnuluj;
    public bool ShowButtonAnuluj
    {
      get
      {
        return showButtonAnuluj;
      }
      set
      {
        if (value != showButtonAnuluj)
        {
          showButtonAnuluj = value;
          RaisePropertyChanged("ShowButtonAnuluj");
        }
      }
    }

    private string tekst;
    public string Tekst
    {
      get
      {
        return tekst;
      }
      set
      {
        if (value != tekst)
        {
          tekst = value;
          RaisePropertyChanged("Tekst");
        }
      }
    }
    #endregion

    #region Commands

    private RelayCommand _AnulujCommand;
    public System.Windows.Input.ICommand AnulujCommand
    {
      get
      {
        // Built on first read and then cached, so every binding gets the same command instance.
        return _AnulujCommand
          ?? (_AnulujCommand =
            new RelayCommand(() => ObeyAnulujCommand(), () => CanObeyAnulujCommand())
          );
      }
    }

    private bool CanObeyAnulujCommand()
    {
      return true;
    }

    private void ObeyAnulujCommand()
    {
      this.CloseViewModel(false);
    }


    private RelayCommand _OkCommand;
    public System.Windows.Input.ICommand OkCommand
    {
      get
      {
        return _OkCommand
    ?? (_OkCommand =
    new RelayCommand(() => ObeyOkCommand(), () => CanObeyOkCommand())
    );
      }
    }

    private bool CanObeyOkCommand()
    {
      return true;
    }

    private void ObeyOkCommand()
    {
      this.CloseViewModel(true);
    }

    #endregion


    #region Constructors

    /// <summary>
    /// Sets the backing fields rather than the properties, so no PropertyChanged is raised while
    /// the view is being bound.
    /// </summary>
    public DlgOkViewModel(IPitController controller, IView view, string def_tekst = "", bool buttonAnuluj = false) : base(controller, view)
    {
      tekst = def_tekst;
      showButtonAnuluj = buttonAnuluj;
    }

    #endregion

  }
}
