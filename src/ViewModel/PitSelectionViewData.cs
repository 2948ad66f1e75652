/*
 * Wraps the PIT rows offered for sending. Replacing the collection raises Pits after a reference
 * comparison, while rows added or removed are reported by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;

namespace IxteRia.ViewModel
{
	public class PitSelectionViewData : BaseViewData
	{
        private ObservableCollection<PitListItemViewData> pits;
        public ObservableCollection<PitListItemViewData> Pits
		{
            get { return pits; }
			set
			{
                if (value != pits)
				{
                    pits = value;
                    RaisePropertyChanged("Pits");
				}
			}
		}
	}
}
