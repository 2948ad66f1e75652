using IxteRia.Service;
using Messengers;

namespace IxteRia.ViewModel
{
    // główny interface dla maksymalnie zgeneralizowanego kontrolera
    public interface IController
    {
        /// <summary>
        /// Shared messenger that carries status messages between screens.
        /// </summary>
        Messenger Messenger { get; }
    }
}
