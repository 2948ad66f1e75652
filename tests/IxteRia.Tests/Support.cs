using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.Xml;
using IxteRia.Controller;
using IxteRia.Model;
using IxteRia.Service;
using IxteRia.ViewModel;

namespace IxteRia.Tests
{
    /// <summary>
    /// The database where PitService looks for it (Db next to the entry exe), emptied for each test
    /// and laid out with Dbinit's CREATE TABLE (Dbinit.CreateTable names MessageBox, so Mono cannot
    /// run it).
    /// </summary>
    static class Baza
    {
        public static readonly string Polaczenie = "Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db\\IxteRia.sdf") + "; Password = 'YOUR_DB_PASSWORD'";

        public static void Nowa()
        {
            string dir = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db");
            Directory.CreateDirectory(dir);
            File.Delete(Path.Combine(dir, "IxteRia.sdf"));
            new SqlCeEngine(Polaczenie).CreateDatabase();
            Wykonaj("CREATE TABLE Pit (id int identity(1,1) not null primary key, nazwa nvarchar(50) NOT NULL,folder nvarchar(255) NOT NULL,formularz nchar(15) NULL,podatnik nvarchar(50) NULL,dataXML datetime NULL,dataWysylki datetime NULL,"
                + "statusLokalny nchar(20) NOT NULL,statusWysylki nchar(10) NULL,opisStatusWys nvarchar(255) NULL,identWys nvarchar(255) NULL,plikUPO nvarchar(255) NULL,dataPobUPO datetime NULL,rok nchar(4) NOT NULL,xmlorig ntext NULL,xmlsigned ntext NULL,UPO ntext NULL,"
                + "zaznaczony bit not null default (0),testowy nchar(1) null)");
        }

        public static void Dodaj(string nazwa, string formularz, string rok, string statusLokalny, bool zaznaczony = false, string testowy = "")
        {
            Wykonaj("insert into Pit(nazwa,folder,formularz,podatnik,rok,statusLokalny,dataXML,xmlorig,zaznaczony,testowy) values(@nazwa,@folder,@formularz,@podatnik,@rok,@statusLokalny,@dataXML,@xmlorig,@zaznaczony,@testowy)",
                nazwa, "C:\\pity", formularz, "KOWALSKI JAN", rok, statusLokalny, new DateTime(2019, 2, 1, 10, 30, 0), "<Deklaracja/>", zaznaczony, testowy);
        }

        static void Wykonaj(string sql, params object[] wartosci)
        {
            using (SqlCeConnection cn = new SqlCeConnection(Polaczenie))
            {
                cn.Open();
                SqlCeCommand command = new SqlCeCommand(sql, cn);
                string[] nazwy = { "@nazwa", "@folder", "@formularz", "@podatnik", "@rok", "@statusLokalny", "@dataXML", "@xmlorig", "@zaznaczony", "@testowy" };
                for (int i = 0; i < wartosci.Length; i++)
                    command.Parameters.AddWithValue(nazwy[i], wartosci[i]);
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Rows kept in memory for the jobs whose PitService methods Mono cannot run (they name
    /// MessageBox). Reads pad the nchar columns as the database does.
    /// </summary>
    class PamiecPitService : IPitService
    {
        public readonly List<Pit> Pity = new List<Pit>();

        public Pit Dodaj(Pit pit)
        {
            pit.id = Pity.Count == 0 ? 1 : Pity.Max(p => p.id) + 1;
            // Never null in rows that InsertListOfPits adds.
            pit.formularz = pit.formularz ?? "PIT-11";
            Pity.Add(pit);
            return pit;
        }

        public Pit GetPit(int id)
        {
            Pit zapisany = Pity.Single(p => p.id == id), kopia = new Pit();
            foreach (PropertyInfo pole in typeof(Pit).GetProperties())
                pole.SetValue(kopia, pole.GetValue(zapisany));
            kopia.statusLokalny = kopia.statusLokalny.PadRight(20);
            kopia.testowy = (kopia.testowy ?? "").PadRight(1);
            return kopia;
        }

        public List<PitBrowser> GetListOfPits(string formularz, string rok, string stan)
        {
            return Pity.Select(p => (PitBrowser)GetPit(p.id)).ToList();
        }

        public void UpdatePit(Pit data, params string[] pola)
        {
            Pit zapisany = Pity.Single(p => p.id == data.id);
            foreach (string nazwa in pola)
            {
                PropertyInfo pole = typeof(Pit).GetProperty(nazwa, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                pole.SetValue(zapisany, pole.GetValue(data));
            }
        }

        public void DeletePit(int id)
        {
            Pity.RemoveAll(p => p.id == id);
        }

        public void InsertPit(Pit data) { throw new NotSupportedException(); }
        public string InsertListOfPits(string[] lista) { throw new NotSupportedException(); }
        public string UpdateListOfPits(string[] lista) { throw new NotSupportedException(); }
        public string GetUPODruk(Pit pit) { throw new NotSupportedException(); }
        public string[] GetPeselDataUPO(Pit pit) { throw new NotSupportedException(); }
        public void SetZaznaczony(bool zazn, string formularz = "", string rok = "", string statusLokalny = "") { throw new NotSupportedException(); }
    }

    /// <summary>
    /// PitController whose information dialog (a WPF window, which Mono cannot open) records the
    /// text instead. The view models reach InfoDlg through IPitController, so they call this one.
    /// </summary>
    class TestPitController : PitController, IPitController
    {
        public readonly List<string> Dialogi = new List<string>();

        public TestPitController(IPitService pitService) : base(pitService) { }

        public new bool? InfoDlg(string tekst, bool showButtonAnuluj = false, BaseViewModel daddy = null)
        {
            Dialogi.Add(tekst);
            return true;
        }
    }

    /// <summary>
    /// The gateway stand-in on the port of this exe's config, and declarations signed for it.
    /// </summary>
    static class Bramka
    {
        static HttpListener listener;

        public static void Uruchom()
        {
            if (listener == null)
                listener = EDeklaracjeGateway.Gateway.Start(18731);
        }

        public static string Deklaracja(string pesel)
        {
            return "<Deklaracja xmlns=\"http://crd.gov.pl/wzor/2018/12/28/6927/\"><Naglowek><KodFormularza kodSystemowy=\"PIT-11 (24)\">PIT-11</KodFormularza><Rok>2018</Rok><KodUrzedu>1471</KodUrzedu></Naglowek>"
                + "<Podmiot2><OsobaFizyczna>" + (pesel == null ? "<NIP>1234563218</NIP>" : "<PESEL>" + pesel + "</PESEL>") + "<ImiePierwsze>JAN</ImiePierwsze><Nazwisko>KOWALSKI</Nazwisko></OsobaFizyczna></Podmiot2></Deklaracja>";
        }

        /// <summary>An enveloped XML signature whose KeyInfo carries the public key.</summary>
        public static string Podpisz(string xml)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            RSA klucz = RSA.Create();
            SignedXml podpis = new SignedXml(doc) { SigningKey = klucz };
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            podpis.AddReference(reference);
            podpis.KeyInfo.AddClause(new RSAKeyValue(klucz));
            podpis.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(podpis.GetXml(), true));
            return doc.OuterXml;
        }
    }

    // Mono's WCF looks for the config's contract names among the types of the loaded assemblies
    // and stops at IxteRia.exe, whose WPF types it cannot load; finding these first, it goes on to
    // the endpoints of the config.
    [ServiceContract(ConfigurationName = "TestMFServiceRef.GateServicePortType")]
    interface MonoTestGateContract { [OperationContract] void Brak(); }

    [ServiceContract(ConfigurationName = "MFServiceRef.GateServicePortType")]
    interface MonoGateContract { [OperationContract] void Brak(); }
}
