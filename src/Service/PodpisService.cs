using IxteRia.Model;
using Microsoft.Xades;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Windows;
using System.Xml;

namespace IxteRia.Service
{
    /// <summary>
    /// Builds an enveloping XAdES signature in steps that share the instance fields certyf and
    /// xadesSignedXml, so one instance must not sign two documents at once.
    /// </summary>
    public class PodpisService : IPodpisService
    {
        /// <summary>
        /// Publiczna lista wszystkich certyfikatów z magazynu systemowego. 
        /// </summary>
        /// <returns></returns>
        public List<Certyfikat> GetListOfCertyfikat()
        {
            // Only the current user's Personal store is read; the string becomes the Lokalizacja
            // shown for each certificate.
            var stores = new Dictionary<StoreName, string>
            {
                { StoreName.My, "Personal" },
            }.Select(s => new { store = new X509Store(s.Key, StoreLocation.CurrentUser), location = s.Value }).ToArray();

            // OpenExistingOnly throws if the store does not exist instead of creating it.
            foreach (var s in stores)
                s.store.Open(OpenFlags.OpenExistingOnly);

            // Every certificate is listed, including expired ones and ones without a private key;
            // filtering for signing happens in GetCeryfikat.
            return stores
                .SelectMany(s => s.store.Certificates.Cast<X509Certificate2>()
                .Select(mCert => new Certyfikat
                {
                    MaKluczPrywatny = mCert.HasPrivateKey ? "Tak" : "Nie",
                    Nazwa = mCert.FriendlyName,
                    Lokalizacja = s.location,
                    Wydawca = mCert.Issuer
                })).ToList();
        }
        public X509Certificate2 certyf;
        /// <summary>
        /// Funkcja wyciąga wszystkie certyfikaty z pamięci i szuka certyfikatu do podpisania. 
        /// </summary>
        /// <returns>Użyty certyfikat do podpisania.</returns>
        public X509Certificate2 GetCeryfikat()
        {
            // Reset first so a failed or cancelled selection never leaves the previous certificate
            // in place.
            certyf = null;
            try
            {
                X509Store my = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                my.Open(OpenFlags.OpenExistingOnly);
                // FindByTimeValid with DateTime.Now offers only certificates valid at this moment;
                // validOnly false skips chain checks.
                X509Certificate2Collection fcollection = my.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                X509Certificate2Collection scollection = X509Certificate2UI.SelectFromCollection(fcollection, "Certyfikaty", "Wybierz certyfikat", X509SelectionFlag.SingleSelection);

                // Null is returned when the dialog is cancelled or nothing is selected.
                if (scollection != null && scollection.Count == 1)
                {
                    certyf = scollection[0];

                    // A certificate without a private key cannot sign, so it is treated as no
                    // selection.
                    if (!certyf.HasPrivateKey)
                    {
                        certyf = null;
                    }
                }
                my.Close();
            }
            catch (Exception ex)
            {
                certyf = null;
            }
            return certyf;
        }

        /// <summary>
        /// Dodajemy referencje odwołanie do podpisywanego dokumentu XML
        /// </summary>
        /// <param name="pitxml">Treść XML</param>
        XadesSignedXml xadesSignedXml;
        private void DodajRef(string pitxml)
        {
            // Tworzę obiekt XadesSignedXml
            xadesSignedXml = new XadesSignedXml();

            // Tworzę nowy obiekt reference, który będzie wskazywał xmla
            Reference reference = new Reference();
            // Must match dataObject.Id set below, otherwise the reference points at nothing and
            // ComputeSignature fails.
            reference.Uri = "#Doc";
            reference.Type = "http://www.w3.org/2000/09/xmldsig#Object";

            System.Security.Cryptography.Xml.DataObject dataObject = new System.Security.Cryptography.Xml.DataObject();

            XmlDocument doc = new XmlDocument();
            // Whitespace is kept because it is part of the signed content after C14N.
            doc.PreserveWhitespace = true;
            doc.LoadXml(pitxml);

            // An XML declaration cannot sit inside a ds:Object, so it is removed before embedding.
            if (doc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
            {
                doc.RemoveChild(doc.FirstChild);
            }

            dataObject.Data = doc.ChildNodes;
            dataObject.Id = "Doc";
            xadesSignedXml.AddObject(dataObject);

            // Dodaje transforamcje(XMLDSIG)
            XmlDsigC14NTransform c14NTransform = new XmlDsigC14NTransform();
            reference.AddTransform(c14NTransform);

            // Dodaje referencje do obiektu XadesSignedXml
            xadesSignedXml.AddReference(reference);

        }
        /// <summary>
        /// Ustawia klucz prywatny i dane certyfikatu w podpisie.
        /// </summary>
        private bool AddCertInfoToSignature()
        {
            try
            {
                // The cast throws for non-RSA keys or CNG-backed keys; the catch turns that into
                // false.
                RSACryptoServiceProvider rsaKey = (RSACryptoServiceProvider)(certyf.PrivateKey);// Klucz prywtny
                xadesSignedXml.SigningKey = rsaKey;//Ustawiam klucz XadesSignedXML

                KeyInfo keyInfo = new KeyInfo();
                //Używam podpisu X509 z certyfikatu
                keyInfo.AddClause(new KeyInfoX509Data(certyf));
                xadesSignedXml.KeyInfo = keyInfo;// Dodaj do signings
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Konwersja z SerialNumber do wartości dzięsiętnej
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        private string ConvertHexToBase10(string hexString)
        {
            // 40 hex digits are 20 bytes, the largest serial that passes.
            if (hexString.Length > 40)
            {
                throw new OverflowException("Maximum 18 bytes");
            }

            // The zero padding keeps the leading digit from being read as a sign bit, e.g. "FF"
            // parses as 255, not -1.
            return
                BigInteger
                    .Parse(
                        hexString.PadLeft(40, '0'),
                        System.Globalization.NumberStyles.HexNumber
                    )
                    .ToString();

        }
        private string ConvertHexToBase10old(string hexString)
        {
            if (hexString.Length > 36)
            {
                throw new OverflowException("Maximum 18 bytes");
            }

            ulong low;
            ulong mid;
            ulong high;

            // Dopychamy 0 do pełnych 36 znaków (to oznacza, że mamy pełne 12 znaków na low, mid i high, czyli 48 bitów każdy - 3 x48=144 max)
            string s = hexString.PadLeft(36, '0');

            // Note high is taken from the rightmost 12 digits, so the names do not follow
            // significance.
            high = ulong.Parse(s.Substring(24, 12), System.Globalization.NumberStyles.HexNumber);
            mid = ulong.Parse(s.Substring(12, 12), System.Globalization.NumberStyles.HexNumber);
            low = ulong.Parse(s.Substring(0, 12), System.Globalization.NumberStyles.HexNumber);

            string result = "";

            while (high != 0 || mid != 0 || low != 0)
            {
                // 281474976710656 is 2^48, the weight of one 12-digit hex chunk.
                ulong lowMod = (low % 10) * 281474976710656;
                mid += lowMod;
                ulong midMod = (mid % 10) * 281474976710656;
                high += midMod;

                result = (high % 10).ToString() + result;

                low = low / 10;
                mid = mid / 10;
                high = high / 10;

            }

            return result;
        }


        /// <summary>
        /// Rozszerzenie XadaSignet
        /// </summary>
        /// <param name="signedSignatureProperties"></param>
        private void AddSignedSignatureProperties(SignedSignatureProperties signedSignatureProperties)
        {
            // Nazwa wystawcy i numer seryjny z certyfikatu
            XmlDocument doc = new XmlDocument();
            Cert myCert = new Cert();

            myCert.IssuerSerial.X509IssuerName = certyf.IssuerName.Name;
            // XAdES expects the serial as a decimal integer, while SerialNumber is hex, e.g. "0A"
            // gives "10".
            myCert.IssuerSerial.X509SerialNumber = ConvertHexToBase10(certyf.SerialNumber);
            // The declared algorithm must match the SHA-256 hash computed below.
            myCert.CertDigest.DigestMethod.Algorithm = "http://www.w3.org/2001/04/xmlenc#sha256";
            using (SHA256 sha256 = SHA256.Create())
            {
                // The digest covers the DER bytes of the certificate, binding the signature to
                // this exact certificate.
                myCert.CertDigest.DigestValue = sha256.ComputeHash(certyf.RawData);
            }

            signedSignatureProperties.SigningCertificate.CertCollection.Add(myCert);
            signedSignatureProperties.SigningTime = DateTime.Now;
        }
        /// <summary>
        /// Tworzymy obsługę XADES obiektu i właściwości signingProperyties
        /// </summary>
        private bool DodajXadesObject()
        {
            try
            {
                xadesSignedXml.Signature.Id = "SignatureId";
                xadesSignedXml.SignedInfo.Id = "SignedInfoId";

                XadesObject xadesObject = new XadesObject();
                xadesObject.Id = "XadesObject";

                /* Tworzymy xadesSignedXml.
                 * XadesObject jest obiektem głównym (TOP level) dlatego ustawiamy jego właściwości QP.
                 * Bez QP SignedProperties nie będą zawarte i powstanie zwykły podpis XML */
                xadesObject.QualifyingProperties.Target = "#" + xadesSignedXml.Signature.Id;
                xadesObject.QualifyingProperties.SignedProperties.Id = "SignedPropertiesId";

                // Rozszerzenie signingProperties + Referecja do dodanych właśności 
                AddSignedSignatureProperties(xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties);
                // Dodajemy do XadesSignedXml obiekt XADES
                xadesSignedXml.AddXadesObject(xadesObject);
            }
            catch (Exception ex)
            {
                // The error is shown and false stops signing, since without XAdES properties the
                // result would be a plain XML signature.
                MessageBox.Show("Błąd: " + ex.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Podpisuje XadesSignedXml. (Wcześniej dodany certyfikat, dodanie atrybutów xades)
        /// </summary>
        private bool Podpisz()
        {
            try
            {
                // ComputeSignature needs the reference, key and XAdES object to be in place, so it
                // runs last.
                xadesSignedXml.ComputeSignature();
                xadesSignedXml.SignatureValueId = "SignatureValueId";
                xadesSignedXml.GetXml();
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Generuje podpisywanie pliku XML. Dodaje wszelkie dodatki oraz informacje i zwraca podpisany XML.
        /// </summary>
        /// <param name="data">Dokument PIT z treścią XML do podpisania.</param>
        public string PodpiszXml(Pit data)
        {
            string retval = null;
            // Dodaj odwołanie do podpisania - zawiera Typ/cechy dokumentów podpisywanych
            DodajRef(data.xmlorig);
            // Ustawia klucz i certyfikat podpisu
            if (AddCertInfoToSignature() == false) {
                return null;
            }
            // Dodaje atrybuty XAdES
            if (DodajXadesObject() == false) {
                return null;
            }
            // Wszystkie edycje kończy podpisanie całego XMLa
            if (Podpisz() == false) {
                return null;
            }
            // Wszystko wykonane - zwracam podpisany xml.
            MemoryStream ms = new MemoryStream();
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Encoding = Encoding.UTF8;
            // The output is a complete document with no indentation, since added whitespace would
            // break the digest.
            xws.ConformanceLevel = ConformanceLevel.Document;
            xws.Indent = false;
            using (XmlWriter xw = XmlWriter.Create(ms, xws))
            { 
                xadesSignedXml.GetXml().WriteTo(xw);
                xw.Flush();
                StreamReader reader = new StreamReader(ms);
                // The stream is rewound because the writer leaves it positioned at the end.
                ms.Seek(0, SeekOrigin.Begin);
                retval = reader.ReadToEnd();
            }
            return retval;
        }
    }
}
