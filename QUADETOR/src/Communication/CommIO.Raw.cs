using System;
using System.Collections.Generic;
using System.Threading;
using QUADETOR.Structures;

namespace QUADETOR.Communication
{
    public partial class CommIO
    {
        /// <summary>
        /// Sends raw bytes and collects what has arrived after the given sleep.
        /// </summary>
        /// <param name="message">MessageRaw object to be sent to the channel.</param>
        /// <param name="sleep">Waiting time for response in milliseconds before attempting to collect it.</param>
        /// <returns>List holding the one response message.</returns>
        public override List<MessageRaw> communicate(MessageRaw message, Int32 sleep)
        {
            bool closeAfter = !isOpen;
            List<MessageRaw> list = new List<MessageRaw>(1);
            try
            {
                if (closeAfter) open();
                serialPort.DiscardInBuffer();
                serialPort.Write(message.bytes, 0, message.bytes.Length);
                Thread.Sleep(sleep);
                byte[] data = new byte[serialPort.BytesToRead];
                serialPort.Read(data, 0, data.Length);
                list.Add(new MessageRaw(data));
            }
            finally
            {
                if (closeAfter) close();
            }
            return list;
        }
    }
}
