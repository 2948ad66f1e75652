// Stand-in for the e-Deklaracje gateway (GateService, SOAP 1.2): answers sendDocument and
// requestUPO on http://127.0.0.1:<port>/, keeping the documents it was sent in memory.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;

namespace EDeklaracjeGateway
{
    public static class Gateway
    {
        private const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";

        private class Dokument
        {
            public byte[] Bajty;
            public DateTime DataWplyniecia;
        }

        private static readonly ConcurrentDictionary<string, Dokument> dokumenty = new ConcurrentDictionary<string, Dokument>();

        private static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Bramka e-Deklaracje (zastępcza) nasłuchuje na http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening on http://127.0.0.1:port/ and answers on a background thread until the
        /// returned listener is stopped (Stop or Close).
        /// </summary>
        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread watek = new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try
                    {
                        ctx = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        // The listener was stopped.
                        return;
                    }
                    Odpowiedz(ctx);
                }
            });
            watek.IsBackground = true;
            watek.Start();
            return listener;
        }

        private static void Odpowiedz(HttpListenerContext ctx)
        {
            XmlDocument zadanie = new XmlDocument();
            zadanie.Load(ctx.Request.InputStream);
            // The operation element and its first child (document or refId), whatever their
            // namespace. The answer uses the same namespaces: Mono's client sends the operation
            // element unqualified and its children in the xsd namespace, .NET Framework sends both
            // in the xsd namespace.
            XmlElement operacja = (XmlElement)zadanie.SelectSingleNode("/*[local-name() = 'Envelope']/*[local-name() = 'Body']/*");
            XmlElement pole = (XmlElement)operacja.SelectSingleNode("*");
            string[] odp = operacja.LocalName == "sendDocument" ? WyslijDokument(pole.InnerText) : PobierzUPO(pole.InnerText.Trim());

            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("s", "Envelope", Soap12);
                w.WriteStartElement("s", "Body", Soap12);
                w.WriteStartElement(operacja.LocalName + "Response", operacja.NamespaceURI);
                for (int i = 0; i < odp.Length; i += 2)
                    w.WriteElementString(odp[i], pole.NamespaceURI, odp[i + 1]);
                w.WriteEndDocument();
            }
            ctx.Response.ContentType = "application/soap+xml; charset=utf-8";
            ctx.Response.ContentLength64 = ms.Length;
            ctx.Response.OutputStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
            ctx.Response.Close();
        }

        private static string[] WyslijDokument(string base64)
        {
            string refId = Guid.NewGuid().ToString("N");
            Dokument dok = new Dokument { Bajty = Convert.FromBase64String(base64), DataWplyniecia = DateTime.Now };
            dokumenty[refId] = dok;
            try
            {
                Wczytaj(dok);
            }
            catch (XmlException ex)
            {
                return new[] { "refId", refId, "status", "408", "statusOpis", "Dokument nie jest poprawnym dokumentem XML: " + ex.Message };
            }
            return new[] { "refId", refId, "status", "303", "statusOpis", "Dokument w trakcie weryfikacji podpisu, sprawdź wynik następnej weryfikacji dokumentu" };
        }

        /// <summary>
        /// Here the signature is checked on the UPO request itself, so every call ends in a final
        /// status (300, 408, 409 or 200). The e-Deklaracje gateway instead processes a document in
        /// the background, so a request can first return an intermediate status such as 303.
        /// </summary>
        private static string[] PobierzUPO(string refId)
        {
            Dokument dok;
            if (!dokumenty.TryGetValue(refId, out dok))
                return new[] { "status", "300", "statusOpis", "Brak dokumentu o numerze referencyjnym " + refId };
            XmlDocument doc;
            try
            {
                doc = Wczytaj(dok);
            }
            catch (XmlException ex)
            {
                return new[] { "status", "408", "statusOpis", "Dokument nie jest poprawnym dokumentem XML: " + ex.Message };
            }
            string blad = SprawdzPodpis(doc);
            if (blad != null)
                return new[] { "status", "409", "statusOpis", "Weryfikacja negatywna - " + blad };
            return new[] { "upo", Upo(refId, dok, doc), "status", "200", "statusOpis", "Przetwarzanie dokumentu zakończone poprawnie, pobierz UPO" };
        }

        private static XmlDocument Wczytaj(Dokument dok)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(new MemoryStream(dok.Bajty));
            return doc;
        }

        /// <summary>
        /// Checks every ds:Signature of the document against the key in its own KeyInfo. Returns
        /// null when all verify, otherwise what is wrong.
        /// </summary>
        private static string SprawdzPodpis(XmlDocument doc)
        {
            XmlNodeList podpisy = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (podpisy.Count == 0)
                return "dokument nie zawiera podpisu (ds:Signature)";
            foreach (XmlElement podpis in podpisy)
            {
                try
                {
                    SignedXml sx = new SignedXml(doc);
                    sx.LoadXml(podpis);
                    if (!sx.CheckSignature())
                        return "podpis nie zgadza się z treścią dokumentu";
                }
                catch (Exception ex)
                {
                    return "nie można sprawdzić podpisu: " + ex.Message;
                }
            }
            return null;
        }

        private static string Upo(string refId, Dokument dok, XmlDocument doc)
        {
            // The program sends an enveloping signature: the declaration stands inside ds:Object.
            XmlNode deklaracja = doc.SelectSingleNode("//*[local-name() = 'Deklaracja']");
            XmlNode naglowek = deklaracja?.SelectSingleNode("*[local-name() = 'Naglowek']");
            XmlNode pesel = doc.SelectSingleNode("//*[local-name() = 'PESEL']");
            XmlDsigC14NTransform c14n = new XmlDsigC14NTransform();
            c14n.LoadInput(doc);

            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("Potwierdzenie");
                w.WriteElementString("NazwaPodmiotuPrzyjmujacego", "Bramka e-Deklaracje (zastępcza) 127.0.0.1");
                w.WriteElementString("NumerReferencyjny", refId);
                // SHA-256 of the bytes as received, and of the canonical form (C14N) of the document.
                w.WriteElementString("SkrotDokumentu", Skrot(new MemoryStream(dok.Bajty)));
                w.WriteElementString("SkrotZlozonejStruktury", Skrot((Stream)c14n.GetOutput(typeof(Stream))));
                w.WriteElementString("NazwaStrukturyLogicznej", deklaracja?.NamespaceURI ?? "");
                w.WriteElementString("DataWplyniecia", dok.DataWplyniecia.ToString("yyyy-MM-ddTHH:mm:ss"));
                w.WriteElementString("StempelCzasu", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"));
                w.WriteElementString("KodUrzedu", naglowek?.SelectSingleNode("*[local-name() = 'KodUrzedu']")?.InnerText ?? "");
                w.WriteElementString("KodFormularza", naglowek?.SelectSingleNode("*[local-name() = 'KodFormularza']")?.InnerText ?? "");
                if (pesel != null)
                    w.WriteElementString("PESEL2", pesel.InnerText);
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private static string Skrot(Stream dane)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(dane));
        }
    }
}
