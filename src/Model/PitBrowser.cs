/*
 * Describes one form as a flat row: its name, taxpayer, form type, year, local and sending status,
 * and dates.
 */
using System;

namespace IxteRia.Model
{
    public class PitBrowser
    {
        public int id { get; set; }
        public string nazwa { get; set; }
        public string podatnik { get; set; }
        public string formularz { get; set; }
        public string rok { get; set; }
        public string statusLokalny { get; set; }
        /// <summary>
        /// The three dates are nullable, so a row can hold no value for any of them.
        /// </summary>
        public Nullable<DateTime> dataWysylki { get; set; }
        public Nullable<DateTime> dataXML { get; set; }
        public string statusWysylki { get; set; }
        public bool zaznaczony { get; set; }
        public Nullable<DateTime> dataPobUPO { get; set; }
        public string testowy { get; set; }
    }
}
