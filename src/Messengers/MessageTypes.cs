/*
 * Lists ten message kinds, each prefixed MSG_PIT_, as a plain enum numbered 0 through 9.
 */
namespace Messengers
{
    public enum MessageTypes
    { 
        MSG_PIT_SELECTED_FOR_EDIT,
        MSG_PIT_SAVED,
        MSG_PIT_DELETED,
        MSG_PIT_XML_DODANO,
        MSG_PIT_SIG_WYSLANO,
        MSG_PIT_PODPISANO,
        MSG_PIT_SIG_ZAZNACZONO_ALL,
        MSG_PIT_USUNIETO,
        MSG_PIT_SIG_SPRAWDZONO,
        MSG_PIT_SIG_ODZNACZONO_ALL
    }
}
