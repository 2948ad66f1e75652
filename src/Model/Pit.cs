/*
 * Extends a form row with the form's folder, XML content and sending and UPO details.
 */
namespace IxteRia.Model
{
    public class Pit: PitBrowser
    {
        public string folder { get; set; }
        public string opisStatusWys { get; set; }
        public string identWys { get; set; }
        public string plikUPO { get; set; }
        /// <summary>
        /// PodpiszXml signs this text, dropping its leading XML declaration before embedding it.
        /// </summary>
        public string xmlorig { get; set; }
        public string xmlsigned { get; set; }
        public string UPO { get; set; }
    }
}
