/*
 * Stores and reads Pit records in a password-protected SQL Server Compact file under a Db folder
 * beside the entry assembly, building a new connection in each method. XML files come in through
 * InsertListOfPits, which takes header and person data from each file with GetFormularz and writes
 * a new row with InsertPit, and through UpdateListOfPits, which stores a file's text as xmlsigned
 * on the row whose id is in the file name, via UpdatePit. GetListOfPits filters rows in memory
 * into PitBrowser summaries, GetPit loads one full record, and SetZaznaczony sets the zaznaczony
 * flag on rows matching optional filters. GetUPODruk and GetPeselDataUPO read fields from the UPO
 * XML held on a Pit. The insert, update, delete and flag methods catch every exception and show it
 * in a MessageBox, while the read methods let exceptions reach the caller.
 */
using IxteRia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using System.Xml;

namespace IxteRia.Service
{
    /// <summary>
    /// Has no fields, so calls share no state beyond the database file, and any method may be
    /// called in any order.
    /// </summary>
    public class PitService : IPitService
    {
        public PitService()
        {
           
        }
        /// <summary>
        /// Reads the whole Pit table and filters in C# rather than in SQL. Each non-empty filter
        /// must equal the column after both are upper-cased and trimmed, so a rok of " 2020 "
        /// matches a stored "2020". A null or empty filter accepts every row, and rows are returned
        /// in the order the table yields them.
        /// </summary>
        public List<PitBrowser> GetListOfPits(string formularz, string rok, string statusLokalny)
        {
            List<PitBrowser> Lista = new List<PitBrowser>();
            DataSet baza = new DataSet();
            
            SqlCeConnection cn = new SqlCeConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db\\IxteRia.sdf") + "; Password = 'YOUR_DB_PASSWORD'");
            SqlCeDataAdapter da = new SqlCeDataAdapter("select * from Pit",cn);
            // Fill opens the closed connection itself and closes it again when done, so no
            // explicit Open is needed here.
            da.Fill(baza);
            foreach (DataRow row in baza.Tables[0].Rows)
            {
                if (!string.IsNullOrEmpty(formularz))
                {
                    if (!row.Field<string>("formularz").ToUpper().Trim().Equals(formularz.ToUpper().Trim()))
                        continue;
                }

                if (!string.IsNullOrEmpty(rok))
                {
                    if (!row.Field<string>("rok").ToUpper().Trim().Equals(rok.ToUpper().Trim()))
                        continue;
                }

                if (!string.IsNullOrEmpty(statusLokalny))
                {
                    if (!row.Field<string>("statusLokalny").ToUpper().Trim().Equals(statusLokalny.ToUpper().Trim()))
                        continue;
                }

                // Only summary columns are copied; folder, opisStatusWys, identWys, plikUPO and
                // the XML bodies are left out, so callers needing them must use GetPit.
                // dataWysylki and dataPobUPO are read as nullable, but dataXML and zaznaczony are
                // read as non-nullable, so a row with DBNull in either makes Field throw
                // InvalidCastException.
                Lista.Add(new PitBrowser
                {
                    id = row.Field<int>("id"),
                    nazwa = row.Field<string>("nazwa"),
                    formularz = row.Field<string>("formularz"),
                    dataWysylki = row.Field<DateTime?>("dataWysylki"),
                    podatnik = row.Field<string>("podatnik"),
                    rok = row.Field<string>("rok"),
                    statusLokalny = row.Field<string>("statusLokalny"),
                    dataXML = row.Field<DateTime>("dataXML"),
                    statusWysylki = row.Field<string>("statusWysylki"),
                    zaznaczony = row.Field<bool>("zaznaczony"),
                    dataPobUPO = row.Field<DateTime?>("dataPobUPO"),
                    testowy = row.Field<String>("testowy")
                });
            }
            return Lista;

        }

        public void UpdatePit(Pit data, params string[] pola)
        {
            string insertQuery = null;
            try
            {
                if (pola != null)
                {
                    insertQuery = "Update Pit set ";
                    foreach(string pole in pola)
                    {
                        insertQuery = insertQuery + pole + "=@" +pole +",";
                    }
                    // Drops the comma left after the last assignment before the WHERE clause is
                    // appended.
                    insertQuery = insertQuery.Remove(insertQuery.Length - 1);
                    insertQuery = insertQuery + " where id=@id";
                }

                using (SqlCeConnection cn = new SqlCeConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db\\IxteRia.sdf") + "; Password = 'YOUR_DB_PASSWORD'"))
                {
                    cn.Open();
                    SqlCeCommand command = cn.CreateCommand();
                    command.CommandText = insertQuery;
                    // Every field of data is bound, whichever columns pola names. Only the columns
                    // named in the statement text, together with @id, decide what is written, so a
                    // caller need only fill id and the fields it lists.
                    command.Parameters.AddWithValue("@id", data.id);
                    command.Parameters.AddWithValue("@nazwa", data.nazwa);
                    command.Parameters.AddWithValue("@folder", data.folder);
                    command.Parameters.AddWithValue("@formularz", data.formularz);
                    command.Parameters.AddWithValue("@podatnik", data.podatnik);
                    command.Parameters.AddWithValue("@dataXML", data.dataXML);
                    command.Parameters.AddWithValue("@dataWysylki", data.dataWysylki);
                    command.Parameters.AddWithValue("@statusLokalny", data.statusLokalny);
                    command.Parameters.AddWithValue("@statusWysylki", data.statusWysylki);
                    command.Parameters.AddWithValue("@opisStatusWys", data.opisStatusWys);
                    command.Parameters.AddWithValue("@identWys", data.identWys);
                    command.Parameters.AddWithValue("@plikUPO", data.plikUPO);
                    command.Parameters.AddWithValue("@dataPobUPO", data.dataPobUPO);
                    command.Parameters.AddWithValue("@rok", data.rok);
                    command.Parameters.AddWithValue("@xmlorig", data.xmlorig);
                    command.Parameters.AddWithValue("@xmlsigned", data.xmlsigned);
                    command.Parameters.AddWithValue("@UPO", data.UPO);
                    command.Parameters.AddWithValue("@zaznaczony", data.zaznaczony);
                    command.Parameters.AddWithValue("@testowy", data.testowy);
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                    cn.Close();
                }
            }
            catch (Exception e)
            {
                // The error is shown and the method returns normally. A caller looping over files,
                // such as UpdateListOfPits, goes on to the next file without learning of the
                // failure.
                MessageBox.Show(e.ToString());

            }
        }

        /// <summary>
        /// Inserts a row with eleven columns: nazwa, folder, formularz, podatnik, rok,
        /// statusLokalny, dataXML, xmlorig, xmlsigned, zaznaczony and testowy. data.id is not part
        /// of the statement, and parameters for columns outside that list are bound but unused by
        /// the text.
        /// </summary>
        public void InsertPit(Pit data)
        {
            try
            {
                using (SqlCeConnection cn = new SqlCeConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db\\IxteRia.sdf") + "; Password = 'YOUR_DB_PASSWORD'"))
                {
                    cn.Open();
                    SqlCeCommand command = cn.CreateCommand();
                    command.CommandText = "insert into Pit(nazwa,folder,formularz,podatnik,rok,statusLokalny,dataXML,xmlorig,xmlsigned,zaznaczony,testowy) values(@nazwa,@folder,@formularz,@podatnik,@rok,@statusLokalny,@dataXML,@xmlorig,@xmlsigned,@zaznaczony,@testowy)";
                    command.Parameters.AddWithValue("@nazwa", data.nazwa);
                    command.Parameters.AddWithValue("@folder", data.folder);
                    command.Parameters.AddWithValue("@formularz", data.formularz);
                    command.Parameters.AddWithValue("@podatnik", data.podatnik);
                    command.Parameters.AddWithValue("@dataXML", data.dataXML);
                    command.Parameters.AddWithValue("@dataWysylki", data.folder);
                    command.Parameters.AddWithValue("@statusLokalny", data.statusLokalny);
                    command.Parameters.AddWithValue("@statusWysylki", data.statusWysylki);
                    command.Parameters.AddWithValue("@opisStatusWys", data.opisStatusWys);
                    command.Parameters.AddWithValue("@identWys", data.identWys);
                    command.Parameters.AddWithValue("@plikUPO", data.plikUPO);
                    command.Parameters.AddWithValue("@dataPobUPO", data.dataPobUPO);
                    command.Parameters.AddWithValue("@rok", data.rok);
                    command.Parameters.AddWithValue("@xmlorig", data.xmlorig);
                    command.Parameters.AddWithValue("@xmlsigned", data.xmlsigned);
                    command.Parameters.AddWithValue("@UPO", data.UPO);
                    command.Parameters.AddWithValue("@zaznaczony", data.zaznaczony);
                    command.Parameters.AddWithValue("@testowy", data.testowy);
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                    cn.Close();
                }
            }
            catch(Exception e)
            {
                // As in UpdatePit, a failed insert is only shown, so InsertListOfPits carries on
                // as if the row had been written.
                MessageBox.Show(e.ToString());
                
            }
        }

        /// <summary>
        /// Selects the row by id, then sets Id as the table's primary key so that Rows.Find can
        /// locate it. If no row has this id, Find returns null and the first Field call throws
        /// NullReferenceException, which is not caught here. Column lookups such as "Id" and
        /// "datawysylki" differ in case from other uses; DataTable falls back to a case-insensitive
        /// name match, so they still resolve.
        /// </summary>
        public Pit GetPit(int id)
        {
            Pit data = new Pit();
            DataSet baza = new DataSet();
            SqlCeConnection cn = new SqlCeConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db\\IxteRia.sdf") + "; Password = 'YOUR_DB_PASSWORD'");
            SqlCeDataAdapter da = new SqlCeDataAdapter("select * from Pit where Id=@id", cn);
            da.SelectCommand.Parameters.AddWithValue("@id", id);
            da.Fill(baza);
            // Rows.Find works only on a table with a primary key, and a filled DataSet has none
            // unless one is set.
            baza.Tables[0].PrimaryKey = new DataColumn[] { baza.Tables[0].Columns["Id"] };
            DataRow rekord = baza.Tables[0].Rows.Find(id);
            data.id = rekord.Field<int>("id");
            data.nazwa = rekord.Field<string>("nazwa");
            data.formularz = rekord.Field<string>("formularz");
            data.folder = rekord.Field<string>("folder");
            data.podatnik = rekord.Field<string>("podatnik");
            data.rok = rekord.Field<string>("rok");
            data.statusLokalny = rekord.Field<string>("statusLokalny");
            data.statusWysylki = rekord.Field<string>("statusWysylki");
            data.dataXML = rekord.Field<DateTime>("dataXML");
            data.dataWysylki = rekord.Field<DateTime?>("datawysylki");
            data.dataPobUPO = rekord.Field<DateTime?>("dataPobUPO");
            data.opisStatusWys = rekord.Field<string>("opisStatusWys");
            data.identWys = rekord.Field<string>("identWys");
            data.plikUPO = rekord.Field<string>("plikUPO");
            data.xmlorig = rekord.Field<string>("xmlorig");
            data.xmlsigned = rekord.Field<string>("xmlsigned");
            data.UPO = rekord.Field<string>("UPO");
            data.zaznaczony = rekord.Field<bool>("zaznaczony");
            data.testowy = rekord.Field<string>("testowy");
            return data;

        }

        /// <summary>
        /// Uses the provider-neutral DbCommand and DbParameter types. Deleting an id that does not
        /// exist affects no rows and raises no error.
        /// </summary>
        public void DeletePit(int id)
        {
            try
            {
                using (SqlCeConnection cn = new SqlCeConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db\\IxteRia.sdf") + "; Password = 'YOUR_DB_PASSWORD'"))
                {
                    cn.Open();
                    DbCommand command = cn.CreateCommand();
                    command.CommandText = "delete from Pit where Id=@id";
                    DbParameter parametr = command.CreateParameter();
                    parametr.ParameterName = "@id";
                    parametr.Value = id;
                    command.Parameters.Add(parametr);
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                    cn.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());

            }
        }

        /// <summary>
        /// Handles the files in order. It stops at the first file that GetFormularz cannot read, or
        /// whose header has no form code, and returns that file's path; files before it have
        /// already been inserted and stay in the table. It returns null once every file has been
        /// handled.
        /// </summary>
        public string InsertListOfPits(string[] lista)
        {

            string[] pom = null;
            foreach (string plik in lista)
            {
                pom = GetFormularz(plik);
                if (pom == null || pom[0] == null)
                    return plik;
                // A new record starts as "NIEPODPISANY" with an empty xmlsigned, keeps the file's
                // full text in xmlorig and stamps dataXML with the local import time. rok may be
                // null when the header has neither Rok nor OkresOd.
                Pit pit = new Pit
                {
                    id = 0,
                    nazwa = Path.GetFileName(plik),
                    folder = Path.GetDirectoryName(plik),
                    formularz = pom[0],
                    podatnik = pom[1],
                    rok = pom[2],
                    statusLokalny = "NIEPODPISANY",
                    dataXML = DateTime.Now,
                    xmlorig = File.ReadAllText(plik),
                    xmlsigned = "",
                    zaznaczony = false,
                    testowy = ""

                };
                this.InsertPit(pit);

            }
            return null;

        }

        /// <summary>
        /// For each file, writes its text into xmlsigned, sets statusLokalny to "PODPISANY" and
        /// clears statusWysylki on the row whose id is taken from the file name. It always returns
        /// null, even when a name yields no matching row and nothing is updated.
        /// </summary>
        public string UpdateListOfPits(string[] lista)
        {
            int importId = 0;
            string pom;

            foreach (string plik in lista)
            {
                pom = Path.GetFileName(plik);
                // The record id comes from the file name up to its first dot. For example,
                // "17.xml" updates the row with id 17. A name with no leading digits before a dot,
                // or with no dot, gives id 0, which matches no row.
                importId = 0;
                int separator = pom.IndexOf('.');
                if (separator > 0)
                    int.TryParse(pom.Substring(0, separator), out importId);

                Pit pit = new Pit
                {
                    id = importId,
                    statusLokalny = "PODPISANY",
                    statusWysylki = "",
                    xmlsigned = File.ReadAllText(plik)

                };
                // Only these three columns are named, so every other column keeps its stored value
                // even though this Pit leaves those fields unset.
                this.UpdatePit(pit, new string[] { "statusLokalny", "statusWysylki", "xmlsigned" });

            }
            return null;
        }

    /// <summary>
    /// Loads the file as XML and matches elements by local name, so any namespace or prefix is
    /// accepted. It returns the form code, then "Nazwisko ImiePierwsze" or an empty string, then
    /// the year or period. Any exception, such as a load failure or a missing KodFormularza,
    /// Nazwisko or ImiePierwsze element, makes it return null.
    /// </summary>
    private string[] GetFormularz(string plik)
        {
            string[] stringi = new string[3];
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(plik);
                string nazwisko = null, imie = null, nazwafirmy = null, kodurzedu = null, rok = null, okres = null;
                XmlNodeList xnList = xDoc.SelectNodes("/*[local-name() = 'Deklaracja']/*[local-name() = 'Naglowek']");
                // When several Naglowek elements exist, the values from the last one win. Rok and
                // OkresOd are optional, but a missing KodFormularza makes InnerText throw.
                foreach (XmlNode xn in xnList)
                {
                    if (xn.SelectSingleNode("*[local-name() = 'Rok']") != null)
                        rok = xn.SelectSingleNode("*[local-name() = 'Rok']").InnerText;
                    kodurzedu = xn.SelectSingleNode("*[local-name() = 'KodFormularza']").InnerText;

                    if(xn.SelectSingleNode("*[local-name() = 'OkresOd']") != null)
                    {
                        okres = xn.SelectSingleNode("*[local-name() = 'OkresOd']").InnerText;
                        // Keeps only the last four characters of OkresOd. A value shorter than
                        // four characters makes Substring throw, and the method then returns null.
                        okres = okres.Substring(okres.Length - 4);
                    }
                }
                // The double slash searches the whole document. With several OsobaFizyczna
                // elements, the last one supplies the name.
                xnList = xDoc.SelectNodes("//*[local-name() = 'OsobaFizyczna']");
                if (xnList != null)
                {
                    foreach (XmlNode xn in xnList)
                    {
                        imie = xn.SelectSingleNode("*[local-name() = 'ImiePierwsze']").InnerText;
                        nazwisko = xn.SelectSingleNode("*[local-name() = 'Nazwisko']").InnerText;
                    }
                }

                stringi[0] = kodurzedu;
                // A document with no OsobaFizyczna gives an empty podatnik rather than null.
                if (nazwisko != null)
                    stringi[1] = nazwisko + " " + imie;
                else
                    stringi[1] = "";
                if (rok != null)
                    stringi[2] = rok;
                // OkresOd takes precedence: when both it and Rok are present, the shortened
                // OkresOd replaces the year.
                if (okres != null)
                    stringi[2] = okres;


                return stringi;
            }
            catch(Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Parses a response string and returns the trimmed text of the first status element, the
        /// first statusOpis, and the whole response only when status is "200". Otherwise the third
        /// slot is null. A missing element makes Item(0) return null and the exception reaches the
        /// caller. GetElementsByTagName matches the qualified name, so prefixed elements would not
        /// match.
        /// </summary>
        private string[] GetStatus(string odp)
        {
            string[] stringi = new string[3];

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(odp);
            XmlNodeList xnList = doc.GetElementsByTagName("status");
            XmlNodeList soList = doc.GetElementsByTagName("statusOpis");

            stringi[0] = xnList.Item(0).InnerText.Trim();
            stringi[1] = soList.Item(0).InnerText;
            if (stringi[0] == "200")
                stringi[2] = odp;

            return stringi;
        }

        /// <summary>
        /// Same parsing as GetStatus, but the third slot always holds the trimmed first refId
        /// instead of the response. A missing status, statusOpis or refId throws.
        /// </summary>
        private string[] GetOdpSerwera(string odp)
        {
            string[] stringi = new string[3];

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(odp);
            XmlNodeList xnList = doc.GetElementsByTagName("status");
            XmlNodeList soList = doc.GetElementsByTagName("statusOpis");
            XmlNodeList refList = doc.GetElementsByTagName("refId");

            stringi[0] = xnList.Item(0).InnerText.Trim();
            stringi[1] = soList.Item(0).InnerText;
            stringi[2] = refList.Item(0).InnerText.Trim();
            return stringi;
        }

        /// <summary>
        /// Builds a printable text from the UPO XML. Each value is wrapped in newlines after a
        /// fixed label, and the values are joined in an order that differs from the order they are
        /// read. If there are several Potwierdzenie elements, the last one wins. A missing PESEL2,
        /// or no Potwierdzenie at all, leaves pieces null, and these join as empty text. Any other
        /// missing child element throws.
        /// </summary>
        public string GetUPODruk(Pit pit)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(pit.UPO);
            string email = null,
                nr = null,
                skrot = null,
                struktura = null,
                skrotSys = null,
                dnia = null,
                stempel = null,
                pesel = null,
                kodUrzedu = null,
                kodFormularza = null;
            string dokumentNazwa = "\nNazwa pliku UPO : " + pit.plikUPO;
            XmlNodeList xmlList = doc.SelectNodes("//*[local-name() = 'Potwierdzenie']");
            foreach (XmlNode xnode in xmlList)
            {
                email = "\n\nPodmiot przyjmujący :\n" + xnode.SelectSingleNode("*[local-name() = 'NazwaPodmiotuPrzyjmujacego']").InnerText + "\n";
                nr = "\nNumer referencyjny :\n" + xnode.SelectSingleNode("*[local-name() = 'NumerReferencyjny']").InnerText +"\n";
                skrot = "\nSkrót złożonego dokumentu :\n"+ xnode.SelectSingleNode("*[local-name() = 'SkrotDokumentu']").InnerText + "\n";;
                skrotSys = "\nSkrót dokumentu w postaci otrzymanej przez system :\n" +  xnode.SelectSingleNode("*[local-name() = 'SkrotZlozonejStruktury']").InnerText +"\n";
                struktura = "\nDokument zweryfikowano ze strukturą logiczną :\n " +  xnode.SelectSingleNode("*[local-name() = 'NazwaStrukturyLogicznej']").InnerText +"\n";
                dnia = "\nDnia (data, czas) :\n" + xnode.SelectSingleNode("*[local-name() = 'DataWplyniecia']").InnerText+"\n";
                stempel = "\nStempel czasu :\n" + xnode.SelectSingleNode("*[local-name() = 'StempelCzasu']").InnerText + "\n";
                kodUrzedu = "\nKod urzędu skarbowego :\n" + xnode.SelectSingleNode("*[local-name() = 'KodUrzedu']").InnerText + "\n";
                kodFormularza = "\nKod formularza :\n" + xnode.SelectSingleNode("*[local-name() = 'KodFormularza']").InnerText + "\n";
                if(xnode.SelectSingleNode("*[local-name() = 'PESEL2']") != null)
                    pesel = "\nPesel :\n" + xnode.SelectSingleNode("*[local-name() = 'PESEL2']").InnerText + "\n";

            }
            return dokumentNazwa + email + nr + dnia + skrot + skrotSys + struktura + pesel + kodUrzedu + kodFormularza + stempel;

        }

        /// <summary>
        /// Returns the first ten characters of DataWplyniecia, then PESEL2 or a single space when
        /// it is absent, then NumerReferencyjny. If the UPO has no Potwierdzenie, dnia stays empty
        /// and Substring(0, 10) throws ArgumentOutOfRangeException, as does any date shorter than
        /// ten characters.
        /// </summary>
        public string[] GetPeselDataUPO(Pit pit)
        {
            string pesel = " ";
            string nr = null;
            string dnia = "";
           
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(pit.UPO);
            XmlNodeList xmlList = doc.SelectNodes("//*[local-name() = 'Potwierdzenie']");
            foreach (XmlNode xnode in xmlList)
            {
                dnia = xnode.SelectSingleNode("*[local-name() = 'DataWplyniecia']").InnerText;
                nr = xnode.SelectSingleNode("*[local-name() = 'NumerReferencyjny']").InnerText;
                if (xnode.SelectSingleNode("*[local-name() = 'PESEL2']") != null)
                    pesel = xnode.SelectSingleNode("*[local-name() = 'PESEL2']").InnerText;
            }
            string[] pole = new string[3];
            pole[0] = dnia.Substring(0,10);
            pole[1] = pesel;

            pole[2] = nr;
            return pole;
        }

        /// <summary>
        /// Sets zaznaczony on all rows that match the given filters. "WSZYSTKIE" and the empty
        /// string both mean no filter, and with no filters the update covers every row. Unlike
        /// GetListOfPits, the values are compared in SQL with no trimming.
        /// </summary>
        public void SetZaznaczony(bool zazn, string formularz = "", string rok = "", string statusLokalny = "")
        {
            if (formularz == "WSZYSTKIE")
                formularz = "";
            if (rok == "WSZYSTKIE")
                rok = "";
            if (statusLokalny == "WSZYSTKIE")
                statusLokalny = "";

            try
            {
                using (SqlCeConnection cn = new SqlCeConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Db\\IxteRia.sdf") + "; Password = 'YOUR_DB_PASSWORD'"))
                {
                    cn.Open();
                    SqlCeCommand command = cn.CreateCommand();
                    string insertQuery = "Update Pit set zaznaczony=@zaznaczony ";
                    // Non-empty filters are joined with "and" in the order formularz, rok,
                    // statusLokalny. For example, an empty formularz with rok and statusLokalny
                    // set gives "where  rok=@rok and statusLokalny=@statusLokalny"; the doubled
                    // space does no harm.
                    if (!string.IsNullOrEmpty(formularz) || !string.IsNullOrEmpty(rok) || !string.IsNullOrEmpty(statusLokalny))
                        insertQuery = insertQuery + "where ";
                    if (!string.IsNullOrEmpty(formularz))
                        insertQuery = insertQuery + "formularz=@formularz";
                    if (!string.IsNullOrEmpty(rok))
                    {
                        if (string.IsNullOrEmpty(formularz))
                            insertQuery = insertQuery + " rok=@rok";
                        else
                            insertQuery = insertQuery + " and rok=@rok";
                    }
                    if (!string.IsNullOrEmpty(statusLokalny))
                    {
                        if (string.IsNullOrEmpty(formularz) && string.IsNullOrEmpty(rok))
                            insertQuery = insertQuery + " statusLokalny=@statusLokalny";
                        else
                            insertQuery = insertQuery + " and statusLokalny=@statusLokalny";
                    }

                    command.CommandText = insertQuery;

                    // All four parameters are bound even when the WHERE clause leaves some out;
                    // the text decides which are used.
                    command.Parameters.AddWithValue("@zaznaczony", zazn);
                    command.Parameters.AddWithValue("@formularz", formularz);
                    command.Parameters.AddWithValue("@rok", rok);
                    command.Parameters.AddWithValue("@statusLokalny", statusLokalny);

                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                    cn.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }



        }

    }
}
