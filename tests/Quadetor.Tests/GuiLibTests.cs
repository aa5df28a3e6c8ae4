using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QUADETOR.Communication;
using QUADETOR.GUILib;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using Xunit;

namespace Quadetor.Tests
{
    /// <summary>Runs under a display (xvfb-run -a): the dialogs are real WinForms windows.</summary>
    public class GuiLibTests
    {
        /// <summary>A meter on a channel: answers each request type with its body, or with the status byte.</summary>
        class FakeMeter : AbstractChannel
        {
            public Dictionary<byte, byte[]> bodies = new Dictionary<byte, byte[]>();
            public byte status;
            public List<byte[]> requests = new List<byte[]>();

            public override List<MessageQuadetorLong> communicate(MessageQuadetorLong request)
            {
                requests.Add(request.bytes);
                byte[] body;
                if (!bodies.TryGetValue(request.messageType, out body)) body = new byte[] { status };
                return new List<MessageQuadetorLong> { ProtocolTests.Frame(request.deviceAddress, request.messageType, body) };
            }
            public override List<MessageQuadetorShort> communicate(MessageQuadetorShort request) { return null; }
            public override List<MessageRaw> communicate(MessageRaw request, int sleep) { return null; }
            public override void close() { }
            public override void open() { }
            public override bool isOpen { get { return true; } }
        }

        /// <summary>Config with values in every field the panel edits (Lock and AdminPassword it only shows).</summary>
        static SmpConfig Config(byte deviceAddr)
        {
            ByteArray b = new ByteArray(44);
            b.append_u8(deviceAddr); b.append_u8(3); b.append_u8(0x12);
            b.append_u32_BE(0xC0A80132); b.append_u32_BE(0xFFFFFF00); b.append_u32_BE(0xC0A80101);
            b.append_u16_BE(1011); b.append_u16_BE(502); b.append_u16_BE(8080);
            b.append_u8(0xA3); b.append_u8(1); b.append_u8(2); b.append_u8(1); b.append_u16_BE(1234);
            b.append_u8(13); b.append_u8(1); b.append_u8(2);
            b.append_u8(1); b.append_u8(2); b.append_u8(1); b.append_u8(110); b.append_u8(3); b.append_u16_BE(900);
            b.append_u8(4); b.append_u8(1); b.append_u8(10); b.append_u16_BE(12); b.append_u16_BE(5);
            return new SmpConfig(b);
        }

        static FakeMeter Meter()
        {
            FakeMeter meter = new FakeMeter();
            // identify: an SMP with Ethernet (comm type 0x0300), address 1
            meter.bodies[0x01] = new byte[] { 0, 9, 0x43, 0x00, 0, 1, 1, 2, 0, 3, 0, 4, 1, 0 };
            meter.bodies[0x4E] = Config(7).toByteArray().bytes;
            meter.bodies[0x28] = new byte[32];
            meter.bodies[0x14] = new byte[203];
            meter.bodies[0x1F] = new byte[64];
            meter.bodies[0x30] = new byte[314];
            // install config: voltage ratios 100/100, current ratios 5/5, 50 Hz, 4-wire, 230 V, 1000 W
            meter.bodies[0x26] = new byte[] { 0, 100, 0, 100, 0, 5, 0, 5, 0, 50, 5, 0x43, 0x66, 0, 0, 0x44, 0x7A, 0, 0, 0, 0, 0, 0, 0 };
            meter.bodies[0x52] = new byte[310];
            return meter;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ConfigurationDialogShowsAndRereadsTheDeviceConfig()
        {
            FakeMeter meter = Meter();
            QuadetorDeviceOperations device = new QuadetorDeviceOperations(meter, 1);
            using (FormDeviceConfiguration form = new FormDeviceConfiguration(device, device.read_Identify(), device.read_Config(), device.read_ModemInitString(), false))
            {
                form.Show();
                Assert.Equal(7, Find<NumericUpDown>(form, "numAddress").Value);
                Assert.Equal("192.168.1.50", Find<TextEdit>(form, "textIpAddress").Text);
                Assert.True(Find<Panel>(form, "netPanel").Visible);
                Assert.Equal("0.02:00", Find<TextEdit>(form, "flikrPltEdit").Text);

                meter.bodies[0x4E] = Config(9).toByteArray().bytes;
                Find<Button>(form, "btn_ReadConfigurationFromDevice").PerformClick();
                Assert.Equal(9, Find<NumericUpDown>(form, "numAddress").Value);
                Assert.Equal(9, Assert.IsType<SmpConfig>(device.deviceObject).DeviceAddr);
            }
        }

        [Fact]
        public void EveryConfigurationDialogOpens()
        {
            QuadetorDeviceOperations device = new QuadetorDeviceOperations(Meter(), 1);
            SmpIdentify identify = device.read_Identify();
            Form[] forms = {
                new FormDeviceConfiguration(device, device.read_ArcConfig(), device.read_Notebook(), identify, true),
                new FormDeviceConfiguration(device, identify, device.read_InstallConfig(), false),
                new FormDeviceConfiguration(device, identify, device.read_OutputConfig(), false),
                new FormDeviceConfiguration(device, device.read_PQSettings(), false) };
            foreach (Form form in forms)
            {
                form.Show();
                Assert.Equal(2, form.Controls.Count);
                form.Dispose();
            }
        }

        [Fact]
        public void ConfigPanelWritesBackWhatItShows()
        {
            SmpConfig config = Config(7);
            byte[] before = config.toByteArray().bytes;
            SmpIdentify identify = new SmpIdentify(new ByteArray(Meter().bodies[0x01]));
            using (SmpConfigPanel panel = new SmpConfigPanel(identify, config, new SmpModemInitString(new ByteArray(32)), false))
            {
                Assert.Equal(ProtocolTests.Hex(before), ProtocolTests.Hex(panel.config.toByteArray().bytes));
            }
        }

        [Fact]
        public void WriteSendsPinAndBodyAndNeedsStatusZero()
        {
            FakeMeter meter = new FakeMeter();
            QuadetorDeviceOperations device = new QuadetorDeviceOperations(meter, 5);
            SmpModemInitString modemString = new SmpModemInitString(new ByteArray(32));
            byte[] config = Config(7).toByteArray().bytes;
            Assert.True(device.write_Config(Config(7), modemString, 0x0102030405060708ul));
            byte[] body = new byte[8 + 44];
            new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }.CopyTo(body, 0);
            config.CopyTo(body, 8);
            Assert.Equal(ProtocolTests.Hex(ProtocolTests.Frame(5, 0x4F, body).bytes), ProtocolTests.Hex(meter.requests[0]));
            Assert.Equal(0x29, meter.requests[1][3]);

            meter.status = 1;
            Assert.False(device.write_Config(Config(7), modemString, 0ul));
        }
    }
}
