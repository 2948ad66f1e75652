namespace Messengers
{
    /// <summary>
    /// One delivery of a message: the payload the sender gave and the status its listeners set.
    /// </summary>
    public class Message
    {
        public Message(object payload)
        {
            Payload = payload;
            HandledStatus = MessageHandledStatus.NotHandled;
        }

        public object Payload { get; private set; }
        public MessageHandledStatus HandledStatus { get; set; }
    }
}
