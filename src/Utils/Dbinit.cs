/*
 * Makes sure the local SQL Server Compact database exists. SprDb creates the Archiwum and Db
 * folders and returns true at once if the database file is present. Otherwise it creates a
 * password-protected file and calls CreateTable to add the Pit table. Both methods build the same
 * connection string from the relative path field, so the file resolves against the working
 * directory.
 */
using System.Data.SqlServerCe;
using System.IO;
using System.Windows;

namespace IxteRia.Utils
{
    class Dbinit
    {
        string baza = @"Db\IxteRia.sdf";
        string password = "YOUR_DB_PASSWORD";

        public bool SprDb()
        {
            string connectionString = string.Format("DataSource=\"{0}\"; Password='{1}'", baza, password);

            // Creating a folder that already exists does nothing, so this runs safely on every
            // start.
            Directory.CreateDirectory("Archiwum");
            Directory.CreateDirectory("Db");

            // Only the file's presence is checked, so an existing file that lacks the Pit table
            // still returns true.
            if (File.Exists(baza))
            {

                return true;
            }
            else
            {

                // Failures here propagate; a CreateTable failure is caught and returns false.
                using (SqlCeEngine en = new SqlCeEngine(connectionString))
                    en.CreateDatabase();

                return CreateTable();
            }
        }

        public bool CreateTable()
        {
            string connectionString = string.Format("DataSource=\"{0}\"; Password='{1}'", baza, password);
            try
            {
                using (SqlCeConnection con = new SqlCeConnection(connectionString))
                {
                    // Each record has an identity key, a required local status and year, XML and
                    // UPO text in ntext columns, and a zaznaczony flag that defaults to 0.
                    SqlCeCommand comnd = new SqlCeCommand("CREATE TABLE Pit (id int identity(1,1) not null primary key, nazwa nvarchar(50) NOT NULL,folder nvarchar(255) NOT NULL,formularz nchar(15) NULL,podatnik nvarchar(50) NULL,dataXML datetime NULL,dataWysylki datetime NULL,"
                        + "statusLokalny nchar(20) NOT NULL,statusWysylki nchar(10) NULL,opisStatusWys nvarchar(255) NULL,identWys nvarchar(255) NULL,plikUPO nvarchar(255) NULL,dataPobUPO datetime NULL,rok nchar(4) NOT NULL,xmlorig ntext NULL,xmlsigned ntext NULL,UPO ntext NULL,"
                        + "zaznaczony bit not null default (0),testowy nchar(1) null)", con);
                    con.Open();

                    comnd.ExecuteNonQuery();
                    con.Close();
                }
            }
            catch (SqlCeException err)
            {
                // The error is shown and the new file removed, so the next start creates the
                // database again instead of accepting it without the table.
                MessageBox.Show(err.Message);
                File.Delete(baza);
                return false;
            }
            return true;
        }
    }
}
