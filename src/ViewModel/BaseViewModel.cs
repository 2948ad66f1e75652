using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;


namespace IxteRia.ViewModel
{

  /// <summary>
  /// Base for objects that report property changes by name.
  /// </summary>
  public abstract class ObservableObject : INotifyPropertyChanged
  {
    protected ObservableObject()
    {
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual bool ThrowOnInvalidPropertyName { get; private set; }


    /// <summary>
    /// Raises the PropertyChaged event if needed.
    /// </summary>
    /// <param name="propertyName">The name of the property that changed.</param>
    protected void RaisePropertyChanged(string propertyName)
    {
      // The handler is copied to a local so that an unsubscribe between the null check and the
      // call cannot leave a null delegate to invoke.
      var handler = PropertyChanged;
      if (handler != null)
      {
        var e = new PropertyChangedEventArgs(propertyName);
        handler(this, e);
      }
    }


    /// <summary>
    /// Warns the developer if this object does not have
    /// a public property with the specified name.
    /// </summary>
    [Conditional("DEBUG")]
    [DebuggerStepThrough]
    public void VerifyPropertyName(string propertyName)
    {
      // Verify that the property name matches a real,  
      // public, instance property on this object.
      if (string.IsNullOrEmpty(propertyName))
        return;

      // Null or empty names pass, since an empty name signals that all properties changed. Because
      // of the Conditional attribute, calls to this method exist only in DEBUG builds.
      if (TypeDescriptor.GetProperties(this)[propertyName] == null)     
      {
        string msg = "Invalid property name: " + propertyName;

        // ThrowOnInvalidPropertyName is false unless a subclass overrides it, so by default a bad
        // name triggers a debug assertion rather than an exception.
        if (this.ThrowOnInvalidPropertyName)
          throw new ArgumentException(msg);
        else
          Debug.Fail(msg);
      }
    }
  }


  /// <summary>
  /// Base of the view models: keeps the controller and the data shown, and closes or activates its
  /// view through the IView handlers joined in the constructor.
  /// </summary>
  public abstract class BaseViewModel : ObservableObject
  {
    public event ViewModelClosingEventHandler ViewModelClosing;
    public event ViewModelActivatingEventHandler ViewModelActivating;

    protected BaseViewModel()
    {
    }

    protected BaseViewModel(IController controller, IView view)
    {
      Controller = controller;
      if (view != null)
      {
        view.DataContext = this;
        ViewModelClosing += view.ViewModelClosingHandler;
        ViewModelActivating += view.ViewModelActivatingHandler;
      }
    }

    public IController Controller { get; private set; }

    private readonly ObservableCollection<BaseViewModel> childViewModels = new ObservableCollection<BaseViewModel>();
    public ObservableCollection<BaseViewModel> ChildViewModels
    {
      get { return childViewModels; }
    }

    private BaseViewData viewData;
    public BaseViewData ViewData
    {
      get { return viewData; }
      set
      {
        if (value != viewData)
        {
          viewData = value;
          RaisePropertyChanged("ViewData");
        }
      }
    }

    public void CloseViewModel(bool? dialogResult)
    {
      var handler = ViewModelClosing;
      if (handler != null)
        handler(dialogResult);
    }

    public void ActivateViewModel()
    {
      var handler = ViewModelActivating;
      if (handler != null)
        handler();
    }
  }


  /// <summary>
  /// The parameter is cast to T in both CanExecute and Execute, so it must be a T. A null parameter
  /// with a value-type T throws.
  /// </summary>
  public class RelayCommand<T> : ICommand
  {
    readonly Action<T> _execute = null;
    readonly Predicate<T> _canExecute = null;

    /// <summary>
    /// Creates a new command that can always execute.
    /// </summary>
    /// <param name="execute">The execution logic.</param>
    public RelayCommand(Action<T> execute)
      : this(execute, null)
    {
    }

    /// <summary>
    /// Creates a new command.
    /// </summary>
    /// <param name="execute">The execution logic.</param>
    /// <param name="canExecute">The execution status logic.</param>
    public RelayCommand(Action<T> execute, Predicate<T> canExecute)
    {
      if (execute == null)
        throw new ArgumentNullException("execute");

      _execute = execute;
      _canExecute = canExecute;
    }

    [DebuggerStepThrough]
    public bool CanExecute(object parameter)
    {
      return _canExecute == null ? true : _canExecute((T)parameter);
    }

    // System.Windows.Input.CommandManager.RequerySuggested event to hook up 
    // our RelayCommand's CanExecuteChanged event. This 'trick' will cause 
    // WPF's command infrastructure automatically determine if our RelayCommand can execute.
    public event EventHandler CanExecuteChanged
    {
      // Without a predicate the command is always executable, so no handler is hooked to
      // RequerySuggested at all.
      add { if (_canExecute != null) CommandManager.RequerySuggested += value; }
      remove { if (_canExecute != null) CommandManager.RequerySuggested -= value; }
    }

    public void Execute(object parameter)
    {
      _execute((T)parameter);
    }
  }

  /// <summary>
  /// Parameterless variant: the command parameter is ignored.
  /// </summary>
  public class RelayCommand : ICommand
  {
    readonly Action _execute = null;
    readonly Func<bool> _canExecute = null;

    /// <summary>
    /// Creates a new command that can always execute.
    /// </summary>
    /// <param name="execute">The execution logic.</param>
    public RelayCommand(Action execute)
      : this(execute, null)
    {
    }

    /// <summary>
    /// Creates a new command.
    /// </summary>
    /// <param name="execute">The execution logic.</param>
    /// <param name="canExecute">The execution status logic.</param>
    public RelayCommand(Action execute, Func<bool> canExecute)
    {
      if (execute == null)
        throw new ArgumentNullException("execute");

      _execute = execute;
      _canExecute = canExecute;
    }

    [DebuggerStepThrough]
    public bool CanExecute(object parameter)
    {
      return _canExecute == null ? true : _canExecute();
    }

    // System.Windows.Input.CommandManager.RequerySuggested event to hook up 
    // our RelayCommand's CanExecuteChanged event. This 'trick' will cause 
    // WPF's command infrastructure automatically determine if our RelayCommand can execute.
    public event EventHandler CanExecuteChanged
    {
      add { if (_canExecute != null) CommandManager.RequerySuggested += value; }
      remove { if (_canExecute != null) CommandManager.RequerySuggested -= value; }
    }

    public void Execute(object parameter)
    {
      _execute();
    }
  }
}
