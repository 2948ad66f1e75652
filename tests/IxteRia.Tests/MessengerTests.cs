/*
 * Checks Messenger's dispatch by message type. Listeners registered for a type run in registration
 * order, and each can set the message's HandledStatus to let delivery go on, end it or abort it.
 * NotifyColleagues then reports one NotificationResult for the whole delivery.
 */
using System.Collections.Generic;
using Messengers;
using Xunit;

namespace IxteRia.Tests
{
    public class MessengerTests
    {
        [Fact]
        public void DeliversInRegistrationOrderUntilAListenerCompletes()
        {
            var messenger = new Messenger();
            var calls = new List<string>();
            // The first listener marks the message HandledContinue, so delivery goes on, and the
            // second sees that status before ending delivery with HandledCompleted.
            messenger.Register<Message>(MessageTypes.MSG_PIT_SAVED, m => { calls.Add("1:" + m.Payload); m.HandledStatus = MessageHandledStatus.HandledContinue; });
            messenger.Register<Message>(MessageTypes.MSG_PIT_SAVED, m => { calls.Add("2:" + m.HandledStatus); m.HandledStatus = MessageHandledStatus.HandledCompleted; });
            // Never runs, because the second listener completed the message; calls stays at two
            // entries.
            messenger.Register<Message>(MessageTypes.MSG_PIT_SAVED, m => calls.Add("3"));
            // Registered for another type, so a MSG_PIT_SAVED notification must not reach it.
            messenger.Register<Message>(MessageTypes.MSG_PIT_DELETED, m => calls.Add("other type"));

            // The argument 7 arrives as m.Payload, giving the entry 1:7.
            Assert.Equal(NotificationResult.MessageHandled, messenger.NotifyColleagues(MessageTypes.MSG_PIT_SAVED, 7));
            Assert.Equal(new[] { "1:7", "2:HandledContinue" }, calls);
        }

        [Fact]
        public void ResultTellsNoListenerNoHandlingAndAbort()
        {
            var messenger = new Messenger();
            // With no listener for the type yet, the result is MessageNotRegistered.
            Assert.Equal(NotificationResult.MessageNotRegistered, messenger.NotifyColleagues(MessageTypes.MSG_PIT_SAVED, null));

            messenger.Register<Message>(MessageTypes.MSG_PIT_SAVED, m => { });
            // A listener that leaves HandledStatus untouched gives MessageRegisteredNotHandled.
            Assert.Equal(NotificationResult.MessageRegisteredNotHandled, messenger.NotifyColleagues(MessageTypes.MSG_PIT_SAVED, null));

            bool reachedLast = false;
            messenger.Register<Message>(MessageTypes.MSG_PIT_DELETED, m => m.HandledStatus = MessageHandledStatus.HandledContinue);
            messenger.Register<Message>(MessageTypes.MSG_PIT_DELETED, m => m.HandledStatus = MessageHandledStatus.NotHandledAbort);
            messenger.Register<Message>(MessageTypes.MSG_PIT_DELETED, m => reachedLast = true);
            // NotHandledAbort from the second listener outweighs the first one's HandledContinue,
            // and the third listener never runs.
            Assert.Equal(NotificationResult.MessageAborted, messenger.NotifyColleagues(MessageTypes.MSG_PIT_DELETED, null));
            Assert.False(reachedLast);
        }
    }
}
