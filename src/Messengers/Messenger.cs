/*
 * Delivers a payload to the callbacks registered for its message type through one shared instance.
 * Register wraps each typed callback into a common Action<Message> shape. NotifyColleagues builds
 * a single Message, runs the callbacks in registration order, and reads the HandledStatus each
 * callback leaves to decide whether to stop and which result to report.
 */
using System;
using System.Collections.Generic;

namespace Messengers
{
    /// <summary>
    /// Hands each message to the listeners of its type, in the order they registered.
    /// </summary>
    public class Messenger
    {
        private static readonly Messenger instance = new Messenger();
        public static Messenger Instance { get { return instance; } }

        private readonly Dictionary<MessageTypes, List<Action<Message>>> listeners = new Dictionary<MessageTypes, List<Action<Message>>>();

        public void Register<T>(MessageTypes messageType, Action<T> callback) where T : Message
        {
            List<Action<Message>> list;
            if (!listeners.TryGetValue(messageType, out list))
            {
                list = new List<Action<Message>>();
                listeners.Add(messageType, list);
            }
            // The wrapper casts the delivered Message to T, so every list holds callbacks of one
            // shape, whatever T each caller used.
            list.Add(message => callback((T)message));
        }

        public NotificationResult NotifyColleagues(MessageTypes messageType, object payload)
        {
            List<Action<Message>> list;
            // A type nobody registered for returns MessageNotRegistered before any Message is
            // built.
            if (!listeners.TryGetValue(messageType, out list) || list.Count == 0)
                return NotificationResult.MessageNotRegistered;

            Message message = new Message(payload);
            bool handled = false;
            // A copy, so a listener that registers another one does not break the loop.
            foreach (Action<Message> callback in list.ToArray())
            {
                callback(message);
                // The status is checked after each callback and carries over to later ones:
                // NotHandledAbort and HandledCompleted end delivery at once, while HandledContinue
                // is remembered, so if A sets it and B later resets it, the result is still
                // MessageHandled.
                if (message.HandledStatus == MessageHandledStatus.NotHandledAbort)
                    return NotificationResult.MessageAborted;
                if (message.HandledStatus == MessageHandledStatus.HandledContinue)
                    handled = true;
                if (message.HandledStatus == MessageHandledStatus.HandledCompleted)
                    return NotificationResult.MessageHandled;
            }
            return handled ? NotificationResult.MessageHandled : NotificationResult.MessageRegisteredNotHandled;
        }
    }
}
