/*
 * Shows a multi-select open-file dialog that starts at the C: drive root and returns the chosen
 * full paths, or null when the dialog is cancelled.
 */
using Microsoft.Win32;


namespace IxteRia.Utils
{
   
    class FilePicker
    {

        public string[] PobierzPlikiXML(bool przetworz = true)
        {
            
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.DefaultExt = ".*"; // Default file extension
            // When przetworz is false no filter is set, so files of any type can be chosen.
            if (przetworz)
                openFileDialog1.Filter = "Pliki XML|*.xml"; // Filter files by extension
            openFileDialog1.Multiselect = true;
            openFileDialog1.InitialDirectory = @"c:\";
            if (openFileDialog1.ShowDialog() == true)
                return openFileDialog1.FileNames;
            else
                return null;
           
        }
        


    }



}
