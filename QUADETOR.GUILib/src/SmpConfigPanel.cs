/*
 * Binds one device configuration object to a settings panel in both directions. Setting config or
 * identify calls refreshUI, which decodes packed bytes, numeric IP words and encoded window
 * lengths into combo indexes, text edits and spin edits. Reading config calls refreshConfig, which
 * encodes the controls back into the same SmpConfig instance. The identify's comm type decides
 * whether the serial or network fields are visible. In the flicker group, the spin edits hold
 * interval counts and the text edits hold durations, and two conversion helpers keep them in step,
 * with the long interval clamped to 2..1008 and the offset kept below it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using QUADETOR.GUILib.Resources;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;
using log4net;

namespace QUADETOR.GUILib
{
    /// <summary>
    /// Settings panel that copies an SmpConfig into the controls (refreshUI) and writes the
    /// controls back into the same object (refreshConfig). Several bytes hold packed bit fields, so
    /// both directions must agree on the layout.
    /// </summary>
    public class SmpConfigPanel : XtraUserControl
    {
        /// <summary>
        /// One logger shared by every panel instance, used where a parse or selection error is
        /// caught and swallowed.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(SmpConfigPanel));
        /// <summary>
        /// The caller's object is edited in place: refreshConfig writes its fields directly and
        /// never replaces the reference.
        /// </summary>
        private SmpConfig _config;
        /// <summary>
        /// Only stored and returned; besides that, it only acts as one of the three values
        /// refreshUI waits for.
        /// </summary>
        private SmpModemInitString _modemInitString;
        /// <summary>
        /// Supplies DeviceType, which drives the comm label text and the choice of serial or
        /// network panel.
        /// </summary>
        private SmpIdentify _identify;
        private bool _readOnly;
        private System.ComponentModel.IContainer components;
        private GroupBox grpInst5;
        private CheckBox chkNonTransparentLine;
        private ComboBox cmbProtocol;
        private Label lblProtocol;
        private Label lblIpQuadetorPort;
        private ComboBox cmbCommSpeed;
        private Label lblCommSpeed;
        private Label lblAddress;
        private Label lblComm;
        private Label lblCommInf;
        private PictureBox pbCommIcon;
        private GroupBox grpInst3;
        private ComboBox cmbDisplayBacklight;
        private Label lblDispBackLightInf;
        private ComboBox cmbDisplayDefaultValue;
        private Label lblDefValueInf;
        private ComboBox cmbDisplayManner;
        private Label lblDisplayManner;
        private Label lblSynchronization;
        private ComboBox cmbSynchronization;
        private CheckBox cbSummerTime;
        private Label label1;
        private ComboBox cmbTimeZone;
        private GroupBox grpTimeSettings;
        private Label lblLanguage;
        private ComboBox cmbLanguage;
        private GroupBox groupBox1;
        private Label lblUIAutoErase;
        private ComboBox cmbUIAutoErase;
        private ComboBox cmbUIWindowLength;
        private Label lblWindowLength;
        private Label lblUIWindowType;
        private ComboBox cmbUIWindowType;
        private GroupBox groupBox2;
        private Label lblPQSAutoErase;
        private ComboBox cmbPQSAutoErase;
        private ComboBox cmbPQSWindowLength;
        private Label lblPQSWindowLength;
        private Label lblPQSWindowType;
        private ComboBox cmbPQSWindowType;
        private GroupBox grpPAvgMaxE;
        private ComboBox cmbPAvgWindowLength;
        private Label lblPmaxEWindowLength;
        private Label lblPmaxEWindowType;
        private ComboBox cmbPavgEWindowType;
        private GroupBox grpAdministration;
        private CheckBox cbAdminPassword;
        private CheckBox cbLock;
        private NumericUpDown numAddress;
        private NumericUpDown num_QuadetorPort;
        private TextEdit textIpAddress;
        private Label lbl_IpAddr;
        private Label lblNetMask;
        private TextEdit textIpMask;
        private GroupBox groupBox3;
        private Label label2;
        private ComboBox flikrPstComboBox;
        private TextEdit flikrPltEdit;
        private Label label4;
        private TextEdit flikrOfsetEdit;
        private Label label3;
        /// <summary>
        /// flikrPltspin and flikrOfsetspin hold counts of short (Pst) intervals; flikrPltEdit and
        /// flikrOfsetEdit show the same values as durations.
        /// </summary>
        private SpinEdit flikrPltspin;
        private SpinEdit flikrOfsetspin;
        private Label label5;
        private ComboBox cmbCifry;
        private TextEdit textIpGateway;
        private Label lbl_Gateway;
        private Label lbl_ModbusPort;
        private Label lbl_QuadetorPort;
        private Label label6;
        private NumericUpDown num_WebPort;
        private NumericUpDown num_ModbusPort;
        /// <summary>
        /// netPanel and comPanel are shown or hidden as a pair by refreshUI according to the
        /// device's comm type.
        /// </summary>
        private Panel netPanel;
        private Panel comPanel;

        public SmpConfig config
        {
            // Reading config always pulls the current control values into _config first, so the
            // returned object reflects unsaved edits. _config must already be set.
            get
            {
                refreshConfig();
                return _config;
            }

            set
            {
                _config = value;
                refreshUI();
            }
        }

        public SmpModemInitString modemInitString
        {
            get { return _modemInitString; }
            set { _modemInitString = value; }
        }

        public SmpIdentify identify
        {
            get { return _identify; }
            // Unlike modemInitString, this setter refreshes, so assigning identify last is what
            // fills the controls.
            set { _identify = value; refreshUI(); }
        }

        public bool readOnly
        {
            get { return _readOnly; }
            // Controls are switched before the flag is stored, so _readOnly still holds the old
            // value while setReadOnly runs.
            set { setReadOnly(value); _readOnly = value; }
        }

        /// <summary>
        /// Builds the controls only; the public constructor chains to it and then assigns the data.
        /// </summary>
        private SmpConfigPanel()
        {
            InitializeComponent();
            // The icon resource is loaded at 48x48 and turned into a bitmap for the PictureBox.
            pbCommIcon.Image = new Icon(UserIcons.ICO_connC, 48, 48).ToBitmap();
            flikrPstComboBox.Items.Clear();
            // The items are boxed bytes, not the designer's strings. This lets SelectedItem =
            // _config.FlickerTshort match them and lets the (byte) unboxing casts elsewhere
            // succeed.
            flikrPstComboBox.Items.AddRange(new object[] { (byte)1, (byte)5, (byte)10, (byte)15 });
            flikrPstComboBox.SelectedIndex = 0;
        }

        public SmpConfigPanel(SmpIdentify identify, SmpConfig config, SmpModemInitString modemString, bool readOnly)
            : this()
        {
            this.config = config;
            this.modemInitString = modemString;
            this.identify = identify;
            // readOnly is applied last, after refreshUI has loaded the values into the controls it
            // locks.
            this.readOnly = readOnly;
        }

        public void refreshUI()
        {
            // All three objects are needed. The constructor sets config and modemInitString first,
            // and refresh only fully runs once identify is assigned, because the modemInitString
            // setter does not refresh.
            if ((_modemInitString == null) || (_config == null) || (_identify == null))
            {
                return;
            }



            // Each flag byte is treated as checked for any nonzero value; refreshConfig writes
            // back only 0 or 1.
            cbAdminPassword.Checked = (_config.AdminPassword != 0);
            cbLock.Checked = (_config.Lock != 0);
            cbSummerTime.Checked = (_config.SummerTime != 0);

            // An empty comm type string is shown as "---" so the label is never blank.
            this.lblComm.Text = this._identify.DeviceType.CommTypeString();
            if (lblComm.Text == "") lblComm.Text = "---";

            // The low three bits select the protocol list entry. Values 5 to 7 have no entry and
            // show as the first item. Bit 0x10 is the non-transparent-line flag.
            if ((_config.Protocol & 0x07) > 0x0004)
            {
                cmbProtocol.SelectedIndex = 0;
            }
            else
            {
                this.cmbProtocol.SelectedIndex = (_config.Protocol & 0x07);
            }

            if ((_config.Protocol & 0x10) > 0)
                this.chkNonTransparentLine.Checked = true;
            else
                this.chkNonTransparentLine.Checked = false;

            // The device address is clamped into 1..254, the range of numAddress, because
            // assigning a value outside that range to a NumericUpDown throws.
            if (_config.DeviceAddr < numAddress.Minimum)
                numAddress.Value = numAddress.Minimum;
            else if (_config.DeviceAddr > numAddress.Maximum)
                numAddress.Value = numAddress.Maximum;
            else
                numAddress.Value = _config.DeviceAddr;
                
            
            this.textIpAddress.Text =
                ((_config.IPAddress & 0xFF000000) >> 24).ToString("D") + "." +
                ((_config.IPAddress & 0x00FF0000) >> 16).ToString("D") + "." +
                ((_config.IPAddress & 0x0000FF00) >> 8).ToString("D") + "." +
                ((_config.IPAddress & 0x000000FF)).ToString("D");
            textIpMask.Text =
               ((_config.NETMask & 0xFF000000) >> 24).ToString("D") + "." +
               ((_config.NETMask & 0x00FF0000) >> 16).ToString("D") + "." +
               ((_config.NETMask & 0x0000FF00) >> 8).ToString("D") + "." +
               ((_config.NETMask & 0x000000FF)).ToString("D");

            this.textIpGateway.Text = 
                ((_config.Gateway & 0xFF000000) >> 24).ToString("D") + "." +
                ((_config.Gateway & 0x00FF0000) >> 16).ToString("D") + "." +
                ((_config.Gateway & 0x0000FF00) >> 8).ToString("D") + "." +
                ((_config.Gateway & 0x000000FF)).ToString("D");

            // The baud-rate byte is used directly as an index into the seven speed entries.
            cmbCommSpeed.SelectedIndex = _config.RemoteBaudRate;
            GuiHelper.setNumValue(this.num_QuadetorPort, this._config.QUADETOR_Port);
            GuiHelper.setNumValue(this.num_ModbusPort, this._config.ModBus_Port);
            GuiHelper.setNumValue(this.num_WebPort, this._config.Web_Port);
            // DisplayManner layout: bits 0-3 are the default-value index, bits 4-5 the display
            // manner, and bits 6-7 the backlight.
            cmbDisplayDefaultValue.SelectedIndex = _config.DisplayManner & (0x0F);

            // A manner field of 1 or 3 shows as the middle entry. Only 0 and 2 map straight
            // through.
            switch ((_config.DisplayManner & (0x30)) / 16)
            {
                // Example: DisplayManner 0x23 has a manner field of (0x23 & 0x30) / 16 = 2, so
                // index 2 is selected.
                case 0: cmbDisplayManner.SelectedIndex = (_config.DisplayManner & (0x30)) / 16; break;
                case 2: cmbDisplayManner.SelectedIndex = (_config.DisplayManner & (0x30)) / 16; break;
                default: cmbDisplayManner.SelectedIndex = 1; break;
            }

            // The backlight field 01 (0x40) is list entry 0. Every other pattern shows as entry 1.
            if ((_config.DisplayManner & 0xC0) == 0x40) cmbDisplayBacklight.SelectedIndex = 0;else cmbDisplayBacklight.SelectedIndex = 1;
            // Sets the same flag as the if/else above; the result is the same.
            chkNonTransparentLine.Checked = (_config.Protocol & 0x10) / 16 > 0;
            // A language byte beyond the three entries makes SelectedIndex throw, so the list is
            // cleared instead.
            try { cmbLanguage.SelectedIndex = _config.Language; }
            catch (Exception x) { log.Error(x); cmbLanguage.SelectedIndex = -1; }
            // The window-type and auto-erase bytes are used directly as list indexes.
            this.cmbUIWindowType.SelectedIndex = (int)_config.UI_WidowType;
            // The selection is found by comparing strings with the list entries, so stored 115
            // must match an entry "15m".
            this.cmbUIWindowLength.SelectedItem = WindowLengthToString(_config.UI_WindowLength);
            this.cmbUIAutoErase.SelectedIndex = (int)_config.UI_AutoErase;
            this.cmbPQSWindowType.SelectedIndex = (int)_config.PQS_WindowType;
            this.cmbPQSWindowLength.SelectedItem = WindowLengthToString(_config.PQS_WindowLength);
            this.cmbPQSAutoErase.SelectedIndex = (int)_config.PQS_AutoErase;
            this.cmbPavgEWindowType.SelectedIndex = (int)_config.PmaxWindowType;
            // PmaxWindowLength is in seconds. Values of 60 and above are shown in whole minutes,
            // so 900 shows as "15m".
            this.cmbPAvgWindowLength.SelectedItem = _config.PmaxWindowLength >= 60 ? (_config.PmaxWindowLength / 60).ToString() + "m" : _config.PmaxWindowLength.ToString() + "s";

            // commType decides which of the serial or network panels is shown. Unknown types hide
            // both panels and the non-transparent-line box.
            switch (_identify.DeviceType.commType)
            {
                // RS485 and RS232 get the same layout: serial fields plus the non-transparent-line
                // box.
                case DeviceType.RS485:
                    showTcpIpSettings(false);
                    showCommSettings(true);
                    chkNonTransparentLine.Visible = true;
                    chkNonTransparentLine.Enabled = true;
                    break;
                case DeviceType.RS232:
                    showTcpIpSettings(false);
                    showCommSettings(true);
                    chkNonTransparentLine.Visible = true;
                    chkNonTransparentLine.Enabled = true;
                    break;
                // ETHERNET and WIFI show the IP fields and hide the non-transparent-line option.
                case DeviceType.ETHERNET:
                    showTcpIpSettings(true);
                    showCommSettings(false);
                    chkNonTransparentLine.Visible = false;
                    chkNonTransparentLine.Enabled = false;
                    break;
                case DeviceType.WIFI:
                    showTcpIpSettings(true);
                    showCommSettings(false);
                    chkNonTransparentLine.Visible = false;
                    chkNonTransparentLine.Enabled = false;
                    break;
                default:
                    showCommSettings(false);
                    showTcpIpSettings(false);
                    chkNonTransparentLine.Visible = false;
                    chkNonTransparentLine.Enabled = false;
                    break;
            }
            // 26 time zone entries (0..25) and 4 synchronisation entries (0..3). Any other value
            // clears the selection. Writing a cleared selection back stores 255.
            cmbTimeZone.SelectedIndex = _config.TimeZone <= 25 ? _config.TimeZone : -1;
            cmbSynchronization.SelectedIndex = _config.Synchronization <= 3 ? _config.Synchronization : -1;

            // This works because FlickerTshort is a byte and the constructor filled the list with
            // boxed bytes. An int value would match no item.
            flikrPstComboBox.SelectedItem = _config.FlickerTshort;
            // Tlong and the offset are counts of Tshort intervals. The text edits render them as
            // durations through PltToStr.
            this.flikrPltspin.Value = _config.FlickerTlong;
            this.flikrOfsetspin.Value = _config.FlickerOffset;

            // A DisplayResolution of 1 is list entry 0. Any other value is entry 1, and entry 1
            // writes back as 0.
            cmbCifry.SelectedIndex = _config.DisplayResolution == 1?0:1;
        }

        /// <summary>
        /// Window length encoding: values above 100 are minutes plus 100, so 115 is "15m". Lower
        /// values are seconds, so 30 is "30s".
        /// </summary>
        string WindowLengthToString(byte val)
        {
            // The split is at 100: 100 itself is "100s" and 101 is "1m".
            if (val > 100)
                return (val - 100).ToString() + "m";
            else
                return val.ToString() + "s";

        }


        /// <summary>
        /// The last character is the unit and the rest must be an integer. "15m" becomes 115. Text
        /// with no digits makes Convert throw.
        /// </summary>
        byte StrToWindowLength(string str)
        {
            // Inverse of WindowLengthToString. "30s" gives 30. Any suffix other than 'm' counts as
            // seconds.
            int val = 0;
            // An empty string makes Substring(0, -1) throw. Callers catch this and keep the old
            // value.
            val = Convert.ToInt32(str.Substring(0, str.Length - 1));
            if (str[str.Length - 1] == 'm')
            {
                val += 100;
            }
            // The result is cast to a byte, so the encoded value must be at most 255, which means
            // minutes up to 155.
            return (byte)val;
        }

        void showCommSettings(bool show)
        {
            comPanel.Visible = show;
        }

        void showTcpIpSettings(bool show)
        {
            netPanel.Visible = show;
        }

        /// <summary>
        /// Rebuilds the config fields from the controls in place. An IP, mask or gateway text with
        /// a non-numeric part makes uint.Parse throw here, and that exception is not caught, so it
        /// reaches the config getter.
        /// </summary>
        public void refreshConfig()
        {
            byte protocol = 0;
            uint ip = 0, Mask = 0, Gate = 0;

            // The protocol list has five entries, so the index fills only the low three bits.
            protocol = (byte)this.cmbProtocol.SelectedIndex;

            foreach (string s in this.textIpAddress.Text.Split(new char[] { '.' }))
            {
                ip = (ip << 8) | uint.Parse(s);
            }

            foreach (string s in this.textIpMask.Text.Split(new char[] { '.' }))
            {
                Mask = (Mask << 8) | uint.Parse(s);
            }

            foreach (string s in this.textIpGateway.Text.Split(new char[] { '.' }))
            {
                Gate = (Gate << 8) | uint.Parse(s);
            }

            _config.SummerTime = (byte)(cbSummerTime.Checked ? 1 : 0);
            _config.Lock = (byte)(cbLock.Checked ? 1 : 0);
            // The panel holds no password value: clearing the box removes the password, a ticked
            // box keeps the one the device has.
            if (!cbAdminPassword.Checked) _config.AdminPassword = 0;

            _config.Protocol = protocol;
            // numAddress is limited to 1..254, so the cast to byte keeps the value.
            this._config.DeviceAddr = (byte)this.numAddress.Value;
            this._config.RemoteBaudRate = (byte)this.cmbCommSpeed.SelectedIndex;
            // The port controls are limited to 20..65535, so the ushort casts keep the value.
            this._config.QUADETOR_Port = (ushort)this.num_QuadetorPort.Value;
            this._config.ModBus_Port = (ushort)this.num_ModbusPort.Value;
            this._config.Web_Port = (ushort)this.num_WebPort.Value;
            this._config.IPAddress = ip;
            this._config.NETMask = Mask;
            _config.Gateway = Gate;

            _config.DisplayManner = (byte)cmbDisplayManner.SelectedIndex;
            _config.DisplayManner = (byte)cmbDisplayDefaultValue.SelectedIndex;
            // The default-value index fills bits 0-3, and the manner index (0..2) times 0x10 lands
            // in bits 4-5.
            _config.DisplayManner += (byte)(cmbDisplayManner.SelectedIndex * 0x10);
            // The backlight index is stored plus one, giving 0x40 or 0x80. For example, default
            // value 3, manner 2 and backlight 1 give 3 + 0x20 + 0x80 = 0xA3.
            _config.DisplayManner += (byte)((cmbDisplayBacklight.SelectedIndex + 1) * 0x40);

            _config.TimeZone = (byte)cmbTimeZone.SelectedIndex;
            _config.Synchronization = (byte)cmbSynchronization.SelectedIndex;


            // The protocol byte was rebuilt from the list index, so only bit 0x10 is added on top
            // of the three index bits.
            if (this.chkNonTransparentLine.Checked)
                _config.Protocol |= 0x10;
            else
                _config.Protocol &= 0xEF;



            this._config.UI_WidowType = (byte)this.cmbUIWindowType.SelectedIndex;
            // The window-length combos allow free text. Text that does not parse is logged and
            // leaves the previous stored value in place.
            try

            {
                // The UI and PQS lengths use the +100 minute encoding from StrToWindowLength.
                this._config.UI_WindowLength = StrToWindowLength(this.cmbUIWindowLength.Text);
            }
            catch (Exception e)
            {
                log.Debug("Value not known.", e);
            }
            this._config.UI_AutoErase = (byte)this.cmbUIAutoErase.SelectedIndex;
            this._config.PQS_WindowType = (byte)this.cmbPQSWindowType.SelectedIndex;
            try
            {
                this._config.PQS_WindowLength = StrToWindowLength(this.cmbPQSWindowLength.Text);
            }
            catch (Exception e)
            {
                log.Debug("Value not known.", e);
            }
            this._config.PQS_AutoErase = (byte)this.cmbPQSAutoErase.SelectedIndex;
            this._config.PmaxWindowType = (byte)this.cmbPavgEWindowType.SelectedIndex;
            try
            {
                // Unlike the UI and PQS lengths, PmaxWindowLength is stored as plain seconds in a
                // ushort.
                string input = this.cmbPAvgWindowLength.Text;
                ushort val = Convert.ToUInt16(input.Substring(0, input.Length - 1));
                // An "m" suffix is multiplied back to seconds, so "15m" stores 900.
                this._config.PmaxWindowLength = input[input.Length - 1] == 'm' ? (ushort)(val * 60) : val;
            }
            catch (Exception e)
            {
                log.Debug("Value not known.", e);
            }

            // The spin values are decimals, and IsFloatValue is false on both, so the casts take
            // whole counts.
            _config.FlickerOffset = (ushort)flikrOfsetspin.Value;
            _config.FlickerTlong = (ushort)flikrPltspin.Value;
            // The unboxing cast needs a selection that is a boxed byte. The constructor selects
            // index 0, so one exists.
            _config.FlickerTshort = ((byte)flikrPstComboBox.SelectedItem);

            // A language list cleared by refreshUI has index -1, which is stored as 255.
            _config.Language = (byte)cmbLanguage.SelectedIndex;

            // The inverse of the DisplayResolution mapping in refreshUI: list entry 0 stores 1.
            _config.DisplayResolution = (byte)(cmbCifry.SelectedIndex == 0 ? 1 : 0);
        }

        /// <summary>
        /// Applies the lock state to the panel's controls through GuiHelper.
        /// </summary>
        private void setReadOnly(bool readOnly)
        {
            GuiHelper.setControlsReadOnly(this.Controls, readOnly, 10);
        }

        private void cmbProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// TimeSpan.Parse throws on text it cannot read, and flikrTextEditChange catches that. Pst
        /// is never 0, because the list holds only 1, 5, 10 and 15.
        /// </summary>
        private ushort StrToPlt(string str, byte Pst)
        {
            // Inverse of PltToStr: "0.01:00" is 60 minutes, which divided by Pst 10 gives 6. Any
            // fraction of an interval is truncated.
            double minutes = TimeSpan.Parse(str).TotalMinutes;
            return (ushort)(minutes / Pst);
        }

        private string PltToStr(ushort Plt, byte Pst)
        {
            // 10 ticks per microsecond gives 600,000,000 ticks per minute, so the span is Plt *
            // Pst minutes. For example, Plt 6 with Pst 10 is 60 minutes, which shows as "0.01:00",
            // and Plt 144 with Pst 10 is one day, which shows as "1.00:00".
            TimeSpan ts = new TimeSpan(10L * 60 * 1000 * 1000 * Plt * Pst);
            // Below one day the default format gives "hh:mm:ss", and at one day or more it gives
            // "d.hh:mm:ss".
            string ret = ts.ToString();
            // TimeSpan.ToString leaves out the day part below one day. The "0." prefix keeps the
            // text in the d.hh:mm form, and the Substring then drops the trailing ":ss".
            if (ts.TotalDays < 1)
            {
               ret = "0."+ ret;
            }
            // Cutting three characters drops ":ss", so "0.01:00:00" becomes "0.01:00".
            return ret.Substring(0, ret.Length - 3);
        }

        /// <summary>
        /// Normalizes both flicker text edits after any of the three bound controls changes. It
        /// converts each text to a count with the current Pst, clamps it, writes the text back and
        /// then copies the counts into the spins. Unreadable text is logged and leaves everything
        /// unchanged.
        /// </summary>
        private void flikrTextEditChange()
        {
            try
            {
                // Reads Pst first, because both duration texts are converted to counts with it.
                byte pst = ((byte)flikrPstComboBox.SelectedItem);
                ushort plt = StrToPlt(flikrPltEdit.Text, pst);
                // Clamp to 2..1008, the same limits as flikrPltspin's MinValue and MaxValue.
                if (plt > 1008) plt = 1008;
                if (plt < 2) plt = 2;
                // Writes back the clamped count so the text shows the value that is actually kept.
                flikrPltEdit.Text = PltToStr(plt, pst);

                ushort ofset = StrToPlt(flikrOfsetEdit.Text, pst);
                // The offset must stay below one long interval, so it wraps modulo plt. For
                // example, offset 8 with plt 6 becomes 2. plt is at least 2 here, so the modulo
                // never divides by zero.
                ofset = (ushort)(ofset % plt);
                flikrOfsetEdit.Text = PltToStr(ofset, pst);

                // The spins are assigned last, after plt and the offset have been clamped and
                // wrapped.
                flikrPltspin.Value = plt;
                flikrOfsetspin.Value = ofset;
            }
            catch (Exception e)
            {
                log.Debug("Value not known.", e);
            }
        }

        /// <summary>
        /// Shows the offset count from the spin as a duration. The local named plt holds the offset
        /// here.
        /// </summary>
        private void flikrOfsetSpinChange()
        {
            ushort plt = (ushort)flikrOfsetspin.Value;
            byte pst = ((byte)flikrPstComboBox.SelectedItem);

            flikrOfsetEdit.Text = PltToStr(plt, pst);
        }


        /// <summary>
        /// Runs when the long-interval spin changes. It re-limits the offset spin and updates the
        /// long-interval text.
        /// </summary>
        private void flikrPltSpinChange()
        {
            ushort plt = (ushort)flikrPltspin.Value;
            
            // Same rule as in flikrTextEditChange: the offset is wrapped first, then capped at plt
            // - 1, so the offset spin cannot hold a value of plt or more.
            flikrOfsetspin.Value = flikrOfsetspin.Value % plt;
            // The offset's upper bound follows plt, so plt 6 allows offsets 0..5.
            flikrOfsetspin.Properties.MaxValue = plt - 1;
            
            byte pst = ((byte)flikrPstComboBox.SelectedItem);

            flikrPltEdit.Text = PltToStr(plt, pst); ;
        }

        /// <summary>
        /// Bound in InitializeComponent to flikrPltspin.ValueChanged.
        /// </summary>
        private void flikrPltspin_ValueChanged(object sender, EventArgs e)
        {
            flikrPltSpinChange();
            return;
        }

        /// <summary>
        /// Bound to flikrOfsetspin.ValueChanged.
        /// </summary>
        private void flikrOfsetspin_ValueChanged(object sender, EventArgs e)
        {
            flikrOfsetSpinChange();
        }

        /// <summary>
        /// Shared by the EditValueChanged events of flikrPltEdit and flikrOfsetEdit and by
        /// flikrPstComboBox.SelectedIndexChanged. A new Pst therefore keeps the durations and
        /// recomputes the counts: "0.01:00" with Pst 15 becomes 4 intervals and still shows 60
        /// minutes.
        /// </summary>
        private void flikrPltEdit_EditValueChanged(object sender, EventArgs e)
        {
            flikrTextEditChange();
            return;
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base control
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Item texts come from resources, and the numeric ranges set
        /// here are those that refreshUI and refreshConfig depend on: address 1..254, ports
        /// 20..65535, flicker counts up to 1008 with a long-interval minimum of 2. cbLock has
        /// AutoCheck off, so a click does not toggle it and its state comes from refreshUI. The
        /// string items given to flikrPstComboBox here are replaced with bytes in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmpConfigPanel));
            this.comPanel = new System.Windows.Forms.Panel();
            this.cmbProtocol = new System.Windows.Forms.ComboBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.cmbCommSpeed = new System.Windows.Forms.ComboBox();
            this.lblCommSpeed = new System.Windows.Forms.Label();
            this.numAddress = new System.Windows.Forms.NumericUpDown();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.chkNonTransparentLine = new System.Windows.Forms.CheckBox();
            this.grpInst5 = new System.Windows.Forms.GroupBox();
            this.netPanel = new System.Windows.Forms.Panel();
            this.lbl_IpAddr = new System.Windows.Forms.Label();
            this.num_WebPort = new System.Windows.Forms.NumericUpDown();
            this.lbl_QuadetorPort = new System.Windows.Forms.Label();
            this.num_ModbusPort = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.lblIpQuadetorPort = new System.Windows.Forms.Label();
            this.lbl_ModbusPort = new System.Windows.Forms.Label();
            this.num_QuadetorPort = new System.Windows.Forms.NumericUpDown();
            this.lblNetMask = new System.Windows.Forms.Label();
            this.textIpGateway = new DevExpress.XtraEditors.TextEdit();
            this.textIpAddress = new DevExpress.XtraEditors.TextEdit();
            this.lbl_Gateway = new System.Windows.Forms.Label();
            this.textIpMask = new DevExpress.XtraEditors.TextEdit();
            this.lblComm = new System.Windows.Forms.Label();
            this.lblCommInf = new System.Windows.Forms.Label();
            this.pbCommIcon = new System.Windows.Forms.PictureBox();
            this.grpInst3 = new System.Windows.Forms.GroupBox();
            this.cmbCifry = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.cmbDisplayBacklight = new System.Windows.Forms.ComboBox();
            this.lblDispBackLightInf = new System.Windows.Forms.Label();
            this.cmbDisplayDefaultValue = new System.Windows.Forms.ComboBox();
            this.lblDefValueInf = new System.Windows.Forms.Label();
            this.cmbDisplayManner = new System.Windows.Forms.ComboBox();
            this.lblDisplayManner = new System.Windows.Forms.Label();
            this.lblSynchronization = new System.Windows.Forms.Label();
            this.cmbSynchronization = new System.Windows.Forms.ComboBox();
            this.cbSummerTime = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.grpTimeSettings = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblUIAutoErase = new System.Windows.Forms.Label();
            this.cmbUIAutoErase = new System.Windows.Forms.ComboBox();
            this.cmbUIWindowLength = new System.Windows.Forms.ComboBox();
            this.lblWindowLength = new System.Windows.Forms.Label();
            this.lblUIWindowType = new System.Windows.Forms.Label();
            this.cmbUIWindowType = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblPQSAutoErase = new System.Windows.Forms.Label();
            this.cmbPQSAutoErase = new System.Windows.Forms.ComboBox();
            this.cmbPQSWindowLength = new System.Windows.Forms.ComboBox();
            this.lblPQSWindowLength = new System.Windows.Forms.Label();
            this.lblPQSWindowType = new System.Windows.Forms.Label();
            this.cmbPQSWindowType = new System.Windows.Forms.ComboBox();
            this.grpPAvgMaxE = new System.Windows.Forms.GroupBox();
            this.cmbPAvgWindowLength = new System.Windows.Forms.ComboBox();
            this.lblPmaxEWindowLength = new System.Windows.Forms.Label();
            this.lblPmaxEWindowType = new System.Windows.Forms.Label();
            this.cmbPavgEWindowType = new System.Windows.Forms.ComboBox();
            this.grpAdministration = new System.Windows.Forms.GroupBox();
            this.cbAdminPassword = new System.Windows.Forms.CheckBox();
            this.cbLock = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.flikrOfsetspin = new DevExpress.XtraEditors.SpinEdit();
            this.flikrPltspin = new DevExpress.XtraEditors.SpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.flikrOfsetEdit = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.flikrPltEdit = new DevExpress.XtraEditors.TextEdit();
            this.flikrPstComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).BeginInit();
            this.grpInst5.SuspendLayout();
            this.netPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_WebPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ModbusPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_QuadetorPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIpGateway.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIpAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIpMask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCommIcon)).BeginInit();
            this.grpInst3.SuspendLayout();
            this.grpTimeSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpPAvgMaxE.SuspendLayout();
            this.grpAdministration.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flikrOfsetspin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flikrPltspin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flikrOfsetEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flikrPltEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comPanel
            // 
            this.comPanel.AccessibleDescription = null;
            this.comPanel.AccessibleName = null;
            resources.ApplyResources(this.comPanel, "comPanel");
            this.comPanel.BackgroundImage = null;
            this.comPanel.Controls.Add(this.cmbProtocol);
            this.comPanel.Controls.Add(this.lblAddress);
            this.comPanel.Controls.Add(this.cmbCommSpeed);
            this.comPanel.Controls.Add(this.lblCommSpeed);
            this.comPanel.Controls.Add(this.numAddress);
            this.comPanel.Controls.Add(this.lblProtocol);
            this.comPanel.Controls.Add(this.chkNonTransparentLine);
            this.comPanel.Font = null;
            this.comPanel.Name = "comPanel";
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.AccessibleDescription = null;
            this.cmbProtocol.AccessibleName = null;
            resources.ApplyResources(this.cmbProtocol, "cmbProtocol");
            this.cmbProtocol.BackgroundImage = null;
            this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProtocol.Font = null;
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.Items.AddRange(new object[] {
            resources.GetString("cmbProtocol.Items"),
            resources.GetString("cmbProtocol.Items1"),
            resources.GetString("cmbProtocol.Items2"),
            resources.GetString("cmbProtocol.Items3"),
            resources.GetString("cmbProtocol.Items4")});
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.SelectedIndexChanged += new System.EventHandler(this.cmbProtocol_SelectedIndexChanged);
            // 
            // lblAddress
            // 
            this.lblAddress.AccessibleDescription = null;
            this.lblAddress.AccessibleName = null;
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.Font = null;
            this.lblAddress.Name = "lblAddress";
            // 
            // cmbCommSpeed
            // 
            this.cmbCommSpeed.AccessibleDescription = null;
            this.cmbCommSpeed.AccessibleName = null;
            resources.ApplyResources(this.cmbCommSpeed, "cmbCommSpeed");
            this.cmbCommSpeed.BackgroundImage = null;
            this.cmbCommSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommSpeed.Font = null;
            this.cmbCommSpeed.FormattingEnabled = true;
            this.cmbCommSpeed.Items.AddRange(new object[] {
            resources.GetString("cmbCommSpeed.Items"),
            resources.GetString("cmbCommSpeed.Items1"),
            resources.GetString("cmbCommSpeed.Items2"),
            resources.GetString("cmbCommSpeed.Items3"),
            resources.GetString("cmbCommSpeed.Items4"),
            resources.GetString("cmbCommSpeed.Items5"),
            resources.GetString("cmbCommSpeed.Items6")});
            this.cmbCommSpeed.Name = "cmbCommSpeed";
            // 
            // lblCommSpeed
            // 
            this.lblCommSpeed.AccessibleDescription = null;
            this.lblCommSpeed.AccessibleName = null;
            resources.ApplyResources(this.lblCommSpeed, "lblCommSpeed");
            this.lblCommSpeed.Font = null;
            this.lblCommSpeed.Name = "lblCommSpeed";
            // 
            // numAddress
            // 
            this.numAddress.AccessibleDescription = null;
            this.numAddress.AccessibleName = null;
            resources.ApplyResources(this.numAddress, "numAddress");
            this.numAddress.Font = null;
            this.numAddress.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAddress.Name = "numAddress";
            this.numAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblProtocol
            // 
            this.lblProtocol.AccessibleDescription = null;
            this.lblProtocol.AccessibleName = null;
            resources.ApplyResources(this.lblProtocol, "lblProtocol");
            this.lblProtocol.Font = null;
            this.lblProtocol.Name = "lblProtocol";
            // 
            // chkNonTransparentLine
            // 
            this.chkNonTransparentLine.AccessibleDescription = null;
            this.chkNonTransparentLine.AccessibleName = null;
            resources.ApplyResources(this.chkNonTransparentLine, "chkNonTransparentLine");
            this.chkNonTransparentLine.BackgroundImage = null;
            this.chkNonTransparentLine.Font = null;
            this.chkNonTransparentLine.Name = "chkNonTransparentLine";
            this.chkNonTransparentLine.UseVisualStyleBackColor = true;
            // 
            // grpInst5
            // 
            this.grpInst5.AccessibleDescription = null;
            this.grpInst5.AccessibleName = null;
            resources.ApplyResources(this.grpInst5, "grpInst5");
            this.grpInst5.BackgroundImage = null;
            this.grpInst5.Controls.Add(this.comPanel);
            this.grpInst5.Controls.Add(this.netPanel);
            this.grpInst5.Controls.Add(this.lblComm);
            this.grpInst5.Controls.Add(this.lblCommInf);
            this.grpInst5.Controls.Add(this.pbCommIcon);
            this.grpInst5.Font = null;
            this.grpInst5.Name = "grpInst5";
            this.grpInst5.TabStop = false;
            // 
            // netPanel
            // 
            this.netPanel.AccessibleDescription = null;
            this.netPanel.AccessibleName = null;
            resources.ApplyResources(this.netPanel, "netPanel");
            this.netPanel.BackgroundImage = null;
            this.netPanel.Controls.Add(this.lbl_IpAddr);
            this.netPanel.Controls.Add(this.num_WebPort);
            this.netPanel.Controls.Add(this.lbl_QuadetorPort);
            this.netPanel.Controls.Add(this.num_ModbusPort);
            this.netPanel.Controls.Add(this.label6);
            this.netPanel.Controls.Add(this.lblIpQuadetorPort);
            this.netPanel.Controls.Add(this.lbl_ModbusPort);
            this.netPanel.Controls.Add(this.num_QuadetorPort);
            this.netPanel.Controls.Add(this.lblNetMask);
            this.netPanel.Controls.Add(this.textIpGateway);
            this.netPanel.Controls.Add(this.textIpAddress);
            this.netPanel.Controls.Add(this.lbl_Gateway);
            this.netPanel.Controls.Add(this.textIpMask);
            this.netPanel.Font = null;
            this.netPanel.Name = "netPanel";
            // 
            // lbl_IpAddr
            // 
            this.lbl_IpAddr.AccessibleDescription = null;
            this.lbl_IpAddr.AccessibleName = null;
            resources.ApplyResources(this.lbl_IpAddr, "lbl_IpAddr");
            this.lbl_IpAddr.Font = null;
            this.lbl_IpAddr.Name = "lbl_IpAddr";
            // 
            // num_WebPort
            // 
            this.num_WebPort.AccessibleDescription = null;
            this.num_WebPort.AccessibleName = null;
            resources.ApplyResources(this.num_WebPort, "num_WebPort");
            this.num_WebPort.Font = null;
            this.num_WebPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_WebPort.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.num_WebPort.Name = "num_WebPort";
            this.num_WebPort.Value = new decimal(new int[] {
            1013,
            0,
            0,
            0});
            // 
            // lbl_QuadetorPort
            // 
            this.lbl_QuadetorPort.AccessibleDescription = null;
            this.lbl_QuadetorPort.AccessibleName = null;
            resources.ApplyResources(this.lbl_QuadetorPort, "lbl_QuadetorPort");
            this.lbl_QuadetorPort.Font = null;
            this.lbl_QuadetorPort.Name = "lbl_QuadetorPort";
            // 
            // num_ModbusPort
            // 
            this.num_ModbusPort.AccessibleDescription = null;
            this.num_ModbusPort.AccessibleName = null;
            resources.ApplyResources(this.num_ModbusPort, "num_ModbusPort");
            this.num_ModbusPort.Font = null;
            this.num_ModbusPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_ModbusPort.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.num_ModbusPort.Name = "num_ModbusPort";
            this.num_ModbusPort.Value = new decimal(new int[] {
            1012,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // lblIpQuadetorPort
            // 
            this.lblIpQuadetorPort.AccessibleDescription = null;
            this.lblIpQuadetorPort.AccessibleName = null;
            resources.ApplyResources(this.lblIpQuadetorPort, "lblIpQuadetorPort");
            this.lblIpQuadetorPort.Font = null;
            this.lblIpQuadetorPort.Name = "lblIpQuadetorPort";
            // 
            // lbl_ModbusPort
            // 
            this.lbl_ModbusPort.AccessibleDescription = null;
            this.lbl_ModbusPort.AccessibleName = null;
            resources.ApplyResources(this.lbl_ModbusPort, "lbl_ModbusPort");
            this.lbl_ModbusPort.Font = null;
            this.lbl_ModbusPort.Name = "lbl_ModbusPort";
            // 
            // num_QuadetorPort
            // 
            this.num_QuadetorPort.AccessibleDescription = null;
            this.num_QuadetorPort.AccessibleName = null;
            resources.ApplyResources(this.num_QuadetorPort, "num_QuadetorPort");
            this.num_QuadetorPort.Font = null;
            this.num_QuadetorPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_QuadetorPort.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.num_QuadetorPort.Name = "num_QuadetorPort";
            this.num_QuadetorPort.Value = new decimal(new int[] {
            1011,
            0,
            0,
            0});
            // 
            // lblNetMask
            // 
            this.lblNetMask.AccessibleDescription = null;
            this.lblNetMask.AccessibleName = null;
            resources.ApplyResources(this.lblNetMask, "lblNetMask");
            this.lblNetMask.Font = null;
            this.lblNetMask.Name = "lblNetMask";
            // 
            // textIpGateway
            // 
            resources.ApplyResources(this.textIpGateway, "textIpGateway");
            this.textIpGateway.BackgroundImage = null;
            this.textIpGateway.EditValue = null;
            this.textIpGateway.Name = "textIpGateway";
            this.textIpGateway.Properties.AccessibleDescription = null;
            this.textIpGateway.Properties.AccessibleName = null;
            this.textIpGateway.Properties.AutoHeight = ((bool)(resources.GetObject("textIpGateway.Properties.AutoHeight")));
            this.textIpGateway.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textIpGateway.Properties.Mask.AutoComplete")));
            this.textIpGateway.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textIpGateway.Properties.Mask.BeepOnError")));
            this.textIpGateway.Properties.Mask.EditMask = resources.GetString("textIpGateway.Properties.Mask.EditMask");
            this.textIpGateway.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textIpGateway.Properties.Mask.IgnoreMaskBlank")));
            this.textIpGateway.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textIpGateway.Properties.Mask.MaskType")));
            this.textIpGateway.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textIpGateway.Properties.Mask.PlaceHolder")));
            this.textIpGateway.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textIpGateway.Properties.Mask.SaveLiteral")));
            this.textIpGateway.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textIpGateway.Properties.Mask.ShowPlaceHolders")));
            this.textIpGateway.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textIpGateway.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // textIpAddress
            // 
            resources.ApplyResources(this.textIpAddress, "textIpAddress");
            this.textIpAddress.BackgroundImage = null;
            this.textIpAddress.EditValue = null;
            this.textIpAddress.Name = "textIpAddress";
            this.textIpAddress.Properties.AccessibleDescription = null;
            this.textIpAddress.Properties.AccessibleName = null;
            this.textIpAddress.Properties.AutoHeight = ((bool)(resources.GetObject("textIpAddress.Properties.AutoHeight")));
            this.textIpAddress.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textIpAddress.Properties.Mask.AutoComplete")));
            this.textIpAddress.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textIpAddress.Properties.Mask.BeepOnError")));
            this.textIpAddress.Properties.Mask.EditMask = resources.GetString("textIpAddress.Properties.Mask.EditMask");
            this.textIpAddress.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textIpAddress.Properties.Mask.IgnoreMaskBlank")));
            this.textIpAddress.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textIpAddress.Properties.Mask.MaskType")));
            this.textIpAddress.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textIpAddress.Properties.Mask.PlaceHolder")));
            this.textIpAddress.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textIpAddress.Properties.Mask.SaveLiteral")));
            this.textIpAddress.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textIpAddress.Properties.Mask.ShowPlaceHolders")));
            this.textIpAddress.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textIpAddress.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // lbl_Gateway
            // 
            this.lbl_Gateway.AccessibleDescription = null;
            this.lbl_Gateway.AccessibleName = null;
            resources.ApplyResources(this.lbl_Gateway, "lbl_Gateway");
            this.lbl_Gateway.Font = null;
            this.lbl_Gateway.Name = "lbl_Gateway";
            // 
            // textIpMask
            // 
            resources.ApplyResources(this.textIpMask, "textIpMask");
            this.textIpMask.BackgroundImage = null;
            this.textIpMask.EditValue = null;
            this.textIpMask.Name = "textIpMask";
            this.textIpMask.Properties.AccessibleDescription = null;
            this.textIpMask.Properties.AccessibleName = null;
            this.textIpMask.Properties.AutoHeight = ((bool)(resources.GetObject("textIpMask.Properties.AutoHeight")));
            this.textIpMask.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textIpMask.Properties.Mask.AutoComplete")));
            this.textIpMask.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textIpMask.Properties.Mask.BeepOnError")));
            this.textIpMask.Properties.Mask.EditMask = resources.GetString("textIpMask.Properties.Mask.EditMask");
            this.textIpMask.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textIpMask.Properties.Mask.IgnoreMaskBlank")));
            this.textIpMask.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textIpMask.Properties.Mask.MaskType")));
            this.textIpMask.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textIpMask.Properties.Mask.PlaceHolder")));
            this.textIpMask.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textIpMask.Properties.Mask.SaveLiteral")));
            this.textIpMask.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textIpMask.Properties.Mask.ShowPlaceHolders")));
            this.textIpMask.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textIpMask.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // lblComm
            // 
            this.lblComm.AccessibleDescription = null;
            this.lblComm.AccessibleName = null;
            resources.ApplyResources(this.lblComm, "lblComm");
            this.lblComm.Font = null;
            this.lblComm.Name = "lblComm";
            // 
            // lblCommInf
            // 
            this.lblCommInf.AccessibleDescription = null;
            this.lblCommInf.AccessibleName = null;
            resources.ApplyResources(this.lblCommInf, "lblCommInf");
            this.lblCommInf.Font = null;
            this.lblCommInf.Name = "lblCommInf";
            // 
            // pbCommIcon
            // 
            this.pbCommIcon.AccessibleDescription = null;
            this.pbCommIcon.AccessibleName = null;
            resources.ApplyResources(this.pbCommIcon, "pbCommIcon");
            this.pbCommIcon.BackgroundImage = null;
            this.pbCommIcon.Font = null;
            this.pbCommIcon.ImageLocation = null;
            this.pbCommIcon.Name = "pbCommIcon";
            this.pbCommIcon.TabStop = false;
            // 
            // grpInst3
            // 
            this.grpInst3.AccessibleDescription = null;
            this.grpInst3.AccessibleName = null;
            resources.ApplyResources(this.grpInst3, "grpInst3");
            this.grpInst3.BackgroundImage = null;
            this.grpInst3.Controls.Add(this.cmbCifry);
            this.grpInst3.Controls.Add(this.label5);
            this.grpInst3.Controls.Add(this.lblLanguage);
            this.grpInst3.Controls.Add(this.cmbLanguage);
            this.grpInst3.Controls.Add(this.cmbDisplayBacklight);
            this.grpInst3.Controls.Add(this.lblDispBackLightInf);
            this.grpInst3.Controls.Add(this.cmbDisplayDefaultValue);
            this.grpInst3.Controls.Add(this.lblDefValueInf);
            this.grpInst3.Controls.Add(this.cmbDisplayManner);
            this.grpInst3.Controls.Add(this.lblDisplayManner);
            this.grpInst3.Font = null;
            this.grpInst3.Name = "grpInst3";
            this.grpInst3.TabStop = false;
            // 
            // cmbCifry
            // 
            this.cmbCifry.AccessibleDescription = null;
            this.cmbCifry.AccessibleName = null;
            resources.ApplyResources(this.cmbCifry, "cmbCifry");
            this.cmbCifry.BackgroundImage = null;
            this.cmbCifry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCifry.Font = null;
            this.cmbCifry.FormattingEnabled = true;
            this.cmbCifry.Items.AddRange(new object[] {
            resources.GetString("cmbCifry.Items"),
            resources.GetString("cmbCifry.Items1")});
            this.cmbCifry.Name = "cmbCifry";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AccessibleDescription = null;
            this.lblLanguage.AccessibleName = null;
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Font = null;
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.AccessibleDescription = null;
            this.cmbLanguage.AccessibleName = null;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.BackgroundImage = null;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.Font = null;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Items.AddRange(new object[] {
            resources.GetString("cmbLanguage.Items"),
            resources.GetString("cmbLanguage.Items1"),
            resources.GetString("cmbLanguage.Items2")});
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // cmbDisplayBacklight
            // 
            this.cmbDisplayBacklight.AccessibleDescription = null;
            this.cmbDisplayBacklight.AccessibleName = null;
            resources.ApplyResources(this.cmbDisplayBacklight, "cmbDisplayBacklight");
            this.cmbDisplayBacklight.BackgroundImage = null;
            this.cmbDisplayBacklight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayBacklight.Font = null;
            this.cmbDisplayBacklight.FormattingEnabled = true;
            this.cmbDisplayBacklight.Items.AddRange(new object[] {
            resources.GetString("cmbDisplayBacklight.Items"),
            resources.GetString("cmbDisplayBacklight.Items1")});
            this.cmbDisplayBacklight.Name = "cmbDisplayBacklight";
            // 
            // lblDispBackLightInf
            // 
            this.lblDispBackLightInf.AccessibleDescription = null;
            this.lblDispBackLightInf.AccessibleName = null;
            resources.ApplyResources(this.lblDispBackLightInf, "lblDispBackLightInf");
            this.lblDispBackLightInf.Font = null;
            this.lblDispBackLightInf.Name = "lblDispBackLightInf";
            // 
            // cmbDisplayDefaultValue
            // 
            this.cmbDisplayDefaultValue.AccessibleDescription = null;
            this.cmbDisplayDefaultValue.AccessibleName = null;
            resources.ApplyResources(this.cmbDisplayDefaultValue, "cmbDisplayDefaultValue");
            this.cmbDisplayDefaultValue.BackgroundImage = null;
            this.cmbDisplayDefaultValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayDefaultValue.Font = null;
            this.cmbDisplayDefaultValue.FormattingEnabled = true;
            this.cmbDisplayDefaultValue.Items.AddRange(new object[] {
            resources.GetString("cmbDisplayDefaultValue.Items"),
            resources.GetString("cmbDisplayDefaultValue.Items1"),
            resources.GetString("cmbDisplayDefaultValue.Items2"),
            resources.GetString("cmbDisplayDefaultValue.Items3"),
            resources.GetString("cmbDisplayDefaultValue.Items4"),
            resources.GetString("cmbDisplayDefaultValue.Items5"),
            resources.GetString("cmbDisplayDefaultValue.Items6"),
            resources.GetString("cmbDisplayDefaultValue.Items7"),
            resources.GetString("cmbDisplayDefaultValue.Items8"),
            resources.GetString("cmbDisplayDefaultValue.Items9"),
            resources.GetString("cmbDisplayDefaultValue.Items10"),
            resources.GetString("cmbDisplayDefaultValue.Items11"),
            resources.GetString("cmbDisplayDefaultValue.Items12"),
            resources.GetString("cmbDisplayDefaultValue.Items13"),
            resources.GetString("cmbDisplayDefaultValue.Items14"),
            resources.GetString("cmbDisplayDefaultValue.Items15"),
            resources.GetString("cmbDisplayDefaultValue.Items16")});
            this.cmbDisplayDefaultValue.Name = "cmbDisplayDefaultValue";
            // 
            // lblDefValueInf
            // 
            this.lblDefValueInf.AccessibleDescription = null;
            this.lblDefValueInf.AccessibleName = null;
            resources.ApplyResources(this.lblDefValueInf, "lblDefValueInf");
            this.lblDefValueInf.Font = null;
            this.lblDefValueInf.Name = "lblDefValueInf";
            // 
            // cmbDisplayManner
            // 
            this.cmbDisplayManner.AccessibleDescription = null;
            this.cmbDisplayManner.AccessibleName = null;
            resources.ApplyResources(this.cmbDisplayManner, "cmbDisplayManner");
            this.cmbDisplayManner.BackgroundImage = null;
            this.cmbDisplayManner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayManner.Font = null;
            this.cmbDisplayManner.FormattingEnabled = true;
            this.cmbDisplayManner.Items.AddRange(new object[] {
            resources.GetString("cmbDisplayManner.Items"),
            resources.GetString("cmbDisplayManner.Items1"),
            resources.GetString("cmbDisplayManner.Items2")});
            this.cmbDisplayManner.Name = "cmbDisplayManner";
            // 
            // lblDisplayManner
            // 
            this.lblDisplayManner.AccessibleDescription = null;
            this.lblDisplayManner.AccessibleName = null;
            resources.ApplyResources(this.lblDisplayManner, "lblDisplayManner");
            this.lblDisplayManner.Font = null;
            this.lblDisplayManner.Name = "lblDisplayManner";
            // 
            // lblSynchronization
            // 
            this.lblSynchronization.AccessibleDescription = null;
            this.lblSynchronization.AccessibleName = null;
            resources.ApplyResources(this.lblSynchronization, "lblSynchronization");
            this.lblSynchronization.Font = null;
            this.lblSynchronization.Name = "lblSynchronization";
            // 
            // cmbSynchronization
            // 
            this.cmbSynchronization.AccessibleDescription = null;
            this.cmbSynchronization.AccessibleName = null;
            resources.ApplyResources(this.cmbSynchronization, "cmbSynchronization");
            this.cmbSynchronization.BackgroundImage = null;
            this.cmbSynchronization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSynchronization.Font = null;
            this.cmbSynchronization.FormattingEnabled = true;
            this.cmbSynchronization.Items.AddRange(new object[] {
            resources.GetString("cmbSynchronization.Items"),
            resources.GetString("cmbSynchronization.Items1"),
            resources.GetString("cmbSynchronization.Items2"),
            resources.GetString("cmbSynchronization.Items3")});
            this.cmbSynchronization.Name = "cmbSynchronization";
            // 
            // cbSummerTime
            // 
            this.cbSummerTime.AccessibleDescription = null;
            this.cbSummerTime.AccessibleName = null;
            resources.ApplyResources(this.cbSummerTime, "cbSummerTime");
            this.cbSummerTime.BackgroundImage = null;
            this.cbSummerTime.Font = null;
            this.cbSummerTime.Name = "cbSummerTime";
            this.cbSummerTime.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.AccessibleDescription = null;
            this.cmbTimeZone.AccessibleName = null;
            resources.ApplyResources(this.cmbTimeZone, "cmbTimeZone");
            this.cmbTimeZone.BackgroundImage = null;
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeZone.Font = null;
            this.cmbTimeZone.FormattingEnabled = true;
            this.cmbTimeZone.Items.AddRange(new object[] {
            resources.GetString("cmbTimeZone.Items"),
            resources.GetString("cmbTimeZone.Items1"),
            resources.GetString("cmbTimeZone.Items2"),
            resources.GetString("cmbTimeZone.Items3"),
            resources.GetString("cmbTimeZone.Items4"),
            resources.GetString("cmbTimeZone.Items5"),
            resources.GetString("cmbTimeZone.Items6"),
            resources.GetString("cmbTimeZone.Items7"),
            resources.GetString("cmbTimeZone.Items8"),
            resources.GetString("cmbTimeZone.Items9"),
            resources.GetString("cmbTimeZone.Items10"),
            resources.GetString("cmbTimeZone.Items11"),
            resources.GetString("cmbTimeZone.Items12"),
            resources.GetString("cmbTimeZone.Items13"),
            resources.GetString("cmbTimeZone.Items14"),
            resources.GetString("cmbTimeZone.Items15"),
            resources.GetString("cmbTimeZone.Items16"),
            resources.GetString("cmbTimeZone.Items17"),
            resources.GetString("cmbTimeZone.Items18"),
            resources.GetString("cmbTimeZone.Items19"),
            resources.GetString("cmbTimeZone.Items20"),
            resources.GetString("cmbTimeZone.Items21"),
            resources.GetString("cmbTimeZone.Items22"),
            resources.GetString("cmbTimeZone.Items23"),
            resources.GetString("cmbTimeZone.Items24"),
            resources.GetString("cmbTimeZone.Items25")});
            this.cmbTimeZone.Name = "cmbTimeZone";
            // 
            // grpTimeSettings
            // 
            this.grpTimeSettings.AccessibleDescription = null;
            this.grpTimeSettings.AccessibleName = null;
            resources.ApplyResources(this.grpTimeSettings, "grpTimeSettings");
            this.grpTimeSettings.BackgroundImage = null;
            this.grpTimeSettings.Controls.Add(this.label1);
            this.grpTimeSettings.Controls.Add(this.lblSynchronization);
            this.grpTimeSettings.Controls.Add(this.cmbTimeZone);
            this.grpTimeSettings.Controls.Add(this.cmbSynchronization);
            this.grpTimeSettings.Controls.Add(this.cbSummerTime);
            this.grpTimeSettings.Font = null;
            this.grpTimeSettings.Name = "grpTimeSettings";
            this.grpTimeSettings.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.lblUIAutoErase);
            this.groupBox1.Controls.Add(this.cmbUIAutoErase);
            this.groupBox1.Controls.Add(this.cmbUIWindowLength);
            this.groupBox1.Controls.Add(this.lblWindowLength);
            this.groupBox1.Controls.Add(this.lblUIWindowType);
            this.groupBox1.Controls.Add(this.cmbUIWindowType);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblUIAutoErase
            // 
            this.lblUIAutoErase.AccessibleDescription = null;
            this.lblUIAutoErase.AccessibleName = null;
            resources.ApplyResources(this.lblUIAutoErase, "lblUIAutoErase");
            this.lblUIAutoErase.Font = null;
            this.lblUIAutoErase.Name = "lblUIAutoErase";
            // 
            // cmbUIAutoErase
            // 
            this.cmbUIAutoErase.AccessibleDescription = null;
            this.cmbUIAutoErase.AccessibleName = null;
            resources.ApplyResources(this.cmbUIAutoErase, "cmbUIAutoErase");
            this.cmbUIAutoErase.BackgroundImage = null;
            this.cmbUIAutoErase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUIAutoErase.Font = null;
            this.cmbUIAutoErase.FormattingEnabled = true;
            this.cmbUIAutoErase.Items.AddRange(new object[] {
            resources.GetString("cmbUIAutoErase.Items"),
            resources.GetString("cmbUIAutoErase.Items1"),
            resources.GetString("cmbUIAutoErase.Items2"),
            resources.GetString("cmbUIAutoErase.Items3"),
            resources.GetString("cmbUIAutoErase.Items4")});
            this.cmbUIAutoErase.Name = "cmbUIAutoErase";
            // 
            // cmbUIWindowLength
            // 
            this.cmbUIWindowLength.AccessibleDescription = null;
            this.cmbUIWindowLength.AccessibleName = null;
            resources.ApplyResources(this.cmbUIWindowLength, "cmbUIWindowLength");
            this.cmbUIWindowLength.BackgroundImage = null;
            this.cmbUIWindowLength.Font = null;
            this.cmbUIWindowLength.FormattingEnabled = true;
            this.cmbUIWindowLength.Items.AddRange(new object[] {
            resources.GetString("cmbUIWindowLength.Items"),
            resources.GetString("cmbUIWindowLength.Items1"),
            resources.GetString("cmbUIWindowLength.Items2"),
            resources.GetString("cmbUIWindowLength.Items3"),
            resources.GetString("cmbUIWindowLength.Items4"),
            resources.GetString("cmbUIWindowLength.Items5"),
            resources.GetString("cmbUIWindowLength.Items6"),
            resources.GetString("cmbUIWindowLength.Items7"),
            resources.GetString("cmbUIWindowLength.Items8"),
            resources.GetString("cmbUIWindowLength.Items9"),
            resources.GetString("cmbUIWindowLength.Items10"),
            resources.GetString("cmbUIWindowLength.Items11"),
            resources.GetString("cmbUIWindowLength.Items12"),
            resources.GetString("cmbUIWindowLength.Items13"),
            resources.GetString("cmbUIWindowLength.Items14"),
            resources.GetString("cmbUIWindowLength.Items15"),
            resources.GetString("cmbUIWindowLength.Items16"),
            resources.GetString("cmbUIWindowLength.Items17"),
            resources.GetString("cmbUIWindowLength.Items18"),
            resources.GetString("cmbUIWindowLength.Items19"),
            resources.GetString("cmbUIWindowLength.Items20")});
            this.cmbUIWindowLength.Name = "cmbUIWindowLength";
            // 
            // lblWindowLength
            // 
            this.lblWindowLength.AccessibleDescription = null;
            this.lblWindowLength.AccessibleName = null;
            resources.ApplyResources(this.lblWindowLength, "lblWindowLength");
            this.lblWindowLength.Font = null;
            this.lblWindowLength.Name = "lblWindowLength";
            // 
            // lblUIWindowType
            // 
            this.lblUIWindowType.AccessibleDescription = null;
            this.lblUIWindowType.AccessibleName = null;
            resources.ApplyResources(this.lblUIWindowType, "lblUIWindowType");
            this.lblUIWindowType.Font = null;
            this.lblUIWindowType.Name = "lblUIWindowType";
            // 
            // cmbUIWindowType
            // 
            this.cmbUIWindowType.AccessibleDescription = null;
            this.cmbUIWindowType.AccessibleName = null;
            resources.ApplyResources(this.cmbUIWindowType, "cmbUIWindowType");
            this.cmbUIWindowType.BackgroundImage = null;
            this.cmbUIWindowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUIWindowType.Font = null;
            this.cmbUIWindowType.FormattingEnabled = true;
            this.cmbUIWindowType.Items.AddRange(new object[] {
            resources.GetString("cmbUIWindowType.Items"),
            resources.GetString("cmbUIWindowType.Items1"),
            resources.GetString("cmbUIWindowType.Items2")});
            this.cmbUIWindowType.Name = "cmbUIWindowType";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.lblPQSAutoErase);
            this.groupBox2.Controls.Add(this.cmbPQSAutoErase);
            this.groupBox2.Controls.Add(this.cmbPQSWindowLength);
            this.groupBox2.Controls.Add(this.lblPQSWindowLength);
            this.groupBox2.Controls.Add(this.lblPQSWindowType);
            this.groupBox2.Controls.Add(this.cmbPQSWindowType);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblPQSAutoErase
            // 
            this.lblPQSAutoErase.AccessibleDescription = null;
            this.lblPQSAutoErase.AccessibleName = null;
            resources.ApplyResources(this.lblPQSAutoErase, "lblPQSAutoErase");
            this.lblPQSAutoErase.Font = null;
            this.lblPQSAutoErase.Name = "lblPQSAutoErase";
            // 
            // cmbPQSAutoErase
            // 
            this.cmbPQSAutoErase.AccessibleDescription = null;
            this.cmbPQSAutoErase.AccessibleName = null;
            resources.ApplyResources(this.cmbPQSAutoErase, "cmbPQSAutoErase");
            this.cmbPQSAutoErase.BackgroundImage = null;
            this.cmbPQSAutoErase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPQSAutoErase.Font = null;
            this.cmbPQSAutoErase.FormattingEnabled = true;
            this.cmbPQSAutoErase.Items.AddRange(new object[] {
            resources.GetString("cmbPQSAutoErase.Items"),
            resources.GetString("cmbPQSAutoErase.Items1"),
            resources.GetString("cmbPQSAutoErase.Items2"),
            resources.GetString("cmbPQSAutoErase.Items3"),
            resources.GetString("cmbPQSAutoErase.Items4")});
            this.cmbPQSAutoErase.Name = "cmbPQSAutoErase";
            // 
            // cmbPQSWindowLength
            // 
            this.cmbPQSWindowLength.AccessibleDescription = null;
            this.cmbPQSWindowLength.AccessibleName = null;
            resources.ApplyResources(this.cmbPQSWindowLength, "cmbPQSWindowLength");
            this.cmbPQSWindowLength.BackgroundImage = null;
            this.cmbPQSWindowLength.Font = null;
            this.cmbPQSWindowLength.FormattingEnabled = true;
            this.cmbPQSWindowLength.Items.AddRange(new object[] {
            resources.GetString("cmbPQSWindowLength.Items"),
            resources.GetString("cmbPQSWindowLength.Items1"),
            resources.GetString("cmbPQSWindowLength.Items2"),
            resources.GetString("cmbPQSWindowLength.Items3"),
            resources.GetString("cmbPQSWindowLength.Items4"),
            resources.GetString("cmbPQSWindowLength.Items5"),
            resources.GetString("cmbPQSWindowLength.Items6"),
            resources.GetString("cmbPQSWindowLength.Items7"),
            resources.GetString("cmbPQSWindowLength.Items8"),
            resources.GetString("cmbPQSWindowLength.Items9"),
            resources.GetString("cmbPQSWindowLength.Items10"),
            resources.GetString("cmbPQSWindowLength.Items11"),
            resources.GetString("cmbPQSWindowLength.Items12"),
            resources.GetString("cmbPQSWindowLength.Items13"),
            resources.GetString("cmbPQSWindowLength.Items14"),
            resources.GetString("cmbPQSWindowLength.Items15"),
            resources.GetString("cmbPQSWindowLength.Items16"),
            resources.GetString("cmbPQSWindowLength.Items17"),
            resources.GetString("cmbPQSWindowLength.Items18"),
            resources.GetString("cmbPQSWindowLength.Items19"),
            resources.GetString("cmbPQSWindowLength.Items20")});
            this.cmbPQSWindowLength.Name = "cmbPQSWindowLength";
            // 
            // lblPQSWindowLength
            // 
            this.lblPQSWindowLength.AccessibleDescription = null;
            this.lblPQSWindowLength.AccessibleName = null;
            resources.ApplyResources(this.lblPQSWindowLength, "lblPQSWindowLength");
            this.lblPQSWindowLength.Font = null;
            this.lblPQSWindowLength.Name = "lblPQSWindowLength";
            // 
            // lblPQSWindowType
            // 
            this.lblPQSWindowType.AccessibleDescription = null;
            this.lblPQSWindowType.AccessibleName = null;
            resources.ApplyResources(this.lblPQSWindowType, "lblPQSWindowType");
            this.lblPQSWindowType.Font = null;
            this.lblPQSWindowType.Name = "lblPQSWindowType";
            // 
            // cmbPQSWindowType
            // 
            this.cmbPQSWindowType.AccessibleDescription = null;
            this.cmbPQSWindowType.AccessibleName = null;
            resources.ApplyResources(this.cmbPQSWindowType, "cmbPQSWindowType");
            this.cmbPQSWindowType.BackgroundImage = null;
            this.cmbPQSWindowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPQSWindowType.Font = null;
            this.cmbPQSWindowType.FormattingEnabled = true;
            this.cmbPQSWindowType.Items.AddRange(new object[] {
            resources.GetString("cmbPQSWindowType.Items"),
            resources.GetString("cmbPQSWindowType.Items1"),
            resources.GetString("cmbPQSWindowType.Items2")});
            this.cmbPQSWindowType.Name = "cmbPQSWindowType";
            // 
            // grpPAvgMaxE
            // 
            this.grpPAvgMaxE.AccessibleDescription = null;
            this.grpPAvgMaxE.AccessibleName = null;
            resources.ApplyResources(this.grpPAvgMaxE, "grpPAvgMaxE");
            this.grpPAvgMaxE.BackgroundImage = null;
            this.grpPAvgMaxE.Controls.Add(this.cmbPAvgWindowLength);
            this.grpPAvgMaxE.Controls.Add(this.lblPmaxEWindowLength);
            this.grpPAvgMaxE.Controls.Add(this.lblPmaxEWindowType);
            this.grpPAvgMaxE.Controls.Add(this.cmbPavgEWindowType);
            this.grpPAvgMaxE.Font = null;
            this.grpPAvgMaxE.Name = "grpPAvgMaxE";
            this.grpPAvgMaxE.TabStop = false;
            // 
            // cmbPAvgWindowLength
            // 
            this.cmbPAvgWindowLength.AccessibleDescription = null;
            this.cmbPAvgWindowLength.AccessibleName = null;
            resources.ApplyResources(this.cmbPAvgWindowLength, "cmbPAvgWindowLength");
            this.cmbPAvgWindowLength.BackgroundImage = null;
            this.cmbPAvgWindowLength.Font = null;
            this.cmbPAvgWindowLength.FormattingEnabled = true;
            this.cmbPAvgWindowLength.Items.AddRange(new object[] {
            resources.GetString("cmbPAvgWindowLength.Items"),
            resources.GetString("cmbPAvgWindowLength.Items1"),
            resources.GetString("cmbPAvgWindowLength.Items2"),
            resources.GetString("cmbPAvgWindowLength.Items3"),
            resources.GetString("cmbPAvgWindowLength.Items4"),
            resources.GetString("cmbPAvgWindowLength.Items5"),
            resources.GetString("cmbPAvgWindowLength.Items6"),
            resources.GetString("cmbPAvgWindowLength.Items7"),
            resources.GetString("cmbPAvgWindowLength.Items8"),
            resources.GetString("cmbPAvgWindowLength.Items9"),
            resources.GetString("cmbPAvgWindowLength.Items10"),
            resources.GetString("cmbPAvgWindowLength.Items11"),
            resources.GetString("cmbPAvgWindowLength.Items12"),
            resources.GetString("cmbPAvgWindowLength.Items13"),
            resources.GetString("cmbPAvgWindowLength.Items14"),
            resources.GetString("cmbPAvgWindowLength.Items15"),
            resources.GetString("cmbPAvgWindowLength.Items16"),
            resources.GetString("cmbPAvgWindowLength.Items17"),
            resources.GetString("cmbPAvgWindowLength.Items18"),
            resources.GetString("cmbPAvgWindowLength.Items19"),
            resources.GetString("cmbPAvgWindowLength.Items20")});
            this.cmbPAvgWindowLength.Name = "cmbPAvgWindowLength";
            // 
            // lblPmaxEWindowLength
            // 
            this.lblPmaxEWindowLength.AccessibleDescription = null;
            this.lblPmaxEWindowLength.AccessibleName = null;
            resources.ApplyResources(this.lblPmaxEWindowLength, "lblPmaxEWindowLength");
            this.lblPmaxEWindowLength.Font = null;
            this.lblPmaxEWindowLength.Name = "lblPmaxEWindowLength";
            // 
            // lblPmaxEWindowType
            // 
            this.lblPmaxEWindowType.AccessibleDescription = null;
            this.lblPmaxEWindowType.AccessibleName = null;
            resources.ApplyResources(this.lblPmaxEWindowType, "lblPmaxEWindowType");
            this.lblPmaxEWindowType.Font = null;
            this.lblPmaxEWindowType.Name = "lblPmaxEWindowType";
            // 
            // cmbPavgEWindowType
            // 
            this.cmbPavgEWindowType.AccessibleDescription = null;
            this.cmbPavgEWindowType.AccessibleName = null;
            resources.ApplyResources(this.cmbPavgEWindowType, "cmbPavgEWindowType");
            this.cmbPavgEWindowType.BackgroundImage = null;
            this.cmbPavgEWindowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPavgEWindowType.Font = null;
            this.cmbPavgEWindowType.FormattingEnabled = true;
            this.cmbPavgEWindowType.Items.AddRange(new object[] {
            resources.GetString("cmbPavgEWindowType.Items"),
            resources.GetString("cmbPavgEWindowType.Items1")});
            this.cmbPavgEWindowType.Name = "cmbPavgEWindowType";
            // 
            // grpAdministration
            // 
            this.grpAdministration.AccessibleDescription = null;
            this.grpAdministration.AccessibleName = null;
            resources.ApplyResources(this.grpAdministration, "grpAdministration");
            this.grpAdministration.BackgroundImage = null;
            this.grpAdministration.Controls.Add(this.cbAdminPassword);
            this.grpAdministration.Controls.Add(this.cbLock);
            this.grpAdministration.Font = null;
            this.grpAdministration.Name = "grpAdministration";
            this.grpAdministration.TabStop = false;
            // 
            // cbAdminPassword
            // 
            this.cbAdminPassword.AccessibleDescription = null;
            this.cbAdminPassword.AccessibleName = null;
            resources.ApplyResources(this.cbAdminPassword, "cbAdminPassword");
            this.cbAdminPassword.BackgroundImage = null;
            this.cbAdminPassword.Font = null;
            this.cbAdminPassword.Name = "cbAdminPassword";
            this.cbAdminPassword.UseVisualStyleBackColor = true;
            // 
            // cbLock
            // 
            this.cbLock.AccessibleDescription = null;
            this.cbLock.AccessibleName = null;
            resources.ApplyResources(this.cbLock, "cbLock");
            this.cbLock.AutoCheck = false;
            this.cbLock.BackgroundImage = null;
            this.cbLock.Font = null;
            this.cbLock.Name = "cbLock";
            this.cbLock.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.flikrOfsetspin);
            this.groupBox3.Controls.Add(this.flikrPltspin);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.flikrOfsetEdit);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.flikrPltEdit);
            this.groupBox3.Controls.Add(this.flikrPstComboBox);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // flikrOfsetspin
            // 
            resources.ApplyResources(this.flikrOfsetspin, "flikrOfsetspin");
            this.flikrOfsetspin.BackgroundImage = null;
            this.flikrOfsetspin.Name = "flikrOfsetspin";
            this.flikrOfsetspin.Properties.AccessibleDescription = null;
            this.flikrOfsetspin.Properties.AccessibleName = null;
            this.flikrOfsetspin.Properties.AutoHeight = ((bool)(resources.GetObject("flikrOfsetspin.Properties.AutoHeight")));
            this.flikrOfsetspin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()}); ;
            this.flikrOfsetspin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.flikrOfsetspin.Properties.IsFloatValue = false;
            this.flikrOfsetspin.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("flikrOfsetspin.Properties.Mask.AutoComplete")));
            this.flikrOfsetspin.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("flikrOfsetspin.Properties.Mask.BeepOnError")));
            this.flikrOfsetspin.Properties.Mask.EditMask = resources.GetString("flikrOfsetspin.Properties.Mask.EditMask");
            this.flikrOfsetspin.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("flikrOfsetspin.Properties.Mask.IgnoreMaskBlank")));
            this.flikrOfsetspin.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("flikrOfsetspin.Properties.Mask.MaskType")));
            this.flikrOfsetspin.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("flikrOfsetspin.Properties.Mask.PlaceHolder")));
            this.flikrOfsetspin.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("flikrOfsetspin.Properties.Mask.SaveLiteral")));
            this.flikrOfsetspin.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("flikrOfsetspin.Properties.Mask.ShowPlaceHolders")));
            this.flikrOfsetspin.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("flikrOfsetspin.Properties.Mask.UseMaskAsDisplayFormat")));
            this.flikrOfsetspin.Properties.MaxValue = new decimal(new int[] {
            1008,
            0,
            0,
            0});
            this.flikrOfsetspin.ValueChanged += new System.EventHandler(this.flikrOfsetspin_ValueChanged);
            // 
            // flikrPltspin
            // 
            resources.ApplyResources(this.flikrPltspin, "flikrPltspin");
            this.flikrPltspin.BackgroundImage = null;
            this.flikrPltspin.Name = "flikrPltspin";
            this.flikrPltspin.Properties.AccessibleDescription = null;
            this.flikrPltspin.Properties.AccessibleName = null;
            this.flikrPltspin.Properties.AutoHeight = ((bool)(resources.GetObject("flikrPltspin.Properties.AutoHeight")));
            this.flikrPltspin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()}); ;
            this.flikrPltspin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.flikrPltspin.Properties.IsFloatValue = false;
            this.flikrPltspin.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("flikrPltspin.Properties.Mask.AutoComplete")));
            this.flikrPltspin.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("flikrPltspin.Properties.Mask.BeepOnError")));
            this.flikrPltspin.Properties.Mask.EditMask = resources.GetString("flikrPltspin.Properties.Mask.EditMask");
            this.flikrPltspin.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("flikrPltspin.Properties.Mask.IgnoreMaskBlank")));
            this.flikrPltspin.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("flikrPltspin.Properties.Mask.MaskType")));
            this.flikrPltspin.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("flikrPltspin.Properties.Mask.PlaceHolder")));
            this.flikrPltspin.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("flikrPltspin.Properties.Mask.SaveLiteral")));
            this.flikrPltspin.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("flikrPltspin.Properties.Mask.ShowPlaceHolders")));
            this.flikrPltspin.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("flikrPltspin.Properties.Mask.UseMaskAsDisplayFormat")));
            this.flikrPltspin.Properties.MaxValue = new decimal(new int[] {
            1008,
            0,
            0,
            0});
            this.flikrPltspin.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.flikrPltspin.ValueChanged += new System.EventHandler(this.flikrPltspin_ValueChanged);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // flikrOfsetEdit
            // 
            resources.ApplyResources(this.flikrOfsetEdit, "flikrOfsetEdit");
            this.flikrOfsetEdit.BackgroundImage = null;
            this.flikrOfsetEdit.Name = "flikrOfsetEdit";
            this.flikrOfsetEdit.Properties.AccessibleDescription = null;
            this.flikrOfsetEdit.Properties.AccessibleName = null;
            this.flikrOfsetEdit.Properties.AutoHeight = ((bool)(resources.GetObject("flikrOfsetEdit.Properties.AutoHeight")));
            this.flikrOfsetEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("flikrOfsetEdit.Properties.Mask.AutoComplete")));
            this.flikrOfsetEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("flikrOfsetEdit.Properties.Mask.BeepOnError")));
            this.flikrOfsetEdit.Properties.Mask.EditMask = resources.GetString("flikrOfsetEdit.Properties.Mask.EditMask");
            this.flikrOfsetEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("flikrOfsetEdit.Properties.Mask.IgnoreMaskBlank")));
            this.flikrOfsetEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("flikrOfsetEdit.Properties.Mask.MaskType")));
            this.flikrOfsetEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("flikrOfsetEdit.Properties.Mask.PlaceHolder")));
            this.flikrOfsetEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("flikrOfsetEdit.Properties.Mask.SaveLiteral")));
            this.flikrOfsetEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("flikrOfsetEdit.Properties.Mask.ShowPlaceHolders")));
            this.flikrOfsetEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("flikrOfsetEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.flikrOfsetEdit.EditValueChanged += new System.EventHandler(this.flikrPltEdit_EditValueChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // flikrPltEdit
            // 
            resources.ApplyResources(this.flikrPltEdit, "flikrPltEdit");
            this.flikrPltEdit.BackgroundImage = null;
            this.flikrPltEdit.Name = "flikrPltEdit";
            this.flikrPltEdit.Properties.AccessibleDescription = null;
            this.flikrPltEdit.Properties.AccessibleName = null;
            this.flikrPltEdit.Properties.AutoHeight = ((bool)(resources.GetObject("flikrPltEdit.Properties.AutoHeight")));
            this.flikrPltEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("flikrPltEdit.Properties.Mask.AutoComplete")));
            this.flikrPltEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("flikrPltEdit.Properties.Mask.BeepOnError")));
            this.flikrPltEdit.Properties.Mask.EditMask = resources.GetString("flikrPltEdit.Properties.Mask.EditMask");
            this.flikrPltEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("flikrPltEdit.Properties.Mask.IgnoreMaskBlank")));
            this.flikrPltEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("flikrPltEdit.Properties.Mask.MaskType")));
            this.flikrPltEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("flikrPltEdit.Properties.Mask.PlaceHolder")));
            this.flikrPltEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("flikrPltEdit.Properties.Mask.SaveLiteral")));
            this.flikrPltEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("flikrPltEdit.Properties.Mask.ShowPlaceHolders")));
            this.flikrPltEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("flikrPltEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.flikrPltEdit.EditValueChanged += new System.EventHandler(this.flikrPltEdit_EditValueChanged);
            // 
            // flikrPstComboBox
            // 
            this.flikrPstComboBox.AccessibleDescription = null;
            this.flikrPstComboBox.AccessibleName = null;
            resources.ApplyResources(this.flikrPstComboBox, "flikrPstComboBox");
            this.flikrPstComboBox.BackgroundImage = null;
            this.flikrPstComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flikrPstComboBox.Font = null;
            this.flikrPstComboBox.Items.AddRange(new object[] {
            resources.GetString("flikrPstComboBox.Items"),
            resources.GetString("flikrPstComboBox.Items1"),
            resources.GetString("flikrPstComboBox.Items2"),
            resources.GetString("flikrPstComboBox.Items3")});
            this.flikrPstComboBox.Name = "flikrPstComboBox";
            this.flikrPstComboBox.SelectedIndexChanged += new System.EventHandler(this.flikrPltEdit_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // SmpConfigPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpAdministration);
            this.Controls.Add(this.grpPAvgMaxE);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpTimeSettings);
            this.Controls.Add(this.grpInst5);
            this.Controls.Add(this.grpInst3);
            this.Name = "SmpConfigPanel";
            this.comPanel.ResumeLayout(false);
            this.comPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).EndInit();
            this.grpInst5.ResumeLayout(false);
            this.grpInst5.PerformLayout();
            this.netPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_WebPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ModbusPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_QuadetorPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIpGateway.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIpAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIpMask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCommIcon)).EndInit();
            this.grpInst3.ResumeLayout(false);
            this.grpInst3.PerformLayout();
            this.grpTimeSettings.ResumeLayout(false);
            this.grpTimeSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpPAvgMaxE.ResumeLayout(false);
            this.grpPAvgMaxE.PerformLayout();
            this.grpAdministration.ResumeLayout(false);
            this.grpAdministration.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flikrOfsetspin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flikrPltspin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flikrOfsetEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flikrPltEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
