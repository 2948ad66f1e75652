using System.Windows;
using System.Windows.Controls;
using IxteRia.ViewModel;

namespace IxteRia.View
{
    /// <summary>
    /// Base of all views. The view is shown inside a window of its own, which its view model
    /// closes or activates through IView. A view that sets Width and Height gets a resizable
    /// window of that size; otherwise the window fits the view.
    /// </summary>
    public class BaseView : UserControl, IView
    {
        private Window window;
        private bool dialog;

        public void ShowInWindow(bool modal, string title)
        {
            window = new Window { Title = title, Content = this, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            if (double.IsNaN(Width))
            {
                window.SizeToContent = SizeToContent.WidthAndHeight;
            }
            else
            {
                window.Width = Width;
                window.Height = Height;
                Width = Height = double.NaN;
            }
            dialog = modal;
            if (modal)
                window.ShowDialog();
            else
                window.Show();
        }

        public bool? ShowInWindowDlg(string title)
        {
            ShowInWindow(true, title);
            return window.DialogResult;
        }

        /// <summary>
        /// A dialog is closed by setting its DialogResult, so ShowInWindowDlg returns the result.
        /// </summary>
        public void ViewModelClosingHandler(bool? dialogResult)
        {
            if (dialog && dialogResult != null)
                window.DialogResult = dialogResult;
            else
                window.Close();
        }

        public void ViewModelActivatingHandler()
        {
            window.Activate();
        }
    }
}
