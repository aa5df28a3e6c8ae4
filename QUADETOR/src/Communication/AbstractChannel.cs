/*
 * Defines what every serial channel must provide: open and close, report whether it is open, and
 * exchange a request for a list of replies in long, short or raw message form.
 */
using System.Collections.Generic;
using QUADETOR.Structures;
using log4net;

namespace QUADETOR.Communication
{
    public abstract class AbstractChannel
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(AbstractChannel));
        public abstract void close();

        public abstract List<MessageQuadetorLong> communicate(MessageQuadetorLong request);
        public abstract List<MessageQuadetorShort> communicate(MessageQuadetorShort request);
        public abstract List<MessageRaw> communicate(MessageRaw request, int sleep);
        public abstract bool isOpen { get; }
        public abstract void open();
    }
}
