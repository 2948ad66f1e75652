using System.Windows;
using IxteRia.Controller;
using IxteRia.Service;
using IxteRia.Utils;

namespace IxteRia
{
    /// <summary>
    /// Prepares the folders and the database, then hands over to the controller.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            new Dbinit().SprDb();
            new PitController(new PitService()).Start();
        }
    }
}
