using System;
using System.Collections.Generic;
using System.IO;
using System.Messaging;
using System.Xml.Serialization;
using Device;
using Protocol;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using Service;
using Xunit;

namespace Quadetor.Tests
{
    /// <summary>
    /// The service's jobs as its queue hands them on: Program.Work with a device in Program.AvDevL
    /// pointing at the meter stand-in on a free loopback port, the reply read from the client's queue.
    /// </summary>
    [Collection("MessageQueueRoot")]
    public class ServiceTests : IDisposable
    {
        const byte Addr = 5;
        readonly string root = Path.Combine(Path.GetTempPath(), "quadetor-q-" + Guid.NewGuid().ToString("N"));
        readonly Meter meter = new Meter(Addr);
        readonly MessageQueue clientQ;

        public ServiceTests()
        {
            Environment.SetEnvironmentVariable(MessageQueue.RootVariable, root);
            clientQ = MessageQueue.Create(@".\Private$\clientQ_test");
            meter.Start(0);
            SmpIdentify ident = new SmpIdentify();
            ident.DeviceAddr = Addr;
            TCPSetting tcp = new TCPSetting();
            tcp.IP = "127.0.0.1:" + meter.Port;
            // As Program.Main leaves them: every link free, no request waiting.
            for (int i = 0; i < Program.link_available.Length; i++)
            {
                Program.link_available[i] = true;
                Program.hi_priority[i] = 0;
            }
            Program.AvDevL = new List<AvailableDevices>();
            Program.AvDevL.Add(new AvailableDevices(1, ident, tcp, null));
        }

        public void Dispose()
        {
            meter.Stop();
            clientQ.Close();
            Environment.SetEnvironmentVariable(MessageQueue.RootVariable, null);
            Directory.Delete(root, true);
        }

        Msg Ask(string request, MsgBody body = null, int device = 1)
        {
            Msg mes = new Msg();
            mes.hd.ClAddr = "127.0.0.1";
            mes.hd.Qname = "clientQ_test";
            mes.hd.Req = request;
            mes.hd.Device = device;
            if (body != null)
                mes.bd = body;
            Program.Work(mes);
            return Reply();
        }

        Msg Reply()
        {
            IAsyncResult r = clientQ.BeginReceive();
            Assert.True(r.AsyncWaitHandle.WaitOne(20000), "no reply");
            return (Msg)new XmlSerializer(typeof(Msg)).Deserialize(clientQ.EndReceive(r).BodyStream);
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
        public void GetElmerTarifReturnsTheTariff()
        {
            Msg rep = Ask("GETELMERTARIF");
            Assert.Equal("GETELMERTARIF", rep.hd.Req);
            Assert.Equal("EUR", rep.bd.SmpElectricityMeterConfig.CurrencyCode);
        }

        [Fact]
        public void MissingOrUnchosenDeviceGetsAnError()
        {
            Msg rep = Ask("IDENTIFY", null, 0);
            Assert.Equal("ERROR", rep.hd.Req);
            Assert.Equal("Device not selected", rep.bd.ServiceMessage);
            rep = Ask("IDENTIFY", null, 2);
            Assert.Equal("ERROR", rep.hd.Req);
            Assert.Equal("Device not found", rep.bd.ServiceMessage);
        }
    }
}
