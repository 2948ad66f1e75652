namespace Messengers
{
    /// <summary>
    /// indicates if there were any listeners registered for sending and whether
    /// it was handled (for "Send")
    /// </summary>
    public enum NotificationResult
    {
        /// <summary>
        /// Outcome of a send, distinguishing no listeners from listeners that ignored the message.
        /// </summary>
        MessageNotRegistered,  // no listeners for that message
        MessageHandled,        // handled, there was at least one listener with "HandleOrder.Handled"
        /// <summary>
        /// Set when a listener stops delivery, whatever earlier listeners did.
        /// </summary>
        MessageAborted,        // handler called Abort
        MessageRegisteredNotHandled  // there were listeners, but messages was NOT HANDLED, i.e. there 
                                     // no listeners with "HandleOrder.Handled"
    }
}
