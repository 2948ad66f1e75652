/*
 * Code-behind that only loads the XAML; windowing comes from BaseView.
 */
namespace IxteRia.View
{
    public partial class PitEditView : BaseView
    {
        public PitEditView()
        {
            InitializeComponent();
        }
    }
}
