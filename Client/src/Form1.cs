/*
 * Runs a Windows Forms client that exchanges XML-serialized Msg requests and replies with a
 * service over MSMQ. On load it creates its own private reply queue, whose name goes into every
 * request header so the service knows where to answer, and opens a send queue to the service's
 * ServiceQ. Buttons build a MsgHead with the next message ID, attach an optional MsgBody and post
 * it. Received picks up each reply on a background thread and hands it to Work, which shows the
 * raw XML, formats a readable summary by request type and files the reply by its ID. The slider
 * replays stored replies through Work.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Messaging;
using System.IO;
using System.Xml.Serialization;
using Protocol;
using QUADETOR.Structures;

namespace Client
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Matches ShowDecodedText and ShowReceivedXml, so Work can marshal one string onto the UI
        /// thread with Invoke.
        /// </summary>
        private delegate void delegat(string str);

        /// <summary>
        /// One serializer for Msg handles outgoing bodies, incoming bodies and the file.txt copies,
        /// so the client and the service must agree on the Msg layout.
        /// </summary>
        private XmlSerializer msgSerializer = new XmlSerializer(typeof(Msg));
        /// <summary>
        /// Prefix of the private reply queue name; Form1_Load appends Qnumber to make it unique on
        /// this machine.
        /// </summary>
        private string Qname = "clientQ_";
        private int Qnumber;
        /// <summary>
        /// Host of the service queue; it is also copied into every request header as SvAddr.
        /// </summary>
        private string ServiceAdress = "127.0.0.1";
        private MessageQueue rec_Q;
        private MessageQueue send_Q;
        /// <summary>
        /// Send times indexed by message ID, with 500 slots for IDs 0 to 499.
        /// </summary>
        private string[] SendTime = new string[500];
        /// <summary>
        /// Receive times indexed by message ID; Received records nothing for an ID outside 0 to
        /// 499.
        /// </summary>
        private string[] RecTime = new string[500];
        /// <summary>
        /// Next message ID to hand out. Each request takes the current value and then increments
        /// it, so IDs start at 0 and rise by one per request.
        /// </summary>
        private int mID;
        /// <summary>
        /// Last reply seen for each message ID, kept so the slider can show it again. Replies with
        /// IDs outside 0 to 499 are not stored.
        /// </summary>
        private Msg[] svMes = new Msg[500];
        /// <summary>
        /// Counts IDENTIFYALL replies in a row. Each Send resets it to 0, as do IDENTIFY,
        /// GETCONFIG, GETNOTEBOOK, ARCINFO and GETSTATUS replies.
        /// </summary>
        private int n = 0;
        // file.txt is written and read back both on the UI thread and on the receive thread.
        private readonly object fileLock = new object();

        /// <summary>
        /// Device list window opened by button2. Work forwards device-management replies to it, so
        /// it has to exist before such a reply arrives.
        /// </summary>
        public Devices_Form DevForm = null;
        /// <summary>
        /// Device number written into every request header; button2 resets it to 0.
        /// </summary>
        public int SelectedDevice = 0; // actual selected device

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Offers device addresses 0 through 30, which makes 31 entries.
            for (int i = 0; i <= 30; i++)
            {
                DevAddrBox.Items.Add(i);
            }

            // Selecting the first entry makes RequestBox.Text a valid request name before the
            // first Send.
            ComProtBox.SelectedIndex = 0;
            RequestBox.SelectedIndex = 0;
            DevAddrBox.SelectedIndex = 0;

            // Probes clientQ_0, clientQ_1 and so on, stopping at the first name that is not taken,
            // so that several clients on one machine each get their own reply queue. For example,
            // with clientQ_0 and clientQ_1 present, Qnumber ends at 2.
            while (MessageQueue.Exists(@".\Private$\" + Qname + Qnumber))
            {
                Qnumber++;
            }

            // Receiving is asynchronous. BeginReceive starts a single wait, so Received must start
            // a new one after every message, or no further replies are picked up.
            rec_Q = MessageQueue.Create(@".\Private$\" + Qname + Qnumber);
            rec_Q.ReceiveCompleted += new ReceiveCompletedEventHandler(Received);
            rec_Q.BeginReceive();
            // Create a new MSMQ queue, or reference an existing MSMQ queue using the 
            // MessageQueue class. 
            
            send_Q = new MessageQueue(@"FormatName:Direct=TCP:" + ServiceAdress + "\\private$\\ServiceQ");
            // The direct TCP format name addresses the remote private queue by host and queue
            // path.
            send_Q.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
        }

        private void connect_Click(object sender, EventArgs e)
        {
           }

        private void SendM_Click(object sender, EventArgs e)
        {
            // Clearing both reply views keeps an old reply from being mixed with the next one.
            textBox1.Clear();
            prijatoXMLBox.Clear();

            // mID has not yet been incremented here, so the send time is filed under the same ID
            // that Send puts into the header.
            SendTime[mID] = System.DateTime.Now.ToLongTimeString();
            lSendTime.Text = SendTime[mID];
            // create a request message 
            Send(RequestBox.Text, null);   // posle request

        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching the handler first means a receive that completes while the form is closing
            // no longer calls Received and Work.
            rec_Q.ReceiveCompleted -= new ReceiveCompletedEventHandler(Received);
            // Removes the scratch file and this client's reply queue, so the next client started
            // can take the same queue number.
            while (File.Exists("file.txt"))
            {
                File.Delete("file.txt");
            }
            while (MessageQueue.Exists(@".\Private$\" + Qname + Qnumber))
            {
                MessageQueue.Delete(@".\Private$\" + Qname + Qnumber);
            }
         }

        /// <summary>
        /// Builds and posts a request. req becomes the header Req, and body may be null for
        /// requests that take no parameters. The slider's top is set to the ID about to be used:
        /// with mID 3, the slider reaches 3, the header gets msgID 3 and mID moves on to 4. Qname
        /// tells the service which reply queue to answer on.
        /// </summary>
        public void Send(string req, MsgBody body)
        {  // vytvarim si zpravu - var v ktere budu text serializovany
            System.Messaging.Message send_m = new System.Messaging.Message();
            MsgHead hd = new MsgHead();
            trackBar1.Maximum = mID;
            trackBar1.Value = mID;
            hd.ClAddr = "127.0.0.1";
            hd.Qname = Qname + Qnumber;
            hd.msgID = mID++;
            hd.Req = req;
            hd.SvAddr = ServiceAdress;
            hd.Device = SelectedDevice;
            Msg m = new Msg();
            m.hd = hd;
            m.bd = body;
            // The Msg is written directly into the message's BodyStream, so this serializer, not
            // send_Q's formatter, produces the body.
            msgSerializer.Serialize(send_m.BodyStream, m);

            // Prepis obsahu zpravy do prehlednejsi podoby do zavedene pomocne textove promenne  
            String text;
            // The same Msg is serialized to file.txt and read back only to get readable XML text
            // for the sent box.
            lock (fileLock)
            {
                StreamWriter write = new StreamWriter("file.txt");
                msgSerializer.Serialize(write, m);
                write.Flush();
                write.Close();

                TextReader s = new StreamReader("file.txt");
                text = s.ReadToEnd();
                s.Close();
            }
            odeslanoBox.Text = text;

            send_m.Label = "Request";
            send_Q.Send(send_m);
            send_m.BodyStream = null;
            n = 0;
        }

        /// <summary>
        /// Runs on a background thread, not on the UI thread, each time the asynchronous receive
        /// completes.
        /// </summary>
        private void Received(Object Q, ReceiveCompletedEventArgs Arg)
        {
            try
            {
                MessageQueue MQ = (MessageQueue)Q;
                System.Messaging.Message M = MQ.EndReceive(Arg.AsyncResult);
                MQ.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
                // The next BeginReceive is armed right after EndReceive and before the body is
                // parsed, so a reply that fails to deserialize still leaves the queue listening;
                // such a reply is dropped.
                MQ.BeginReceive();

                Msg mess = new Msg();

                mess = (Protocol.Msg)msgSerializer.Deserialize(M.BodyStream);
                // Only IDs from 0 to 499 get a receive time; a reply with any other ID still goes
                // on to Work.
                if (mess.hd.msgID >= 0 && mess.hd.msgID < RecTime.Length)
                {
                    RecTime[mess.hd.msgID] = System.DateTime.Now.ToLongTimeString();
                }

                Work(mess); // vsechny zpravy co prichazi obslouzi funkce
            }
            catch (MessageQueueException) //MessageQueue.EndRecieve timeout.
            {
                //Uspesne se to nezeptalo.
            }
            catch (InvalidOperationException) // the body is not a Msg
            {
            }
        }

        /// <summary>
        /// Handles each reply from Received and each replay from the slider, so it may run on
        /// either thread, and the InvokeRequired checks route the UI updates to match. tex is
        /// filled from the fields that belong to hd.Req. A request type with no branch here leaves
        /// tex empty, which clears the decoded box.
        /// </summary>
        private void Work(Msg Mes)
        {
            // Prepis obsahu zpravy do prehlednejsi podoby do zavedene pomocne textove promenne  
            String text;
            // file.txt is closed before the Invoke, which waits for the UI thread, so a request
            // sent on the UI thread meanwhile finds the file free.
            lock (fileLock)
            {
                StreamWriter write = new StreamWriter("file.txt");
                msgSerializer.Serialize(write, Mes);
                write.Flush();
                write.Close();

                TextReader r = new StreamReader("file.txt");
                text = r.ReadToEnd();
                r.Close();
            }

            if (prijatoXMLBox.InvokeRequired)
            {
                delegat d = new delegat(ShowReceivedXml);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                prijatoXMLBox.Text = text;
            }

            string tex = "";
            // ERROR and INFO replies are shown in a modal box, on the UI thread: boxes opened at
            // once on several receive threads hang WinForms under Mono. When called from the
            // receive thread, that thread is blocked until the box is closed.
            if (Mes.hd.Req == "ERROR" || Mes.hd.Req == "INFO")
            {
                this.Invoke((MethodInvoker)(() => MessageBox.Show(Mes.bd.ServiceMessage)));
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                    "Message : " + Mes.bd.ServiceMessage + "\r\n";
            }

            if (Mes.hd.Req == "ADDDEVICE" || Mes.hd.Req == "GETDEVICES" ||
                Mes.hd.Req == "GETDEVICE" || Mes.hd.Req == "GETDEVICELIST" || Mes.hd.Req == "REMOVEDEVICE")
            {
                // Device-management replies go to the device window and produce no text, so the
                // decoded box is emptied.
                DevForm.ReceiveAllDev(Mes);
            }

            // IDENTIFYALL also prints the numeric codes behind DeviceType and PropsType, and
            // counts the reply in n.
            if (Mes.hd.Req == "IDENTIFYALL")
            {
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                    "Device Address: " + Mes.bd.SmpIdentify.DeviceAddr + "\r\n" +
                    "Device no: " + Mes.bd.SmpIdentify.DeviceNo + "\r\n" +
                    "HW ver: " + Mes.bd.SmpIdentify.HardwareVersion + "\r\n" +
                    "SW ver: " + Mes.bd.SmpIdentify.SoftwareVersion + "\r\n" +
                    "Device type: " + Mes.bd.SmpIdentify.DeviceType + "("+Mes.bd.SmpIdentify.DeviceType.deviceType+ ")\r\n" +
                    "Props type: " + Mes.bd.SmpIdentify.PropsType + "(" + Mes.bd.SmpIdentify.PropsType.propsType + ")\r\n";
                n++;
            }

            if (Mes.hd.Req == "IDENTIFY")
            {
                n = 0;
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                    "Device Address: " + Mes.bd.SmpIdentify.DeviceAddr + "\r\n" +
                    "Device no: " + Mes.bd.SmpIdentify.DeviceNo + "\r\n" +
                    "HW ver: " + Mes.bd.SmpIdentify.HardwareVersion + "\r\n" +
                    "SW ver: " + Mes.bd.SmpIdentify.SoftwareVersion + "\r\n" +
                    "Device type: " + Mes.bd.SmpIdentify.DeviceType + "\r\n" +
                    "Props type: " + Mes.bd.SmpIdentify.PropsType;
            }

            if (Mes.hd.Req == "GETCONFIG")
            {
                n = 0;
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                  "Device Address: " + Mes.bd.SmpConfig.DeviceAddr + "\r\n" +
                  "AdminPassword: " + Mes.bd.SmpConfig.AdminPassword + "\r\n" +
                  "DisplayManner: " + Mes.bd.SmpConfig.DisplayManner + "\r\n" +
                  "DisplayResolution: " + Mes.bd.SmpConfig.DisplayResolution + "\r\n" +
                  "FlickerOffset: " + Mes.bd.SmpConfig.FlickerOffset + "\r\n" +
                  "FlickerTlong: " + Mes.bd.SmpConfig.FlickerTlong + "\r\n" +
                  "FlickerTshort: " + Mes.bd.SmpConfig.FlickerTshort + "\r\n" +
                  "IPAddress: " + Mes.bd.SmpConfig.IPAddress + "\r\n" +
                  "Language: " + Mes.bd.SmpConfig.Language + "\r\n" +
                  "Lock: " + Mes.bd.SmpConfig.Lock + "\r\n" +
                  "PmaxWindowLength: " + Mes.bd.SmpConfig.PmaxWindowLength + "\r\n" +
                  "PmaxWindowType: " + Mes.bd.SmpConfig.PmaxWindowType + "\r\n";
            }

            if (Mes.hd.Req == "GETNOTEBOOK")
            {
                n = 0;
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                 "Meas. Name: " + Mes.bd.SmpNotebook.measName + "\r\n" +
                 "Objekt: " + Mes.bd.SmpNotebook.objekt + "\r\n";
            }

            if (Mes.hd.Req == "ARCINFO")
            {
                n = 0;
                // The DB range text comes from ServiceMessage, not from ArcSetting.
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                "Arc. Start " + Mes.bd.ArcSetting.ArcStartAddress + "\r\n" +
                "Arc. Stop: " + Mes.bd.ArcSetting.ArcStopAddress + "\r\n" +
                "DB range: " + Mes.bd.ServiceMessage + "\r\n";
            }

            if (Mes.hd.Req == "GETSTATUS")
            {
                n = 0;
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                 "Status-ArcConfig iTHD: " + Mes.bd.SmpStatus.ArcConfig.iTHD + "\r\n" +
                 "Status ElmerCurRecTime: " + Mes.bd.SmpStatus.ElmerCurRec + "\r\n" +
                 "Status ElmerLastRecTime: " + Mes.bd.SmpStatus.ElmerLastRecTime + "\r\n" +
                 "ElmerStartRecTime: " + Mes.bd.SmpStatus.ElmerStartRecTime + "\r\n" +
                 ".......";
            }

            if (Mes.hd.Req == "ACTDATA")
            {
                tex = "<---------Zprava " + Mes.hd.msgID + "--------->\r\n" +
                   "Analog Value: " + Mes.bd.SmpActData.analogValue + "\r\n" +

                   "Frequency: " + Mes.bd.SmpActData.freq + "\r\n" +
                   "Current0: " + Mes.bd.SmpActData.iL[0] + "\r\n" +
                   "Current1: " + Mes.bd.SmpActData.iL[1] + "\r\n" +
                   "Current2: " + Mes.bd.SmpActData.iL[2] + "\r\n" +
                   "Current3: " + Mes.bd.SmpActData.iL[3] + "\r\n" +
                   "Power: " + Mes.bd.SmpActData.pwr[0] + "\r\n" +
                   "Voltage L-N 0: " + Mes.bd.SmpActData.uLN[0] + "\r\n" +
                   "Voltage L-N 1: " + Mes.bd.SmpActData.uLN[1] + "\r\n" +
                   "Voltage L-N 2: " + Mes.bd.SmpActData.uLN[2] + "\r\n" +
                   "Voltage L-N 3: " + Mes.bd.SmpActData.uLN[3] + "\r\n";
            }

            // Combines the identify and config summaries in one view, without the message-ID
            // header line that the other types print.
            if (Mes.hd.Req == "ID_CFG_INF_1S")
            {
                tex = "Device Address: " + Mes.bd.SmpIdentify.DeviceAddr + "\r\n" +
                    "Device no: " + Mes.bd.SmpIdentify.DeviceNo + "\r\n" +
                    "HW ver: " + Mes.bd.SmpIdentify.HardwareVersion + "\r\n" +
                    "SW ver: " + Mes.bd.SmpIdentify.SoftwareVersion + "\r\n" +
                    "Device type: " + Mes.bd.SmpIdentify.DeviceType + "\r\n" +
                    "Props type: " + Mes.bd.SmpIdentify.PropsType;


                tex = tex + "Device Address: " + Mes.bd.SmpConfig.DeviceAddr + "\r\n" +
                  "AdminPassword: " + Mes.bd.SmpConfig.AdminPassword + "\r\n" +
                  "DisplayManner: " + Mes.bd.SmpConfig.DisplayManner + "\r\n" +
                  "DisplayResolution: " + Mes.bd.SmpConfig.DisplayResolution + "\r\n" +
                  "FlickerOffset: " + Mes.bd.SmpConfig.FlickerOffset + "\r\n" +
                  "FlickerTlong: " + Mes.bd.SmpConfig.FlickerTlong + "\r\n" +
                  "FlickerTshort: " + Mes.bd.SmpConfig.FlickerTshort + "\r\n" +
                  "IPAddress: " + Mes.bd.SmpConfig.IPAddress + "\r\n" +
                  "Language: " + Mes.bd.SmpConfig.Language + "\r\n" +
                  "Lock: " + Mes.bd.SmpConfig.Lock + "\r\n" +
                  "PmaxWindowLength: " + Mes.bd.SmpConfig.PmaxWindowLength + "\r\n" +
                  "PmaxWindowType: " + Mes.bd.SmpConfig.PmaxWindowType + "\r\n";

            }

            // Storing the reply under its own ID lets trackBar1_Scroll replay it. A replay stores
            // the same object again in the same slot.
            if (Mes.hd.msgID >= 0 && Mes.hd.msgID < svMes.Length)
            {
                svMes[Mes.hd.msgID] = Mes;
            }

           if (textBox1.InvokeRequired)
            {
                delegat d = new delegat(ShowDecodedText);
                this.Invoke(d, new object[] { tex });
            }
            else
            {
                textBox1.Text = tex;
            }
        }

        /// <summary>
        /// Invoke target that sets the decoded text on the UI thread.
        /// </summary>
        private void ShowDecodedText(string str)
        {
            textBox1.Text = str;
        }

        /// <summary>
        /// Invoke target that sets the received XML on the UI thread.
        /// </summary>
        private void ShowReceivedXml(string st)
        {
            prijatoXMLBox.Text = st;
        }

        private void ComProtBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void submitIP_Click(object sender, EventArgs e)
        {
            DevAddrBox.Items.Add(DevIPAddrBox.Text);
        }

        /// <summary>
        /// Sends an ACTDATA request built here rather than through Send. It carries the Value box
        /// as an unsigned number and the selected device twice: in the header and in
        /// AvailableDevices.DevIdentNmbr. uint.Parse throws FormatException for non-digits and
        /// OverflowException for negatives or values above 4294967295; either exception comes after
        /// mID has already been advanced.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // create a request message - nepredpokladam param.
            System.Messaging.Message send_m = new System.Messaging.Message();
            MsgHead hd = new MsgHead();

            MsgBody mbod = new MsgBody();

            trackBar1.Maximum = mID;
            trackBar1.Value = mID;
            hd.ClAddr = "127.0.0.1";
            hd.Qname = Qname + Qnumber;
            hd.msgID = mID++;
            hd.Req = "ACTDATA";
            hd.SvAddr = ServiceAdress;
            hd.Device = SelectedDevice;

            Msg m = new Msg();
            m.hd = hd;
            m.bd = mbod;

            AvailableDevices availableDevs = new AvailableDevices();
            availableDevs.DevIdentNmbr = SelectedDevice;

            SmpMsgCfgInt actdata = new SmpMsgCfgInt();
            actdata.Value = uint.Parse(ActDataValue.Text);
            mbod.SmpMsgCfgInt = actdata;
            mbod.AvailableDevices = availableDevs;
            
            msgSerializer.Serialize(send_m.BodyStream, m);

            // Prepis obsahu zpravy do prehlednejsi podoby do zavedene pomocne textove promenne  
            String text;
            lock (fileLock)
            {
                StreamWriter write = new StreamWriter("file.txt");
                msgSerializer.Serialize(write, m);
                write.Flush();
                write.Close();

                TextReader r = new StreamReader("file.txt");
                text = r.ReadToEnd();
                r.Close();
            }
            odeslanoBox.Text = text;

            send_m.Label = "Request";
            send_Q.Send(send_m);
            send_m.BodyStream = null;
        }

        /// <summary>
        /// Sends GETARCHIVE with the five archive-window values. Each box is parsed to the width of
        /// its field, so 256 in the ArcType or RepCnt box overflows byte and throws before the
        /// send, with mID already advanced. This request shows no sent XML and does not move the
        /// slider.
        /// </summary>
        private void ArcSendBtn_Click(object sender, EventArgs e)
        {
            // create a request message 
            System.Messaging.Message send_m = new System.Messaging.Message();
            MsgHead hd = new MsgHead();
            MsgBody mbod = new MsgBody();

            hd.ClAddr = "127.0.0.1";
            hd.Qname = Qname + Qnumber;
            hd.msgID = mID++;
            hd.Req = "GETARCHIVE";
            hd.SvAddr = ServiceAdress;
            hd.Device = SelectedDevice;


            ArcSetting arcset = new ArcSetting();
            arcset.ArcCount = ushort.Parse(ArcCountBox.Text);
            arcset.ArcStartAddress = uint.Parse(ArcStartAddrBox.Text);
            arcset.ArcStopAddress = uint.Parse(ArcStopAddrBox.Text);
            arcset.ArcType = byte.Parse(ArcTypeBox.Text);
            arcset.ReplyCount = byte.Parse(ArcRepCountBox.Text);

            mbod.ArcSetting = arcset;

            Msg m = new Msg();
            m.hd = hd;
            m.bd = mbod;
            msgSerializer.Serialize(send_m.BodyStream, m);

            send_m.Label = "Request";
            send_Q.Send(send_m);
            send_m.BodyStream = null;
        }

        /// <summary>
        /// Replays the stored reply for the chosen ID through Work on the UI thread, showing its
        /// XML and summary again; an ID without a stored reply blanks both boxes. label7 shows the
        /// selected ID.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            if (svMes[trackBar1.Value] != null)
            {
                Work(svMes[trackBar1.Value]);
            }
            else
            {
                prijatoXMLBox.Text = "";
                textBox1.Text = "";
            }
            label7.Text = trackBar1.Value.ToString();
        }


        /// <summary>
        /// Opens a fresh device window before sending GETDEVICELIST, so that the reply, which Work
        /// routes to DevForm.ReceiveAllDev, has a window to fill. The selection is cleared first,
        /// so the request goes out with device 0.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            SelectedDeviceL.Text = "";
            string req = "GETDEVICELIST";
            SelectedDevice = 0;
            DevForm = new Devices_Form(this);
            Send(req, null);
            
            DevForm.Show();

        }

        /// <summary>
        /// Asks for archive info for the type in the ArcType box; ArcType is the only field set in
        /// the ArcSetting that is sent.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            textBox1.Clear();
            prijatoXMLBox.Clear();

            SendTime[mID] = System.DateTime.Now.ToLongTimeString();
            lSendTime.Text = SendTime[mID];

            MsgBody mbody = new MsgBody();
            mbody.ArcSetting = new ArcSetting();
            mbody.ArcSetting.ArcType = byte.Parse(ArcTypeBox.Text);
            Send("ARCINFO", mbody);

        }

    }
}
