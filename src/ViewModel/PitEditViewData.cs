/*
 * Carries the PitId, Nazwa and Podatnik of one PIT for editing, as properties a WPF view can bind
 * to. PitWyborMFViewModel reads its PitId to match incoming list selections.
 */
using System;

namespace IxteRia.ViewModel
{
	public class PitEditViewData : BaseViewData
	{
        private int pitId;
        public int PitId
        {
            get { return pitId; }
            set
            {
                if (value != pitId)
                {
                    pitId = value;
                    RaisePropertyChanged("PitId");
                }
            }
        }

        private String nazwa;
		public String Nazwa
		{
			get { return nazwa; }
			set
			{
				// String's != compares text, so assigning an equal string held in another instance
				// raises no change notification.
				if (value != nazwa)
				{
					nazwa = value;
                    RaisePropertyChanged("Nazwa");
				}
			}
		}

        private String podatnik;
        public String Podatnik
		{
            get { return podatnik; }
			set
			{
                if (value != podatnik)
				{
                    podatnik = value;
                    RaisePropertyChanged("Podatnik");
				}
			}
		}
	}
}
