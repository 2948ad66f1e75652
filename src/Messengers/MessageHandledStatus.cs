namespace Messengers
{
    public enum MessageHandledStatus
    {
        /// <summary>
        /// HandledCompleted and NotHandledAbort stop delivery to the remaining listeners; the other
        /// two let it continue.
        /// </summary>
        NotHandled,          // if there are listeners registered, but not handled
        HandledContinue,     // if there are listeners registered and handled, 
        HandledCompleted,    // if there are listeners registered and handled,  breaks further
        NotHandledAbort,     // if there are listeners registered, but not handled, breaks further
    }
}
