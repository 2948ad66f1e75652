/*
 * Holds one row of the printable PIT list: id, Podatnik, Formularz, Pesel, send date and IdentWys.
 * Each setter raises a change notification only when the new value differs. Text fields use
 * String's content comparison and the nullable date uses lifted comparison.
 */
using System;

namespace IxteRia.ViewModel
{
	public class PrintPitListItemViewData : BaseViewData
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
        private String pesel;

        /// <summary>
        /// Pesel is kept as a string, so its length and digits are not checked here and leading
        /// characters stay as entered.
        /// </summary>
        public String Pesel
        {
            get { return pesel; }
            set
            {
                if (value != pesel)
                {
                    pesel = value;
                    RaisePropertyChanged("Pesel");
                }
            }
        }
        private DateTime? dataWysylki;
        /// <summary>
        /// Null means no send date, and setting null over null raises nothing.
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
        private String identWys;
        /// <summary>
        /// IdentWys is plain text with no format check. Null and empty strings are both accepted
        /// and count as different values.
        /// </summary>
        public String IdentWys
        {
            get { return identWys; }
            set
            {
                if (value != identWys)
                {
                    identWys = value;
                    RaisePropertyChanged("IdentWys");
                }
            }
        }

    }
}
