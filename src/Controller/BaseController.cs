/*
 * Gives each controller deriving from it the single shared Messenger instance.
 */
using Messengers;
using System.Runtime.CompilerServices;

namespace IxteRia.Controller
{
    public abstract class BaseController : ViewModel.IController
    {
        public Messenger Messenger => Messenger.Instance;
    }
}
