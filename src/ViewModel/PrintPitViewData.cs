/*
 * Wraps the rows shown for printing. Assigning a new collection raises PrintPits only when it is a
 * different instance, since the check compares references.
 */
using System.Collections.ObjectModel;

namespace IxteRia.ViewModel
{
	public class PrintPitViewData : BaseViewData
	{
        private ObservableCollection<PrintPitListItemViewData> printPits;
        public ObservableCollection<PrintPitListItemViewData> PrintPits
        {
            get { return printPits; }
            set
            {
                if (value != printPits)
                {
                    printPits = value;
                    RaisePropertyChanged("PrintPits");
                }
            }
        }

    }
}
