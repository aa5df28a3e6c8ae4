/*
 * Opens the device configuration dialogs and the config panel as real WinForms windows against a
 * meter on a local TCP port, reading and writing it through QuadetorDeviceOperations at device
 * address 7. The constructor gives each test its own meter, channel and operations object, and
 * Dispose closes the channel before stopping the meter. The tests check that the dialogs show what
 * the meter holds, reread it after a write, keep values they do not edit, and handle values their
 * lists do not offer.
 */
using System;
using System.Windows.Forms;
using Device;
using QUADETOR.Communication;
using QUADETOR.GUILib;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using Xunit;

namespace Quadetor.Tests
{
    /// <summary>
    /// Runs under a display (xvfb-run -a): the dialogs are real WinForms windows, reading and
    /// writing the meter stand-in over TCP through QuadetorDeviceOperations.
    /// </summary>
    public class GuiLibTests : IDisposable
    {
        readonly Meter meter = new Meter(7);
        readonly TcpIpIO channel;
        readonly QuadetorDeviceOperations device;

        public GuiLibTests()
        {
            // The channel is opened on meter.Port, read back after Start(0), so it connects to
            // whatever port the meter listens on.
            meter.Start(0);
            channel = new TcpIpIO("127.0.0.1", (ushort)meter.Port);
            channel.open();
            // Address 7 is the same address the meter was built with.
            device = new QuadetorDeviceOperations(channel, 7);
        }

        public void Dispose()
        {
            channel.close();
            meter.Stop();
        }

        /// <summary>Config with values in every field the panel edits.</summary>
        static SmpConfig Config(byte deviceAddr)
        {
            // Fills all 44 bytes in field order (3 + 12 + 6 + 6 + 3 + 7 + 7), so any field the
            // panel drops or changes shows up as a byte difference.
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

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole control tree; with no match, indexing [0] throws and the test
            // fails.
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ConfigurationDialogShowsAndRereadsTheDeviceConfig()
        {
            // The dialog is built from fresh reads, so the IP text and the flicker text shown come
            // from the meter's replies.
            using (FormDeviceConfiguration form = new FormDeviceConfiguration(device, device.read_Identify(), device.read_Config(), device.read_ModemInitString(), false))
            {
                form.Show();
                Assert.Equal("127.0.0.1", Find<Control>(form, "textIpAddress").Text);
                Assert.True(Find<Panel>(form, "netPanel").Visible);
                Assert.Equal("0.02:00", Find<Control>(form, "flikrPltEdit").Text);

                // The Modbus port is changed by writing straight to the meter, bypassing the
                // dialog. The reread button must then show 503 both in the numeric box and in
                // deviceObject.
                SmpConfig changed = device.read_Config();
                changed.ModBus_Port = 503;
                Assert.True(device.write_Config(changed, device.read_ModemInitString(), 0ul));
                Find<Button>(form, "btn_ReadConfigurationFromDevice").PerformClick();
                Assert.Equal(503, Find<NumericUpDown>(form, "num_ModbusPort").Value);
                Assert.Equal(503, Assert.IsType<SmpConfig>(device.deviceObject).ModBus_Port);
            }
        }

        [Fact]
        public void ConfigWriteKeepsTheModemInitStringReadFromTheMeter()
        {
            SmpModemInitString modemString = device.read_ModemInitString();
            Assert.Equal("ATZ", modemString.quadetorString);
            // The init string read from the meter goes back with the config write, and a second
            // read still gives "ATZ".
            Assert.True(device.write_Config(device.read_Config(), modemString, 0x0102030405060708ul));
            Assert.Equal("ATZ", device.read_ModemInitString().quadetorString);
        }

        [Fact]
        public void EachDialogShowsItsStructureFromTheMeter()
        {
            SmpIdentify identify = device.read_Identify();
            SmpOutputConfig outputs = device.read_OutputConfig();
            // The unit is changed before the dialog opens, so the dialog must show the object
            // passed in rather than a fresh read.
            outputs.Input.unit = 0x6B572020; // "kW  "
            // The constructor overload picks the dialog by its argument types: arc config with
            // notebook, install config, or output config.
            using (Form arc = new FormDeviceConfiguration(device, device.read_ArcConfig(), device.read_Notebook(), identify, true))
            using (Form install = new FormDeviceConfiguration(device, identify, device.read_InstallConfig(), false))
            using (Form output = new FormDeviceConfiguration(device, identify, outputs, false))
            {
                Assert.Equal("Stand-in measure", Find<TextBox>(arc, "txtRecName").Text);
                Assert.Equal(230, Find<NumericUpDown>(install, "numUnom").Value);
                Assert.Equal("kW  ", Find<Control>(output, "editQuantityUnit").Text);
            }
        }

        [Fact]
        public void DialogsShowDeviceValuesTheirListsLack()
        {
            SmpIdentify identify = device.read_Identify();
            SmpConfig config = device.read_Config();
            // Protocol 5, frequency 60 and state change 0x81 are set to values outside the
            // dialogs' lists. The asserts pin what each list then shows: index 0, no selection,
            // and index 1.
            config.Protocol = 0x05;
            SmpInstallConfig install = device.read_InstallConfig();
            install.defFreq = 60;
            SmpOutputConfig outputs = device.read_OutputConfig();
            outputs.Udalost[0][0].ZmenaStavuCfg = 0x81;
            using (Form configForm = new FormDeviceConfiguration(device, identify, config, device.read_ModemInitString(), false))
            using (Form installForm = new FormDeviceConfiguration(device, identify, install, false))
            using (Form outputForm = new FormDeviceConfiguration(device, identify, outputs, false))
            {
                Assert.Equal(0, Find<ComboBox>(configForm, "cmbProtocol").SelectedIndex);
                Assert.Equal(-1, Find<ComboBox>(installForm, "cmbDefFreq").SelectedIndex);
                Assert.Equal(1, Find<ComboBox>(outputForm, "cmbOEStateChange").SelectedIndex);
            }
        }

        [Fact]
        public void ConfigPanelWritesBackWhatItShows()
        {
            SmpConfig config = Config(7);
            byte[] before = config.toByteArray().bytes;
            using (SmpConfigPanel panel = new SmpConfigPanel(device.read_Identify(), config, new SmpModemInitString(new ByteArray(32)), false))
            {
                // Building the panel must leave every byte unchanged: the config it holds
                // serializes to exactly the bytes taken before.
                Assert.Equal(ProtocolTests.Hex(before), ProtocolTests.Hex(panel.config.toByteArray().bytes));
                // Unchecking the boxes writes through to the panel's config at once, leaving Lock
                // and AdminPassword at 0.
                Find<CheckBox>(panel, "cbLock").Checked = false;
                Find<CheckBox>(panel, "cbAdminPassword").Checked = false;
                Assert.Equal(0, panel.config.Lock);
                Assert.Equal(0, panel.config.AdminPassword);
            }
        }
    }
}
