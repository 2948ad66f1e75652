/*
 * Holds one row of the PIT list: its id, several text fields, three nullable timestamps and a bool
 * flag. Every setter stores a new value and raises a change notification through BaseViewData only
 * when the value differs, so assigning an equal value again raises nothing. PitSelectionViewData
 * collects these rows, and the send commands receive that collection.
 */
using System;

namespace IxteRia.ViewModel
{
	public class PitListItemViewData : BaseViewData
	{
        private int pitId;
        /// <summary>
        /// PitWyborMFViewModel compares this value with its PitEditViewData's PitId to decide
        /// whether a selected row is the one it shows.
        /// </summary>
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

        private String folder;
        public String Folder
        {
            get { return folder; }
            set
            {
                if (value != folder)
                {
                    folder = value;
                    RaisePropertyChanged("Folder");
                }
            }
        }

        private String nazwa;
		public String Nazwa
		{
			get { return nazwa; }
			set
			{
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

        private String statusLokalny;
        /// <summary>
        /// Statuses are held as free text, not enums, so any string, including null, is accepted
        /// without checks.
        /// </summary>
        public String StatusLokalny
        {
            get { return statusLokalny; }
            set
            {
                if (value != statusLokalny)
                {
                    statusLokalny = value;
                    RaisePropertyChanged("StatusLokalny");
                }
            }
        }

        private String statusWysylki;
        public String StatusWysylki
        {
            get { return statusWysylki; }
            set
            {
                if (value != statusWysylki)
                {
                    statusWysylki = value;
                    RaisePropertyChanged("StatusWysylki");
                }
            }
        }
        private String formularz;
        public String Formularz
        {
            get { return formularz; }
            set
            {
                if (value != formularz)
                {
                    formularz = value; 
                    RaisePropertyChanged("Formularz");
                }
            }
        }

        private String rok;

		/// <summary>
		/// Rok is kept as a string, so no numeric range is enforced here.
		/// </summary>
		public String Rok
		{
			get { return rok; }
			set
			{
				if (value != rok)
				{
					rok = value;
					RaisePropertyChanged("Rok");
				}
			}
        }
        private DateTime? dataXML;
        /// <summary>
        /// Lifted != on DateTime? treats two nulls as equal, so clearing an already empty date
        /// raises nothing. Null against a date, or two different dates, raises DataXML.
        /// </summary>
        public DateTime? DataXML
        {
            get { return dataXML; }
            set
            {
                if (value != dataXML)
                {
                    dataXML = value;
                    RaisePropertyChanged("DataXML");
                }

            }
        }

        private DateTime? dataWysylki;
        /// <summary>
        /// The same null rules as for DataXML apply to DataWysylki and DataPobUPO.
        /// </summary>
        public DateTime? DataWysylki
        {
            get { return dataWysylki; }
            set
            {
                if (value != dataWysylki)
                {
                    dataWysylki = value;
                    RaisePropertyChanged("DataWysylki");
                }
            }

        }
        private bool zaznaczony;
        /// <summary>
        /// Unlike the other fields this is a non-nullable bool, so it starts false and is compared
        /// by value.
        /// </summary>
        public bool Zaznaczony
        {
            get { return zaznaczony; }
            set
            {
                if (value != zaznaczony)
                {
                    zaznaczony = value;
                    RaisePropertyChanged("Zaznaczony");
                }
            }

        }

        private DateTime? dataPobUPO;
        public DateTime? DataPobUPO
        {
            get { return dataPobUPO; }
            set
            {
                if (value != dataPobUPO)
                {
                    dataPobUPO = value;
                    RaisePropertyChanged("DataPobUPO");
                }
            }

        }
        private String testowy;
        /// <summary>
        /// Testowy is text rather than a bool, so it can hold null or any string.
        /// </summary>
        public String Testowy
        {
            get { return testowy; }
            set
            {
                if (value != testowy)
                {
                    testowy = value;
                    RaisePropertyChanged("Testowy");
                }
            }
        }
    }
}
