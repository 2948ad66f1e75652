/*
 * Tests the PIT list and edit view models against two stores. Filtering and column reading go
 * through PitService on a SQL CE database that Baza.Nowa rebuilds for each test. Selection and
 * editing use the in-memory PamiecPitService. The view models reach the store through
 * TestPitController, and each filter change, mark toggle or save is expected to replace ViewData
 * with a freshly loaded list.
 */
using System;
using System.IO;
using System.Linq;
using IxteRia.Model;
using IxteRia.Service;
using IxteRia.ViewModel;
using Xunit;

namespace IxteRia.Tests
{
    public class PitListTests
    {
        [Fact]
        public void FiltersSelectRowsAndAChangeReloadsTheList()
        {
            Baza.Nowa();
            // Rows a and b share the year 2018, a and c share PIT-11, and only c is UPO with
            // testowy T, so each filter step below narrows to a known set.
            Baza.Dodaj("a.xml", "PIT-11", "2018", "NIEPODPISANY", zaznaczony: true);
            Baza.Dodaj("b.xml", "PIT-8C", "2018", "PODPISANY");
            Baza.Dodaj("c.xml", "PIT-11", "2017", "UPO", testowy: "T");
            var controller = new TestPitController(new PitService());

            // WSZYSTKIE acts as no filter for form and state, so the year 2018 alone leaves a and
            // b, because c is from 2017.
            var vm = new PitSelectionViewModel(controller, null, "WSZYSTKIE", "2018", "WSZYSTKIE");
            var pits = ((PitSelectionViewData)vm.ViewData).Pits;
            Assert.Equal(new[] { "a.xml", "b.xml" }, pits.Select(p => p.Nazwa));
            PitListItemViewData a = pits[0];
            Assert.Equal("PIT-11", a.Formularz);
            // statusLokalny is nchar(20), so it comes back padded and is trimmed before comparing.
            Assert.Equal("NIEPODPISANY", a.StatusLokalny.Trim());
            Assert.True(a.Zaznaczony);
            Assert.Equal(new DateTime(2019, 2, 1, 10, 30, 0), a.DataXML);
            Assert.Null(a.DataWysylki);
            // Row a was inserted with an empty testowy, which the nchar(1) column pads to one
            // space.
            Assert.Equal(" ", a.Testowy);

            // Setting a filter property alone reloads the list: PIT-11 together with 2018 leaves
            // only a.
            vm.FormularzFilter = "PIT-11";
            Assert.Equal(new[] { "a.xml" }, ((PitSelectionViewData)vm.ViewData).Pits.Select(p => p.Nazwa));
            // Widening the year to WSZYSTKIE brings c back beside a.
            vm.RokFilter = "WSZYSTKIE";
            Assert.Equal(new[] { "a.xml", "c.xml" }, ((PitSelectionViewData)vm.ViewData).Pits.Select(p => p.Nazwa));
            // Adding the state UPO leaves only c.
            vm.StanFilter = "UPO";
            Assert.Equal("T", ((PitSelectionViewData)vm.ViewData).Pits.Single().Testowy);
        }

        [Fact]
        public void GetPitReadsEveryColumn()
        {
            Baza.Nowa();
            Baza.Dodaj("a.xml", "PIT-11", "2018", "NIEPODPISANY");

            // Id 1 is the first identity value of the freshly created table.
            Pit pit = new PitService().GetPit(1);
            Assert.Equal(1, pit.id);
            Assert.Equal("a.xml", pit.nazwa);
            Assert.Equal("C:\\pity", pit.folder);
            // formularz and statusLokalny are nchar columns, so they come back padded to 15 and
            // 20; rok fills its nchar(4) exactly.
            Assert.Equal("PIT-11".PadRight(15), pit.formularz);
            Assert.Equal("KOWALSKI JAN", pit.podatnik);
            Assert.Equal("2018", pit.rok);
            Assert.Equal("NIEPODPISANY".PadRight(20), pit.statusLokalny);
            Assert.Equal(new DateTime(2019, 2, 1, 10, 30, 0), pit.dataXML);
            Assert.Equal("<Deklaracja/>", pit.xmlorig);
            // Columns that Dodaj leaves out read back as null, and zaznaczony reads back as false.
            Assert.Null(pit.xmlsigned);
            Assert.Null(pit.UPO);
            Assert.Null(pit.dataPobUPO);
            Assert.False(pit.zaznaczony);
        }

        [Fact]
        public void SelectingARowFlipsItsMarkAndStoresIt()
        {
            // GetPit returns copies, so the assertions read service.Pity to see what was actually
            // stored.
            var service = new PamiecPitService();
            service.Dodaj(new Pit { nazwa = "a.xml", formularz = "PIT-11", rok = "2018", statusLokalny = "NIEPODPISANY" });
            var controller = new TestPitController(service);
            var vm = new PitSelectionViewModel(controller, null, "WSZYSTKIE", "WSZYSTKIE", "WSZYSTKIE");
            BaseViewData before = vm.ViewData;

            vm.SelectedItem = ((PitSelectionViewData)vm.ViewData).Pits[0];
            Assert.True(service.Pity[0].zaznaczony);
            // Toggling must replace ViewData with a newly loaded list.
            Assert.NotSame(before, vm.ViewData);
            Assert.True(((PitSelectionViewData)vm.ViewData).Pits[0].Zaznaczony);

            // Selecting the row of the reloaded list again flips the mark back to false.
            vm.SelectedItem = ((PitSelectionViewData)vm.ViewData).Pits[0];
            Assert.False(service.Pity[0].zaznaczony);

            // A reload clears the grid's selection, which hands the setter null.
            vm.SelectedItem = null;
            // Null neither toggles nor stores anything.
            Assert.Null(vm.SelectedItem);
            Assert.False(service.Pity[0].zaznaczony);
        }

        [Fact]
        public void EditingSavesNameAndTaxpayerOnlyAndReloadsTheList()
        {
            var service = new PamiecPitService();
            service.Dodaj(new Pit { nazwa = "a.xml", podatnik = "KOWALSKI JAN", rok = "2018", statusLokalny = "PODPISANY", xmlorig = "<Deklaracja/>" });
            var controller = new TestPitController(service);
            var lista = new PitSelectionViewModel(controller, null, "WSZYSTKIE", "WSZYSTKIE", "WSZYSTKIE");
            // Id 1 is the id Dodaj gave the only row.
            var edycja = new PitEditViewModel(controller, null) { ViewData = controller.GetPitEditViewData(1) };
            var dane = (PitEditViewData)edycja.ViewData;
            Assert.Equal("KOWALSKI JAN", dane.Podatnik);

            dane.Nazwa = "b.xml";
            dane.Podatnik = "NOWAK ANNA";
            // Only nazwa and podatnik are written back, and statusLokalny and xmlorig keep their
            // stored values.
            edycja.SaveCommand.Execute(null);
            Assert.Equal("b.xml", service.Pity[0].nazwa);
            Assert.Equal("NOWAK ANNA", service.Pity[0].podatnik);
            Assert.Equal("PODPISANY", service.Pity[0].statusLokalny);
            Assert.Equal("<Deklaracja/>", service.Pity[0].xmlorig);
            // lista was never touched, yet it shows the new name, so saving reloads the list view
            // model too.
            Assert.Equal("b.xml", ((PitSelectionViewData)lista.ViewData).Pits.Single().Nazwa);
        }

        [Fact]
        public void AddingAFileThatIsNotADeclarationReturnsItsPath()
        {
            string notXml = Path.GetTempFileName();
            File.WriteAllText(notXml, "to nie jest XML");
            // The first file is not XML at all, and this one is a declaration with a year but no
            // form code.
            string noForm = Path.GetTempFileName();
            File.WriteAllText(noForm, "<Deklaracja><Naglowek><Rok>2018</Rok></Naglowek></Deklaracja>");

            // Each call gets a single bad file and must return that file's path.
            Assert.Equal(notXml, new PitService().InsertListOfPits(new[] { notXml }));
            Assert.Equal(noForm, new PitService().InsertListOfPits(new[] { noForm }));
        }
    }
}
