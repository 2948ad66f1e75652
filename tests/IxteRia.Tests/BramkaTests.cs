/*
 * Drives the PIT controller against the gateway started by Bramka.Uruchom. The first two tests
 * send signed rows from a PamiecPitService and then check them. They compare the rows' statuses
 * and UPO text, and the last summary dialog. The last test uses GateServicePortTypeClient directly
 * and feeds the gateway's UPO to PitService's receipt methods.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using IxteRia.Model;
using IxteRia.Service;
using IxteRia.TestMFServiceRef;
using IxteRia.ViewModel;
using Xunit;

namespace IxteRia.Tests
{
    public class BramkaTests
    {
        [Fact]
        public void TestGatewayTakesMarkedSignedRowsAndTheCheckGivesUpoOrError()
        {
            Bramka.Uruchom();
            string podpisana = Bramka.Podpisz(Bramka.Deklaracja("44051401458"));
            var service = new PamiecPitService();
            service.Dodaj(new Pit { nazwa = "ok.xml", statusLokalny = "PODPISANY", zaznaczony = true, xmlsigned = podpisana });
            service.Dodaj(new Pit { nazwa = "zmieniona.xml", statusLokalny = "PODPISANY", zaznaczony = true, xmlsigned = podpisana.Replace("KOWALSKI", "NOWAK") });
            service.Dodaj(new Pit { nazwa = "niezaznaczona.xml", statusLokalny = "PODPISANY", zaznaczony = false, xmlsigned = podpisana });
            // The second row's signed text is altered after signing, so its signature no longer
            // matches. The third row is unmarked and the fourth unsigned, so only the first two
            // qualify for sending.
            service.Dodaj(new Pit { nazwa = "niepodpisana.xml", statusLokalny = "NIEPODPISANY", zaznaczony = true, xmlsigned = "" });
            var controller = new TestPitController(service);
            var vm = new PitSelectionViewModel(controller, null, "WSZYSTKIE", "WSZYSTKIE", "WSZYSTKIE");
            ObservableCollection<PitListItemViewData> pits = ((PitSelectionViewData)vm.ViewData).Pits;

            // The count is of rows sent: the two marked PODPISANY ones. The unmarked and unsigned
            // rows keep their statuses, as the next line expects.
            Assert.Equal(2, controller.WyslijPityBramkaT(pits));
            Assert.Equal(new[] { "WYSŁANY", "WYSŁANY", "PODPISANY", "NIEPODPISANY" }, service.Pity.Select(p => p.statusLokalny));
            Assert.Equal("T", service.Pity[0].testowy);
            // A send is answered with a status, not yet with the UPO, so only the leading digit of
            // the stored status is fixed.
            Assert.StartsWith("3", service.Pity[0].statusWysylki);
            Assert.NotNull(service.Pity[0].dataWysylki);
            Assert.Null(service.Pity[2].identWys);

            // The check asks for each sent row's UPO. The intact row gets 200 and a UPO whose
            // NumerReferencyjny equals the refId kept in identWys. The altered row fails
            // verification and becomes BŁĘDNY.
            controller.SprPityBramkaT(pits);
            Assert.Equal("UPO", service.Pity[0].statusLokalny);
            Assert.Equal("200", service.Pity[0].statusWysylki);
            Assert.Contains("<NumerReferencyjny>" + service.Pity[0].identWys + "</NumerReferencyjny>", service.Pity[0].UPO);
            Assert.NotNull(service.Pity[0].dataPobUPO);
            Assert.Equal("BŁĘDNY", service.Pity[1].statusLokalny);
            // The summary counts 2 checked rows, 1 UPO and 1 error, with the lines joined by \n.
            Assert.Equal("Liczba sprawdzonych deklaracji : 2\nLiczba pobranych UPO : 1\nLiczba błędnych deklaracji : 1", controller.Dialogi.Last());
        }

        [Fact]
        public void ProductionGatewayMarksRowsWithASpaceAndItsCheckPassesTestRowsBy()
        {
            Bramka.Uruchom();
            string podpisana = Bramka.Podpisz(Bramka.Deklaracja("44051401458"));
            var service = new PamiecPitService();
            Pit produkcyjna = service.Dodaj(new Pit { nazwa = "mf.xml", statusLokalny = "PODPISANY", zaznaczony = true, xmlsigned = podpisana });
            Pit testowa = service.Dodaj(new Pit { nazwa = "test.xml", statusLokalny = "PODPISANY", zaznaczony = true, xmlsigned = podpisana });
            var controller = new TestPitController(service);
            var vm = new PitSelectionViewModel(controller, null, "WSZYSTKIE", "WSZYSTKIE", "WSZYSTKIE");
            ObservableCollection<PitListItemViewData> pits = ((PitSelectionViewData)vm.ViewData).Pits;

            // Sent through the test gateway first, so it is already WYSŁANY. The production send
            // over all rows is then expected to take only the other row and mark it with a space
            // in testowy.
            Assert.Equal(1, controller.WyslijPityBramkaT(new ObservableCollection<PitListItemViewData>(pits.Where(p => p.PitId == testowa.id))));
            Assert.Equal(1, controller.WyslijPityBramkaMF(pits));
            Assert.Equal(" ", produkcyjna.testowy);
            Assert.Equal("WYSŁANY", produkcyjna.statusLokalny);

            // The production check passes over the test row: it stays WYSŁANY with no UPO, and the
            // summary counts one checked row.
            controller.SprPityBramkaMF(pits);
            Assert.Equal("UPO", produkcyjna.statusLokalny);
            Assert.Equal("WYSŁANY", testowa.statusLokalny);
            Assert.Null(testowa.UPO);
            Assert.Equal("Liczba sprawdzonych deklaracji : 1\nLiczba pobranych UPO : 1\nLiczba błędnych deklaracji : 0", controller.Dialogi.Last());
        }

        /// <summary>
        /// The UTF-8 bytes go out as a byte[] and travel base64-encoded in the SOAP body, matching
        /// the gateway's Convert.FromBase64String. The helper returns the upo text of the answer,
        /// and the refId through out.
        /// </summary>
        static string Upo(string xml, out string refId)
        {
            var client = new GateServicePortTypeClient("GateServiceSOAP12port1");
            sendDocumentResponse1 wyslany = client.sendDocument(new sendDocumentRequest { sendDocument = new sendDocument { document = Encoding.UTF8.GetBytes(xml) } });
            refId = wyslany.sendDocumentResponse.refId;
            return client.requestUPO(new requestUPORequest { requestUPO = new requestUPO { refId = refId } }).requestUPOResponse.upo;
        }

        [Fact]
        public void ReceiptTextsReadTheGatewaysUpoWithAndWithoutPesel()
        {
            Bramka.Uruchom();
            string refId;
            Pit pit = new Pit { podatnik = "KOWALSKI JAN", plikUPO = "ok-UPO.xml", UPO = Upo(Bramka.Podpisz(Bramka.Deklaracja("44051401458")), out refId) };

            string druk = new PitService().GetUPODruk(pit);
            // The receipt text is label lines followed by value lines, with blank lines between
            // fields; 1471 and PIT-11 are the UPO's KodUrzedu and KodFormularza.
            Assert.StartsWith("\nNazwa pliku UPO : ok-UPO.xml\n\nPodmiot przyjmujący :\n", druk);
            Assert.Contains("\nNumer referencyjny :\n" + refId + "\n", druk);
            Assert.Contains("\nPesel :\n44051401458\n\nKod urzędu skarbowego :\n1471\n\nKod formularza :\nPIT-11\n", druk);
            // The result is the UPO date, the PESEL and the refId. The document was received
            // moments earlier, so today's date is expected.
            Assert.Equal(new[] { DateTime.Now.ToString("yyyy-MM-dd"), "44051401458", refId }, new PitService().GetPeselDataUPO(pit));

            // Without a PESEL in the declaration, the gateway writes no PESEL2 into the UPO. The
            // receipt then drops the Pesel lines, and the PESEL slot holds a single space.
            pit.UPO = Upo(Bramka.Podpisz(Bramka.Deklaracja(null)), out refId);
            Assert.DoesNotContain("Pesel", new PitService().GetUPODruk(pit));
            Assert.Equal(" ", new PitService().GetPeselDataUPO(pit)[1]);
        }
    }
}
