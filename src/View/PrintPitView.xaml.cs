using System.Windows.Controls;

namespace IxteRia.View
{
    /// <summary>
    /// Logika interakcji dla klasy PrintPitView.xaml
    /// </summary>
    public partial class PrintPitView : BaseView
    {
        public PrintPitView()
        {
            // Named elements such as PrintPitsGrid stay null until this call.
            InitializeComponent();
        }
    }
}
