/*
 * Backs a print dialog window. One command prints a DataGrid passed as the command parameter, and
 * the other closes the view with false. Printing goes straight to the printer through a paginator
 * sized to the chosen printer's printable area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Messengers;
using IxteRia.Utils;

namespace IxteRia.ViewModel
{
	internal class PrintPitViewModel : BaseViewModel
	{
        private IPitController PitController
        {
            get { return (IPitController)Controller; }
        }

        private object param = null;

        
        #region Commands

        private RelayCommand<object> userPrintListCommand;
        public ICommand UserPrintListCommand
        {
            get
            {
                return userPrintListCommand ??
                    (userPrintListCommand = new RelayCommand<object>((param) =>
                    {
                        ObeyUserPrintListCommand(param);
                    }));
            }
        }
        private void ObeyUserPrintListCommand(object param)
        {
            PrintDialog prntDlg = new PrintDialog();
            // ShowDialog returns bool?, so only an explicit false stops here; a null result would
            // continue to printing.
            if (prntDlg.ShowDialog() == false) return;
            String komentarz = "Wykaz deklaracji";

            // realizuję wydruk bez wyświetlania podglądu - w przypadku dużych list może to trwać wiele minut !
            Size sz = new Size(prntDlg.PrintableAreaWidth, prntDlg.PrintableAreaHeight);
            // A parameter that is not a DataGrid reaches the paginator as null. The Thickness sets
            // left, top, right and bottom margins of 30, 20, 30 and 20 device-independent units.
            IxteRia.Utils.CustomDataGridDocumentPaginator paginator = new Utils.CustomDataGridDocumentPaginator(param as DataGrid, komentarz, sz, new Thickness(30, 20, 30, 20));
            prntDlg.PrintDocument(paginator, "Grid");
       }
        #endregion //Commands

        #region Commands

        private RelayCommand userAnulujCommand;
        public ICommand UserAnulujCommand
        {
            get
            {
                return userAnulujCommand ??
                    (userAnulujCommand = new RelayCommand(() =>
                    {
                        ObeyUserAnulujCommand();
                    }));
            }
        }

        private void ObeyUserAnulujCommand()
        {
            // Closes with false, the same value PitWyborMFViewModel uses when the user cancels.
            this.CloseViewModel(false);
        }

        #endregion //Commands

        
        public PrintPitViewModel(IPitController controller, IView view)
             : base(controller, view)
        {
        }

        protected PrintPitViewModel() : base()
        {
        }
    }
}
