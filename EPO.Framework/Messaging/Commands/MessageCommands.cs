using System;
using EPO.Framework.Objects;

namespace EPO.Framework.Messaging.Commands
{
    /// <summary>
    /// A command sent to a service as message data; the answer (a
    /// <see cref="MessageCommandResponseData"/> with the same RequestId) goes back along ReturnRoute.
    /// </summary>
    public abstract class MessageCommandData : MessageData
    {
        [Field]
        public string RequestId { get; set; }

        [Field]
        public MessageRoute ReturnRoute { get; set; }
    }

    public abstract class MessageCommandResponseData : MessageData
    {
        [Field]
        public string RequestId { get; set; }
    }

    /// <summary>
    /// The answer to a command that failed.
    /// </summary>
    [ShortTypeName("MessageCommandError")]
    public class MessageCommandErrorData : MessageCommandResponseData
    {
        [Field]
        public string ErrorMessage { get; set; }

        public void ThrowIt()
        {
            throw new ApplicationException(ErrorMessage);
        }
    }
}
