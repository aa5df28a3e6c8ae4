/*
 * Drives the service end to end. Each test builds a Msg as a client would, passes it to
 * Program.Work and reads the XML reply from clientQ. The constructor points the queue root and the
 * current directory at a fresh temp folder, starts a Meter and resets Program's static link,
 * priority and device-list state. Dispose undoes all of this, so every test starts from the same
 * service state. Jobs that open forms run inside AnsweringDialogs, which closes them from a
 * background thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Xpo;
using Device;
using Protocol;
using QUADETOR.GUILib;
using QUADETOR.Structures.SMP;
using Service;
using Syletix.Facade;
using Syletix.Model;
using Xunit;

namespace Quadetor.Tests
{
    /// <summary>
    /// The service's jobs as its queue hands them on: Program.Work with a device in Program.AvDevL
    /// pointing at the meter stand-in on a free loopback port, the reply read from the client's queue.
    /// Dialogs the service opens (DBConnectForm, its questions) are answered as a user would.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Used both as the identity address and as the TCP setting's DeviceAdress; replies are
        /// checked against it.
        /// </summary>
        const byte Addr = 5;
        /// <summary>
        /// Time of the first archive record the meter reports, as checked in
        /// GetArchiveStoresEveryRecord.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2024, 1, 1);
        /// <summary>
        /// A new folder per test instance, so queues, log and saved device list never carry over
        /// between tests.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "quadetor-s-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore it, since the constructor moves the current directory into
        /// root, where log.txt is later read.
        /// </summary>
        readonly string workDir = Environment.CurrentDirectory;
        readonly Meter meter = new Meter(Addr);
        readonly MessageQueue clientQ;

        public ServiceTests()
        {
            // Both the queue root variable and the current directory are set before the queue is
            // created and before any job runs.
            Environment.SetEnvironmentVariable(MessageQueue.RootVariable, root);
            Directory.CreateDirectory(root);
            Environment.CurrentDirectory = root;
            // The name must match the Qname that Request writes, or replies go to a queue the
            // tests never read.
            clientQ = MessageQueue.Create(@".\Private$\clientQ_test");
            // The port the meter ends up on is read back from meter.Port for the device settings.
            meter.Start(0);
            // As Program.Main leaves them: every link free, no request waiting.
            for (int i = 0; i < Program.link_available.Length; i++)
            {
                // These statics outlive a test, so a loop or a failed job in an earlier test could
                // otherwise leave a link busy.
                Program.link_available[i] = true;
                Program.hi_priority[i] = 0;
            }
            Program.AvDevL = new List<AvailableDevices>();
            // Registered as device number 1, which Ask uses by default and which indexes
            // hi_priority and link_available below.
            Program.AvDevL.Add(new AvailableDevices(1, Ident(Addr), Tcp(meter.Port), null));
        }

        public void Dispose()
        {
            meter.Stop();
            clientQ.Close();
            Environment.CurrentDirectory = workDir;
            Environment.SetEnvironmentVariable(MessageQueue.RootVariable, null);
            Directory.Delete(root, true);
        }

        static SmpIdentify Ident(byte addr)
        {
            SmpIdentify ident = new SmpIdentify();
            ident.DeviceAddr = addr;
            return ident;
        }

        static TCPSetting Tcp(int port)
        {
            TCPSetting tcp = new TCPSetting();
            // The address carries the port after a colon; MissingOrUnchosenDeviceGetsAnError shows
            // that an address without one is rejected.
            tcp.IP = "127.0.0.1:" + port;
            tcp.DeviceAdress = Addr;
            return tcp;
        }

        static Msg Request(string request, int device, MsgBody body = null)
        {
            Msg mes = new Msg();
            // ClAddr and Qname tell the service where to send the reply.
            mes.hd.ClAddr = "127.0.0.1";
            mes.hd.Qname = "clientQ_test";
            mes.hd.Req = request;
            mes.hd.Device = device;
            // Without a body the Msg keeps whatever body its constructor made.
            if (body != null)
                mes.bd = body;
            return mes;
        }

        Msg Ask(string request, MsgBody body = null, int device = 1)
        {
            // Reply waits for the queue, so the reply is found whether Work posts it before or
            // after returning.
            Program.Work(Request(request, device, body));
            return Reply();
        }

        Msg Reply(int timeout = 20000)
        {
            IAsyncResult r = clientQ.BeginReceive();
            // A null result means nothing arrived in time, which tests use to assert that no reply
            // was sent.
            if (!r.AsyncWaitHandle.WaitOne(timeout))
                return null;
            return (Msg)new XmlSerializer(typeof(Msg)).Deserialize(clientQ.EndReceive(r).BodyStream);
        }

        /// <summary>Answers the dialogs that open while the action runs: OK on DBConnectForm, Yes on a question.</summary>
        static void AnsweringDialogs(Action action)
        {
            // Set in the finally block; the helper thread checks it every 200 ms.
            bool done = false;
            Thread user = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(200);
                    // ToArray takes a snapshot because forms may close while the loop runs, and
                    // BeginInvoke runs each action on the form's own thread.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        f.BeginInvoke((Action)(() =>
                        {
                            // DBConnectForm is accepted through its AcceptButton; any other form
                            // gets Yes as its DialogResult.
                            if (f is DBConnectForm)
                                ((Button)f.AcceptButton).PerformClick();
                            else
                                f.DialogResult = DialogResult.Yes;
                        }));
                }
            });
            // A background thread cannot keep the test process alive if Join is never reached.
            user.IsBackground = true;
            user.Start();
            try
            {
                action();
            }
            finally
            {
                // Setting done in finally stops the thread even when the action throws.
                done = true;
                user.Join();
            }
        }

        [Fact]
        public void IdentifyReturnsTheMeterIdentity()
        {
            Msg rep = Ask("IDENTIFY");
            Assert.Equal("IDENTIFY", rep.hd.Req);
            Assert.Equal(1234, rep.bd.SmpIdentify.DeviceNo);
            Assert.Equal(Addr, rep.bd.SmpIdentify.DeviceAddr);
        }

        [Fact]
        public void GetConfigReturnsTheMeterConfig()
        {
            Msg rep = Ask("GETCONFIG");
            Assert.Equal(Addr, rep.bd.SmpConfig.DeviceAddr);
            Assert.Equal(0x7F000001u, rep.bd.SmpConfig.IPAddress);
        }

        [Fact]
        public void GetNotebookReturnsMeasureAndObject()
        {
            Msg rep = Ask("GETNOTEBOOK");
            Assert.Equal("Stand-in measure", rep.bd.SmpNotebook.measName);
            Assert.Equal("Stand-in object", rep.bd.SmpNotebook.objekt);
        }

        [Fact]
        public void GetStatusReturnsTheArchivePointers()
        {
            Msg rep = Ask("GETSTATUS");
            Assert.Equal(1000u, rep.bd.SmpStatus.MainMaxRecs);
            // 96 records, the same count that ARCINFO gives as the stop address and that
            // GETARCHIVE stores.
            Assert.Equal(96, rep.bd.SmpStatus.MainCurRecNo);
        }

        [Fact]
        public void GetElmerTarifReturnsTheTariff()
        {
            Msg rep = Ask("GETELMERTARIF");
            Assert.Equal("GETELMERTARIF", rep.hd.Req);
            Assert.Equal("EUR", rep.bd.SmpElectricityMeterConfig.CurrencyCode);
        }

        [Fact]
        public void ActDataFollowsTheMaskAsked()
        {
            // Phase 2 only, voltage harmonics up to 6 with the odd ones, wave of U1; no actual-data block.
            uint mask = 0x2 | 0x20 | 0x400 | (5 << 11) | (1u << 24);
            MsgBody body = new MsgBody();
            body.SmpMsgCfgInt = new QUADETOR.Structures.SmpMsgCfgInt(mask);
            SmpActData data = Ask("ACTDATA", body).bd.SmpActData;
            // The expected words come from asking the meter directly with the same mask, so the
            // test depends on the meter answering both requests identically.
            byte[] reply = meter.Answer(QUADETOR.Structures.MessageQuadetorLong.getActualData(Addr, body.SmpMsgCfgInt).bytes)[0];
            // Reads a big-endian 16-bit value at offset at inside the body, after the four header
            // bytes; for example, word(11) joins reply[15] and reply[16].
            Func<int, ushort> word = at => (ushort)((reply[4 + at] << 8) | reply[5 + at]);
            Assert.Equal(mask, data.msgCfgInt.Value);
            Assert.Equal(word(11), data.freq);
            // Voltages stay zero because the actual-data block is not asked for.
            Assert.Equal(new ushort[4], data.uLN);
            Assert.Equal(Enumerable.Range(0, 6).Select(j => word(24 + 2 * j)), data.HsgU[1].Take(6));
            // Only phase 2's row is filled and only its first six harmonics; index 6 and phase 1's
            // whole row of 64 stay zero.
            Assert.Equal(0, data.HsgU[1][6]);
            Assert.Equal(new ushort[64], data.HsgU[0]);
            Assert.Equal(word(36), data.waveSamples[0][0]);
        }

        [Fact]
        public void ArcInfoGivesTheArchiveAddresses()
        {
            MsgBody body = new MsgBody();
            body.ArcSetting = new ArcSetting();
            body.ArcSetting.ArcType = 0;
            // A unique database name per test keeps archive rows from mixing between runs.
            DS.Default.lastSqlServerInstance = "(local)";
            DS.Default.lastSqlDatabaseName = "ArcInfo" + Guid.NewGuid().ToString("N");
            // After the reply the service reads stored-procedure statistics, which need SQL Server.
            AnsweringDialogs(() => Record.Exception(() => Program.Work(Request("ARCINFO", 1, body))));
            Msg rep = Reply();
            Assert.Equal(0u, rep.bd.ArcSetting.ArcStartAddress);
            Assert.Equal(96u, rep.bd.ArcSetting.ArcStopAddress);
        }

        [Fact]
        public void GetArchiveStoresEveryRecord()
        {
            MsgBody body = new MsgBody();
            body.ArcSetting = new ArcSetting();
            body.ArcSetting.ArcType = 0;
            body.ArcSetting.ArcStartAddress = 0;
            body.ArcSetting.ArcStopAddress = 96;
            body.ArcSetting.ArcCount = 10;
            body.ArcSetting.ReplyCount = 2;
            DS.Default.lastSqlServerInstance = "(local)";
            DS.Default.lastSqlDatabaseName = "Archive" + Guid.NewGuid().ToString("N");
            AnsweringDialogs(() => Program.Work(Request("GETARCHIVE", 1, body)));

            // A successful GETARCHIVE sends nothing back within a second; its result is checked in
            // the database instead.
            Assert.Null(Reply(1000));
            XPCollection<SmpArchiveMainDB> stored = new XPCollection<SmpArchiveMainDB>(DataLayerHelper.DALSession);
            Assert.Equal(96, stored.Count);
            // The times are sorted so the assertions do not depend on the order the collection
            // loads.
            List<DateTime> times = Enumerable.Range(0, stored.Count).Select(i => stored[i].key.Time).OrderBy(t => t).ToList();
            Assert.Equal(T0, times[0]);
            // Records are 600 s apart, so record 95 is at T0 + 57000 s.
            Assert.Equal(T0.AddSeconds(95 * 600), times[95]);
            Assert.Equal("Stand-in measure", stored[0].key.measName.measName);
        }

        [Fact]
        public void IdCfgInf1sRepliesUntilStoppedAndKeepsItsLabelAfterAnError()
        {
            // Work does not return for this request until STOP_ID_CFG_INF_1S arrives, so it runs
            // on its own thread.
            Thread loop = new Thread(() => Program.Work(Request("ID_CFG_INF_1S", 1)));
            loop.Start();
            Msg rep = Reply();
            Assert.Equal("ID_CFG_INF_1S", rep.hd.Req);
            Assert.Equal(Addr, rep.bd.SmpIdentify.DeviceAddr);
            Assert.Equal(Addr, rep.bd.SmpConfig.DeviceAddr);

            // The meter out of reach for a moment: an ERROR reply, then the loop goes on as before.
            Program.AvDevL[0].TCPSett = Tcp(1);
            while ((rep = Reply()).hd.Req != "ERROR") { }
            Program.AvDevL[0].TCPSett = Tcp(meter.Port);
            // The first reply that is not an error must still carry the loop's own label.
            while ((rep = Reply()).hd.Req == "ERROR") { }
            Assert.Equal("ID_CFG_INF_1S", rep.hd.Req);

            // Sent from the test thread while the loop is still running.
            Program.Work(Request("STOP_ID_CFG_INF_1S", 1));
            Assert.True(loop.Join(10000));
            // The log is written to the current directory, which the constructor set to root.
            Assert.Contains("Device Address: 5 Device no: 1234", File.ReadAllText(Path.Combine(root, "log.txt")));
        }

        [Fact]
        public void SilentMeterLeavesNoRequestWaiting()
        {
            // The meter answers only to address 5, so a request for address 6 gets no reply.
            Program.AvDevL[0].Identify = Ident(Addr + 1);
            Program.Work(Request("GETCONFIG", 1));
            Assert.Null(Reply(500));
            // Even without a reply, the device's pending high-priority count must return to 0.
            Assert.Equal(0, Program.hi_priority[1]);

            // a meter out of reach: the error replies leave the device free
            Program.AvDevL[0].TCPSett = Tcp(1);
            Assert.Equal("ERROR", Ask("ACTDATA").hd.Req);
            Assert.Equal(0, Program.hi_priority[1]);
            MsgBody body = new MsgBody();
            body.ArcSetting = new ArcSetting();
            body.ArcSetting.ArcStopAddress = 96;
            DS.Default.lastSqlServerInstance = "(local)";
            DS.Default.lastSqlDatabaseName = "Unreached" + Guid.NewGuid().ToString("N");
            AnsweringDialogs(() => Program.Work(Request("GETARCHIVE", 1, body)));
            Assert.Equal("ERROR", Reply().hd.Req);
            Assert.True(Program.link_available[1]);
            Assert.Equal(0, Program.hi_priority[1]);
        }

        [Fact]
        public void MissingOrUnchosenDeviceGetsAnError()
        {
            // Device 0 counts as not selected, and 2 is beyond the single registered device.
            Msg rep = Ask("IDENTIFY", null, 0);
            Assert.Equal("ERROR", rep.hd.Req);
            Assert.Equal("Device not selected", rep.bd.ServiceMessage);
            rep = Ask("IDENTIFY", null, 2);
            Assert.Equal("ERROR", rep.hd.Req);
            Assert.Equal("Device not found", rep.bd.ServiceMessage);

            // settings that name no port
            Program.AvDevL[0].TCPSett.IP = "127.0.0.1";
            MsgBody body = new MsgBody();
            body.ArcSetting = new ArcSetting();
            rep = Ask("ARCINFO", body);
            Assert.Equal("ERROR", rep.hd.Req);
            Assert.StartsWith("Check device IP address format", rep.bd.ServiceMessage);
        }

        [Fact]
        public void DeviceListJobsKeepTheListAcrossARestart()
        {
            COMSetting com = new COMSetting();
            com.BaudRate = 9600;
            com.DataBits = 8;
            com.Parity = System.IO.Ports.Parity.None;
            com.StopBits = System.IO.Ports.StopBits.One;
            MsgBody body = new MsgBody();
            body.AvailableDevices = new AvailableDevices(0, null, Tcp(meter.Port), com);
            body.COMSetting = com;
            // GETDEVICES is sent with device 0; the found TCP entry is picked out by its non-null
            // TCP settings.
            Msg rep = Ask("GETDEVICES", body, 0);
            Assert.Equal("GETDEVICES", rep.hd.Req);
            AvailableDevices found = rep.bd.ListAvailableDevices.Single(d => d.TCPSett != null);
            Assert.Equal(Addr, found.Identify.DeviceAddr);

            Assert.Equal(0, Ask("REMOVEDEVICE", null, found.DevIdentNmbr).bd.ListAvailableDevices.Count(d => d.TCPSett != null));
            // Removing a number not in the list yields ERROR.
            Assert.Equal("ERROR", Ask("REMOVEDEVICE", null, 9).hd.Req);

            body = new MsgBody();
            body.AvailableDevices = new AvailableDevices(0, null, Tcp(meter.Port), null);
            found = Ask("ADDDEVICE", body, 0).bd.ListAvailableDevices.Single(d => d.TCPSett != null);
            // Adding the same TCP setting a second time is refused with a message.
            Assert.Equal("Device already in list", Ask("ADDDEVICE", body, 0).bd.ServiceMessage);
            Assert.Equal(1234, Ask("GETDEVICE", null, found.DevIdentNmbr).bd.AvailableDevices.Identify.DeviceNo);

            body = new MsgBody();
            com.Port = "COM9";
            body.AvailableDevices = new AvailableDevices(0, null, null, com);
            // SETDEVICE replaces the COM settings of an existing entry and answers INFO.
            Assert.Equal("INFO", Ask("SETDEVICE", body, found.DevIdentNmbr).hd.Req);

            // A restart reads the list that the jobs saved.
            Program.AvDevL = new List<AvailableDevices>();
            // Gives Main one empty console line, so any read of console input returns at once.
            Console.SetIn(new StringReader(Environment.NewLine));
            Program.Main();
            // Closed here so the queue Main opened is released before Dispose deletes root.
            Program.rec_Q.Close();
            // DevIdentNmbr is one-based, so the entry sits at index DevIdentNmbr - 1 of the
            // reloaded list.
            AvailableDevices restored = Program.AvDevL[found.DevIdentNmbr - 1];
            Assert.Equal(Addr, restored.Identify.DeviceAddr);
            Assert.Equal("COM9", restored.COMSett.Port);
            Assert.Equal(9600, restored.COMSett.BaudRate);
        }
    }
}
