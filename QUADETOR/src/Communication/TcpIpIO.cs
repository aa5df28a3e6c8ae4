using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using log4net;
using QUADETOR.Structures;
using System.Threading;

namespace QUADETOR.Communication
{
    public class TcpIpIO : AbstractChannel
    {
        /// <summary>
        /// The receive buffer must hold a whole reply: 4 header bytes, the body and 2 trailing
        /// bytes.
        /// </summary>
        private const UInt32 TCP_BUFLEN = 7400;
        private const Int32 TCP_TIMEOUT_MS = 10000;

        Socket socket;
        IPEndPoint ipEndPoint;

        public TcpIpIO(IPAddress address, UInt16 port)
        {
            if (log.IsInfoEnabled) log.Info("Logging started");
            ipEndPoint = new IPEndPoint(address, port);
        }

        public TcpIpIO(string address, UInt16 port)
        {
            if (log.IsInfoEnabled) log.Info("Logging started");
            IPAddress ip;
            if (IPAddress.TryParse(address, out ip))
            {
                ipEndPoint = new IPEndPoint(ip, port);
            }
            else
            {
                try
                {
                    // Only the first resolved address is used. Failure leaves ipEndPoint null and
                    // rethrows.
                    ipEndPoint = new IPEndPoint(Dns.GetHostAddresses(address)[0], port);
                }
                catch (Exception e)
                {
                    ipEndPoint = null;
                    throw e;
                }
            }            
        }
        /// <summary>
        /// Opens TCP channel.
        /// If channel is already open, does nothing.
        /// </summary>
        public override void open()
        {
            if (!isOpen)
            {
				try
				{
					// The timeout is set before Connect, so blocking receives never wait more than
					// 10 s.
					if (socket != null) socket.Close();
					socket = new Socket(ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
					socket.ReceiveTimeout = TCP_TIMEOUT_MS;
					socket.Connect(ipEndPoint);
				}
				catch(SocketException e)
				{
					throw e;
				}
            }
        }
        /// <summary>
        /// Closes TCP channel.
        /// </summary>
        public override void close()
        {
            if(socket != null)
            {
                socket.Close();
                return;
            }
            log.Error("Trying to close uninitialized socket.");
        }
        #region communicate
        /// <summary>
        /// Sends a message to the channel and waits for response.
        /// </summary>
        /// <param name="message">MessageRaw object to be sent to the channel.</param>
        /// <param name="sleep">Waiting time for response in milliseconds before attempting to collect it.</param>
        /// <returns>List of response messages.</returns>
        public override List<MessageRaw> communicate(MessageRaw message, Int32 sleep)
        {        
            if (isOpen)
            {
                List<MessageRaw> list = new List<MessageRaw>(1);
                try
                {                    
                    socket.Send(message.bytes);
                    // The reply is collected after a fixed sleep, taking only what has arrived so
                    // far; a slower device yields a partial or empty reply.
                    Thread.Sleep(sleep);
                    byte[] data = new byte[socket.Available];
                    socket.Receive(data);
                    list.Add(new MessageRaw(data));
                }
                catch (Exception exception)
                {
                    log.Error("Communication error", exception);
                    throw exception;
                }
                return list;
            }
            if (message.checkCrc()) log.Error("socket is closed");
            else log.Error("message has invalid CRC");
            return null;
        }
        /// <summary>
        /// Sends a message to the channel and waits for response.
        /// </summary>
        /// <param name="request">MessageQuadetorLong object to be sent to the channel.</param>
        /// <returns>List of response messages.</returns>
        /// <remarks>The number of response messages can be higher than one for DOWNLOAD_RANGE messages.</remarks>
        public override List<MessageQuadetorLong> communicate(MessageQuadetorLong request)
        {
            if (!isOpen)
            {
                log.Error("socket is closed");
                return null;
            }
            if (!request.checkCrc())
            {
                log.Error("Message has bad CRC.");
                log.Debug(request.toHexString());
                return null;
            }
            if (request.messageLength + 4 > request.bytes.Length)
            {
                log.Error("Message has bad length.");
                log.Debug(request.toHexString());
                return null;
            }

            //For validation, compute the expected number messages.
            int expectedMessageCount = 1;
            if (request.messageType == Message.SmpMessageCmGetRecord)
            {
                // Download-range requests (type 0x16) carry at byte 11 the number of additional
                // replies that follow the first.
                expectedMessageCount = 1 + request.read_u8(11); //count is count of additional downloads
            }
            
            List<MessageQuadetorLong> list = new List<MessageQuadetorLong>(expectedMessageCount);
            try
            {
                // Stale bytes are drained before sending so they can't be parsed as the start of
                // this reply.
                if (socket.Available > 0) //Check if there are unread messages in the socket
                {
                    byte[] leftover = new byte[socket.Available];
                    socket.Receive(leftover);
                    log.Error("Socket still contains unhandled characters: " + new ByteArray(leftover).toHexString());
                }

				int msgLength;
                socket.Send(request.bytes);                

				for(Int32 j = 0; j < expectedMessageCount; j++)
				{
					// The timeout clock restarts for each expected reply, not once for the whole
					// exchange.
					DateTime timeout = DateTime.Now;
					byte[] data = new byte[TCP_BUFLEN];

					//Wait until socket contains first 4 bytes of a message
					while (socket.Available < 4)
					{
						if((DateTime.Now - timeout).TotalMilliseconds > TCP_TIMEOUT_MS)
						{
							throw new TimeoutException("Timed out while reading message length.");
						}
						Thread.Sleep(10);
					}
					// Peeks the 4-byte header first; bytes 1 and 2 hold the big-endian body
					// length.
					socket.Receive(data, 4, SocketFlags.Partial);

					msgLength = (data[1] << 8) + data[2];
					// Example: msgLength 7394 plus 6 equals TCP_BUFLEN exactly, so it is still
					// accepted.
					if (msgLength + 6 > TCP_BUFLEN)
					{
						log.Error("Message length exceeds receive buffer: " + msgLength);
						return null;
					}
					//Wait until socket contains the rest of the message

					while (socket.Available < (msgLength + 2)) 
					{
						if ((DateTime.Now - timeout).TotalMilliseconds > TCP_TIMEOUT_MS)
						{
							throw new TimeoutException("Timed out while reading message body.");
						}
						Thread.Sleep(10);
					}
					// Reads the body plus 2 trailing bytes right after the header, giving a 6 +
					// msgLength byte message.
					socket.Receive(data, 4, msgLength + 2, SocketFlags.None);
					list.Add(new MessageQuadetorLong(data, 0,(UInt16)(6 + msgLength)));
				}

            }
			catch (SocketException e)
			{
				// All failures return null rather than a partial list, so callers must null-check.
				log.Error("Tcp/IP communication error.",e);
				return null;
			}
			catch (TimeoutException e)
			{
				log.Error("Timeout occured.",e);
				return null;
			}
			catch(Exception e) //Catch all remaining exceptions
			{
				log.Error("Unhandled ommunication error.", e);
				return null;
			}
			finally
            {
                // Bytes left after the expected replies are discarded so they can't pollute the
                // next exchange.
                if (isOpen && socket.Available > 0) //Check if there are unread messages in the socket
                {
                    byte[] leftover = new byte[socket.Available];
                    socket.Receive(leftover);
                    log.Error("Socket leftover data: " + new ByteArray(leftover).toHexString());
                }
            }
            return list;
        }
        /// <summary>
        /// Sends a short-format message (address, 1-byte length, type, body, sum) and waits for
        /// one reply of the same format.
        /// </summary>
        public override List<MessageQuadetorShort> communicate(MessageQuadetorShort request)
        {
            if (!isOpen)
            {
                log.Error("socket is closed");
                return null;
            }
            if (!request.checkSum())
            {
                log.Error("Message has bad CheckSum.");
                log.Debug(request.toHexString());
                return null;
            }
            List<MessageQuadetorShort> list = new List<MessageQuadetorShort>(1);
            try
            {
                socket.Send(request.bytes, 0, request.messageLength + 1, SocketFlags.None);
                byte[] data = new byte[TCP_BUFLEN];
                int ptr = 0;
                // Bytes 0 and 1 hold address and length; the frame is length + 1 bytes.
                while (ptr < 2 || ptr < data[1] + 1)
                {
                    int read = socket.Receive(data, ptr, (ptr < 2 ? 2 : data[1] + 1) - ptr, SocketFlags.None);
                    if (read == 0) throw new SocketException((int)SocketError.ConnectionReset);
                    ptr += read;
                }
                list.Add(new MessageQuadetorShort(data, 0, (UInt16)ptr));
            }
            catch (SocketException e)
            {
                log.Error("Tcp/IP communication error.", e);
                return null;
            }
            return list;
        }
        public override bool isOpen
        {
            get { return (socket != null && socket.Connected); }
        }

        #endregion        
    }
}
