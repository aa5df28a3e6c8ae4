/*
 * Drives the real client window Form1 on its own STA thread and checks its queue traffic in both
 * directions: requests it posts to the private queue ServiceQ, and replies that reach it through
 * its queue clientQ_0. Each test points the queue root variable at a fresh temp folder, creates
 * ServiceQ there, and deletes the whole folder afterwards, so no queue carries over between tests.
 * Request reads the oldest message in ServiceQ, so one test's requests come back in send order.
 * Reply posts a reply the way the service does, and Wait and WaitText poll the UI thread until the
 * window shows the result.
 */
using System;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Client;
using Protocol;
using QUADETOR.Structures.SMP;
using Xunit;

namespace Quadetor.Tests
{
    // Opens Form1 (run under xvfb-run -a). Each test has its own queue root folder.
    [Collection("MessageQueueRoot")]
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, and xUnit builds a new instance for every test, so every test
        /// gets its own root.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "quadetor-q-" + Guid.NewGuid().ToString("N"));

        public ClientTests()
        {
            // This is set before Create and before Form1 opens its queues, so every queue path in
            // the test resolves under root.
            Environment.SetEnvironmentVariable(MessageQueue.RootVariable, root);
            MessageQueue.Create(@".\Private$\ServiceQ");
        }

        public void Dispose()
        {
            // Clearing the variable before deleting the folder makes later queue paths fall back
            // to the default root instead of a folder that no longer exists.
            Environment.SetEnvironmentVariable(MessageQueue.RootVariable, null);
            Directory.Delete(root, true);
        }

        [Fact]
        public void SendPutsTheRequestWithItsHeaderIntoTheServiceQueue()
        {
            RunClient(form =>
            {
                // SelectedDevice and Send run through Invoke because the form belongs to the ui
                // thread of RunClient; MsgID counts these two sends as 0 and 1.
                form.Invoke((Action)(() => { form.SelectedDevice = 3; form.Send("IDENTIFY", null); form.Send("GETSTATUS", null); }));
                string label;
                XElement hd = Request(out label).Element("MessageHead");
                Assert.Equal("Request", label);
                Assert.Equal("127.0.0.1", hd.Element("ClientAddress").Value);
                Assert.Equal("clientQ_0", hd.Element("ClientQName").Value);
                Assert.Equal("0", hd.Element("MsgID").Value);
                Assert.Equal("IDENTIFY", hd.Element("Request").Value);
                Assert.Equal("3", hd.Element("Device").Value);
                // The second Request takes the next oldest message, which is the GETSTATUS send.
                hd = Request(out label).Element("MessageHead");
                Assert.Equal("1", hd.Element("MsgID").Value);
                Assert.Equal("GETSTATUS", hd.Element("Request").Value);
            });
        }

        [Fact]
        public void ReplyInTheClientQueueReachesTheBoxes()
        {
            RunClient(form =>
            {
                // The client writes the two arc addresses and the range string into textBox1, in
                // the exact layout asserted below.
                Msg rep = new Msg();
                rep.hd.Req = "ARCINFO";
                rep.bd.ArcSetting = new ArcSetting();
                rep.bd.ArcSetting.ArcStartAddress = 16;
                rep.bd.ArcSetting.ArcStopAddress = 96;
                rep.bd.ServiceMessage = "1.1.2020 - 2.1.2020";
                // a body that is no Msg is dropped where the queue hands it on (a queue of its own here)
                MessageQueue junkQ = MessageQueue.Create(@".\Private$\junk");
                System.Messaging.Message junk = new System.Messaging.Message();
                junk.BodyStream.WriteByte((byte)'x');
                junkQ.Send(junk);
                // Received is private, so reflection calls it the way the ReceiveCompleted event
                // would, with a receive already begun on junkQ that yields the one-byte body; if
                // it threw, the test would fail here.
                typeof(Form1).GetMethod("Received", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { junkQ, new ReceiveCompletedEventArgs(junkQ.BeginReceive()) });
                junkQ.Close();
                // a request sent while the reply waits for the busy UI thread: both use file.txt
                form.Invoke((Action)(() => { Reply(rep); Thread.Sleep(1000); form.Send("IDENTIFY", null); }));
                // WaitText polls for up to about 10 s. The exact text then shows the reply was
                // written once, under number 0.
                string text = WaitText(form, "textBox1", "Arc. Start");
                Assert.Equal("<---------Zprava 0--------->\r\nArc. Start 16\r\nArc. Stop: 96\r\nDB range: 1.1.2020 - 2.1.2020\r\n", text);
                Assert.Contains("<Request>ARCINFO</Request>", WaitText(form, "prijatoXMLBox", "ARCINFO"));
                string label;
                // The IDENTIFY sent while the reply waited still arrives in ServiceQ, so neither
                // path blocked the other.
                Assert.Equal("IDENTIFY", Request(out label).Element("MessageHead").Element("Request").Value);
            });
        }

        [Fact]
        public void DevicesWindowListsTheReplyAndChoosingARowSelectsTheDevice()
        {
            RunClient(form =>
            {
                // Clicking button2 sends the device-list request with Device 0, even though device
                // 4 is selected.
                form.Invoke((Action)(() => { form.SelectedDevice = 4; Get<Button>(form, "button2").PerformClick(); }));
                string label;
                XElement hd = Request(out label).Element("MessageHead");
                Assert.Equal("GETDEVICELIST", hd.Element("Request").Value);
                Assert.Equal("0", hd.Element("Device").Value);

                Msg rep = new Msg();
                rep.hd.Req = "GETDEVICELIST";
                rep.bd.ListAvailableDevices = new System.Collections.Generic.List<AvailableDevices>();
                rep.bd.ListAvailableDevices.Add(new AvailableDevices(1, Ident(5, 100), new TCPSetting { IP = "127.0.0.1:5000" }, null));
                rep.bd.ListAvailableDevices.Add(new AvailableDevices(2, Ident(7, 200), null, new COMSetting { Port = "COM3", BaudRate = 19200 }));
                Reply(rep);
                ListView list = Get<ListView>(form.DevForm, "DevList");
                // The rows are counted on the UI thread through Invoke, and polling continues
                // until the reply has filled both rows.
                Assert.True(Wait(() => (int)form.Invoke((Func<int>)(() => list.Items.Count)) == 2));
                form.Invoke((Action)(() =>
                {
                    Assert.Equal("1", list.Items[0].SubItems[0].Text);
                    Assert.StartsWith("Addr 5, No. 100", list.Items[0].SubItems[1].Text);
                    Assert.Equal("TCP 127.0.0.1:5000", list.Items[0].SubItems[2].Text);
                    Assert.Equal("COM3 19200 Bd", list.Items[1].SubItems[2].Text);
                    // Selecting the second row is enough to set SelectedDevice to that row's
                    // number, 2, and to rewrite the label with its connection text.
                    list.Items[1].Selected = true;
                    Assert.Equal(2, form.SelectedDevice);
                    Assert.Equal("Device 2: COM3 19200 Bd", form.SelectedDeviceL.Text);
                }));
            });
        }

        [Fact]
        public void DeviceRequestsCarryTheSettingsTheServiceReads()
        {
            RunClient(form =>
            {
                string label;
                // Opening the window sends GETDEVICELIST; reading and dropping it makes the next
                // Request return the first AddBtn message.
                form.Invoke((Action)(() => Get<Button>(form, "button2").PerformClick()));
                Request(out label);
                Devices_Form dev = form.DevForm;
                form.Invoke((Action)(() =>
                {
                    // The boxes are filled once. AddBtn with the default connection type sends a
                    // TCP entry, and after ComRadio is checked the same boxes produce a COM entry.
                    Get<TextBox>(dev, "TcpAddrBox").Text = "127.0.0.1:5001";
                    Get<TextBox>(dev, "ComPortBox").Text = "COM2";
                    Get<TextBox>(dev, "BaudRateBox").Text = "38400";
                    Get<TextBox>(dev, "DevAddrBox").Text = "9";
                    Get<Button>(dev, "AddBtn").PerformClick();
                    Get<RadioButton>(dev, "ComRadio").Checked = true;
                    Get<Button>(dev, "AddBtn").PerformClick();
                    Get<Button>(dev, "SearchBtn").PerformClick();
                    form.SelectedDevice = 2;
                    Get<Button>(dev, "SetBtn").PerformClick();
                }));
                // Four requests follow in click order: the TCP add, the COM add, GETDEVICES and
                // SETDEVICE.
                XElement av = Request(out label).Element("MessageBody").Element("AvailableDevices");
                Assert.Equal("127.0.0.1:5001", av.Element("TCPSetting").Element("IP").Value);
                Assert.Equal("9", av.Element("TCPSetting").Element("DeviceAdress").Value);
                // Only the chosen connection type is sent: the TCP add has no COMSetting and the
                // COM add has no TCPSetting, although both sets of boxes held values.
                Assert.Null(av.Element("COMSetting"));

                av = Request(out label).Element("MessageBody").Element("AvailableDevices");
                Assert.Null(av.Element("TCPSetting"));
                Assert.Equal("COM2", av.Element("COMSetting").Element("Port").Value);
                Assert.Equal("38400", av.Element("COMSetting").Element("BaudRate").Value);
                Assert.Equal("9", av.Element("COMSetting").Element("DeviceAddress").Value);

                XElement m = Request(out label);
                Assert.Equal("GETDEVICES", m.Element("MessageHead").Element("Request").Value);
                // GETDEVICES carries both the TCP address and the COM baud rate, and repeats the
                // COM settings directly under MessageBody.
                Assert.Equal("127.0.0.1:5001", m.Element("MessageBody").Element("AvailableDevices").Element("TCPSetting").Element("IP").Value);
                Assert.Equal("38400", m.Element("MessageBody").Element("AvailableDevices").Element("COMSetting").Element("BaudRate").Value);
                Assert.Equal("38400", m.Element("MessageBody").Element("COMSetting").Element("BaudRate").Value);

                m = Request(out label);
                Assert.Equal("SETDEVICE", m.Element("MessageHead").Element("Request").Value);
                Assert.Equal("2", m.Element("MessageHead").Element("Device").Value);
                Assert.Equal("COM2", m.Element("MessageBody").Element("AvailableDevices").Element("COMSetting").Element("Port").Value);
                Assert.Equal("38400", m.Element("MessageBody").Element("COMSetting").Element("BaudRate").Value);
            });
        }

        private static SmpIdentify Ident(byte addr, ushort no)
        {
            SmpIdentify id = new SmpIdentify();
            id.DeviceAddr = addr;
            id.DeviceNo = no;
            return id;
        }

        /// <summary>
        /// Runs Form1's message loop on a new STA thread, as WinForms needs, and hands the form to
        /// test once it has been shown. An exception while building or running the form is stored
        /// and also releases the wait, so the test fails on Assert.Null instead of waiting out the
        /// 30 s. The finally block closes the form on its own thread through Invoke, which ends
        /// Application.Run, and then waits up to 10 s for the thread.
        /// </summary>
        private static void RunClient(Action<Form1> test)
        {
            Form1 form = null;
            Exception error = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                try
                {
                    form = new Form1();
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                }
                catch (Exception e)
                {
                    error = e;
                    shown.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(30000));
            Assert.Null(error);
            try
            {
                test(form);
            }
            finally
            {
                form.Invoke((Action)form.Close);
                ui.Join(10000);
            }
        }

        /// <summary>
        /// Opens ServiceQ afresh, waits up to 10 s for one message, and closes the queue so its
        /// polling thread stops. The body is parsed as XML and its root element returned, with the
        /// label handed out separately.
        /// </summary>
        private static XElement Request(out string label)
        {
            MessageQueue q = new MessageQueue(@".\Private$\ServiceQ");
            IAsyncResult r = q.BeginReceive();
            Assert.True(r.AsyncWaitHandle.WaitOne(10000));
            System.Messaging.Message m = q.EndReceive(r);
            q.Close();
            label = m.Label;
            return XDocument.Load(m.BodyStream).Root;
        }

        private static void Reply(Msg rep)
        {
            // as the Service replies: to the header's client address and queue name
            System.Messaging.Message m = new System.Messaging.Message();
            // Serializes into the message's own MemoryStream; Send rewinds BodyStream before
            // copying it, so no Position reset is needed here.
            new XmlSerializer(typeof(Msg)).Serialize(m.BodyStream, rep);
            m.Label = "Reply";
            // A direct format name silently drops the message when clientQ_0 does not exist, so
            // this only reaches the client after the form has created its queue.
            new MessageQueue(@"FormatName:Direct=TCP:127.0.0.1\private$\clientQ_0").Send(m);
        }

        /// <summary>
        /// Reads an instance field by name, public or not, and casts it to T; a wrong name makes
        /// GetField return null, and the call then fails with a NullReferenceException.
        /// </summary>
        private static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Returns the last text read whether or not part ever appeared, so a timeout shows up as a
        /// failed comparison that prints the real text.
        /// </summary>
        private static string WaitText(Form1 form, string box, string part)
        {
            TextBox b = Get<TextBox>(form, box);
            string text = "";
            Wait(() => (text = (string)form.Invoke((Func<string>)(() => b.Text))).Contains(part));
            return text;
        }

        /// <summary>
        /// Checks every 20 ms for at most 500 rounds, about 10 s, and then evaluates once more, so
        /// a condition met during the last sleep still counts.
        /// </summary>
        private static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Thread.Sleep(20);
            }
            return done();
        }
    }
}
