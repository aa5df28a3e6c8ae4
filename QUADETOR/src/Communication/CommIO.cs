/*
 * Runs request and reply exchanges with devices over a serial port. Each communicate overload
 * first checks the request. It then opens the port if needed, clears stale bytes and writes the
 * frame. The reply header is read byte by byte, and the rest of the frame is read in a
 * time-limited loop. A port opened for one exchange is closed again in finally. The long path may
 * gather several replies and stops at the first timeout; the short path retries.
 */
using System;
using System.Collections.Generic;
using QUADETOR.Structures;
using System.IO.Ports;
using System.Threading;
using log4net;

namespace QUADETOR.Communication
{
    /// <summary>
    /// Implements physical RS-232C. 
    /// </summary>
    public partial class CommIO : QUADETOR.Communication.AbstractChannel
    {

        /// <summary>
        /// Created in the constructor and used by every member; timeouts and open state all come
        /// from it.
        /// </summary>
        SerialPort serialPort;

        /// <summary>
        /// Creates RS-232C channel
        /// </summary>
        /// <param name="portName">name of port</param>
        public CommIO(string portName, int portSpeed, Parity parity, int dataBits, StopBits stopBits)
        {
                serialPort = new SerialPort(portName, portSpeed, parity, dataBits, stopBits);
                // These 4000 ms limits bound each blocking ReadByte, Read and Write; the receive
                // loops below add their own deadlines.
                ReadTimeout = 4000;
                WriteTimeout = 4000;
        }
        /// <summary>
        /// Port RX read timeout
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                return serialPort.ReadTimeout;
            }
            set
            {
                serialPort.ReadTimeout = value;
            }
        }
        /// <summary>
        /// Port TX write timeout
        /// </summary>
        public int WriteTimeout
        {
            get
            {
                return serialPort.WriteTimeout;
            }
            set
            {
                serialPort.WriteTimeout = value;
            }
        }
        /// <summary>
        /// Opens channel
        /// </summary>
        /// <exception cref="IOException"/>
        public override void open()
        {
            if (!isOpen)
            {
                serialPort.Open();
            }
        }
        /// <summary>
        /// Closes channel
        /// </summary>

        public override void close()
        {
            if (serialPort != null && isOpen)
            {
                serialPort.Close();
            }
        }

        /// <summary>
        /// Returns null without touching the port when the CRC or declared length is wrong;
        /// otherwise returns replies in arrival order, or throws.
        /// </summary>
        public override List<MessageQuadetorLong> communicate(MessageQuadetorLong request)
        {
            MessageQuadetorLong answ = null;
            if (!request.checkCrc())
            {
                log.Error("Message has bad CRC.");
                log.Debug(request.toHexString());
                return null;
            } if (request.messageLength + 4 > request.bytes.Length)
            {
                log.Error("Message has bad length.");
                log.Debug(request.toHexString());
                return null;
            }

            bool closeAfter = false;
            int numAnswers = 1;
            // A record request adds the byte at offset 11 to the single default answer, so a value
            // of 2 there means three reply frames are read.
            if (request.messageType == Message.SmpMessageCmGetRecord)
            {
                numAnswers = 1 + request.read_u8(11);
            }
            List<MessageQuadetorLong> answers = new List<MessageQuadetorLong>(numAnswers);
            try
            {
                // closeAfter records that this call did the opening, so finally closes only a port
                // opened here.
                if (!isOpen)
                {
                    closeAfter = true;
                    open();
                }
                //Clear buffers to eliminate junk previous to message
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();


                int to = 3000;

                // The frame is the 4-byte header, messageLength body bytes and 2 trailing bytes,
                // hence the added 6.
                serialPort.Write(request.bytes, 0, request.messageLength + 4 + 2);//Send whole datagram
                for (int m = 0; m < numAnswers; m++)
                {

                    // Header: address, a big-endian 16-bit length (high byte times 256 plus low
                    // byte), then type. A wrong address or oversized length is only logged.
                    int addr = serialPort.ReadByte();
                    if (addr != request.deviceAddress)
                    {
                        log.Error("Invalid reply address");
                    }
                    int ml = serialPort.ReadByte() * 256 + serialPort.ReadByte();
                    if (ml > SMP.CommBufLength)
                    {
                        log.Error("Reply too long.");
                    }
                    int type = serialPort.ReadByte();//Read type
                    // The first 4 buffer bytes stay zero; the header values go into properties
                    // afterwards. For ml = 10, 16 bytes are allocated and bytes 4 to 15 are read.
                    byte[] message = new byte[ml + 6];
                    DateTime start = DateTime.Now;
                    int ptr = 4;//Read rest
                    // Read may return fewer bytes than asked, so the loop repeats until the frame
                    // is full or 3000 ms have passed.
                    while ((((DateTime.Now - start).TotalMilliseconds) < to) && (ptr < (ml + 4 + 2)))
                    {
                        ptr += serialPort.Read(message, ptr, ml + 4 + 2 - ptr);
                    }
                    if (ptr != ml + 4 + 2)
                    {
                        throw new System.TimeoutException("Timeout while receiving answer");
                    }
                    log.Info(ptr + " bytes read.");
                    answ = new MessageQuadetorLong(message);
                    answ.deviceAddress = (byte)addr;
                    answ.messageLength = (ushort)ml;
                    answ.messageType = (byte)type;
                    answers.Add(answ);
                }
            }
            catch (System.TimeoutException te)
            {
                log.Error("Timeout while receiving answer.", te);
                ByteArray reply = answ;
                if (reply == null) reply = new ByteArray(0);
                throw new WrongReplyException("Timeout", request, reply);
            }
            catch (System.Exception ex)
            {
                log.Fatal("Unsupported exception", ex);
                throw;
            }
            finally
            {
                if (closeAfter)
                {
                    close();
                }
            }
            return answers;
        }

        public override System.Collections.Generic.List<MessageQuadetorShort> communicate(QUADETOR.Structures.MessageQuadetorShort request)
        {
            // Up to three passes share txTry; each starts with a 100 ms pause.
            int txTry = 0;
            List<MessageQuadetorShort> answers = null;
            while (txTry < 3)
            {
                System.Threading.Thread.Sleep(100);
                MessageQuadetorShort answ = null;
                if (!request.checkSum())
                {
                    log.Error("Message has bad CheckSum.");
                    log.Debug(request.toHexString());
                    return null;
                } if (request.messageLength + 1 > request.bytes.Length)
                {
                    log.Error("Message has bad length.");
                    log.Debug(request.toHexString());
                    return null;
                }
                bool closeAfter = false;

                try
                {
                    if (!isOpen)
                    {
                        closeAfter = true;
                        open();
                    }
                    //Clear buffers to eliminate junk previous to message
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();


                    int to = 850;

                    answers = new List<MessageQuadetorShort>(1);
                    serialPort.Write(request.bytes, 0, request.messageLength + 1);//Send whole datagram

                    int addr = serialPort.ReadByte();
                    if (addr != request.deviceAddress)
                    {
                        log.Error("Invalid reply address");
                    }

                    // The length is one byte and the buffer is ml + 1 bytes including the header,
                    // which must arrive within 850 ms: for ml = 7 the buffer is 8 bytes and the
                    // loop reads the 5 after address, length and type.
                    int ml = serialPort.ReadByte();
                    if (ml > SMP.CommBufLength)
                    {
                        log.Error("Reply too long.");
                    }
                    int type = serialPort.ReadByte();//Read type
                    byte[] message = new byte[ml + 1];
                    DateTime start = DateTime.Now;
                    int ptr = 3;//Read rest
                    while ((((DateTime.Now - start).TotalMilliseconds) < to) && ((ptr) < (ml + 1)))
                    {
                        ptr += serialPort.Read(message, ptr, ml + 1 - ptr);
                    }
                    if (ptr != ml + 1)
                    {
                        throw new System.TimeoutException("TimeOut receiving answer");
                    }
                    log.Info(ptr + " bytes read.");
                    answ = new MessageQuadetorShort(message);
                    answ.deviceAddress = (byte)addr;
                    answ.messageLength = (byte)ml;
                    answ.messageType = (byte)type;
                    answers.Add(answ);
                    break;
                }

                catch (System.TimeoutException te)
                {
                    // answ is set only after a full read, so the reply passed on here is always
                    // empty. The first timeout leads to another pass; the second closes the port
                    // and throws.
                    txTry++;
                    log.Error("Timeout while receiving answer.", te);
                    ByteArray reply = answ;
                    if (reply == null) reply = new ByteArray(0);
                    if (txTry == 2)
                    {
                        close();
                        throw new WrongReplyException("Timeout", request, reply);
                    }
                }
                catch (System.Exception ex)
                {
                    // Other exceptions count toward the same txTry and are rethrown at 3. A
                    // timeout after two such failures makes txTry 3, so nothing is thrown and the
                    // list created on that pass is returned empty.
                    txTry++;
                    log.Fatal("Unsupported exception", ex);
                    if (txTry >= 3)
                    {
                        throw;
                    }
                }
                finally
                {
                    // Runs on every pass, so a port opened here is closed between retries and
                    // reopened on the next.
                    if (closeAfter)
                    {
                        close();
                    }
                }
            }
            return answers;
        }

        /// <summary>
        /// Indicates if channel is open.
        /// </summary>
        public override bool isOpen
        {
            // Checks for null first, so it gives false instead of throwing.
            get { return serialPort != null && serialPort.IsOpen; }
        }
    }
}
