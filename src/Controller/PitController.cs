/*
 * Runs the life cycle of PIT declaration records for the WPF views. It reads and writes records
 * through the static PitService, opens views and dialogs wired to their view models, and sends
 * Messenger notifications so open views can refresh. A record's statusLokalny moves from
 * NIEPODPISANY to PODPISANY in PodpiszPity, to WYSŁANY in a send method, to UPO or BŁĘDNY in a
 * check method, and to ARCHIWUM in Archiwizuj. Most bulk methods re-read each listed item by PitId
 * and act only when its stored zaznaczony flag and status fit. Each changed record is saved at
 * once, so a failure partway leaves earlier items saved. The testowy value set at send time ("T"
 * or a single space) later picks the gateway client for checks and decides whether deletion
 * removes archive files.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using IxteRia.ViewModel;
using IxteRia.View;
using IxteRia.Service;
using System.IO;
using System.Windows;
using IxteRia.Utils;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Globalization;
using IxteRia.MFServiceRef;
using IxteRia.Model;
using IxteRia.TestMFServiceRef;

namespace IxteRia.Controller
{
    /// <summary>
    /// Implements IPitController on top of BaseController, which supplies the Messenger used for
    /// the notifications below.
    /// </summary>
    public class PitController : BaseController, IPitController
    {
        /// <summary>
        /// Static, so every PitController instance shares one service: building a second controller
        /// with another service replaces it for all instances.
        /// </summary>
        static IPitService PitService;
        private PitSelectionViewModel ptselvm;
        /// <summary>
        /// Private, so code outside this class must go through the constructor that supplies a
        /// service.
        /// </summary>
        private PitController() { }
        public PitController(IPitService pitService)
        {
            PitService = pitService;
        }
        /// <summary>
        /// Entry point of the program: it checks the runtime first, then opens the main selection
        /// window.
        /// </summary>
        public void Start()
        {
            // When the check fails, a modal dialog is shown, the application is shut down, and the
            // method returns so the selection view never opens.
            if (!GetDotNetVersion.GetVer())
            {
                InfoDlg("Proszę zainstalować .Net Framework 4.7.1 lub nowszy", false, null);
                Application.Current.Shutdown();
                return;
            }
            ShowViewPitSelection();
        }

        public void EditPit(int pitId, BaseViewModel daddy = null)
        {
            GetPitEditView(pitId, daddy).ShowInWindow(true, "Edit Pit");
        }

        /// <summary>
        /// A null argument does nothing. Otherwise listeners hear about the selection first, then
        /// the item's Zaznaczony value is copied onto the stored record and only the zaznaczony
        /// field is saved, and MSG_PIT_SAVED is sent so lists reload.
        /// </summary>
        public void PitSelectedForEdit(PitListItemViewData data, BaseViewModel daddy = null)
        {
            if (data != null)
            {
                Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SELECTED_FOR_EDIT, data);
                Pit zmienPit = PitService.GetPit(data.PitId);
                zmienPit.zaznaczony = data.Zaznaczony;
                PitService.UpdatePit(zmienPit, "zaznaczony");
                Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SAVED, null);
            }
        }

        public void WyslijPity(PitSelectionViewData listaPits, BaseViewModel daddy = null)
        {
            GetPitWyborMFView(listaPits, daddy).ShowInWindow(true, "Wyślij deklaracje");
        }

        /// <summary>
        /// Opens a modal dialog and returns its bool? result. Callers here ignore that result and
        /// use the dialog only as a message box.
        /// </summary>
        public bool? InfoDlg(String tekst, bool showButtonAnuluj = false, BaseViewModel daddy = null)
        {
            return GetDlgOkView(tekst, showButtonAnuluj, daddy).ShowInWindowDlg("Informacja");
        }

        /// <summary>
        /// Sends each selected PODPISANY record through the TestMFServiceRef client on endpoint
        /// configuration GateServiceSOAP12port1 and returns how many were accepted. One request
        /// object is reused, and only its document bytes change for each record.
        /// </summary>
        public int WyslijPityBramkaT(ObservableCollection<PitListItemViewData> listaPits)
        {
            int cntWyslane = 0;

            TestMFServiceRef.sendDocumentResponse1 resp = new TestMFServiceRef.sendDocumentResponse1();
            TestMFServiceRef.sendDocumentRequest req = new TestMFServiceRef.sendDocumentRequest();
            TestMFServiceRef.GateServicePortTypeClient Service1 = new TestMFServiceRef.GateServicePortTypeClient("GateServiceSOAP12port1");
            req.sendDocument = new TestMFServiceRef.sendDocument();

            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pitModel = PitService.GetPit(pitView.PitId);

                // Only the first nine characters are compared, so padding after the status does
                // not matter. Substring needs statusLokalny to be at least that long, or it
                // throws.
                string wyslane = pitModel.statusLokalny.Substring(0, "PODPISANY".Length);
                if (pitModel.zaznaczony && (wyslane.CompareTo("PODPISANY") == 0))
                {
                    try
                    {
                        // The signed XML is sent as UTF-8 bytes. The generated sendDocument type
                        // serializes them as base64Binary.
                        req.sendDocument.document = Encoding.UTF8.GetBytes(pitModel.xmlsigned);
                        resp = Service1.sendDocument(req);
                        pitModel.dataWysylki = DateTime.Now;
                        // refId from the response is stored as identWys. The check methods later
                        // send it back to request the UPO.
                        pitModel.identWys = resp.sendDocumentResponse.refId;
                        pitModel.statusWysylki = resp.sendDocumentResponse.status.ToString().Trim();
                        pitModel.opisStatusWys = resp.sendDocumentResponse.statusOpis;
                        pitModel.statusLokalny = "WYSŁANY";
                        // "T" marks the record as sent through the TestMFServiceRef gateway.
                        // SprPityBramkaT queries only such records through that client, and
                        // UsunPity removes archive files only for them.
                        pitModel.testowy = "T";
                        PitService.UpdatePit(pitModel, "dataWysylki", "identWys", "statusWysylki", "opisStatusWys", "statusLokalny", "testowy");

                        cntWyslane++;
                    }
                    catch (Exception ex)
                    {
                        InfoDlg("Wystąpił błąd w trakcie wysyłania,\nProszę sprawdzić połączenie z Internetem", false);
                        // On the first exception the loop stops, so the count returned covers only
                        // the records sent before it.
                        break;
                    }
                }
            }
            return cntWyslane;
        }

        /// <summary>
        /// Polls UPO status for selected WYSŁANY records. Records with testowy "T" go through the
        /// TestMFServiceRef client on port1, and records with testowy " " go through the
        /// MFServiceRef client on port2. Each record passes at most one of the two blocks, because
        /// testowy cannot equal both values.
        /// </summary>
        public void SprPityBramkaT(ObservableCollection<PitListItemViewData> listaPits)
        {
            string nawys = null;
            string statw = null;
            int ok = 0;
            int cnt1 = 0;
            int cnt2 = 0;
            string cnt = null;
            TestMFServiceRef.requestUPOResponse1 resp = new TestMFServiceRef.requestUPOResponse1();
            TestMFServiceRef.requestUPORequest req = new TestMFServiceRef.requestUPORequest();
            req.requestUPO = new TestMFServiceRef.requestUPO();
            TestMFServiceRef.GateServicePortTypeClient Service1 = new TestMFServiceRef.GateServicePortTypeClient("GateServiceSOAP12port1");

            MFServiceRef.requestUPOResponse1 resp2 = new MFServiceRef.requestUPOResponse1();
            MFServiceRef.requestUPORequest req2 = new MFServiceRef.requestUPORequest();
            req2.requestUPO = new MFServiceRef.requestUPO();
            MFServiceRef.GateServicePortTypeClient Service2 = new MFServiceRef.GateServicePortTypeClient("GateServiceSOAP12port2");
            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pitModel = PitService.GetPit(pitView.PitId);

                // WYSŁANY has seven characters, so only that prefix of the status is compared.
                nawys = pitModel.statusLokalny.Substring(0, "WYSŁANY".Length);
                if (pitModel.statusWysylki != null)
                {
                    // statw holds the first three characters of the last gateway status. A null
                    // status becomes an empty string, which fails both tests below, so the record
                    // is skipped.
                    statw = pitModel.statusWysylki.Substring(0, "301".Length);
                }
                else
                {
                    statw = "";
                }
                if (pitModel.zaznaczony && (nawys.CompareTo("WYSŁANY") == 0))
                {
                    // Queried only when the status is above "299" and below "400" as a string, or
                    // is exactly "102". All values are three-digit strings, so this matches
                    // numeric order. For example, "302" is queried, while "200", "401" and "" are
                    // not.
                    if (statw.CompareTo("299") > 0 || statw.CompareTo("102") == 0)
                    {
                        if (statw.CompareTo("400") < 0 && pitModel.testowy == "T")
                        {
                            try
                            {
                                req.requestUPO.refId = pitModel.identWys;
                                resp = Service1.requestUPO(req);
                                pitModel.statusWysylki = resp.requestUPOResponse.status.ToString().Trim();
                                pitModel.opisStatusWys = resp.requestUPOResponse.statusOpis;
                                // "200" means the UPO came back: it is stored, the record moves to
                                // UPO and counts in ok. A status above "399" marks it BŁĘDNY and
                                // counts in cnt2. Any other status is only saved and counts in
                                // cnt1.
                                if (pitModel.statusWysylki == "200")
                                {
                                    pitModel.UPO = resp.requestUPOResponse.upo;
                                    pitModel.dataPobUPO = DateTime.Now;
                                    pitModel.statusLokalny = "UPO";
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys", "dataPobUPO", "upo", "statusLokalny");
                                    ok++;
                                }
                                else
                                    if (pitModel.statusWysylki.CompareTo("399") > 0)
                                {
                                    pitModel.statusLokalny = "BŁĘDNY";
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys", "statusLokalny");
                                    cnt2++;
                                }
                                else
                                {
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys");
                                    cnt1++;
                                }

                                // Skips the second block for this record. That block could not
                                // match anyway, because testowy is "T" here.
                                continue;
                            }
                            catch (Exception ex)
                            {
                                InfoDlg("Wystąpił błąd w trakcie wysyłania,\nProszę sprawdzić połączenie z Internetem", false);
                                // A transport failure shows one dialog and stops the whole loop.
                                // Records not yet reached keep their old status.
                                break;
                            }
                        }
                    }
                }
                if (pitModel.zaznaczony && (nawys.CompareTo("WYSŁANY") == 0))
                {
                    if (statw.CompareTo("299") > 0 || statw.CompareTo("102") == 0)
                    {
                        if (statw.CompareTo("400") < 0 && pitModel.testowy == " ")
                        {
                            try
                            {
                                req2.requestUPO.refId = pitModel.identWys;
                                resp2 = Service2.requestUPO(req2);
                                pitModel.statusWysylki = resp2.requestUPOResponse.status.ToString().Trim();
                                pitModel.opisStatusWys = resp2.requestUPOResponse.statusOpis;
                                if (pitModel.statusWysylki == "200")
                                {
                                    pitModel.UPO = resp2.requestUPOResponse.upo;
                                    pitModel.dataPobUPO = DateTime.Now;
                                    pitModel.statusLokalny = "UPO";
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys", "dataPobUPO", "upo", "statusLokalny");
                                    ok++;
                                }
                                else
                                if (pitModel.statusWysylki.CompareTo("399") > 0)
                                {
                                    pitModel.statusLokalny = "BŁĘDNY";
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys", "statusLokalny");
                                    cnt2++;
                                }
                                else
                                {
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys");
                                    cnt1++;
                                }
                            }
                            catch (Exception ex)
                            {
                                InfoDlg("Wystąpił błąd w trakcie wysyłania,\nProszę sprawdzić połączenie z Internetem", false);
                                break;
                            }
                        }
                    }
                }
            }
            // cnt1 becomes the total of all three outcomes. For example, 3 still pending, 2 with
            // UPO and 1 rejected give the message "6,2,1", sent with MSG_PIT_SIG_SPRAWDZONO. The
            // message is sent even when the loop stopped early.
            cnt1 = cnt1 + ok + cnt2;
            cnt = cnt1 + "," + ok + "," + cnt2;
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SIG_SPRAWDZONO, cnt);
        }

        /// <summary>
        /// Same flow as WyslijPityBramkaT, but through the MFServiceRef client on
        /// GateServiceSOAP12port2. A failure shows a dialog and moves on to the next record instead
        /// of stopping.
        /// </summary>
        public int WyslijPityBramkaMF(ObservableCollection<PitListItemViewData> listaPits)
        {
            int cntWyslane = 0;

            string wyslane = null;
            MFServiceRef.sendDocumentResponse1 resp = new MFServiceRef.sendDocumentResponse1();
            MFServiceRef.sendDocumentRequest req = new MFServiceRef.sendDocumentRequest();
            req.sendDocument = new MFServiceRef.sendDocument();
            MFServiceRef.GateServicePortTypeClient Service1 = new MFServiceRef.GateServicePortTypeClient("GateServiceSOAP12port2");

            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pitModel = PitService.GetPit(pitView.PitId);

                wyslane = pitModel.statusLokalny.Substring(0, "PODPISANY".Length);
                if (pitModel.zaznaczony && (wyslane.CompareTo("PODPISANY") == 0))
                {
                    try
                    {
                        req.sendDocument.document = Encoding.UTF8.GetBytes(pitModel.xmlsigned);
                        resp = Service1.sendDocument(req);
                        pitModel.dataWysylki = DateTime.Now;
                        pitModel.identWys = resp.sendDocumentResponse.refId;
                        pitModel.statusWysylki = resp.sendDocumentResponse.status.ToString().Trim();
                        pitModel.opisStatusWys = resp.sendDocumentResponse.statusOpis;
                        pitModel.statusLokalny = "WYSŁANY";
                        // A single space marks the record as sent through this gateway.
                        // SprPityBramkaMF and the second block of SprPityBramkaT query only such
                        // records.
                        pitModel.testowy = " ";
                        PitService.UpdatePit(pitModel, "dataWysylki", "identWys", "statusWysylki", "opisStatusWys", "statusLokalny", "testowy");

                        cntWyslane++;
                    }
                    catch (Exception ex)
                    {
                        InfoDlg("Wystąpił błąd w trakcie wysyłania,\nProszę sprawdzić połączenie z Internetem", false);
                    }
                }
            }
            return cntWyslane;
        }

        /// <summary>
        /// Works like the MFServiceRef half of SprPityBramkaT, with the same status tests and the
        /// same "total,ok,rejected" message. A new request and client are built for each record,
        /// and a failure on one record does not stop the others.
        /// </summary>
        public void SprPityBramkaMF(ObservableCollection<PitListItemViewData> listaPits)
        {
            string nawys = null;
            string statw = null;

            int ok = 0;
            int cnt1 = 0;
            int cnt2 = 0;
            string cnt = null;
            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pitModel = PitService.GetPit(pitView.PitId);

                nawys = pitModel.statusLokalny.Substring(0, "WYSŁANY".Length);
                if (pitModel.statusWysylki != null)
                {
                    statw = pitModel.statusWysylki.Substring(0, "301".Length);
                }
                else
                {
                    statw = "";
                }
                if (pitModel.zaznaczony && (nawys.CompareTo("WYSŁANY") == 0))
                {
                    if (statw.CompareTo("299") > 0 || statw.CompareTo("102") == 0)
                    {
                        if (statw.CompareTo("400") < 0 && pitModel.testowy == " ")
                        {
                            try
                            {
                                MFServiceRef.requestUPOResponse1 resp = new MFServiceRef.requestUPOResponse1();
                                MFServiceRef.requestUPORequest req = new MFServiceRef.requestUPORequest();

                                req.requestUPO = new MFServiceRef.requestUPO();
                                req.requestUPO.refId = pitModel.identWys;
                                MFServiceRef.GateServicePortTypeClient Service1 = new MFServiceRef.GateServicePortTypeClient("GateServiceSOAP12port2");
                                resp = Service1.requestUPO(req);
                                pitModel.statusWysylki = resp.requestUPOResponse.status.ToString().Trim();
                                pitModel.opisStatusWys = resp.requestUPOResponse.statusOpis;
                                if (pitModel.statusWysylki == "200")
                                {
                                    pitModel.UPO = resp.requestUPOResponse.upo;
                                    pitModel.dataPobUPO = DateTime.Now;
                                    pitModel.statusLokalny = "UPO";
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys", "dataPobUPO", "upo", "statusLokalny");
                                    ok++;
                                }
                                else
                                    if (pitModel.statusWysylki.CompareTo("399") > 0)
                                {
                                    pitModel.statusLokalny = "BŁĘDNY";
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys", "statusLokalny");
                                    cnt2++;
                                }
                                else
                                {
                                    PitService.UpdatePit(pitModel, "statusWysylki", "opisStatusWys");
                                    cnt1++;
                                }
                            }
                            catch (Exception ex)
                            {
                                InfoDlg("Wystąpił błąd w trakcie wysyłania,\nProszę sprawdzić połączenie z Internetem", false);
                            }

                        }
                    }
                }
            }
            cnt1 = cnt1 + ok + cnt2;
            cnt = cnt1 + "," + ok + "," + cnt2;
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SIG_SPRAWDZONO, cnt);
        }

        /// <summary>
        /// Signs each selected NIEPODPISANY record with the certificate from PodpisService and
        /// moves it to PODPISANY. It then sends MSG_PIT_PODPISANO with the number of records
        /// signed.
        /// </summary>
        public void PodpiszPity(ObservableCollection<PitListItemViewData> listaPits)
        {
            int cntin = 0;
            PodpisService ps = new PodpisService();
            System.Security.Cryptography.X509Certificates.X509Certificate2 us = ps.GetCeryfikat();
            string niewys = null;
            // Without a certificate nothing is signed and no message is sent.
            if (us == null)
            {
                InfoDlg("Wystąpił błąd w trakcie podpisu,\nProszę sprawdzić czy karta jest w czytniku oraz \n czy zainstalowano certyfikat w systemie", false);
                return;
            }
            if (us != null)
            {
                foreach (PitListItemViewData pitView in listaPits)
                {
                    Pit pit = PitService.GetPit(pitView.PitId);

                    // NIEPODPISANY has twelve characters, so statusLokalny must be at least that
                    // long. A status that starts with PODPISANY does not match.
                    niewys = pit.statusLokalny.Substring(0, "NIEPODPISANY".Length);
                    if (pit.zaznaczony && (niewys.CompareTo("NIEPODPISANY") == 0))
                    {
                        pit.xmlsigned = ps.PodpiszXml(pit);

                        if (pit.xmlsigned != null)
                        {
                            pit.statusLokalny = "PODPISANY";
                            PitService.UpdatePit(pit, "xmlsigned","statusLokalny");
                            cntin++;
                        }
                        else
                        {
                            InfoDlg("Wystąpił błąd w trakcie podpisu,\nProszę sprawdzić czy karta jest w czytniku", false);
                            break;
                        }
                    }
                }
                Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_PODPISANO, cntin);
            }
        }

        /// <summary>
        /// Marks or unmarks records in one service call, filtered by formularz, rok and
        /// statusLokalny, and does not read the view list. Empty filter strings are the defaults.
        /// </summary>
        public void ZaznaczWszystkie(bool zazn ,String formularz="", String rok="", String statusLokalny="")
        {
            PitService.SetZaznaczony(zazn, formularz, rok, statusLokalny);
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SIG_ZAZNACZONO_ALL, null);

        }
        /// <summary>
        /// Unlike ZaznaczWszystkie, this clears the flag one record at a time, and only for the
        /// items in the given list.
        /// </summary>
        public void OdznaczWszystkie(ObservableCollection<PitListItemViewData> listaPits)
        {
            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pit = PitService.GetPit(pitView.PitId);
                pit.zaznaczony = false;
                PitService.UpdatePit(pit, "zaznaczony");
            }
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SIG_ODZNACZONO_ALL, null);
        }

        /// <summary>
        /// Asks for a printer once. Each selected ARCHIWUM record that has a UPO is then printed as
        /// its own print job.
        /// </summary>
        public void DrukujUPO(ObservableCollection<PitListItemViewData> listaPits)
        {
            PrintDialog printDialog = new PrintDialog();
            bool? pok = printDialog.ShowDialog();
            string zespit = null;
            if (pok == true)
            {
                foreach (PitListItemViewData pitView in listaPits)
                { 
                    Pit pit = PitService.GetPit(pitView.PitId);
                    zespit = pit.statusLokalny.Substring(0, "ARCHIWUM".Length);

                    if (pit.UPO != null && pit.zaznaczony && (zespit.CompareTo("ARCHIWUM") == 0))
                    {
                        FlowDocument fd = new FlowDocument();
                        // The page holds the podatnik name followed by the inline returned by
                        // GetUPODruk, in an 18-point paragraph.
                        Paragraph par = new Paragraph(new Run(pit.podatnik));
                        par.Inlines.Add(PitService.GetUPODruk(pit));
                        par.FontSize = 18;
                        fd.Blocks.Add(par);
                        fd.ColumnGap = 0;
                        fd.PagePadding = new Thickness(25);
                        // One column as wide as the printable area less both 25-unit paddings
                        // keeps the text in a single column. For example, a printable width of 816
                        // gives 816 − 25 − 25 = 766.
                        fd.ColumnWidth = printDialog.PrintableAreaWidth - fd.PagePadding.Left - fd.PagePadding.Right;
                        IDocumentPaginatorSource idpSource = fd;
                        printDialog.PrintDocument(idpSource.DocumentPaginator, "");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a summary list of the selected ARCHIWUM records and shows it in a modal view. The
        /// view opens even when no record qualifies.
        /// </summary>
        public void DrukujZbiorcze(ObservableCollection<PitListItemViewData> listaPits)
        {
            string zespit = null;
            PrintPitViewData printData = new PrintPitViewData();
            printData.PrintPits = new ObservableCollection<PrintPitListItemViewData>();
            string[] peselDataUPO;

            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pit = PitService.GetPit(pitView.PitId);
                zespit = pit.statusLokalny.Substring(0, "ARCHIWUM".Length);

                if (pit.zaznaczony && (zespit.CompareTo("ARCHIWUM") == 0))
                {
                    // The array from GetPeselDataUPO is read by position: element 0 is a
                    // yyyy-MM-dd date, element 1 is Pesel, and element 2 is IdentWys. A date in
                    // any other format makes ParseExact throw a FormatException.
                    peselDataUPO = PitService.GetPeselDataUPO(pit);
                    printData.PrintPits.Add(new PrintPitListItemViewData
                    {
                        PitId = pit.id,
                        Pesel = peselDataUPO[1],
                        Podatnik = pit.podatnik,
                        Formularz = pit.formularz,
                        DataWysylki = DateTime.ParseExact(peselDataUPO[0], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        IdentWys = peselDataUPO[2]
                    });
                }
            }
            GetPrintPitView(printData, null).ShowInWindowDlg("Wykaz deklaracji");
        }

        /// <summary>
        /// Writes each selected record that has a UPO into the relative Archiwum folder and moves
        /// it to ARCHIWUM. The record's statusLokalny is not checked first.
        /// </summary>
        public void Archiwizuj(ObservableCollection<PitListItemViewData> listaPits)
        {
            string pob = null;
            string nazUPO = null;
            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pit = PitService.GetPit(pitView.PitId);
                if (pit.UPO != null && pit.zaznaczony)
                {
                    pob = pit.nazwa;
                    // The UPO file name puts "-UPO" in front of the first dot, so "pit.xml"
                    // becomes "pit-UPO.xml". nazwa must contain a dot, or pobs[1] throws.
                    string[] pobs = pob.Split('.');
                    nazUPO = pobs[0] + "-UPO." + pobs[1];
                    // With append set to false, an existing file of the same name is overwritten.
                    // Both files are written as UTF-8.
                    StreamWriter sr = new StreamWriter("Archiwum\\" + pob, false, Encoding.UTF8);
                    sr.Write(pit.xmlorig);
                    sr.Close();
                    StreamWriter srUPO = new StreamWriter("Archiwum\\" + nazUPO, false, Encoding.UTF8);
                    srUPO.Write(pit.UPO);
                    srUPO.Close();
                    // The UPO file name is stored so UsunPity can delete that file later.
                    pit.plikUPO = nazUPO;
                    pit.statusLokalny = "ARCHIWUM";
                    PitService.UpdatePit(pit, "statusLokalny", "plikUPO");
                }
            }
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SAVED, null);
        }

        /// <summary>
        /// sw picks the rule. 'Z' deletes selected records unless they are WYSŁANY or UPO. 'E'
        /// deletes every BŁĘDNY record. 'T' deletes every record with testowy "T". 'A' deletes
        /// every ARCHIWUM record. Only 'Z' looks at zaznaczony. Any other character deletes
        /// nothing, but MSG_PIT_USUNIETO is still sent.
        /// </summary>
        public void UsunPity(ObservableCollection<PitListItemViewData> listaPits, char sw)
        {
            string zespit = null;
            
            foreach (PitListItemViewData pitView in listaPits)
            {
                Pit pit = PitService.GetPit(pitView.PitId);
                // Unlike the prefix checks elsewhere, this strips spaces and compares the whole
                // status.
                zespit = pit.statusLokalny.Trim(' ');
                switch (sw)
                {
                    case 'Z':
                        {
                            if (pit.zaznaczony)
                            {
                                if (zespit.CompareTo("WYSŁANY") != 0 && zespit.CompareTo("UPO") != 0)
                                {
                                    if (pit.testowy == "T")
                                    {
                                        if (zespit.CompareTo("ARCHIWUM") == 0)
                                        {
                                            // Archive files are removed only for records with
                                            // testowy "T" in ARCHIWUM. File.Delete does nothing if
                                            // the file is already gone.
                                            File.Delete("Archiwum\\" + pit.plikUPO);
                                            File.Delete("Archiwum\\" + pit.nazwa);
                                        }
                                    }
                                    PitService.DeletePit(pitView.PitId);
                                }
                            }
                            break;
                        }
                    case 'E':
                        {
                            if (zespit.CompareTo("BŁĘDNY") == 0)
                            {
                                PitService.DeletePit(pitView.PitId);
                            }
                            break;
                        }
                    case 'T':
                        {
                            if (pit.testowy == "T")
                            {
                                if (zespit.CompareTo("ARCHIWUM") == 0)
                                {
                                    File.Delete("Archiwum\\" + pit.plikUPO);
                                    File.Delete("Archiwum\\" + pit.nazwa);
                                }
                                PitService.DeletePit(pitView.PitId);
                            }
                            break;
                        }
                    case 'A':
                        {
                            // Every ARCHIWUM record is deleted from the store. Its files in
                            // Archiwum are deleted only when testowy is "T".
                            if (zespit.CompareTo("ARCHIWUM") == 0)
                            {
                                if (pit.testowy == "T")
                                {
                                    File.Delete("Archiwum\\" + pit.plikUPO);
                                    File.Delete("Archiwum\\" + pit.nazwa);
                                }
                                PitService.DeletePit(pitView.PitId);
                            }
                            break;
                        }
                }
            }
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_USUNIETO, null);
        }

        public void OProgramie(String tekst)
        {
            InfoDlg(tekst, false);
        }

        public void DrukujWykaz(Object param)
        {
        }

        /// <summary>
        /// Writes the original XML of each selected NIEPODPISANY record to the chosen folder as
        /// "&lt;id&gt;.xml", overwriting any file with that name. The closing dialog appears even
        /// when no file was written.
        /// </summary>
        public void EksportujPity(ObservableCollection<PitListItemViewData> listaPits)
        {
            string zespit=null;
            FolderPicker fp = new FolderPicker();
            fp.InputPath = @"c:\";
            bool? pok=fp.ShowDialog(null,false);
            if (pok==true)
            {
                foreach (PitListItemViewData pitView in listaPits)
                {
                    Pit pit = PitService.GetPit(pitView.PitId);
                    zespit = pit.statusLokalny.Trim(' ');
                    if (pit.zaznaczony)
                    {
                        if (zespit.CompareTo("NIEPODPISANY") == 0)
                        {
                            File.WriteAllText(fp.ResultPath + @"\" + pit.id + ".xml", pit.xmlorig);
                        }
                    }
                }
                InfoDlg("Pliki zostały utworzone, proszę o ich podpisanie", false, null);

            }
            else
            {
                InfoDlg("Nie wybrano katalogu ", false, null);

            }
        }
        /// <summary>
        /// Passes the chosen XML files to UpdateListOfPits. A non-null return names the file that
        /// was rejected. No refresh message is sent here.
        /// </summary>
        public void ImportujPity()
        {
            string errPath=null;

            FilePicker fp = new FilePicker();
            string[] filePaths = fp.PobierzPlikiXML(false);

            if (filePaths != null)
            {
                // Only the single path returned is reported to the user.
                errPath = PitService.UpdateListOfPits(filePaths);
                if (errPath != null)
                {
                    InfoDlg("Nieprawidłowy plik : " + errPath, false);
                }
            }
        }

        /// <summary>
        /// "WSZYSTKIE" in any filter becomes an empty string before GetListOfPits is called. Each
        /// returned row is copied into a list item, with Formularz trimmed.
        /// </summary>
        public PitSelectionViewData GetPitSelectionViewData(String formularzFilter, String rokFilter, String stanFilter)
        {
            PitSelectionViewData data = new PitSelectionViewData();
            data.Pits = new ObservableCollection<PitListItemViewData>();
            if (formularzFilter == "WSZYSTKIE")
            {
                formularzFilter = "";
            }
            if (rokFilter == "WSZYSTKIE")
            {
                rokFilter = "";
            }
            if (stanFilter == "WSZYSTKIE")
            {
                stanFilter = "";
            }
            var pitList = PitService.GetListOfPits(formularzFilter, rokFilter, stanFilter);
            foreach (PitBrowser pitm in pitList)
            {
                data.Pits.Add(new PitListItemViewData
                {
                    PitId = pitm.id,
                    Nazwa = pitm.nazwa,
                    Podatnik = pitm.podatnik,
                    DataXML = pitm.dataXML,
                    Formularz = pitm.formularz.Trim(),
                    DataWysylki = pitm.dataWysylki,
                    StatusLokalny = pitm.statusLokalny,
                    StatusWysylki = pitm.statusWysylki,
                    Zaznaczony = pitm.zaznaczony,
                    DataPobUPO = pitm.dataPobUPO,
                    Testowy = pitm.testowy
                });
            }
            return data;
        }

        public PitEditViewData GetPitEditViewData(int pitId)
        {
            Pit pit = PitService.GetPit(pitId);

            return new PitEditViewData()
            {
                PitId = pit.id,
                Nazwa = pit.nazwa,
                Podatnik = pit.podatnik
            };
        }

        /// <summary>
        /// Builds a new Pit holding only id, nazwa and podatnik. Only "nazwa" and "podatnik" are
        /// named in the update call.
        /// </summary>
        public void UpdatePit(PitEditViewData data)
        {
            Pit pit = new Pit() { id = data.PitId, nazwa = data.Nazwa, podatnik = data.Podatnik };
 
            PitService.UpdatePit(pit, "nazwa", "podatnik");
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_SAVED, data);
        }

        public void DeletePit(PitListItemViewData data)
        {
            PitService.DeletePit(data.PitId);
            Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_DELETED, data);
        }

        /// <summary>
        /// Like ImportujPity, but picks files with PobierzPlikiXML(true) and adds them with
        /// InsertListOfPits. MSG_PIT_XML_DODANO is sent even after a rejected file, so files
        /// accepted before it show up in the list.
        /// </summary>
        public void DodajPity()
        {
            string errPath=null;

            FilePicker fp = new FilePicker();
            string[] filePaths = fp.PobierzPlikiXML(true);

            if (filePaths != null)
            {
                errPath = PitService.InsertListOfPits(filePaths);
                if (errPath != null)
                {
                    InfoDlg("Nieprawidłowy plik : " + errPath, false);
                }
                Messenger.NotifyColleagues(Messengers.MessageTypes.MSG_PIT_XML_DODANO, null);
            }
        }

        #region Private methods

        private void ShowViewPitSelection()
        {

            // The main window, opened non-modally with the title "IxteRia".
            GetPitSelectionView(null).ShowInWindow(false, "IxteRia");
        }

        private PitSelectionView GetPitSelectionView(BaseViewModel daddy = null)
        {
            var pitView = new PitSelectionView();
            // The view model starts with both formularz and stan set to WSZYSTKIE and with a fixed
            // year filter.
            var pitPresentationModel = new PitSelectionViewModel(this, pitView, "WSZYSTKIE","2018","WSZYSTKIE" );

            // When a parent view model is given, the new one is added to its ChildViewModels. The
            // other view builders below follow the same pattern.
            if (daddy != null)
            {
                daddy.ChildViewModels.Add(pitPresentationModel);
            }

            return pitView;
        }

        private BaseView GetDlgOkView(String s, bool showButtonAnuluj = false, BaseViewModel daddy = null)
        {
            var pitView = new DlgOkView();
            // The constructor gets an empty string and false. The text and the Anuluj button
            // setting are assigned right after.
            var dlgPresentationModel = new DlgOkViewModel(this, pitView, "", false);
            dlgPresentationModel.Tekst = s;
            dlgPresentationModel.ShowButtonAnuluj = showButtonAnuluj;

            if (daddy != null)
            {
                daddy.ChildViewModels.Add(dlgPresentationModel);
            }

            return pitView;
        }

        private BaseView GetPitEditView(int pitId, BaseViewModel daddy)
        {
            var pitView = new PitEditView();
            var pitEditPresentationModel = new PitEditViewModel(this, pitView);

            // Loads the record now, so the edit view opens already filled from the stored Pit.
            pitEditPresentationModel.ViewData = GetPitEditViewData(pitId);

            if (daddy != null)
            {
                daddy.ChildViewModels.Add(pitEditPresentationModel);
            }

            return pitView;
        }

        private BaseView GetPitWyborMFView(PitSelectionViewData listaPits, BaseViewModel daddy)
        {
            var pitView = new PitWyborMFView();
            // The selection data is passed to the constructor and also assigned to ViewData.
            var pitWyborMFPresentationModel = new PitWyborMFViewModel(this, pitView, listaPits);
            pitWyborMFPresentationModel.ViewData = listaPits;

            if (daddy != null)
            {
                daddy.ChildViewModels.Add(pitWyborMFPresentationModel);
            }

            return pitView;
        }

        private BaseView GetPrintPitView(PrintPitViewData listaPits, BaseViewModel daddy)
        {
            var pitView = new PrintPitView();
            var printPitPresentationModel = new PrintPitViewModel(this, pitView);
            printPitPresentationModel.ViewData = listaPits;

            if (daddy != null)
            {
                daddy.ChildViewModels.Add(printPitPresentationModel);
            }

            return pitView;
        }


        #endregion
    }
}
