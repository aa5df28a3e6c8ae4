// A plain stand-in for the meter: one SMP power-quality meter (a device that these machines lack),
// which Service and QUADETOR.GUILib reach over TCP with the long frames of QUADETOR.
// It keeps a memory image (identity, configuration blocks, archive pointers) and answers each
// request from it; the set requests overwrite the matching block, a clear of the M profile empties it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using log4net;
using QUADETOR.Structures;
using static QUADETOR.Structures.Message;
using QUADETOR.Types;

namespace Device
{
    public class Meter
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(Meter));

        /// <summary>Milliseconds since 2000-01-01 of the first record in every archive.</summary>
        static readonly ulong T0 = (ulong)(new DateTime(2024, 1, 1) - new DateTime(2000, 1, 1)).TotalMilliseconds;

        // Per archive type 0..8 (Main, SProfile, MProfile, Log, PQMain, PQEvent, Elmer, Pmax, PQwave):
        // record length (Main: from the archive config), offset of the record time, capacity,
        // records written and record interval in seconds (Main: from the archive config).
        static readonly ushort[] arcLen = { 0, 101, 101, 29, 45, 29, 107, 15, 532 };
        static readonly byte[] arcTimeAt = { 1, 1, 1, 3, 1, 2, 1, 1, 1 };
        static readonly uint[] arcMax = { 1000, 500, 120, 200, 300, 200, 400, 24, 50 };
        readonly int[] arcCur = { 96, 48, 3, 10, 14, 5, 24, 2, 2 };
        static readonly uint[] arcInterval = { 0, 900, 2592000, 3600, 600, 7200, 3600, 2592000, 7200 };

        /// <summary>Blocks of the memory image by the type of the request that reads them.</summary>
        readonly Dictionary<byte, byte[]> image = new Dictionary<byte, byte[]>();
        /// <summary>Set request type (after its 8-byte PIN) -> get request type of the block it overwrites.</summary>
        static readonly Dictionary<byte, byte> setToGet = new Dictionary<byte, byte>
        {
            { SmpMessageCmSetConfig, SmpMessageCmGetConfig },
            { SmpMessageCmSetInstallConfig, SmpMessageCmGetInstallConfig },
            { SmpMessageCmSetOutputDeviceConfig, SmpMessageCmGetOutputDeviceConfig },
            { SmpMessageCmSetPQSettings, SmpMessageCmGetPQSettings },
            { SmpMessageCmSetArcConfig, SmpMessageCmSetArcConfig },
            { SmpMessageCmSetModemInitString, SmpMessageCmGetModemInitString },
            { SmpMessageCmSetNotebook, SmpMessageCmGetNotebook }
        };
        byte[] identify = new byte[14];
        byte[] info1 = { 0, 0, 0, 1, 0, 4, 0, 7, 0, 1 };
        byte[] info2 = { 0, 0, 0, 2, 0, 12, 0, 40, 0, 5, 0, 20, 0, 3, 0, 0, 0, 8 };
        byte[] info4 = { 0, 0, 0, 4, 0, 35, 0, 150, 0, 9, 0, 60, 0, 11, 0, 90, 0, 45 };
        TcpListener listener;

        public Meter(byte deviceAddress)
        {
            Put(identify, 0, 0x04D2, 2);          // DeviceNo 1234
            Put(identify, 2, DeviceType.SMP | DeviceType.ETHERNET, 2); // DeviceType: SMP, Ethernet, 4 phases
            Put(identify, 4, 0x0030, 2);          // PropsType
            Put(identify, 6, 0x0110, 2);          // SwVer
            Put(identify, 8, 0x0002, 2);          // HwVer
            image[SmpMessageCmGetConfig] = new byte[44];                 // SmpConfig
            image[SmpMessageCmGetConfig][0] = deviceAddress;
            Put(image[SmpMessageCmGetConfig], 3, 0x7F000001, 4);         // IP address 127.0.0.1
            Put(image[SmpMessageCmGetConfig], 7, 0xFF000000, 4);         // net mask
            Put(image[SmpMessageCmGetConfig], 15, 3001, 2);              // QUADETOR port
            Put(image[SmpMessageCmGetConfig], 17, 502, 2);               // ModBus port
            Put(image[SmpMessageCmGetConfig], 19, 80, 2);                // Web port
            image[SmpMessageCmGetConfig][33] = image[SmpMessageCmGetConfig][34] = 110; // UI and PQS windows 10 min
            Put(image[SmpMessageCmGetConfig], 35, 900, 2);               // Pmax window 15 min
            image[SmpMessageCmGetConfig][39] = 10;                       // flicker: Pst 10 min, Plt 12 Pst
            Put(image[SmpMessageCmGetConfig], 40, 12, 2);
            image[SmpMessageCmGetInstallConfig] = new byte[24];          // SmpInstallConfig
            Put(image[SmpMessageCmGetInstallConfig], 0, 0xFFFFFFFF, 4);  // voltage connected directly
            Put(image[SmpMessageCmGetInstallConfig], 4, 0x00050005, 4);  // current transformer 5/5 A
            Put(image[SmpMessageCmGetInstallConfig], 8, 50, 2);          // 50 Hz
            image[SmpMessageCmGetInstallConfig][10] = 5;                 // 4-wire measurement
            Put(image[SmpMessageCmGetInstallConfig], 11, (ulong)BitConverter.ToUInt32(BitConverter.GetBytes(230f), 0), 4);
            image[SmpMessageCmGetOutputDeviceConfig] = new byte[314];    // SmpOutputConfig
            image[SmpMessageCmGetPQSettings] = new byte[310];            // SmpPqSettings
            image[SmpMessageCmGetElmerTarif] = new byte[152];            // SmpElectricityMeterConfig
            Text(image[SmpMessageCmGetElmerTarif], 57, "EUR");           // CurrencyCode, after 3x6 tariff bytes, interval, input, 9 rates
            image[SmpMessageCmGetElmer] = new byte[369];                 // SmpElmerActData
            image[SmpMessageCmGetNotebook] = new byte[64];               // SmpNotebook: object, measure name
            Text(image[SmpMessageCmGetNotebook], 0, "Stand-in object");
            Text(image[SmpMessageCmGetNotebook], 32, "Stand-in measure");
            image[SmpMessageCmGetModemInitString] = new byte[32];        // SmpModemInitString
            Text(image[SmpMessageCmGetModemInitString], 0, "ATZ");
            image[SmpMessageCmGetConstants] = new byte[510];             // SmpConstants
            image[SmpMessageCmGetProfileStatus] = new byte[99];          // SmpSxMProfileStatus
            image[SmpMessageCmSetArcConfig] = new byte[33];              // SmpArcConfig, sent inside the status
            byte[] ac = image[SmpMessageCmSetArcConfig];
            Put(ac, 0, 600, 4);                   // RecInterval 600 s
            ac[4] = 0x0F; ac[5] = 0x07;           // uLN, uLL
            Put(ac, 6, 0x0F, 4);                  // iL
            ac[10] = 0x0F; ac[11] = 0x0F;         // uTHD, iTHD
            ac[12] = 0x0F;                        // pwr
            ac[18] = 0x01;                        // FreqAnal
            Put(ac, 25, T0, 8);                   // MainStartRecTime
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>Listens on 127.0.0.1:port (0 takes a free one) and serves each connection on its own thread.</summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread accept = new Thread(delegate ()
            {
                try
                {
                    while (true)
                    {
                        Socket client = listener.AcceptSocket();
                        Thread serve = new Thread(delegate () { Serve(client); });
                        serve.IsBackground = true;
                        serve.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            });
            accept.IsBackground = true;
            accept.Start();
            log.Info("Meter " + image[SmpMessageCmGetConfig][0] + " listening on 127.0.0.1:" + Port);
        }

        public void Stop()
        {
            listener.Stop();
        }

        void Serve(Socket client)
        {
            try
            {
                byte[] head = new byte[4];
                while (Read(client, head, 0, 4))
                {
                    int len = (head[1] << 8) + head[2];
                    byte[] frame = new byte[len + 6];
                    Array.Copy(head, frame, 4);
                    if (!Read(client, frame, 4, len + 2))
                        break;
                    foreach (byte[] reply in Answer(frame))
                        client.Send(reply);
                }
            }
            catch (SocketException e)
            {
                log.Debug("Connection closed", e);
            }
            finally
            {
                client.Close();
            }
        }

        static bool Read(Socket client, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = client.Receive(buffer, offset, count, SocketFlags.None);
                if (read == 0)
                    return false;
                offset += read;
                count -= read;
            }
            return true;
        }

        /// <summary>
        /// The reply frames to one request frame; none for a bad CRC, for another address (identify
        /// excepted: it is answered for any address) or for an unknown request, as a meter stays silent.
        /// </summary>
        public List<byte[]> Answer(byte[] frame)
        {
            List<byte[]> replies = new List<byte[]>();
            MessageQuadetorLong request = new MessageQuadetorLong(frame);
            byte type = request.messageType;
            byte[] body = request.read_ByteArray(4, (ushort)(frame.Length - 2)).bytes;
            byte own = image[SmpMessageCmGetConfig][0];
            if (!request.checkCrc())
            {
                log.Error("Request with bad CRC: " + request.toHexString());
                return replies;
            }
            if (type != SmpMessageCmIdentify && request.deviceAddress != own)
                return replies;
            lock (image)
            {
                byte block;
                if (type == SmpMessageCmIdentify)
                {
                    identify[12] = own;
                    replies.Add(Reply(own, type, identify));
                }
                else if (type == SmpMessageCmGetStatus)
                    replies.Add(Reply(own, type, Status()));
                else if (type == SmpMessageCmGetRTC)
                {
                    byte[] rtc = new byte[10];
                    Put(rtc, 0, 1, 2);
                    Put(rtc, 2, Now(), 8);
                    replies.Add(Reply(own, type, rtc));
                }
                else if (type == SmpMessageCmInfo && body.Length == 4)
                {
                    uint selector = (uint)Get(body, 0, 4);
                    byte[] info = selector == 1 ? info1 : selector == 2 ? info2 : selector == 4 ? info4 : null;
                    if (info != null)
                        replies.Add(Reply(own, type, info));
                }
                else if (type == SmpMessageCmGetAllActData && body.Length == 4)
                    replies.Add(Reply(own, type, ActualData(BitConverter.ToUInt32(body, 0))));
                else if (type == SmpMessageCmGetRecord && body.Length == 8)
                    replies.AddRange(Archive(own, body[0], (uint)Get(body, 1, 4), (ushort)Get(body, 5, 2), body[7] + 1));
                else if (setToGet.TryGetValue(type, out block) && body.Length > 8)
                {
                    // The 8-byte PIN is taken as given; the rest overwrites the block from its start.
                    Array.Copy(body, 8, image[block], 0, Math.Min(body.Length - 8, image[block].Length));
                    replies.Add(Reply(own, type, new byte[1]));
                }
                else if (type == SmpMessageCmSetSProfileTime && body.Length == 2)
                {
                    Array.Copy(body, 0, image[SmpMessageCmGetProfileStatus], 80, 2); // SProfileDay in the profile status
                    replies.Add(Reply(own, type, new byte[1]));
                }
                else if (type == SmpMessageCmClrMProfile && body.Length == 8)
                {
                    // The M profile is emptied: no records, no maxima, the clear time in the profile status.
                    arcCur[2] = 0;
                    Array.Clear(image[SmpMessageCmGetProfileStatus], 40, 40);
                    Put(image[SmpMessageCmGetProfileStatus], 91, Now(), 8);
                    replies.Add(Reply(own, type, new byte[1]));
                }
                else if (type == SmpMessageCmReset)
                    replies.Add(Reply(own, type, new byte[1]));
                else if (type != SmpMessageCmSetArcConfig && image.ContainsKey(type))
                    replies.Add(Reply(own, type, image[type]));
                else
                    log.Error("Request not answered: " + request.toHexString());
            }
            return replies;
        }

        static ulong Now()
        {
            return (ulong)(DateTime.Now - new DateTime(2000, 1, 1)).TotalMilliseconds;
        }

        /// <summary>ErrCode, then per archive maxRec, curRec and two times (Main: last, start; others: start, last), then the archive config.</summary>
        byte[] Status()
        {
            byte[] status = new byte[203];
            for (byte t = 0; t < 7; t++)
            {
                int at = 2 + t * 24;
                Put(status, at, arcMax[t], 4);
                Put(status, at + 4, (uint)arcCur[t], 4);
                ulong first = arcCur[t] > 0 ? RecordTime(t, 0) : ulong.MaxValue;
                ulong last = arcCur[t] > 0 ? RecordTime(t, (uint)arcCur[t] - 1) : ulong.MaxValue;
                Put(status, at + 8, t == 0 ? last : first, 8);
                Put(status, at + 16, t == 0 ? first : last, 8);
            }
            Array.Copy(image[SmpMessageCmSetArcConfig], 0, status, 170, 33);
            return status;
        }

        ulong RecordTime(byte type, uint address)
        {
            uint interval = type == 0 ? (uint)Math.Max(1, (int)Get(image[SmpMessageCmSetArcConfig], 0, 4)) : arcInterval[type];
            return T0 + (ulong)address * interval * 1000;
        }

        /// <summary>Main record length: 17 + the blocks the archive config selects.</summary>
        ushort RecordLength(byte type)
        {
            if (type != 0)
                return arcLen[type];
            return new QUADETOR.Structures.SMP.SmpArcConfig(new ByteArray((byte[])image[SmpMessageCmSetArcConfig].Clone())).getArchiveLength();
        }

        /// <summary>
        /// replyCount frames, frame k holding the records from start + k * count; each body is the
        /// 15-byte status (type, maxRec at 7, curRec at 11) and then whole records. Unwritten
        /// records are all 0xFF.
        /// </summary>
        List<byte[]> Archive(byte own, byte type, uint start, ushort count, int replyCount)
        {
            List<byte[]> frames = new List<byte[]>();
            if (type > 8)
                return frames;
            ushort length = RecordLength(type);
            int fit = Math.Min(count, (7394 - 15) / length);
            for (int k = 0; k < replyCount; k++)
            {
                byte[] body = new byte[15 + fit * length];
                body[0] = type;
                Put(body, 7, arcMax[type], 4);
                Put(body, 11, (uint)arcCur[type], 4);
                for (int i = 0; i < fit; i++)
                {
                    uint address = (uint)(start + k * count + i);
                    int at = 15 + i * length;
                    if (address >= arcCur[type])
                    {
                        for (int j = 0; j < length; j++)
                            body[at + j] = 0xFF;
                        continue;
                    }
                    ulong time = RecordTime(type, address);
                    Put(body, at + arcTimeAt[type], time, 8);
                    if (type == 3 || type == 5)
                        Put(body, at + arcTimeAt[type] + 8, time, 8); // end time
                    ByteArray record = new ByteArray(body, (ushort)at, (ushort)(at + length));
                    record.genCrc();
                    Array.Copy(record.bytes, 0, body, at, length);
                }
                frames.Add(Reply(own, SmpMessageCmGetRecord, body));
            }
            return frames;
        }

        /// <summary>Header, then the blocks the mask selects for the flagged phases (SMPActData.fromByteArray order).</summary>
        byte[] ActualData(uint mask)
        {
            List<byte> d = new List<byte>(BitConverter.GetBytes(mask));
            d.Add(0);                                     // configChange
            Add(d, 0, 2); d.Add(0); d.Add(0);             // errCode, overfl, underfl
            Add(d, 0, 2); Add(d, 5000, 2); Add(d, 0, 2);  // IO, freq, analog
            Add(d, 12, 2); Add(d, 80, 2); Add(d, 120, 2); Add(d, 0, 2); // iL[4], unbU, unbI, fiUnbI
            d.Add(1);                                     // phaseOrder
            Func<int, bool> phase = i => (mask & (1u << i)) != 0;
            if ((mask & 0x10) != 0)
            {
                ushort[] u16 = { 23000, 39837, 500 };      // uLN x4, uLL x3, iL x4
                int[] n = { 4, 3, 4 };
                for (int b = 0; b < 3; b++)
                    for (int i = 0; i < n[b]; i++)
                        if (phase(i))
                            Add(d, (ulong)(u16[b] + i), 2);
                float[] f = { 1150f, 1100f, 200f, 190f, 0.5f, 0.4f }; // pwr, pwrfh, var, varfh x4, pst, plt x3
                for (int b = 0; b < 6; b++)
                    for (int i = 0; i < (b < 4 ? 4 : 3); i++)
                        if (phase(i))
                            Add(d, BitConverter.ToUInt32(BitConverter.GetBytes(f[b] + i), 0), 4);
                for (int b = 0; b < 2; b++)                // uTHD, iTHD x4
                    for (int i = 0; i < 4; i++)
                        if (phase(i))
                            Add(d, (ulong)(150 * (b + 1) + i), 2);
            }
            int harmonics = (int)((mask >> 11) & 0x3F) + 1;
            for (int b = 5; b <= 9; b++)
                if ((mask & (1u << b)) != 0)
                    for (int i = 0; i < 4; i++)
                        if (phase(i))
                            for (int j = 0; j < harmonics; j++)
                                if (j % 2 == 0 || (mask & 0x400) != 0)
                                    Add(d, (ulong)(1000 / (j + 1)), 2);
            for (int w = 0; w < 8; w++)
                if ((mask & (1u << (24 + w))) != 0)
                    for (int j = 0; j < 64; j++)
                        Add(d, (ulong)(32768 + 30000 * Math.Sin(2 * Math.PI * j / 64)), 2);
            return d.ToArray();
        }

        static byte[] Reply(byte address, byte type, byte[] body)
        {
            MessageQuadetorLong reply = new MessageQuadetorLong(MessageQuadetorLong.makeMessage(address, type, body));
            reply.genCrc();
            return reply.bytes;
        }

        static void Put(byte[] to, int at, ulong value, int size)
        {
            for (int i = size - 1; i >= 0; i--, value >>= 8)
                to[at + i] = (byte)value;
        }

        static ulong Get(byte[] from, int at, int size)
        {
            ulong value = 0;
            for (int i = 0; i < size; i++)
                value = (value << 8) | from[at + i];
            return value;
        }

        static void Add(List<byte> to, ulong value, int size)
        {
            byte[] b = new byte[size];
            Put(b, 0, value, size);
            to.AddRange(b);
        }

        /// <summary>ASCII text ended by a NUL.</summary>
        static void Text(byte[] to, int at, string text)
        {
            System.Text.Encoding.ASCII.GetBytes(text, 0, text.Length, to, at);
            to[at + text.Length] = 0;
        }
    }
}
