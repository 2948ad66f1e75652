/*
 * Extends X509Certificate2 with string fields used to show a certificate in a list.
 */
using System.Security.Cryptography.X509Certificates;

namespace IxteRia.Model
{
    public class Certyfikat : System.Security.Cryptography.X509Certificates.X509Certificate2
    {
        public string Nazwa { get; set; }
        /// <summary>
        /// A text flag, not a bool: the certificate listing sets "Tak" or "Nie" from HasPrivateKey.
        /// </summary>
        public string MaKluczPrywatny { get; set; }
        public string Lokalizacja { get; set; }
        public string Wydawca { get; set; }
    }
}
