/*
 * Loads its XAML layout; BaseView supplies the window it appears in.
 */
namespace IxteRia.View
{
    public partial class DlgOkView : BaseView
    {
        public DlgOkView()
        {
            InitializeComponent();
        }
    }
}
