/*
 * Only loads its XAML markup; BaseView handles showing and closing it.
 */
namespace IxteRia.View
{
    public partial class PitWyborMFView : BaseView
    {
        public PitWyborMFView()
        {
            InitializeComponent();
        }
    }
}
