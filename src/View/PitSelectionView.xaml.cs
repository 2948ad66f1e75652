/*
 * Builds the view from its XAML; BaseView shows it in a window.
 */
namespace IxteRia.View
{
    public partial class PitSelectionView : BaseView
    {
        public PitSelectionView()
        {
            InitializeComponent();
        }
    }
}
