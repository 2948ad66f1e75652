/*
 * Tests archiving and the delete rules of the PIT list on a PamiecPitService. Each test adds rows,
 * builds list items that carry only their ids, and runs a TestPitController action. It then
 * compares the rows' fields, or the names of the rows left, with the expected ones. The first test
 * writes into an Archiwum folder under the current directory.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using IxteRia.Model;
using IxteRia.ViewModel;
using Xunit;

namespace IxteRia.Tests
{
    public class ArchiwumTests
    {
        /// <summary>
        /// Rebuilt from the service's current rows on every call, so rows deleted by an earlier
        /// action no longer appear in the list.
        /// </summary>
        static ObservableCollection<PitListItemViewData> Lista(PamiecPitService service)
        {
            return new ObservableCollection<PitListItemViewData>(service.Pity.Select(p => new PitListItemViewData { PitId = p.id }));
        }

        [Fact]
        public void ArchivingWritesBothFilesAndMarksTheRow()
        {
            // Must exist before archiving, because the test reads the written files back from this
            // relative folder.
            Directory.CreateDirectory("Archiwum");
            var service = new PamiecPitService();
            service.Dodaj(new Pit { nazwa = "abc.xml", statusLokalny = "UPO", zaznaczony = true, testowy = "T", xmlorig = "<Deklaracja/>", UPO = "<Potwierdzenie/>" });
            // Marked too, but it has no UPO status, so archiving is expected to leave it WYSŁANY.
            service.Dodaj(new Pit { nazwa = "bez.xml", statusLokalny = "WYSŁANY", zaznaczony = true, testowy = "T" });
            var controller = new TestPitController(service);

            controller.Archiwizuj(Lista(service));
            // The UPO goes next to the declaration under its name with .xml replaced by -UPO.xml
            // (abc.xml gives abc-UPO.xml), and plikUPO records that name.
            Assert.Equal("<Deklaracja/>", File.ReadAllText(Path.Combine("Archiwum", "abc.xml")));
            Assert.Equal("<Potwierdzenie/>", File.ReadAllText(Path.Combine("Archiwum", "abc-UPO.xml")));
            Assert.Equal("ARCHIWUM", service.Pity[0].statusLokalny);
            Assert.Equal("abc-UPO.xml", service.Pity[0].plikUPO);
            Assert.Equal("WYSŁANY", service.Pity[1].statusLokalny);

            // Mono maps the backslash of "Archiwum\\" when a file is written, not when it is deleted,
            // so only the row is checked here.
            controller.UsunPity(Lista(service), 'A');
            Assert.Equal(new[] { "bez.xml" }, service.Pity.Select(p => p.nazwa));
        }

        [Fact]
        public void EachDeleteRuleTakesItsOwnRows()
        {
            var service = new PamiecPitService();
            // Each of the four calls below is expected to remove exactly one row. The marked
            // wyslany and upo rows survive them all, so marking alone selects nothing.
            service.Dodaj(new Pit { nazwa = "z", statusLokalny = "NIEPODPISANY", zaznaczony = true, testowy = " " });
            service.Dodaj(new Pit { nazwa = "wyslany", statusLokalny = "WYSŁANY", zaznaczony = true, testowy = " " });
            service.Dodaj(new Pit { nazwa = "upo", statusLokalny = "UPO", zaznaczony = true, testowy = " " });
            service.Dodaj(new Pit { nazwa = "blad", statusLokalny = "BŁĘDNY", zaznaczony = false, testowy = " " });
            service.Dodaj(new Pit { nazwa = "test", statusLokalny = "WYSŁANY", zaznaczony = false, testowy = "T" });
            service.Dodaj(new Pit { nazwa = "arch", statusLokalny = "ARCHIWUM", zaznaczony = false, testowy = " ", plikUPO = "arch-UPO.xml" });
            var controller = new TestPitController(service);

            // 'Z' takes only the NIEPODPISANY row, and the marked WYSŁANY and UPO rows stay.
            controller.UsunPity(Lista(service), 'Z');
            Assert.Equal(new[] { "wyslany", "upo", "blad", "test", "arch" }, service.Pity.Select(p => p.nazwa));
            // 'E' takes the BŁĘDNY row even though it is not marked.
            controller.UsunPity(Lista(service), 'E');
            Assert.Equal(new[] { "wyslany", "upo", "test", "arch" }, service.Pity.Select(p => p.nazwa));
            // 'T' takes the row whose testowy is "T", whatever its status.
            controller.UsunPity(Lista(service), 'T');
            Assert.Equal(new[] { "wyslany", "upo", "arch" }, service.Pity.Select(p => p.nazwa));
            controller.UsunPity(Lista(service), 'A');
            Assert.Equal(new[] { "wyslany", "upo" }, service.Pity.Select(p => p.nazwa));
        }
    }
}
