/*
 * Runs a console service that takes XML request messages from a local private queue, picks a
 * handler by the request name in the header, talks to measuring devices over serial or TCP
 * channels, and sends XML replies to a queue named in each request's header. Known devices are
 * kept in AvDevL, loaded from and saved to DevList.xml, and requests name a device by its 1-based
 * place in that list. Most device exchanges first take the device's link through TakeLink, waiting
 * in 10 ms steps, and free it by writing true to link_available. Archive downloads share
 * ArcSwitch, ArcPoint and two counters so that several downloads take turns chunk by chunk, and
 * they pause while hi_priority shows a short request for the device. Reads that fail send their
 * own ERROR reply and return null, so callers simply return.
 */
using System;
using System.Collections.Generic;
using QUADETOR.Communication;
using QUADETOR.Structures.SMP;
using Syletix.Model;
using QUADETOR.Types;
using Syletix.Facade;
using System.Messaging;
using System.Threading;
using System.Runtime.Remoting;
using System.IO.Ports;
using Protocol;
using QUADETOR.Structures;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using log4net;

namespace Service
{
    class Program
    {              
        /// <summary>
        /// log4net logger for the class; errors, and in the monitoring loop also the ordinary
        /// progress lines, go here at Error level.
        /// </summary>
        public static readonly ILog ServiceLog = LogManager.GetLogger(typeof(Program));
        public static int n=0;
        /// <summary>
        /// One serializer for Protocol.Msg is shared by request parsing, reply writing and the
        /// DevList.xml load and save, so all of them use the same XML shape.
        /// </summary>
        public static XmlSerializer msgSerializer = new XmlSerializer(typeof(Protocol.Msg));
        /// <summary>
        /// The queue the service listens on; Main opens it, or creates it if it does not exist yet.
        /// </summary>
        public static MessageQueue rec_Q;
        /// <summary>
        /// Each reply in SerializeAndSend points this field at a new queue object for the client
        /// and closes it after sending; all threads that send replies share the field.
        /// </summary>
        public static MessageQueue send_Q;
        /// <summary>
        /// Hold the last channels built by the device scan in GetAllDev; other handlers build their
        /// own channels through GetComm.
        /// </summary>
        public static TcpIpIO TCP;
        public static CommIO COM;
        /// <summary>
        /// Turn flag of each registered archive download, indexed by the download's number: 2 means
        /// it is that download's turn, 1 means waiting, 0 means finished or given up.
        /// </summary>
        public static int[] ArcSwitch = new int[100];
        /// <summary>
        /// Link state per device, indexed by the request's Device number itself (not minus one);
        /// true means free. TakeLink sets false, and handlers set true again on each of their
        /// exits. Device numbers must stay below 100.
        /// </summary>
        public static bool[] link_available = new bool[100];
        /// <summary>
        /// Per-device count of short requests in progress; GetArchive does not start its next chunk
        /// while the count for its device is above zero. Each handler raises it before its read and
        /// lowers it afterwards.
        /// </summary>
        public static int[] hi_priority = new int[100];
        /// <summary>
        /// Number of archive downloads now registered; each GetArchive adds one, takes the new
        /// value as its own number, and subtracts one when it ends.
        /// </summary>
        public static int NumberDownArch = 0;
        /// <summary>
        /// Chunks served in the current round of turns; when it equals NumberDownArch the round
        /// starts again at download 1.
        /// </summary>
        public static int NumberDownedArch = 0;
        /// <summary>
        /// Number of the download that holds or will next get the turn in ArcSwitch.
        /// </summary>
        public static int ArcPoint = 0;
        /// <summary>
        /// Per-device run flag of the monitoring loop in IDCFGINF1S, set by ID_CFG_INF_1S and
        /// cleared by STOP_ID_CFG_INF_1S.
        /// </summary>
        public static bool[] run_IDCFGINF1S = new bool[100];
        /// <summary>
        /// Entry j describes the device that requests address as Device j+1; RemoveDev and AddDev
        /// keep DevIdentNmbr in step with that place.
        /// </summary>
        public static List<Protocol.AvailableDevices> AvDevL = new List<Protocol.AvailableDevices>(); 
        /// <summary>
        /// Running number given to devices as they are found or added.
        /// </summary>
        public static int NoOfDev = 0;

        public static void Main()
        {
            // Every link starts free, no request has priority and no monitoring loop runs; all
            // three arrays use indexes 0 to 99.
            for (int i = 0; i <= 99; i++)
            {
                link_available[i] = true;
                hi_priority[i] = 0;
                run_IDCFGINF1S[i] = false;
            }

            // The saved file holds a whole Msg whose body carries the list, the shape
            // SaveDevToFile writes; without the file the list starts empty.
            if (File.Exists("DevList.xml"))
            {               
                TextReader reader = new StreamReader("DevList.xml");
                Protocol.Msg message = (Protocol.Msg)msgSerializer.Deserialize(reader);
                AvDevL = message.bd.ListAvailableDevices;                
                reader.Close();     
            }

            // Local private queue path; it is created on the first start and reused afterwards.
            if (MessageQueue.Exists(".\\Private$\\ServiceQ"))
            {
                rec_Q = new MessageQueue(".\\Private$\\ServiceQ");
            }
            else
            {
                rec_Q = MessageQueue.Create(".\\Private$\\ServiceQ");
            }
            // The handler is attached before the first BeginReceive, so no completed receive can
            // be missed.
            rec_Q.ReceiveCompleted += new ReceiveCompletedEventHandler(Received);
            rec_Q.BeginReceive();          
            // Keeps Main, and so the process, running until a line is entered on the console;
            // everything else happens in receive callbacks.
            Console.ReadLine();          
        }

        /// <summary>
        /// Completion callback of the asynchronous receive: it ends the receive, starts the next
        /// one, parses the body into a Msg and hands it to Work on this callback's thread. Only
        /// queue errors are caught here.
        /// </summary>
        static void Received(object Q, ReceiveCompletedEventArgs Arg)
        {
            try
            {
                MessageQueue queue = (MessageQueue)Q;
                // Gets the message that completed the receive started earlier with BeginReceive.
                System.Messaging.Message msg = queue.EndReceive(Arg.AsyncResult);
                queue.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
                // The next receive is started before this message is handled, so a long request
                // such as an archive download or the monitoring loop does not stop new requests
                // from arriving; requests therefore run at the same time, which is why links are
                // taken under a lock.
                queue.BeginReceive();
                Protocol.Msg Mes = new Protocol.Msg();
                // The body is parsed with DTDs skipped and no resolver, so nothing outside the
                // body is loaded while reading it.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                // The body stream is read straight with the shared serializer, not through the
                // queue's formatter.
                Mes = (Protocol.Msg)msgSerializer.Deserialize(XmlReader.Create(msg.BodyStream, settings));
                // Console trace of the message ID and the time of arrival.
                Console.WriteLine("Zprava {0} prijata {1}",Mes.hd.msgID,DateTime.Now.ToLongTimeString());
                Work(Mes);                
            }
            catch (MessageQueueException) { }
        }

        /// <summary>
        /// Three requests work on the device list as a whole and need no device. Every other
        /// request needs hd.Device to name an existing list entry, counted from 1; then the request
        /// name picks the handler. A device request with a name not listed here gets no reply.
        /// </summary>
        public static void Work(Protocol.Msg Mes)
        {
           
            // Request names are compared exactly, so case and spelling must match the client's.
            if (Mes.hd.Req == "GETDEVICES")
            {
                GetAllDev(Mes);
            }                      
            else if (Mes.hd.Req == "GETDEVICELIST")
            {
                GetDevList(Mes);
            }            
            else if (Mes.hd.Req == "ADDDEVICE")
            {
                AddDev(Mes);
            }
            else if(Mes.hd.Device!=0)
            {
                try
                {
                    // Reading the entry only tests the range: a Device number above the list
                    // count, or below 1, throws, and the catch answers "Device not found" before
                    // any handler runs.
                    Protocol.AvailableDevices a=AvDevL[Mes.hd.Device - 1];
                }
                catch
                {
                    Protocol.Msg Rep = new Protocol.Msg();
                    // Rep shares the request's header object, so setting Req to ERROR also changes
                    // the header of the request.
                    Rep.hd = Mes.hd;
                    Rep.hd.Req = "ERROR";
                    Rep.bd.ServiceMessage = "Device not found";
                    SerializeAndSend(Rep);
                    ServiceLog.Error("Device not found");
                    return;
                }
                if (Mes.hd.Req == "IDENTIFY")
                {
                    Identify(Mes);
                }
                else if (Mes.hd.Req == "GETCONFIG")
                {                    
                    GetConfig(Mes);
                }
                else if (Mes.hd.Req == "GETNOTEBOOK")
                {
                    GetNotebook(Mes);
                }
                else if (Mes.hd.Req == "GETSTATUS")
                {
                    GetStatus(Mes);
                }
                else if (Mes.hd.Req == "GETARCHIVE")
                {                    
                    GetArchive(Mes);
                }
                else if (Mes.hd.Req == "ACTDATA")
                {
                    GetActData(Mes);
                }
                else if (Mes.hd.Req == "GETELMERTARIF")
                {
                    GetElmerTarif(Mes);
                }
                else if (Mes.hd.Req == "GETDEVICE")
                {
                    GetDev(Mes);
                }
                else if (Mes.hd.Req == "REMOVEDEVICE")
                {
                    RemoveDev(Mes);
                }
                else if (Mes.hd.Req == "SETDEVICE")
                {
                    SetDev(Mes);
                }
                else if (Mes.hd.Req == "ARCINFO")
                {
                    TestArc(Mes);
                }
                else if (Mes.hd.Req == "ID_CFG_INF_1S")
                {
                    // The flag is set before the loop starts, and IDCFGINF1S does not return until
                    // STOP_ID_CFG_INF_1S for the same Device clears it; until then this callback
                    // thread stays in the loop.
                    run_IDCFGINF1S[Mes.hd.Device] = true;
                    IDCFGINF1S(Mes);                    
                }
                else if (Mes.hd.Req == "STOP_ID_CFG_INF_1S")
                {
                    // Only clears the flag; the running loop sees it at its next check, after
                    // finishing its current round. No reply is sent for the stop.
                    run_IDCFGINF1S[Mes.hd.Device] = false;
                }
                                                
            }
            else if (Mes.hd.Device == 0)
            {
                // Reached only when hd.Device is 0 and the request is none of the three list
                // requests.
                Protocol.Msg Rep = new Protocol.Msg();
                Rep.hd = Mes.hd;
                Rep.hd.Req = "ERROR";
                Rep.bd.ServiceMessage = "Device not selected";
                SerializeAndSend(Rep);
                ServiceLog.Error("Device not selected");
                return;
            }
            // Console trace printed after each dispatched request that did not return early.
            Console.WriteLine("END");
        }
        
        /// <summary>
        /// Reads the archive header of the chosen type, replies with the record range 0 to the
        /// current record, then queries database statistics and prints them to the console only.
        /// This handler talks to the device without taking its link.
        /// </summary>
        public static void TestArc(Protocol.Msg Mes)
        {
            Protocol.AvailableDevices Device = Program.AvDevL[Mes.hd.Device - 1];
            byte dd = Device.Identify.DeviceAddr;
            Protocol.Msg Rep=new Protocol.Msg();
            Rep.hd=Mes.hd;

            MsgBody TimeBody = new Protocol.MsgBody();
            TimeBody.ArcSetting = new Protocol.ArcSetting();
            Protocol.ArcSetting arsSet = new Protocol.ArcSetting();

            
            
            MessageQuadetorLong SendMsg;
            AbstractChannel Comm;            
            List<MessageQuadetorLong> TimeAns = new List<MessageQuadetorLong>();
            
           
            
            Comm = GetComm(Mes);
            if (Comm == null)
            {
                return;
            }

            // Asks the device at its stored address for the archive information of the requested
            // type in one exchange.
            SendMsg = MessageQuadetorLong.getArchive(dd, Mes.bd.ArcSetting.ArcType);
            Comm.open();
            TimeAns =Comm.communicate(SendMsg);
            Comm.close();            
            // The range is filled only for exactly one non-null answer; otherwise the reply goes
            // out with the range values a new ArcSetting has.
            if (TimeAns != null && TimeAns.Count == 1 && TimeAns[0] != null)
            {
                // The archive header is parsed from the reply's bytes, starting at offset 4.
                SmpArchiveBase archive = new SmpArchiveBase(TimeAns[0].read_ByteArray(4, (ushort)(TimeAns[0].messageLength + 4)));
                // A current record of 0 or more is the stop address itself; a negative one is
                // added to maxRec, e.g. maxRec 1000 and curRec -200 give 800. The sum is formed as
                // long so that the negative value subtracts instead of wrapping.
                if (archive.curRec >= 0)
                {
                    TimeBody.ArcSetting.ArcStartAddress = 0;
                    TimeBody.ArcSetting.ArcStopAddress = (uint)archive.curRec;
                }
                else
                {
                    TimeBody.ArcSetting.ArcStartAddress = 0;
                    TimeBody.ArcSetting.ArcStopAddress = (uint)((long)archive.maxRec + archive.curRec);
                }
            }            
            // The range reply is sent before the database is touched, so database problems below
            // do not hold it back.
            Rep.bd = TimeBody;
            SerializeAndSend(Rep);

            int count = 1;
            List<DateRange> DateRange = new List<DateRange>();
            ArchiveStats AS = new ArchiveStats();
            ConnectDB(Mes);
            // Statistics are asked for measurement 1 (the value of count) and only written to the
            // console.
            AS = SyletixFacade.instance.GetArchiveStatisticsByMeasure(count);
            DateTime stat = AS.MainArchive.DateRange.DateMin;
            System.Console.WriteLine(stat.ToString());
            System.Console.WriteLine(AS.MainArchive.RecordCount.ToString());
            System.Console.WriteLine(AS.MainArchive.DateRange.DateMax.ToString());

        }

                
        
        /// <summary>
        /// Monitoring loop for one device. It first reads identify, config and info blocks as a
        /// baseline and writes them to log4net and log.txt. Then every round, about every 500 ms
        /// plus exchange time, it reads them again and logs only what changed, reads info blocks 2
        /// and 4, logs times above 200 ms and changes of the block-4 values, and replies with the
        /// new identify and config unless a read failed.
        /// </summary>
        public static void IDCFGINF1S(Protocol.Msg Mes)
        {
            string Err="";
            Protocol.AvailableDevices Device = Program.AvDevL[Mes.hd.Device - 1];
            byte dd = Device.Identify.DeviceAddr;
            Protocol.Msg Rep = new Protocol.Msg();
            Rep.hd = Mes.hd;
            Protocol.MsgBody TimeBody = new Protocol.MsgBody();
            Protocol.MsgBody IdentBody = new Protocol.MsgBody();

            MessageQuadetorLong SendMsg;
            List<MessageQuadetorLong> TimeAns = new List<MessageQuadetorLong>();
            List<MessageQuadetorLong> TimeMaxAns = new List<MessageQuadetorLong>();
            List<MessageQuadetorLong> TimeMaxAns_old = new List<MessageQuadetorLong>();

            bool SkipRep = false;
            bool first = true;

            // Baseline reads; each CommunicateSMP call takes and frees the link itself and sends
            // its own ERROR reply when it returns null.
            IdentBody.SmpConfig =(SmpConfig) CommunicateSMP(Mes, typeof(SmpConfig));
            IdentBody.SmpIdentify = (SmpIdentify)CommunicateSMP(Mes,typeof(SmpIdentify));

            SmpInfoBlocks SmpInfoOld =(SmpInfoBlocks) CommunicateSMP(Mes, typeof(SmpInfoBlocks));
            

            // log.txt stays open for the whole loop and is closed only after it ends; each line
            // goes to both the file and the logger.
            FileStream Lp;
            if (File.Exists("log.txt"))
            {
                Lp = new FileStream("log.txt", FileMode.Open);
            }
            else
            {
                Lp = new FileStream("log.txt", FileMode.Create);
            }
            StreamWriter logPls=new StreamWriter(Lp);

            

            // A blank line, a dashed line and a blank line mark the start of a session in both
            // logs.
            Err = "";            

            ServiceLog.Error("["+DateTime.Now.ToShortDateString()+ " "+DateTime.Now.ToLongTimeString()+"]    "+Err);

            
            Err = "------------------------------";
            ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);

            Err = "";
            ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);

            logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "");            
            logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "------------------------------");
            logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "");            
            

            
            // A null identify means the first read failed; this is logged, and the loop still
            // starts.
            if (IdentBody.SmpIdentify != null)
            {
                Err= "Device Address: " + IdentBody.SmpIdentify.DeviceAddr + " Device no: " + IdentBody.SmpIdentify.DeviceNo + " HW ver: " + IdentBody.SmpIdentify.HardwareVersion + " SW ver: " + IdentBody.SmpIdentify.SoftwareVersion + " Device type: " + IdentBody.SmpIdentify.DeviceType + " Props type: " + IdentBody.SmpIdentify.PropsType;
                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "Device Address: " + IdentBody.SmpIdentify.DeviceAddr + " Device no: " + IdentBody.SmpIdentify.DeviceNo + " HW ver: " + IdentBody.SmpIdentify.HardwareVersion + " SW ver: " + IdentBody.SmpIdentify.SoftwareVersion + " Device type: " + IdentBody.SmpIdentify.DeviceType + " Props type: " + IdentBody.SmpIdentify.PropsType);
            }
            else
            {
                Err = "Device not identifyed, comm error";
                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "Device not identifyed, comm error");
            }
            
            if (IdentBody.SmpConfig != null)
            {
                // Structures are logged as the hex form of their bytes, the same form the loop
                // compares.
                Err ="SmpConfig: " + IdentBody.SmpConfig.toByteArray().toHexString();
                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "SmpConfig: " + IdentBody.SmpConfig.toByteArray().toHexString());
            }            
            if (SmpInfoOld != null)
            {
                Err=" SmpInfoBlocks:  BadBlockCounter: " + SmpInfoOld.BadBlockCounter.ToString() + "   Count: " + SmpInfoOld.count;
                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);            
                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), " SmpInfoBlocks:  BadBlockCounter: " + SmpInfoOld.BadBlockCounter.ToString() + "   Count: " + SmpInfoOld.count);            
            }
            
            
            Err = "";                        
            ServiceLog.Error("["+DateTime.Now.ToShortDateString()+ " "+DateTime.Now.ToLongTimeString()+"]    "+Err);

            // START separates the baseline lines from the changes the loop will log.
            Err = "START";
            ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);

            Err = "";
            ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);            

            logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "");
            logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "START");
            logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "");            
            // Flushed so that the baseline reaches the file before the first round, which may wait
            // on the device for a long time.
            logPls.Flush();            

            // The flag is checked once per round, so a stop takes effect only after the current
            // round, including its sleep.
            while (run_IDCFGINF1S[Mes.hd.Device])
            {
                // Any change in the identify bytes is found by comparing hex strings; while the
                // baseline is null every successful read is logged.
                TimeBody.SmpIdentify = (SmpIdentify)CommunicateSMP(Mes, typeof(SmpIdentify));
                if (TimeBody.SmpIdentify == null)
                {
                    Err = " Comm error: SmpIdentify = null";
                    ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                    logPls.WriteLine("[{0} {1}]  {2}",DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString()," Comm error: SmpIdentify = null");
                    logPls.Flush();
                    // A failed read only stops this round's reply; the other reads and the timing
                    // exchange still run.
                    SkipRep = true;                    
                }                
                else 
                {
                    if(IdentBody.SmpIdentify == null || TimeBody.SmpIdentify.toByteArray().toHexString()!=IdentBody.SmpIdentify.toByteArray().toHexString())
                    {
                        Err = "SmpIdentify: " + TimeBody.SmpIdentify.toByteArray().toHexString();
                        ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                        logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "SmpIdentify: " + TimeBody.SmpIdentify.toByteArray().toHexString());
                        logPls.Flush();
                    }
                    // The baseline moves to the latest read, so each change is logged once.
                    IdentBody.SmpIdentify = TimeBody.SmpIdentify;
                }

                TimeBody.SmpConfig = (SmpConfig)CommunicateSMP(Mes, typeof(SmpConfig));
                if (TimeBody.SmpConfig == null)
                {
                    Err=" Comm error: SmpConfig = null";
                    ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                    logPls.WriteLine("[{0} {1}]  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), " Comm error: SmpConfig = null");
                    logPls.Flush();
                    SkipRep = true;                    
                }
                else
                {
                    if(IdentBody.SmpConfig == null || TimeBody.SmpConfig.toByteArray().toHexString()!=IdentBody.SmpConfig.toByteArray().toHexString())
                    {
                        Err = "SmpConfig: " + TimeBody.SmpConfig.toByteArray().toHexString();
                        ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                        logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "SmpConfig: " + TimeBody.SmpConfig.toByteArray().toHexString());
                        logPls.Flush();
                    }
                    IdentBody.SmpConfig = TimeBody.SmpConfig;
                }
                SmpInfoBlocks Temp = (SmpInfoBlocks)CommunicateSMP(Mes, typeof(SmpInfoBlocks));
                if (Temp == null)
                {
                    Err = " Comm error: SmpInfoBlocks = null";
                    ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                    logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), " Comm error: SmpInfoBlocks = null");
                    logPls.Flush();
                    SkipRep = true;
                }
                else                
                {
                    // The bad-block counter and the block count are compared and logged
                    // separately, so a change in one logs only that one.
                    if (SmpInfoOld == null || Temp.BadBlockCounter != SmpInfoOld.BadBlockCounter)
                    {
                        Err = "BadBlockCounter: " + Temp.BadBlockCounter.ToString();
                        ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                        logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "BadBlockCounter: " + Temp.BadBlockCounter.ToString());
                        logPls.Flush();
                    }
                    if (SmpInfoOld == null || Temp.count != SmpInfoOld.count)
                    {
                        Err = "Block Count: " + Temp.count.ToString();
                        ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                        logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "Block Count: " + Temp.count.ToString());
                        logPls.Flush();
                    }
                    SmpInfoOld = Temp;
                }
                // The link is taken here only for the timing exchange; the three CommunicateSMP
                // calls above have already taken and freed it in turn.
                while (!TakeLink(Mes.hd.Device))
                {
                    System.Threading.Thread.Sleep(10);
                }
                {
                    try
                    {
                        AbstractChannel Comm = GetComm(Mes);
                        if (Comm == null)
                        {
                            // GetComm has already sent its own ERROR reply; only the link is freed
                            // and the failure logged.
                            link_available[Mes.hd.Device] = true;
                            ServiceLog.Error("Communication error");
                            logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "Communication error");
                            logPls.Flush();                            
                        }
                        else
                        {
                            Comm.open();
                            // Both info requests go out over one open channel; block 4 is kept as
                            // TimeMaxAns and compared against the previous round.
                            SendMsg = MessageQuadetorLong.getInfo(dd, 2);
                            TimeAns = Comm.communicate(SendMsg);
                            SendMsg = MessageQuadetorLong.getInfo(dd, 4);
                            TimeMaxAns = Comm.communicate(SendMsg);
                            // In the first round block 4 is read a second time as the baseline, so
                            // that round compares two reads taken one after the other.
                            if (first)
                            {
                                TimeMaxAns_old = Comm.communicate(SendMsg);
                                first = false;
                            }
                            Comm.close();
                            // Only the first answer of each list is used. A null first answer
                            // skips the timing check for this round; a null or empty list throws
                            // and ends in the catch below.
                            if (TimeMaxAns[0] == null || TimeAns[0] == null || TimeMaxAns_old[0] == null)
                            {
                                Err = " Comm error: TimeMaxAns[0] == null || TimeAns[0] == null || TimeMaxAns_old[0] == null";
                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), Err);
                                logPls.Flush();                               
                            }
                            else
                            {
                                // Six 16-bit values at offsets 7, 9, 11, 13, 15 and 17; any above
                                // 200 is logged with its name, e.g. a value of 250 at offset 7
                                // logs "TimeAD: 250ms". Every value is also printed to the
                                // console.
                                for (int i = 7; i <= 17; i += 2)
                                {
                                    uint Time = TimeAns[0].read_u16((ushort)i);
                                    System.Console.WriteLine("Time  " + (uint)i + ": " + Time.ToString() + "ms");
                                    if (Time > 200)
                                    {
                                        switch (i)
                                        {
                                            case 7:
                                                Err = "TimeAD: " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeAD: " + Time.ToString() + "ms");
                                                break;
                                            case 9:
                                                Err = "TimeCalc: " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeCalc: " + Time.ToString() + "ms");
                                                break;
                                            case 11:
                                                Err = "TimePow: " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimePow: " + Time.ToString() + "ms");
                                                break;
                                            case 13:
                                                Err = "TimeUs: " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeUs: " + Time.ToString() + "ms");
                                                break;
                                            case 15:
                                                Err = "TimeEr: " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeEr: " + Time.ToString() + "ms");
                                                break;
                                            case 17:
                                                Err = "TimeCom: " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeCom: " + Time.ToString() + "ms");
                                                break;
                                            default:
                                                break;

                                        }

                                    }
                                    // The same offsets are read from block 4 and compared with the
                                    // previous round, logging old and new value, e.g. 180 then 240
                                    // at offset 9 logs "TimeCalcMax changed from: 180ms to 240ms".
                                    Time = TimeMaxAns[0].read_u16((ushort)i);
                                    uint Time_old = TimeMaxAns_old[0].read_u16((ushort)i);
                                    if (Time != Time_old)
                                    {
                                        switch (i)
                                        {
                                            case 7:
                                                Err = "TimeADMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeADMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms");
                                                break;
                                            case 9:
                                                Err = "TimeCalcMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);                                              
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeCalcMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms");
                                                break;
                                            case 11:
                                                Err = "TimePowMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);                                                
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimePowMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms");
                                                break;
                                            case 13:
                                                Err = "TimeUsMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);                                               
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeUsMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms");
                                                break;
                                            case 15:
                                                Err = "TimeErMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);                                                
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeErMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms");
                                                break;
                                            case 17:
                                                Err = "TimeComMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms";
                                                ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);                                                
                                                logPls.WriteLine("[{0} {1}]   {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), "TimeComMax changed from: " + Time_old.ToString() + "ms to " + Time.ToString() + "ms");
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                                // Only the first answer is replaced, which is the only one
                                // compared.
                                TimeMaxAns_old[0] = TimeMaxAns[0];
                            }
                        }
                    }
                    catch (Exception a)                     
                    {
                        // Any exception in the timing part, including a null or empty answer list,
                        // is logged, the link is freed and the loop goes on to the next round.
                        Err = "Unknown Comm error ";
                        ServiceLog.Error("[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]    " + Err);
                        logPls.WriteLine("[{0} {1}]  {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), Err);
                        logPls.Flush();
                        Console.WriteLine(a);
                        link_available[Mes.hd.Device] = true;
                    }                  
                    
                }
                // The reply carries this round's identify and config under the request's header.
                if (!SkipRep)
                {
                    Rep.bd = TimeBody;
                    SerializeAndSend(Rep);
                }
                // Cleared so that a failure affects only the round it happened in.
                SkipRep = false;                
                // The link is freed at the end of every round, whichever path the timing exchange
                // took.
                link_available[Mes.hd.Device] = true;
                System.Threading.Thread.Sleep(500);
            }
            // Closed only after the run flag is cleared and the last round has finished.
            logPls.Close();
        }

        /// <summary>
        /// Changes the serial settings of a listed device. Only a port name starting with "COM" is
        /// accepted; then the list is saved and an INFO reply is sent, otherwise an ERROR reply.
        /// </summary>
        public static void SetDev(Protocol.Msg Mes)
        {
            Protocol.Msg Rep = new Protocol.Msg();
            int DevNo = Mes.hd.Device - 1;
            try
            {
                // A null body, null settings or a name shorter than three characters throws here
                // and ends in the catch, as does a Device number outside the list.
                string a = Mes.bd.AvailableDevices.COMSett.Port;                
                if (a.Substring(0, 3) == "COM")
                {
                    // The whole serial settings object is replaced, address and line settings
                    // included; the TCP settings of the entry are left as they are.
                    AvDevL[DevNo].COMSett = Mes.bd.AvailableDevices.COMSett;
                    SaveDevToFile();
                    Rep.hd = Mes.hd;
                    Rep.hd.Req = "INFO";
                    Rep.bd.ServiceMessage = "Device setting changed";
                    ServiceLog.Info("Device setting changed");                    
                }
                else
                {
                    Rep.hd = Mes.hd;
                    Rep.hd.Req = "ERROR";
                    Rep.bd.ServiceMessage = "This device setting not available";
                    ServiceLog.Error("This device setting not available");
                }
                SerializeAndSend(Rep);
            }
            catch
            {
                // Any failure in the block ends here with a generic error message.
                Rep.bd.ServiceMessage = "Error while setting device";
                ServiceLog.Error("Error while setting device");
                Rep.hd.Req = "ERROR";
                SerializeAndSend(Rep);
            }
        }

        /// <summary>
        /// Adds one device given by serial or TCP settings. It asks the device to identify itself
        /// at the given address, refuses a device with the same address on the same port or IP,
        /// then puts it into the first entry whose number is 0 or appends it, saves the list and
        /// replies with the whole list.
        /// </summary>
        public static void AddDev(Protocol.Msg Mes)
        {
            AbstractChannel Comm;
            SmpIdentify Identify = null;
            Protocol.COMSetting COMSetting=new Protocol.COMSetting();
            Protocol.TCPSetting TCPSetting=new Protocol.TCPSetting();
            byte DevAd = 0;
            Protocol.MsgBody NewDevices = new Protocol.MsgBody();            
            bool ComSelected = false;
            string port="";
            
            // For ADDDEVICE, GetComm builds the channel from the settings in the request body, not
            // from the list.
            Comm = GetComm(Mes);

            if (Comm == null)
            {
                Mes.hd.Req = "ERROR";
                NewDevices.ServiceMessage = "Comm error";
                Mes.bd = NewDevices;
                SerializeAndSend(Mes);
                return;
            }

            // Exactly one kind of settings must be present: without TCP settings the serial ones
            // are used, without serial ones the TCP ones, and with both the request is refused.
            if (Mes.bd.AvailableDevices.TCPSett == null)
            {                
                DevAd = Mes.bd.AvailableDevices.COMSett.DeviceAddress;
                port = Mes.bd.AvailableDevices.COMSett.Port;
                ComSelected = true;
            }
            else if (Mes.bd.AvailableDevices.COMSett == null)
            {
                DevAd = Mes.bd.AvailableDevices.TCPSett.DeviceAdress;
                // For TCP the port key is the whole IP string, host and port together, as GetComm
                // expects it; this string is what the duplicate check compares.
                port = Mes.bd.AvailableDevices.TCPSett.IP;
                ComSelected = false;
            }
            else 
            {
                ServiceLog.Info("Some error while selecting comm protocol");
                Protocol.Msg Rep = new Protocol.Msg();
                Rep.hd = Mes.hd;
                Rep.hd.Req = "ERROR";
                Rep.bd.ServiceMessage = "Some error while selecting comm protocol";
                SerializeAndSend(Rep);                
                return;
            }

            try
            {

                // The link taken is the one of the request's Device number, which the list does
                // not yet hold for the new device.
                while (!TakeLink(Mes.hd.Device))
                {
                    System.Threading.Thread.Sleep(10);
                }
                {
                                       
                    Comm.open();
                    // The identify read goes to the address from the request; the answer is
                    // checked against that address below.
                    Identify = (SmpIdentify)ServiceFacade.instance.getSmpData(typeof(SmpIdentify), Comm, DevAd);
                    
                    Comm.close();

                }
                // Freed on success; each catch below frees the link too before replying.
                link_available[Mes.hd.Device] = true;
            }
            catch (System.ArgumentException e)
            {
                // Argument errors from the channel or the read give an ERROR reply with the
                // exception message.
                Mes.hd.Req = "ERROR";
                NewDevices.ServiceMessage = e.Message;
                Mes.bd = NewDevices;
                SerializeAndSend(Mes);
                ServiceLog.Error("Argument exception"+e);
                link_available[Mes.hd.Device] = true;                
                return;
                
            }
            catch (IOException exception)
            {
                Console.WriteLine(exception);
                // IO errors and any other exception are answered as INFO "Device not found", not
                // as ERROR.
                Mes.hd.Req = "INFO";
                NewDevices.ServiceMessage = "Device not found";
                Mes.bd = NewDevices;
                SerializeAndSend(Mes);
                link_available[Mes.hd.Device] = true;
                return;
            }
            catch (System.Exception exception)
            {
                Console.WriteLine(exception);
                Mes.hd.Req = "INFO";
                NewDevices.ServiceMessage = "Device not found";
                Mes.bd = NewDevices;
                SerializeAndSend(Mes);
                link_available[Mes.hd.Device] = true;
                return;
            }

            if (Identify == null)
            {
                Mes.hd.Req = "ERROR";
                NewDevices.ServiceMessage = "Device not found";
                Mes.bd = NewDevices;
                SerializeAndSend(Mes);
                return;
            }
            else if ((Identify != null) && (Identify.DeviceAddr == DevAd))
            {
                // A device counts as already listed only when both its address and its port, or
                // its IP string, match; the same address on another port is accepted.
                for (int j = 0; j < AvDevL.Count; j++)
                {                    
                    if (AvDevL[j].Identify.DeviceAddr == Identify.DeviceAddr)
                    {
                        if (((AvDevL[j].COMSett != null) && (AvDevL[j].COMSett.Port == port)) || ((AvDevL[j].TCPSett != null) && (AvDevL[j].TCPSett.IP == port)))
                        {
                            Mes.hd.Req = "ERROR";
                            NewDevices.ServiceMessage = "Device already in list";
                            Mes.bd = NewDevices;
                            SerializeAndSend(Mes);
                            return;
                        }
                    }
                }
               
                // The first entry with number 0 is taken as the gap: the new device is inserted at
                // that place with number j+1, in front of the entry found, which moves one place
                // on.
                for (int j = 0; j < AvDevL.Count; j++)
                {
                    
                        if (AvDevL[j].DevIdentNmbr == 0)
                        {
                            NoOfDev++;
                            if (ComSelected)
                            {
                                // Only Port is copied into the stored serial settings; the other
                                // serial fields keep the values a new COMSetting has.
                                COMSetting.Port = port;
                                AvDevL.Insert(j, new Protocol.AvailableDevices(j + 1, Identify, null, COMSetting));
                            }
                            else
                            {
                                TCPSetting.IP = port;
                                AvDevL.Insert(j, new Protocol.AvailableDevices(j + 1, Identify, TCPSetting, null));
                            }
                            NewDevices.ListAvailableDevices = AvDevL;
                            Mes.bd = NewDevices;
                            SaveDevToFile();
                            SerializeAndSend(Mes);                           
                            return;
                        }
                    
                }
                
                // After Add the new entry sits at index Count-1, so Count+1 before adding is its
                // 1-based number, e.g. three entries give number 4 at index 3.
                NoOfDev = AvDevL.Count + 1;
                if (ComSelected)
                {
                    COMSetting.Port = port;
                    AvDevL.Add(new Protocol.AvailableDevices(NoOfDev, Identify, null, COMSetting));
                }
                else
                {
                    TCPSetting.IP = port;
                    AvDevL.Add(new Protocol.AvailableDevices(NoOfDev, Identify, TCPSetting, null));
                }                
                NewDevices.ListAvailableDevices = AvDevL;
                Mes.bd = NewDevices;
                SaveDevToFile();
                SerializeAndSend(Mes);
                return;               

            }
            else
            {
                // The device answered, but with an address other than the one asked for, so it is
                // reported as not found.
                Mes.hd.Req = "ERROR";
                NewDevices.ServiceMessage = "Device not found";
                Mes.bd = NewDevices;
                SerializeAndSend(Mes);
            }
            
        }
       
        /// <summary>
        /// Removes a device by its number, renumbers the entries after it, saves the list and
        /// replies with it.
        /// </summary>
        public static void RemoveDev(Protocol.Msg Mes)
        {            
            Protocol.Msg Rep = new Protocol.Msg();
            int DevNo = Mes.hd.Device - 1;
            try
            {
                // A number outside the list throws here, and the catch answers with an ERROR reply
                // without saving.
                AvDevL.RemoveAt(DevNo);
                // Devices are found by their place in the list: the ones after it move up.
                for (int j = DevNo; j < AvDevL.Count; j++) AvDevL[j].DevIdentNmbr = j + 1;
                // The reply carries the list already renumbered, so the client sees the numbers
                // the next requests must use.
                Rep.bd.ListAvailableDevices = AvDevL;
            }
            catch
            {
                Rep.bd.ServiceMessage = "Error while removing device, device not found";
                ServiceLog.Error("Error while removing device, device not found");
                Rep.hd = Mes.hd;
                Rep.hd.Req = "ERROR";
                SerializeAndSend(Rep);
                return;
            }  
         
            // The header is set only here because the catch sets its own before returning.
            Rep.hd=Mes.hd;
            SaveDevToFile();
            SerializeAndSend(Rep);

        }

        /// <summary>
        /// Writes the whole list to DevList.xml as a Msg without a header, the shape Main reads at
        /// start; it runs after every change to the list.
        /// </summary>
        public static void SaveDevToFile()
        {
            Protocol.Msg Rep = new Protocol.Msg();
            try
            {
                // The file is written anew, replacing the previous list.
                StreamWriter stream = new StreamWriter("DevList.xml");
                Rep.hd = null;
                Rep.bd.ListAvailableDevices = AvDevL;
                msgSerializer.Serialize(stream, Rep);
                stream.Flush();
                stream.Close();
               
            }
            catch (IOException ex)
            {
                Console.WriteLine("error while saving list of devices");
                ServiceLog.Error("Error while saving list of devices"+ex);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                ServiceLog.Fatal("Unsuported exception", exc);
            }
        }
        /// <summary>
        /// Replies with the request itself, its body given the list and its header unchanged.
        /// </summary>
        public static void GetDevList(Protocol.Msg Mes)
        {            
            Mes.bd.ListAvailableDevices = Program.AvDevL;
            SerializeAndSend(Mes);            
        }
        /// <summary>
        /// Replies with one entry, or with ERROR "Device not found" when the number is outside the
        /// list; a reply is sent either way.
        /// </summary>
        public static void GetDev(Protocol.Msg Mes)
        {
            Protocol.Msg Rep = new Protocol.Msg();
            int DevNo = Mes.hd.Device - 1;
            Rep.hd = Mes.hd;
            try
            {
                Rep.bd.AvailableDevices = Program.AvDevL[DevNo];                                
            }
            catch
            {
                Rep.bd.ServiceMessage = "Device not found";
                Rep.hd.Req = "ERROR";
            }
            SerializeAndSend(Rep);          
        }

        /// <summary>
        /// Rebuilds the device list from scratch. It tries addresses 1 to 255 on every serial port
        /// with the line settings from the request, then addresses 0 to 255 at the one TCP address
        /// from the request, adds every device that answers with the address asked for, saves the
        /// list and replies with it.
        /// </summary>
        public static void GetAllDev(Protocol.Msg Mes)
        {

            // Port names are read before the list is cleared.
            string[] AvCOM = AvailableCOM();           
            
            // The list is emptied and saved empty before scanning, so a scan that fails leaves an
            // empty list in memory and on disk.
            AvDevL.Clear();
            
            SaveDevToFile();
            NoOfDev = 0;
            SmpIdentify Identify;
            Protocol.Msg Rep = new Protocol.Msg();
            // Priority is raised for the whole scan so that archive downloads of this Device
            // number wait; each exit below lowers it again.
            hi_priority[Mes.hd.Device]++;
            // Only the link of the request's Device number is taken for the scan.
            while (!TakeLink(Mes.hd.Device))
            {
                System.Threading.Thread.Sleep(10);
            }
            {
                try
                {                    
                    foreach (string comPort in AvCOM)
                    {                        
                        // Device addresses start at 1; the first silent one ends the scan of the port.
                        for (int i = 1; i <= 255; i++)
                        {
                            // A new channel is built, opened and closed for each address tried,
                            // all with the same line settings from the request.
                            COM = new CommIO(comPort, Mes.bd.AvailableDevices.COMSett.BaudRate, Mes.bd.AvailableDevices.COMSett.Parity, Mes.bd.AvailableDevices.COMSett.DataBits, Mes.bd.AvailableDevices.COMSett.StopBits);
                            COM.open();
                            Identify = (SmpIdentify)ServiceFacade.instance.getSmpData(typeof(SmpIdentify), (AbstractChannel)COM, (byte)i);
                            COM.close();
                            Console.WriteLine(comPort + i);
                            if (Identify == null)
                            {
                                break;
                            }                            
                            // Only an answer carrying the address asked for is stored; entries are
                            // numbered in order found, e.g. two devices on the first port and one
                            // on the second give numbers 1, 2 and 3.
                            if (Identify.DeviceAddr == i)
                            {                                
                                NoOfDev++;
                                Protocol.COMSetting COMSetting = new Protocol.COMSetting();
                                COMSetting.DeviceAddress = Identify.DeviceAddr;
                                COMSetting.Port = comPort;
                                COMSetting.BaudRate = Mes.bd.AvailableDevices.COMSett.BaudRate;
                                COMSetting.StopBits = Mes.bd.AvailableDevices.COMSett.StopBits;
                                COMSetting.Parity = Mes.bd.AvailableDevices.COMSett.Parity;
                                COMSetting.DataBits = Mes.bd.AvailableDevices.COMSett.DataBits;
                                AvDevL.Add(new Protocol.AvailableDevices(NoOfDev, Identify, null, COMSetting));
                            }
                        }
                    }
                    string IP;
                    ushort port;
                    // Unlike the serial scan, every TCP address from 0 to 255 is tried; silence
                    // does not end the loop.
                    for (int i = 0; i <= 255; i++)
                    {
                        try
                        {
                            // The IP string is split at its first colon into host and port; a
                            // missing colon or a port that is not a number from 0 to 65535 ends
                            // the scan with an ERROR reply at the first address.
                            IP = Mes.bd.AvailableDevices.TCPSett.IP.Substring(0, Mes.bd.AvailableDevices.TCPSett.IP.IndexOf(":"));
                            port = System.UInt16.Parse(Mes.bd.AvailableDevices.TCPSett.IP.Substring(Mes.bd.AvailableDevices.TCPSett.IP.IndexOf(":") + 1));
                        }
                        catch (System.Exception e)
                        {
                            ServiceLog.Error("Check IP or Port format" + e);
                            Protocol.Msg Rep_err = new Protocol.Msg();
                            Rep_err.hd = Mes.hd;
                            Rep_err.hd.Req = "ERROR";
                            Rep_err.bd.ServiceMessage = "Check device IP address format: (XXX.XXX.XXX.XXX:PORT) ";
                            SerializeAndSend(Rep_err);
                            link_available[Mes.hd.Device] = true;
                            hi_priority[Mes.hd.Device]--;
                            return;
                        }

                        // One channel per address, opened and closed around each identify read.
                        TCP = new TcpIpIO(IP, port);
                        TCP.open();

                        Identify = (SmpIdentify)ServiceFacade.instance.getSmpData(typeof(SmpIdentify), (AbstractChannel)TCP, (byte)i);                        
                            
                        TCP.close();
                        
                        if (Identify != null)
                        {
                            if (Identify.DeviceAddr == i)
                            {
                                NoOfDev++;
                                Protocol.TCPSetting TCPSetting = new Protocol.TCPSetting();
                                TCPSetting.IP = Mes.bd.AvailableDevices.TCPSett.IP;
                                TCPSetting.DeviceAdress = Identify.DeviceAddr;
                                AvDevL.Add(new Protocol.AvailableDevices(NoOfDev, Identify, TCPSetting, null));
                            }
                            Console.WriteLine("TCP "+i + "   " + Identify.DeviceAddr);
                        }
                    }
                   
                }
                catch (IOException)
                {

                    // An IO error stops the scan with an INFO reply; devices found so far stay in
                    // memory but are not saved here.
                    Rep.hd = Mes.hd;
                    Rep.hd.Req = "INFO";
                    Rep.bd.ServiceMessage = "No device at "+Mes.bd.AvailableDevices.TCPSett.IP+"not found";
                    SerializeAndSend(Rep);
                    link_available[Mes.hd.Device] = true;
                    hi_priority[Mes.hd.Device]--;
                    return;
                }
                catch (System.Exception)
                {
                    Rep.hd = Mes.hd;
                    Rep.hd.Req = "ERROR";
                    Rep.bd.ServiceMessage = "No device at " + Mes.bd.AvailableDevices.TCPSett.IP + "not found";
                    SerializeAndSend(Rep);
                    link_available[Mes.hd.Device] = true;
                    hi_priority[Mes.hd.Device]--;
                    return;
                }
            }
            // After a full scan the link is freed, priority lowered, and the new list saved and
            // sent back.
            link_available[Mes.hd.Device] = true;
            hi_priority[Mes.hd.Device]--;
            Protocol.MsgBody NewDevices = new Protocol.MsgBody();
            NewDevices.ListAvailableDevices = AvDevL;
            Mes.bd = NewDevices;
            SaveDevToFile();            
            SerializeAndSend(Mes);            
            
        }



        /// <summary>
        /// Reads the device configuration. Priority is raised around the read so downloads pause
        /// between chunks; a null result means CommunicateSMP has already sent an ERROR reply, so
        /// no second reply is sent.
        /// </summary>
        public static void GetConfig(Protocol.Msg Mes)
        {
            Protocol.Msg Rep = new Protocol.Msg();
            Rep.hd=Mes.hd;
            hi_priority[Rep.hd.Device]++;           
            Rep.bd.SmpConfig=(SmpConfig)CommunicateSMP(Mes,typeof(SmpConfig));
            hi_priority[Rep.hd.Device]--;            
            if (Rep.bd.SmpConfig == null)
            {
                return;
            }
            SerializeAndSend(Rep);
        }

        /// <summary>
        /// Reads the notebook structure, with the same priority raise and null handling as
        /// GetConfig.
        /// </summary>
        public static void GetNotebook(Protocol.Msg Mes)
        {
            Protocol.Msg Rep = new Protocol.Msg();
            Rep.hd = Mes.hd;

            hi_priority[Rep.hd.Device]++;
            Rep.bd.SmpNotebook =(SmpNotebook) CommunicateSMP(Mes,typeof(SmpNotebook));
            hi_priority[Rep.hd.Device]--;
            if (Rep.bd.SmpNotebook == null)
            {
                return;
            }
            SerializeAndSend(Rep);
            
        }
        
        /// <summary>
        /// Reads the status structure, with the same priority raise and null handling as GetConfig.
        /// </summary>
        public static void GetStatus(Protocol.Msg Mes)
        {
            Protocol.Msg Rep = new Protocol.Msg();
            Rep.hd = Mes.hd;

            hi_priority[Rep.hd.Device]++;
            Rep.bd.SmpStatus = (SmpStatus)CommunicateSMP(Mes, typeof(SmpStatus));
            hi_priority[Rep.hd.Device]--;
           
            if (Rep.bd.SmpStatus == null)
            {
                return;
            }
            
            SerializeAndSend(Rep);
        }

        /// <summary>
        /// Reads the identify structure, with the same priority raise and null handling as
        /// GetConfig.
        /// </summary>
        public static void Identify(Protocol.Msg Mes)
        {
            Protocol.Msg Rep = new Protocol.Msg();
            Rep.hd = Mes.hd;
            hi_priority[Mes.hd.Device]++;
            Rep.bd.SmpIdentify = (SmpIdentify)CommunicateSMP(Mes, typeof(SmpIdentify));
            hi_priority[Rep.hd.Device]--;
            if (Rep.bd.SmpIdentify == null)
            {
                return;
            }            
            SerializeAndSend(Rep);
        }

        public static void GetInfoTimes(Protocol.Msg Mes)
        {
            
        }
        
        /// <summary>
        /// Reads the electricity meter configuration, with the same priority raise and null
        /// handling as GetConfig.
        /// </summary>
        public static void GetElmerTarif(Protocol.Msg Mes)
        {
            Protocol.Msg Rep = new Protocol.Msg();
            Rep.hd = Mes.hd;
            hi_priority[Rep.hd.Device]++;
            Rep.bd.SmpElectricityMeterConfig = (SmpElectricityMeterConfig)CommunicateSMP(Mes, typeof(SmpElectricityMeterConfig));
            hi_priority[Rep.hd.Device]--;
            if (Rep.bd.SmpElectricityMeterConfig == null)
            {
                return;
            }
            SerializeAndSend(Rep);
        }
       
        /// <summary>
        /// Reads the current data, using the message settings from the request body. CommunicateSMP
        /// only takes a type, so this handler takes the link and handles errors itself.
        /// </summary>
        public static void GetActData(Protocol.Msg Mes)
        {
            AbstractChannel Comm;
            SmpActData Act = null;
            Protocol.Msg Rep = new Protocol.Msg();
             
            Protocol.AvailableDevices Device = Program.AvDevL[Mes.hd.Device - 1];
            // A null channel means GetComm has already replied with ERROR; priority has not been
            // raised yet, so there is nothing to undo.
            Comm = GetComm(Mes);

            if (Comm == null)
            {
                return;
            }
            
            // Priority is raised before waiting for the link, so a running download stops after
            // its current chunk and lets this read in.
            hi_priority[Mes.hd.Device]++;
            byte dd = Device.Identify.DeviceAddr;
            while (!TakeLink(Mes.hd.Device))
            {
                System.Threading.Thread.Sleep(10);
            }
            {
                try
                {
                    // Console trace of the connection attempt and its time.
                    System.Console.WriteLine("Navazuji spojeni s pristrojem {0}", DateTime.Now.ToLongTimeString());
                    Comm.open();
                    // The read goes to the stored address of the listed device.
                    Act =  ServiceFacade.instance.GetSmpActData(Comm, Device.Identify.DeviceAddr, Mes.bd.SmpMsgCfgInt);
                    ServiceLog.Info("Closing connection: " + Comm);
                    Comm.close();
                }
                catch (IOException exception)
                {
                    // Each failure sends ERROR with the exception message, frees the link and
                    // lowers the priority before returning.
                    Console.WriteLine(exception);
                    ServiceLog.Error("Some Open/Close port error: " + exception.Message);
                    Rep.hd = Mes.hd;
                    Rep.hd.Req = "ERROR";
                    Rep.bd.ServiceMessage="Some Open/Close port error: "+exception.Message;
                    SerializeAndSend(Rep);
                    link_available[Mes.hd.Device] = true;
                    hi_priority[Mes.hd.Device]--;
                    return;
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e);
                    ServiceLog.Fatal("Unsupported exception", e);
                    Rep.hd = Mes.hd;
                    Rep.hd.Req = "ERROR";
                    Rep.bd.ServiceMessage = "Unsupported exception: " + e.Message;
                    SerializeAndSend(Rep);
                    link_available[Mes.hd.Device] = true;
                    hi_priority[Mes.hd.Device]--;
                    return;
                }
            }
            // On success the link is freed and the priority lowered before the reply is built.
            link_available[Mes.hd.Device] = true;

            hi_priority[Mes.hd.Device]--;
            Rep.hd = Mes.hd;
            Rep.bd.SmpActData = Act;
            
            SerializeAndSend(Rep);
            
        }

        /// <summary>
        /// Downloads archive records from ArcStartAddress up to ArcStopAddress in chunks of
        /// ArcCount times ReplyCount records and stores each record in the database. Several
        /// downloads take turns, one chunk each, through ArcSwitch and ArcPoint, and they wait
        /// while any short request holds priority for the device. Every chunk takes and frees the
        /// device link.
        /// </summary>
        public static void GetArchive(Protocol.Msg Mes)
        {
            
#region Declaration

            Protocol.Msg Rep = new Protocol.Msg();
            // Collects per-download counts of completed records, timeouts, bad replies and store
            // errors; they are printed to the console at the end.
            DownloadProgressSummary OperationRezult = new DownloadProgressSummary((uint)Mes.bd.ArcSetting.ArcCount);
            AbstractChannel Comm;
                        
            Protocol.AvailableDevices Device = Program.AvDevL[Mes.hd.Device - 1];                
            
            ushort a = 0;
            List<SmpArchiveBase> archiveResult = null;
            byte dd = Device.Identify.DeviceAddr;            
            // Records per chunk, e.g. ArcCount 10 and ReplyCount 20 give 200. ArcRemain advances
            // by this value after each chunk, even when the last chunk is made shorter.
            uint DownSize = (uint)(Mes.bd.ArcSetting.ReplyCount * Mes.bd.ArcSetting.ArcCount);

#endregion
            
            // ConnectDB sends no reply, so a failed database connection ends the request without
            // one.
            if (!ConnectDB(Mes))
            {
                return;
            }
            
            // The configuration reads raise priority so that other downloads pause while they run;
            // each read takes and frees the link itself.
            hi_priority[Mes.hd.Device]++;            
            SmpArcConfig arcCfg = (SmpArcConfig)CommunicateSMP(Mes,typeof(SmpArcConfig));
            SmpNotebook notebook = (SmpNotebook)CommunicateSMP(Mes, typeof(SmpNotebook));
            SmpIdentify Ident= (SmpIdentify)CommunicateSMP(Mes, typeof(SmpIdentify));
            SmpConfig config = (SmpConfig)CommunicateSMP(Mes, typeof(SmpConfig));
            SmpInstallConfig instCfg = (SmpInstallConfig)CommunicateSMP(Mes, typeof(SmpInstallConfig));
            SmpOutputConfig outCfg = (SmpOutputConfig)CommunicateSMP(Mes, typeof(SmpOutputConfig));
            SmpElectricityMeterConfig eMCfg = (SmpElectricityMeterConfig)CommunicateSMP(Mes, typeof(SmpElectricityMeterConfig));
            SmpPqSettings pqSett = (SmpPqSettings)CommunicateSMP(Mes, typeof(SmpPqSettings));
            hi_priority[Mes.hd.Device]--;
            // A read that failed has sent its ERROR reply; the records cannot be stored without it.
            if (arcCfg == null || notebook == null || Ident == null || config == null || instCfg == null || outCfg == null || eMCfg == null || pqSett == null)
            {
                return;
            }
            

            

            // Registers this download and takes its number m. The first one gets the turn at once
            // and ArcPoint 1; later ones start waiting, e.g. a second download started during the
            // first gets m 2 and waits until the first hands over its turn.
            NumberDownArch++;
            int m = NumberDownArch;
            if (NumberDownArch == 1)
            {
                ArcSwitch[NumberDownArch] = 2;
                ArcPoint = 1;
            }
            else
            {
                ArcSwitch[NumberDownArch] = 1;
            }
                  
            // Address of the next chunk to fetch.
            uint ArcRemain = Mes.bd.ArcSetting.ArcStartAddress;
            
            while (ArcRemain < Mes.bd.ArcSetting.ArcStopAddress)
            {
                // Its turn among the downloads, no request with priority waiting, and the link taken.
                while (hi_priority[Mes.hd.Device] != 0 || ArcSwitch[m] != 2 || !TakeLink(Mes.hd.Device))
                {
                    System.Threading.Thread.Sleep(10);
                }

                {
                    // The download holding the turn is set back to waiting before its chunk runs;
                    // the turn is handed on after the chunk.
                    ArcSwitch[ArcPoint] = 1;       
                    System.Console.WriteLine("<------------Archiv cislo:  {0} -------> ", m);                   
                    // Database objects for configs, object, identify and measurement name are
                    // built on the shared session for this chunk from the bytes read above.
                    DevExpress.Xpo.Session uow = DataLayerHelper.DALSession;                    
                    SmpConfigDB sConfigDB = new SmpConfigDB(config.toByteArray(), uow);
                    SmpArcConfigDB sArcConfigDB = new SmpArcConfigDB(arcCfg.toByteArray(), uow);
                    SmpInstallConfigDB sInstConfigDB = new SmpInstallConfigDB(instCfg.toByteArray(), uow);
                    SmpOutputConfigDB sOutConfigDB = new SmpOutputConfigDB(outCfg.toByteArray(), uow);
                    SmpPQSettingsDB sPqSettDB = new SmpPQSettingsDB(pqSett.toByteArray(), uow);
                    SmpElectricityMeterConfigDB sEMCfgDB = new SmpElectricityMeterConfigDB(eMCfg.toByteArray(), uow);
                    SmpConfigsDB sCfgsDB = new SmpConfigsDB(sArcConfigDB, sConfigDB, sInstConfigDB, sOutConfigDB, sPqSettDB, sEMCfgDB, uow);
                    SmpObjectDB sObjDB = new SmpObjectDB(notebook.objekt, uow);
                    SmpIdentifyDB sIdentDB = new SmpIdentifyDB(Ident.toByteArray(), uow, sObjDB);
                    SmpMeasNameDB sMeasNameDB = new SmpMeasNameDB(notebook.measName, uow, sIdentDB);
                    
                    // Every 50 chunks, starting with the first at offset 0, the session's identity
                    // map is dropped, memory collected, and the configs, object, identify and
                    // measurement name are added again and replaced by the objects returned; e.g.
                    // with 200 records per chunk this happens at offsets 0, 10000, 20000.
                    if ((ArcRemain - Mes.bd.ArcSetting.ArcStartAddress) % (50 * DownSize)==0)
                    {
                        DataLayerHelper.DALSession.DropIdentityMap();
                        GC.Collect();          
                        sCfgsDB = SyletixFacade.instance.AddConfigs(sArcConfigDB, sConfigDB, sInstConfigDB, sOutConfigDB, sPqSettDB, sEMCfgDB);                       
                        sObjDB = new SmpObjectDB(notebook.objekt, DataLayerHelper.DALSession);
                        sObjDB = SyletixFacade.instance.AddObject(sObjDB);
                        sIdentDB = new SmpIdentifyDB(Ident.toByteArray(), DataLayerHelper.DALSession, sObjDB);
                        sIdentDB = SyletixFacade.instance.AddIdentify(sIdentDB);
                        sMeasNameDB = new SmpMeasNameDB(notebook.measName, DataLayerHelper.DALSession, sIdentDB);
                        sMeasNameDB = SyletixFacade.instance.AddMeasName(sMeasNameDB);                        
                    }
                    // Near the end the chunk is shortened to whole replies that still fit, at most
                    // 255, and the rest is kept in a. E.g. stop 1055, ArcRemain 1000, ArcCount 10,
                    // ReplyCount 20: 1055 is below 1200, so ReplyCount becomes 5 and a becomes 5.
                    if ((Mes.bd.ArcSetting.ArcStopAddress + 0L) < (ArcRemain + Mes.bd.ArcSetting.ArcCount * Mes.bd.ArcSetting.ReplyCount))
                    {                        
                        if (((Mes.bd.ArcSetting.ArcStopAddress - ArcRemain) / Mes.bd.ArcSetting.ArcCount) > 255)
                        {
                            Mes.bd.ArcSetting.ReplyCount = 255;
                        }
                        else
                        {
                            Mes.bd.ArcSetting.ReplyCount = (byte)((Mes.bd.ArcSetting.ArcStopAddress - ArcRemain) / (Mes.bd.ArcSetting.ArcCount));
                            if (Mes.bd.ArcSetting.ReplyCount > 0)
                            {
                                a = (ushort)((Mes.bd.ArcSetting.ArcStopAddress - ArcRemain) % (Mes.bd.ArcSetting.ArcCount));
                            }
                        }
                    }
                    // Fewer records left than one reply holds: one reply with ArcCount set to what
                    // is left, e.g. 7 left gives ReplyCount 1 and ArcCount 7.
                    if (Mes.bd.ArcSetting.ReplyCount == 0)
                    {
                        Mes.bd.ArcSetting.ReplyCount = 1;
                        Mes.bd.ArcSetting.ArcCount = (ushort)(Mes.bd.ArcSetting.ArcStopAddress - ArcRemain);
                    }
                    // Console trace of the address range this chunk asks for.
                    System.Console.WriteLine(ArcRemain + "-" + (ArcRemain + Mes.bd.ArcSetting.ArcCount * Mes.bd.ArcSetting.ReplyCount));
                    // A failed channel is tried again up to six times, 500 ms apart, each failure
                    // sending its own ERROR reply from GetComm; after the last one the download is
                    // unregistered and the link freed.
                    Comm = GetComm(Mes);
                    if (Comm == null)
                    {   
                        for (int j = 0; j <= 5; j++)
                        {
                            System.Threading.Thread.Sleep(500);
                            Comm = GetComm(Mes);                                                        
                            if (Comm != null)
                                break;                            
                            if (j >= 5)
                            {                                
                                ServiceLog.Error("Comm error");
                                Rep.hd = Mes.hd;
                                Rep.hd.Req = "ERROR";
                                Rep.bd.ServiceMessage = "Comm error: ";
                                SerializeAndSend(Rep);
                                ArcSwitch[m] = 0;
                                NumberDownArch--;
                                link_available[Mes.hd.Device] = true;
                                return;
                            }
                        }                        
                    }
                    try
                    {
                        Comm.open();
                        // One call fetches the whole chunk: start address, records per reply,
                        // number of replies, the summary, the archive config and the rest a.
                        archiveResult = ServiceFacade.instance.getSmpArchive(Comm, dd, Mes.bd.ArcSetting.ArcType, ArcRemain, Mes.bd.ArcSetting.ArcCount, Mes.bd.ArcSetting.ReplyCount,OperationRezult,arcCfg,a);
                        Comm.close();
                        // Counts the records returned, empty ones included.
                        OperationRezult.OperationsCompleted += archiveResult.Count;
                        for (int i = 0; i < archiveResult.Count; i++)
                        {                           
                            // An empty record is noted as a store error at its address, ArcRemain
                            // plus its index, and is still passed to the store below.
                            if (archiveResult[i].isEmpty)
                            {
                                OperationRezult.AddStoreError((uint)(ArcRemain+i));                                
                            }
                            // Main archive records get the archive configuration of the database
                            // object before they are stored.
                            if (archiveResult[i] is SmpArchiveMain)
                            {
                                (archiveResult[i] as SmpArchiveMain).ChangeArcConfig((SmpArcConfig)sArcConfigDB);
                            }
                            ServiceFacade.instance.storeArchiveToDB(sMeasNameDB,sCfgsDB,archiveResult[i]);
                        }
                    }
                    catch (TimeoutException e)
                    {
                        // A timeout records the whole chunk's interval and sends an ERROR reply;
                        // the download then goes on with the next chunk, and this chunk is not
                        // fetched again.
                        OperationRezult.AddTimeOut(new ArchiveInterval(ArcRemain, ArcRemain + (uint)(Mes.bd.ArcSetting.ArcCount * Mes.bd.ArcSetting.ReplyCount)));
                        ServiceLog.Error("Comm timeout",e);
                        Rep.hd = Mes.hd;
                        Rep.hd.Req = "ERROR";
                        Rep.bd.ServiceMessage = "Comm timeout: "+e.Message;
                        SerializeAndSend(Rep);
                    }
                    catch(WrongReplyException exc)
                    {
                        // A wrong-reply exception whose message is exactly "Timeout" is counted as
                        // a timeout; any other message counts as a bad reply.
                        if (exc.Message.Equals("Timeout"))
                        {
                            OperationRezult.AddTimeOut(new ArchiveInterval(ArcRemain, ArcRemain + (uint)(Mes.bd.ArcSetting.ArcCount * Mes.bd.ArcSetting.ReplyCount)));
                            ServiceLog.Error("Comm timeout", exc);
                            Rep.hd = Mes.hd;
                            Rep.hd.Req = "ERROR";
                            Rep.bd.ServiceMessage = "Comm timeout: " + exc.Message;
                            SerializeAndSend(Rep);
                        }
                        else                            
                        {
                            ServiceLog.Error("Bad reply", exc);
                            OperationRezult.AddBadReply(new ArchiveInterval(ArcRemain, ArcRemain + (uint)(Mes.bd.ArcSetting.ArcCount * Mes.bd.ArcSetting.ReplyCount)));
                            Rep.hd = Mes.hd;
                            Rep.hd.Req = "ERROR";
                            Rep.bd.ServiceMessage = "Bad reply: " + exc.Message;
                            SerializeAndSend(Rep);
                        }
                    }
                    catch (System.Exception exc)
                    {
                        // Any other exception only sends an ERROR reply; the turn is still handed
                        // on below.
                        ServiceLog.Fatal("Unhandled exception", exc);
                        Rep.hd = Mes.hd;
                        Rep.hd.Req = "ERROR";
                        Rep.bd.ServiceMessage = "Unsupported exception: " + exc.Message;
                        SerializeAndSend(Rep);
                    }
                    // Hands the turn on: ArcPoint moves to the next download, and once
                    // NumberDownArch chunks have been served it returns to 1. Finished downloads,
                    // flag 0, are skipped. E.g. with two downloads, after download 1's chunk
                    // ArcPoint 2 gets the turn; after download 2's chunk the count equals 2 and
                    // the round restarts at 1.
                    ArcPoint++;
                    NumberDownedArch++;
                    if (NumberDownedArch == NumberDownArch)                    
                    {
                        ArcPoint = 1;
                        NumberDownedArch = 0;
                    }                                                                    
                    while (ArcSwitch[ArcPoint] == 0)                    
                    {
                        ArcPoint++;                        
                    }
                    ArcSwitch[ArcPoint] = 2;
                }
                // This was the last chunk, so the download unregisters: its flag goes to 0 and the
                // count of downloads drops.
                if ((ArcRemain + DownSize) >= Mes.bd.ArcSetting.ArcStopAddress)              
                {
                    ArcSwitch[m] = 0;                    
                    NumberDownArch--;
                    System.Console.WriteLine("KONEC");
                }
                // The link is freed after every chunk, so short requests and other downloads can
                // get in between chunks.
                link_available[Mes.hd.Device] = true;
                ArcRemain = (ArcRemain + DownSize);                                                        
            }

            // The final counts only go to the console; no closing reply is sent for the download.
            System.Console.WriteLine("Down " + NumberDownArch);
            System.Console.WriteLine("Downed " + NumberDownedArch);
            System.Console.WriteLine("Inner " + m);
            System.Console.WriteLine("Intervaly s badCRC: " + OperationRezult.BadCrcCounter);
            System.Console.WriteLine("BadReply: " + OperationRezult.BadReplyCounter);
            System.Console.WriteLine("Timeout: " + OperationRezult.TimeOutCounter);
            System.Console.WriteLine("Errory: " + OperationRezult.StoreErrorCounter);
       
        }        
        
        /// <summary>
        /// Builds an unopened channel from a device's settings: for ADDDEVICE from the request
        /// body, otherwise from list entry Device-1. TCP settings are used when present, else
        /// serial ones. Each failure sends an ERROR reply under a copied header and returns null,
        /// so callers only need to stop.
        /// </summary>
        public static AbstractChannel GetComm(Protocol.Msg Mes)
        {
            
            Protocol.AvailableDevices Device = null;
            string IP="";
            ushort port = 0;
            if (Mes.hd.Req != "ADDDEVICE")
            {
                Device = Program.AvDevL[Mes.hd.Device - 1];
            }
            else
            {
                Device = Mes.bd.AvailableDevices;
            }
            AbstractChannel Comm = null;
            try
            {
                if (Device.TCPSett != null)
                {
                    try
                    {
                        // The IP string must be "host:port": it is split at the first colon and
                        // the port parsed as UInt16, so a missing colon or a port above 65535 ends
                        // here.
                        IP = Device.TCPSett.IP.Substring(0, Device.TCPSett.IP.IndexOf(":"));
                        port = System.UInt16.Parse(Device.TCPSett.IP.Substring(Device.TCPSett.IP.IndexOf(":") + 1));
                    }
                    catch (System.Exception e)
                    {
                        ServiceLog.Error("Check IP or Port format" + e);
                        Protocol.Msg Rep_err = new Protocol.Msg();
                        Rep_err.hd = ErrorHead(Mes.hd);
                        Rep_err.bd.ServiceMessage = "Check device IP address format: (XXX.XXX.XXX.XXX:PORT, ";
                        SerializeAndSend(Rep_err);
                        return null;
                    }
                    // The channel is only built; callers open it before each exchange and close it
                    // afterwards.
                    Comm = new TcpIpIO(IP, port);
                }
                else if(Device.COMSett != null)
                {
                    IP = Device.COMSett.Port;
                    // Serial channels get port name, baud rate, parity, data bits and stop bits
                    // from the stored settings.
                    Comm = new CommIO(Device.COMSett.Port,Device.COMSett.BaudRate, Device.COMSett.Parity, Device.COMSett.DataBits, Device.COMSett.StopBits);
                }
                else
                {
                    ServiceLog.Error("Some error while selecting comm protocol");
                    Protocol.Msg Rep_err = new Protocol.Msg();
                    Rep_err.hd = ErrorHead(Mes.hd);
                    Rep_err.bd.ServiceMessage = "Some error while selecting comm protocol";
                    SerializeAndSend(Rep_err);
                    return null;
                }
            }
            catch (IOException exception)
            {
                Console.WriteLine(exception);
                ServiceLog.Error("Some comm error: " + exception.Message);
                Protocol.Msg Rep = new Protocol.Msg();
                Rep.hd = ErrorHead(Mes.hd);
                Rep.bd.ServiceMessage = "Some comm error: "+exception.Message;                
                SerializeAndSend(Rep);
                return null;
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
                ServiceLog.Fatal("Unsupported exception", e);
                Protocol.Msg Rep = new Protocol.Msg();
                Rep.hd = ErrorHead(Mes.hd);
                Rep.bd.ServiceMessage = "Unsuported exception: " + e.Message;
                SerializeAndSend(Rep);
                return null;
            }
            return Comm;
        }
        
        /// <summary>
        /// Sends a Msg to the client queue named in its header: a direct TCP format name built from
        /// hd.ClAddr and hd.Qname, with the Msg XML as body and the label "Reply". Replies in this
        /// service all pass through here.
        /// </summary>
        public static void SerializeAndSend(Protocol.Msg Ms)
        {
            System.Messaging.Message SendMsg = new System.Messaging.Message();
            try
            {
                // The path has the form FormatName:Direct=TCP:, then the client address, then
                // \private$\ and the queue name; a new queue object is made for every reply and
                // closed after sending.
                send_Q = new MessageQueue("FormatName:Direct=TCP:" + Ms.hd.ClAddr + @"\private$\" + Ms.hd.Qname);
                send_Q.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
            }
            catch (MessageQueueException exception)
            {
                Console.WriteLine(exception); 
                ServiceLog.Error("Error while accesing queue: "+exception);
            }
            catch (System.Exception exc)
            {
                Console.WriteLine(exc); 
             
                ServiceLog.Fatal("Unsupported exception", exc);
               
            }
   

            // The Msg XML is written straight into the body stream with the shared serializer.
            msgSerializer.Serialize(SendMsg.BodyStream, Ms);
            SendMsg.Label = "Reply";
            send_Q.Send(SendMsg);
            // Console trace of the answered message ID and the time sent.
            Console.WriteLine("Odpoved na zpravu {0} odeslana v {1}", Ms.hd.msgID, DateTime.Now.ToLongTimeString());
            send_Q.Close();
            
        }

        /// <summary>
        /// Header of an ERROR reply: a copy, so that the request keeps its own header.
        /// </summary>
        public static Protocol.MsgHead ErrorHead(Protocol.MsgHead hd)
        {
            // ClAddr and Qname are copied because SerializeAndSend builds the reply address from
            // them; msgID and Device let the client match the error to its request.
            Protocol.MsgHead err = new Protocol.MsgHead();
            err.ClAddr = hd.ClAddr;
            err.Qname = hd.Qname;
            err.SvAddr = hd.SvAddr;
            err.msgID = hd.msgID;
            err.Device = hd.Device;
            err.Req = "ERROR";
            return err;
        }

        /// <summary>
        /// Takes the link of a device when it is free. Requests are handled on their own threads, so
        /// the test and the take are one step, and two requests for one device cannot both take it.
        /// </summary>
        public static bool TakeLink(int device)
        {
            // The lock covers the test and the set together; callers free the link later by
            // writing true without it.
            lock (link_available)
            {
                // Returns false while another request holds the link; callers loop with 10 ms
                // sleeps and no limit on the wait.
                if (!link_available[device])
                {
                    return false;
                }
                link_available[device] = false;
                return true;
            }
        }

        /// <summary>
        /// One read of a structure of the given type: wait for and take the link, build a channel,
        /// open it, read, close it, free the link. Any failure sends ERROR, frees the link and
        /// returns null, and callers return without replying again.
        /// </summary>
        public static QuadetorStructure CommunicateSMP(Protocol.Msg Mes, Type typ)
        {            
            QuadetorStructure returnStructure = null;
            Protocol.AvailableDevices Device = Program.AvDevL[Mes.hd.Device - 1];
            AbstractChannel Comm;
            Protocol.Msg Rep = new Protocol.Msg();
            byte dd = Device.Identify.DeviceAddr;

            while (!TakeLink(Mes.hd.Device))
            {
                System.Threading.Thread.Sleep(10);
            }
            {
                try
                {
                    System.Console.WriteLine(typ.ToString());
                    Comm = GetComm(Mes);
                    if (Comm == null)
                    {
                        // GetComm has already replied with its own error, so a null channel gives
                        // the client two ERROR replies.
                        Rep.hd = ErrorHead(Mes.hd);
                        Rep.bd.ServiceMessage = "Communication error";
                        SerializeAndSend(Rep);
                        link_available[Mes.hd.Device] = true;
                        ServiceLog.Error("Communication error");
                        return null;
                    }
                    Comm.open();
                    // The caller casts the result to the type it asked for.
                    returnStructure = ServiceFacade.instance.getSmpData(typ,Comm,dd);                    
                    Comm.close();
                }
                catch (IOException exception)
                {
                    Console.WriteLine(exception);
                    ServiceLog.Error("Some Open/Close port error: " + exception.Message);
                    Rep.hd = ErrorHead(Mes.hd);
                    Rep.bd.ServiceMessage = "Some Open/Close port error: " + exception.Message;
                    SerializeAndSend(Rep);
                    link_available[Mes.hd.Device] = true;
                    return null;
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e);
                    ServiceLog.Fatal("Unsupported exception", e);
                    Rep.hd = ErrorHead(Mes.hd);
                    Rep.bd.ServiceMessage = "Unsupported exception: " + e.Message;
                    SerializeAndSend(Rep);
                    link_available[Mes.hd.Device] = true;
                    return null;
                }
            }
            // Freed on success; each failure path above frees the link before returning.
            link_available[Mes.hd.Device] = true;          
            return returnStructure;
        }
                
        /// <summary>
        /// Names of the serial ports on this machine; null after an IO error, which is logged.
        /// </summary>
        public static string[] AvailableCOM()
        {

            string[] PortNames;
            try
            {
                PortNames = SerialPort.GetPortNames();
            }
            catch (System.IO.IOException er)
            {
                Console.WriteLine("Error while getting list of COM ports: " + er);
                ServiceLog.Error("Error while getting list of COM ports: " + er);
                return null;
            }
            return PortNames;
        }
        
        /// <summary>
        /// Connects to the database and tests it under the name "Service". On failure it sets Req
        /// in the request's header to ERROR and returns false, but sends no reply itself.
        /// </summary>
        public static bool ConnectDB(Protocol.Msg Mes)
        {
            Protocol.MsgBody MesBody = new Protocol.MsgBody();
            if (SyletixFacade.instance.connectDbAndTest("Service") != System.Windows.Forms.DialogResult.OK)
            {                
                Console.WriteLine("DB error");                                                
                Mes.hd.Req = "ERROR";
                MesBody.ServiceMessage = "DB connection error";
                return false;
            }
            else
            {
                Console.WriteLine("DB ready");
            }
            return true;
        }
    }
}
