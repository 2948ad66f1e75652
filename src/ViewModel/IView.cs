/*
 * Each delegate's signature matches one IView handler method, so a view's handler can subscribe
 * directly.
 */
namespace IxteRia.ViewModel
{
    public delegate void ViewModelClosingEventHandler(bool? dialogResult);
    public delegate void ViewModelActivatingEventHandler();
    
    public interface IView
    {
        void ViewModelClosingHandler(bool? dialogResult);
        void ViewModelActivatingHandler();
        object DataContext { get; set; }
    }
}
