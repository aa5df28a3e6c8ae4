/*
 * Shows and edits an SmpInstallConfig for the device described by an SmpIdentify, as a DevExpress
 * user control. Config values flow into the controls through refreshUI and back through
 * refreshConfig, which the installConfig getter calls, so reading that property is how edits are
 * collected. The measure method and voltage combo handlers also write into the held config
 * whenever their selection changes, including changes made from code. refreshUI does nothing until
 * both identify and config are set. The device's is4f flag decides whether the third measure
 * method item and the second secondary ratio controls are available.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QUADETOR.Structures.SMP;

namespace QUADETOR.GUILib
{
    /// <summary>
    /// Built only through the three-argument constructor, since the parameterless one is private.
    /// </summary>
    public class SmpInstallConfigPanel : XtraUserControl
    {
        /// <summary>
        /// Unsupported measure method codes and unexpected combo item counts are logged here rather
        /// than thrown.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SmpInstallConfigPanel));

        //data
        private SmpInstallConfig _installConfig;
        /// <summary>
        /// Supplies DeviceType.is4f, which refreshUI and refreshConfig read through the identify
        /// property.
        /// </summary>
        private SmpIdentify _identify;
        /// <summary>
        /// Holds the last value passed to setReadOnly through the readOnly setter.
        /// </summary>
        private bool _readOnly;

        private IContainer components;
        private GroupBox grpInst4;
        private Label lblPnomUnitInf;
        private Label lblPnomInf;
        private Label lblUnomUnitInf;
        private Label lblUnomInf;
        private GroupBox grpInst2;
        private Label lblPTPnInf2;
        private Label lblPTPnInf;
        private Label lblPTPInf2;
        private ComboBox cmbMTP;
        private Label lblPTPInf;
        private Label lblPTNnDInf;
        private Label lblPTNnInf;
        private Label lblPTNDInf;
        private Label lblPTNInf;
        private GroupBox grpInst1;
        private Label lblDefFreqUnitInf;
        private ComboBox cmbDefFreq;
        private Label lblDefFreqInf;
        private ComboBox cmbMeasureMethod;
        private Label lblConTypeInf;
        private ComboBox cmbVoltCon;
        private Label lblVoltConInf;
        private ComboBox cmbMTPN;
        private NumericUpDown numPnom;
        private NumericUpDown numUnom;
        private NumericUpDown numMTN;
        private NumericUpDown numMTNN;
        private NumericUpDown numMTP;
        private NumericUpDown numMTPN;

        public SmpInstallConfig installConfig
        {
            get
            {
                // Reading the property pulls the current control values into the stored config. A
                // caller that reads it after every edit always gets what is on screen.
                refreshConfig();
                return _installConfig;
            }
            set
            {
                _installConfig = value;
                refreshUI();
            }
        }

        public SmpIdentify identify
        {
            get
            {
                refreshIdentify();
                return _identify;
            }
            set
            {
                _identify = value;
                refreshUI();
            }
        }

        public bool readOnly
        {
            get { return _readOnly; }
            set
            {
                // The controls are locked before the flag is stored, so the flag never reports
                // read-only while the controls are still editable.
                setReadOnly(value);
                _readOnly = value;
            }
        }

        /// <summary>
        /// Only builds the controls; the public constructor reaches it through this().
        /// </summary>
        private SmpInstallConfigPanel()
        {
            InitializeComponent();
        }

        public SmpInstallConfigPanel(SmpIdentify identify, SmpInstallConfig installConfig, bool readOnly)
            : this()
        {
            // identify is set first because refreshUI returns early until both identify and the
            // config are present.
            this.identify = identify;
            this.installConfig = installConfig;
            this.readOnly = readOnly;

            // The setters above have already refreshed the controls; this pass runs again once all
            // three properties are in place.
            refreshUI();
        }

        public void refreshUI()
        {
            if (_identify == null || _installConfig == null)
                return;

            // This must run before the Pnom and Unom scaling below, which reads numMTN.Value. For
            // a direct connection numMTN is not reloaded, so the scaling uses whatever it already
            // held, which is 1 on a new panel.
            updateSelectedVoltageDirect(_installConfig.isVoltageDirect);

            // Bit 15 of MTP and MTPN is a flag; the low 15 bits hold the primary value. For
            // example, 0x8064 shows 100 with the second item of cmbMTP selected.
            numMTP.Value = _installConfig.MTP & 0x7fff;
            numMTPN.Value = _installConfig.MTPN & 0x7fff;
            // Gives 0 or 1, the index into the two-item secondary combo.
            cmbMTP.SelectedIndex = (_installConfig.MTP & 0x8000) / 0x8000;
            cmbMTPN.SelectedIndex = (_installConfig.MTPN & 0x8000) / 0x8000;

            bool is4f = identify.DeviceType.is4f;
            // The device codes 2, 3 and 5 map to combo indices 0, 1 and 2, the reverse of
            // cmbMeasureMethodChange.
            switch (_installConfig.MeasureMethod)
            {
                case 2://dd
                    cmbMeasureMethod.SelectedIndex = 0;
                    break;
                case 3://dy
                    cmbMeasureMethod.SelectedIndex = 1;
                    break;
                // If the list has only two items, the previous selection stays and only an error
                // is logged.
                case 5://4f
                    if (cmbMeasureMethod.Items.Count == 3)
                        cmbMeasureMethod.SelectedIndex = 2;
                    else
                        log.Error("Unsupported measure method/device type conbination.");
                    break;
                default:
                    // An unknown code such as 7 selects index 0. If that changes the selection,
                    // the handler rewrites MeasureMethod to 2.
                    cmbMeasureMethod.SelectedIndex = 0;
                    log.Error("Unsupported measure method.");
                    break;
            }

            if (!is4f && cmbMeasureMethod.SelectedIndex == 5)
                cmbMeasureMethod.SelectedIndex = 2;

            // Any frequency other than 50 leaves the combo with no selection.
            cmbDefFreq.SelectedIndex = _installConfig.defFreq == 50 ? 0 : -1;

            // The stored nominal power is scaled by both ratio values and divided by 1000 for
            // display in kVA. For example, NomPwr 500 with MTN 100 and MTP 20 gives 1000 kVA.
            GuiHelper.setNumValue(numPnom, (decimal) _installConfig.NomPwr*numMTN.Value*numMTP.Value/1000);
            // The voltage is scaled by MTN alone. For example, NomU 100 with MTN 220 shows 22000
            // V.
            GuiHelper.setNumValue(numUnom, (decimal) _installConfig.NomU*numMTN.Value);

            // The third item is added or removed after the selection above is made, so the
            // selection logic still sees the list the designer built.
            if (!is4f && cmbMeasureMethod.Items.Count == 3)
                cmbMeasureMethod.Items.RemoveAt(2);
            else if (is4f && cmbMeasureMethod.Items.Count == 2)
                cmbMeasureMethod.Items.Add("4f");
            else if (is4f && cmbMeasureMethod.Items.Count != 3 || !is4f && cmbMeasureMethod.Items.Count != 2)
                log.Error("Unsupported selection of connection types.");

            // These repeat the enabling done in updateSelectedVoltageDirect, adding the
            // device-type condition for the second ratio.
            numMTN.Enabled = !_installConfig.isVoltageDirect;
            numMTNN.Enabled = !_installConfig.isVoltageDirect && is4f;

            // The second primary ratio and its secondary combo are editable only on 4f devices.
            numMTPN.Enabled = is4f;
            cmbMTPN.Enabled = is4f;
        }

        /// <summary>
        /// Enables the ratio controls for a connection through MTN and disables them for a direct
        /// one. A direct connection selects combo index 0 and keeps the ratio values already shown.
        /// </summary>
        private void updateSelectedVoltageDirect(bool isDirect)
        {
            numMTN.Enabled = !isDirect;
            numMTNN.Enabled = !isDirect;
            if (isDirect)
            {
                cmbVoltCon.SelectedIndex = 0;
                return;
            }

            // Setting Value throws if the stored value is outside 1..65535. MTN and MTNN are
            // ushort, so only 0 would fail.
            numMTN.Value = _installConfig.MTN;
            numMTNN.Value = _installConfig.MTNN;
            // The ratios are loaded before this line because changing the index raises
            // cmbVoltCon_SelectedIndexChanged. That handler copies numMTN.Value back into MTN and
            // calls refreshUI again.
            cmbVoltCon.SelectedIndex = 1;
        }

        public void refreshIdentify()
        {
        }

        /// <summary>
        /// Copies every control value into the held config. It needs a config to be set, because
        /// the config is used without a null check.
        /// </summary>
        public void refreshConfig()
        {
            // Index 1 is the MTN connection. Index 0, or -1 with nothing selected, counts as
            // direct.
            if (cmbVoltCon.SelectedIndex > 0)
            {
                _installConfig.MTN = (ushort) numMTN.Value;
                _installConfig.MTNN = (ushort) numMTNN.Value;
            }
            else
            {
                // 0xffff in MTN and MTNN is the stored marker for a direct voltage connection; the
                // NumericUpDown values are ignored in that case.
                _installConfig.MTN = 0xffff;
                _installConfig.MTNN = 0xffff;
            }

            _installConfig.MTP = (ushort) numMTP.Value;
            _installConfig.MTPN = (ushort) numMTPN.Value;
            // Sets bit 15 after the primary value is written. numMTP allows at most 10000, so that
            // value never reaches the flag bit.
            if (cmbMTP.SelectedIndex > 0)
                _installConfig.MTP |= 0x8000;
            if (cmbMTPN.SelectedIndex > 0)
                _installConfig.MTPN |= 0x8000;

            // The frequency is written only for index 0, so any other selection leaves defFreq
            // unchanged.
            if (cmbDefFreq.SelectedIndex == 0)
                _installConfig.defFreq = 50;

            bool is4f = identify.DeviceType.is4f;
            if (!is4f && cmbMeasureMethod.SelectedIndex == 2)
                cmbMeasureMethod.SelectedIndex = 1; //no 4f measure method spported
            // Forcing the index above already raises the selection event. This call makes sure
            // MeasureMethod matches the final index even when the index did not change.
            cmbMeasureMethodChange();

            // This is the inverse of the display scaling in refreshUI. Both ratio controls have a
            // minimum of 1, so the divisions cannot be by zero.
            _installConfig.NomPwr = (float) (numPnom.Value/numMTN.Value/numMTP.Value*1000);
            // For example, 22000 V with MTN 220 stores NomU 100.
            _installConfig.NomU = (float) (numUnom.Value/numMTN.Value);
        }

        /// <summary>
        /// Converts the combo index back to the device code and writes it straight into the held
        /// config.
        /// </summary>
        private void cmbMeasureMethodChange()
        {
            // Any index outside 0..2, such as -1 when nothing is selected, leaves MeasureMethod
            // unchanged.
            switch (cmbMeasureMethod.SelectedIndex)
            {
                case 0:
                    _installConfig.MeasureMethod = 0x02;
                    break;
                case 1:
                    _installConfig.MeasureMethod = 0x03;
                    break;
                case 2:
                    _installConfig.MeasureMethod = 0x05;
                    break;
            }
        }


        private void setReadOnly(bool readOnly)
        {
            // The third argument is passed through to the helper unchanged.
            GuiHelper.setControlsReadOnly(this.Controls, readOnly, 10);
        }

        private void cmbDispType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            refreshUI();
        }

        private void cmbVoltCon_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only MTN is updated here; MTNN keeps its previous stored value until refreshConfig
            // runs.
            if (cmbVoltCon.SelectedIndex == 0)
                _installConfig.MTN = 0xffff;
            else
                _installConfig.MTN = (ushort) numMTN.Value;

            // refreshUI then reloads the controls from the updated config, which re-enables or
            // disables the ratio controls to match.
            refreshUI();
        }

        private void cmbMeasureMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also runs when refreshUI or refreshConfig set SelectedIndex in code, so a
            // selection made from code updates MeasureMethod too.
            cmbMeasureMethodChange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // The base Dispose releases the child controls added below.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls in three group boxes. cmbMTP and cmbMTPN hold exactly two items,
        /// which the 0-or-1 flag index in refreshUI depends on. cmbDefFreq holds only 50, and
        /// cmbMeasureMethod starts with three items that refreshUI trims to fit the device type.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpInst4 = new GroupBox();
            this.lblPnomUnitInf = new Label();
            this.numPnom = new NumericUpDown();
            this.numUnom = new NumericUpDown();
            this.lblPnomInf = new Label();
            this.lblUnomUnitInf = new Label();
            this.lblUnomInf = new Label();
            this.grpInst2 = new GroupBox();
            this.numMTPN = new NumericUpDown();
            this.cmbMTPN = new ComboBox();
            this.numMTP = new NumericUpDown();
            this.numMTN = new NumericUpDown();
            this.numMTNN = new NumericUpDown();
            this.lblPTPnInf2 = new Label();
            this.lblPTPnInf = new Label();
            this.lblPTPInf2 = new Label();
            this.cmbMTP = new ComboBox();
            this.lblPTPInf = new Label();
            this.lblPTNnDInf = new Label();
            this.lblPTNnInf = new Label();
            this.lblPTNDInf = new Label();
            this.lblPTNInf = new Label();
            this.grpInst1 = new GroupBox();
            this.lblDefFreqUnitInf = new Label();
            this.cmbDefFreq = new ComboBox();
            this.lblDefFreqInf = new Label();
            this.cmbMeasureMethod = new ComboBox();
            this.lblConTypeInf = new Label();
            this.cmbVoltCon = new ComboBox();
            this.lblVoltConInf = new Label();
            this.grpInst4.SuspendLayout();
            ((ISupportInitialize) this.numPnom).BeginInit();
            ((ISupportInitialize) this.numUnom).BeginInit();
            this.grpInst2.SuspendLayout();
            ((ISupportInitialize) this.numMTPN).BeginInit();
            ((ISupportInitialize) this.numMTP).BeginInit();
            ((ISupportInitialize) this.numMTN).BeginInit();
            ((ISupportInitialize) this.numMTNN).BeginInit();
            this.grpInst1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInst4
            // 
            this.grpInst4.Controls.Add(this.lblPnomUnitInf);
            this.grpInst4.Controls.Add(this.numPnom);
            this.grpInst4.Controls.Add(this.numUnom);
            this.grpInst4.Controls.Add(this.lblPnomInf);
            this.grpInst4.Controls.Add(this.lblUnomUnitInf);
            this.grpInst4.Controls.Add(this.lblUnomInf);
            this.grpInst4.Location = new Point(316, 4);
            this.grpInst4.Name = "grpInst4";
            this.grpInst4.Size = new Size(231, 116);
            this.grpInst4.TabIndex = 21;
            this.grpInst4.TabStop = false;
            // 
            // lblPnomUnitInf
            // 
            this.lblPnomUnitInf.AutoSize = true;
            this.lblPnomUnitInf.Location = new Point(186, 55);
            this.lblPnomUnitInf.Name = "lblPnomUnitInf";
            this.lblPnomUnitInf.Size = new Size(25, 13);
            this.lblPnomUnitInf.TabIndex = 5;
            this.lblPnomUnitInf.Text = "kVA";
            // 
            // numPnom
            // 
            this.numPnom.DecimalPlaces = 2;
            this.numPnom.Increment = new decimal(new int[] {500, 0, 0, 0});
            this.numPnom.Location = new Point(63, 53);
            this.numPnom.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
            this.numPnom.Name = "numPnom";
            this.numPnom.Size = new Size(120, 21);
            this.numPnom.TabIndex = 23;
            this.numPnom.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // numUnom
            // 
            this.numUnom.Increment = new decimal(new int[] {500, 0, 0, 0});
            this.numUnom.Location = new Point(64, 23);
            this.numUnom.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
            this.numUnom.Name = "numUnom";
            this.numUnom.Size = new Size(120, 21);
            this.numUnom.TabIndex = 22;
            this.numUnom.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // lblPnomInf
            // 
            this.lblPnomInf.AutoSize = true;
            this.lblPnomInf.Location = new Point(20, 55);
            this.lblPnomInf.Name = "lblPnomInf";
            this.lblPnomInf.Size = new Size(37, 13);
            this.lblPnomInf.TabIndex = 3;
            this.lblPnomInf.Text = "Pnom:";
            // 
            // lblUnomUnitInf
            // 
            this.lblUnomUnitInf.AutoSize = true;
            this.lblUnomUnitInf.Location = new Point(186, 25);
            this.lblUnomUnitInf.Name = "lblUnomUnitInf";
            this.lblUnomUnitInf.Size = new Size(13, 13);
            this.lblUnomUnitInf.TabIndex = 2;
            this.lblUnomUnitInf.Text = "V";
            // 
            // lblUnomInf
            // 
            this.lblUnomInf.AutoSize = true;
            this.lblUnomInf.Location = new Point(20, 25);
            this.lblUnomInf.Name = "lblUnomInf";
            this.lblUnomInf.Size = new Size(38, 13);
            this.lblUnomInf.TabIndex = 0;
            this.lblUnomInf.Text = "Unom:";
            // 
            // grpInst2
            // 
            this.grpInst2.Controls.Add(this.numMTPN);
            this.grpInst2.Controls.Add(this.cmbMTPN);
            this.grpInst2.Controls.Add(this.numMTP);
            this.grpInst2.Controls.Add(this.numMTN);
            this.grpInst2.Controls.Add(this.numMTNN);
            this.grpInst2.Controls.Add(this.lblPTPnInf2);
            this.grpInst2.Controls.Add(this.lblPTPnInf);
            this.grpInst2.Controls.Add(this.lblPTPInf2);
            this.grpInst2.Controls.Add(this.cmbMTP);
            this.grpInst2.Controls.Add(this.lblPTPInf);
            this.grpInst2.Controls.Add(this.lblPTNnDInf);
            this.grpInst2.Controls.Add(this.lblPTNnInf);
            this.grpInst2.Controls.Add(this.lblPTNDInf);
            this.grpInst2.Controls.Add(this.lblPTNInf);
            this.grpInst2.Location = new Point(2, 126);
            this.grpInst2.Name = "grpInst2";
            this.grpInst2.Size = new Size(308, 141);
            this.grpInst2.TabIndex = 19;
            this.grpInst2.TabStop = false;
            // 
            // numMTPN
            // 
            this.numMTPN.Increment = new decimal(new int[] {5, 0, 0, 0});
            this.numMTPN.Location = new Point(119, 104);
            this.numMTPN.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.numMTPN.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numMTPN.Name = "numMTPN";
            this.numMTPN.Size = new Size(81, 21);
            this.numMTPN.TabIndex = 27;
            this.numMTPN.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // cmbMTPN
            // 
            this.cmbMTPN.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMTPN.FormattingEnabled = true;
            this.cmbMTPN.Items.AddRange(new object[] {"1", "5"});
            this.cmbMTPN.Location = new Point(223, 102);
            this.cmbMTPN.Name = "cmbMTPN";
            this.cmbMTPN.Size = new Size(57, 21);
            this.cmbMTPN.TabIndex = 13;
            // 
            // numMTP
            // 
            this.numMTP.Increment = new decimal(new int[] {5, 0, 0, 0});
            this.numMTP.Location = new Point(119, 80);
            this.numMTP.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.numMTP.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numMTP.Name = "numMTP";
            this.numMTP.Size = new Size(81, 21);
            this.numMTP.TabIndex = 26;
            this.numMTP.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // numMTN
            // 
            this.numMTN.Increment = new decimal(new int[] {5, 0, 0, 0});
            this.numMTN.Location = new Point(119, 26);
            this.numMTN.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.numMTN.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numMTN.Name = "numMTN";
            this.numMTN.Size = new Size(81, 21);
            this.numMTN.TabIndex = 24;
            this.numMTN.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // numMTNN
            // 
            this.numMTNN.Increment = new decimal(new int[] {5, 0, 0, 0});
            this.numMTNN.Location = new Point(119, 52);
            this.numMTNN.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.numMTNN.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numMTNN.Name = "numMTNN";
            this.numMTNN.Size = new Size(81, 21);
            this.numMTNN.TabIndex = 25;
            this.numMTNN.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // lblPTPnInf2
            // 
            this.lblPTPnInf2.AutoSize = true;
            this.lblPTPnInf2.Location = new Point(206, 106);
            this.lblPTPnInf2.Name = "lblPTPnInf2";
            this.lblPTPnInf2.Size = new Size(11, 13);
            this.lblPTPnInf2.TabIndex = 12;
            this.lblPTPnInf2.Text = "/";
            // 
            // lblPTPnInf
            // 
            this.lblPTPnInf.Location = new Point(13, 106);
            this.lblPTPnInf.Name = "lblPTPnInf";
            this.lblPTPnInf.Size = new Size(100, 13);
            this.lblPTPnInf.TabIndex = 10;
            this.lblPTPnInf.Text = "Převod PTPn:";
            this.lblPTPnInf.TextAlign = ContentAlignment.TopRight;
            // 
            // lblPTPInf2
            // 
            this.lblPTPInf2.AutoSize = true;
            this.lblPTPInf2.Location = new Point(206, 80);
            this.lblPTPInf2.Name = "lblPTPInf2";
            this.lblPTPInf2.Size = new Size(11, 13);
            this.lblPTPInf2.TabIndex = 8;
            this.lblPTPInf2.Text = "/";
            // 
            // cmbMTP
            // 
            this.cmbMTP.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMTP.FormattingEnabled = true;
            this.cmbMTP.Items.AddRange(new object[] {"1", "5"});
            this.cmbMTP.Location = new Point(223, 77);
            this.cmbMTP.Name = "cmbMTP";
            this.cmbMTP.Size = new Size(57, 21);
            this.cmbMTP.TabIndex = 9;
            // 
            // lblPTPInf
            // 
            this.lblPTPInf.Location = new Point(13, 80);
            this.lblPTPInf.Name = "lblPTPInf";
            this.lblPTPInf.Size = new Size(100, 13);
            this.lblPTPInf.TabIndex = 6;
            this.lblPTPInf.Text = "Převod PTP:";
            this.lblPTPInf.TextAlign = ContentAlignment.TopRight;
            // 
            // lblPTNnDInf
            // 
            this.lblPTNnDInf.AutoSize = true;
            this.lblPTNnDInf.Location = new Point(206, 54);
            this.lblPTNnDInf.Name = "lblPTNnDInf";
            this.lblPTNnDInf.Size = new Size(47, 13);
            this.lblPTNnDInf.TabIndex = 5;
            this.lblPTNnDInf.Text = "00 / 100";
            // 
            // lblPTNnInf
            // 
            this.lblPTNnInf.Location = new Point(13, 54);
            this.lblPTNnInf.Name = "lblPTNnInf";
            this.lblPTNnInf.Size = new Size(100, 13);
            this.lblPTNnInf.TabIndex = 3;
            this.lblPTNnInf.Text = "Převod PTNn:";
            this.lblPTNnInf.TextAlign = ContentAlignment.TopRight;
            // 
            // lblPTNDInf
            // 
            this.lblPTNDInf.AutoSize = true;
            this.lblPTNDInf.Location = new Point(206, 28);
            this.lblPTNDInf.Name = "lblPTNDInf";
            this.lblPTNDInf.Size = new Size(47, 13);
            this.lblPTNDInf.TabIndex = 2;
            this.lblPTNDInf.Text = "00 / 100";
            // 
            // lblPTNInf
            // 
            this.lblPTNInf.Location = new Point(13, 28);
            this.lblPTNInf.Name = "lblPTNInf";
            this.lblPTNInf.Size = new Size(100, 13);
            this.lblPTNInf.TabIndex = 0;
            this.lblPTNInf.Text = "Převod PTN:";
            this.lblPTNInf.TextAlign = ContentAlignment.TopRight;
            // 
            // grpInst1
            // 
            this.grpInst1.Controls.Add(this.lblDefFreqUnitInf);
            this.grpInst1.Controls.Add(this.cmbDefFreq);
            this.grpInst1.Controls.Add(this.lblDefFreqInf);
            this.grpInst1.Controls.Add(this.cmbMeasureMethod);
            this.grpInst1.Controls.Add(this.lblConTypeInf);
            this.grpInst1.Controls.Add(this.cmbVoltCon);
            this.grpInst1.Controls.Add(this.lblVoltConInf);
            this.grpInst1.Location = new Point(3, 4);
            this.grpInst1.Name = "grpInst1";
            this.grpInst1.Size = new Size(307, 116);
            this.grpInst1.TabIndex = 18;
            this.grpInst1.TabStop = false;
            // 
            // lblDefFreqUnitInf
            // 
            this.lblDefFreqUnitInf.AutoSize = true;
            this.lblDefFreqUnitInf.Location = new Point(251, 82);
            this.lblDefFreqUnitInf.Name = "lblDefFreqUnitInf";
            this.lblDefFreqUnitInf.Size = new Size(19, 13);
            this.lblDefFreqUnitInf.TabIndex = 6;
            this.lblDefFreqUnitInf.Text = "Hz";
            // 
            // cmbDefFreq
            // 
            this.cmbDefFreq.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefFreq.FormattingEnabled = true;
            this.cmbDefFreq.Items.AddRange(new object[] {"50"});
            this.cmbDefFreq.Location = new Point(158, 79);
            this.cmbDefFreq.Name = "cmbDefFreq";
            this.cmbDefFreq.Size = new Size(87, 21);
            this.cmbDefFreq.TabIndex = 5;
            // 
            // lblDefFreqInf
            // 
            this.lblDefFreqInf.Location = new Point(12, 82);
            this.lblDefFreqInf.Name = "lblDefFreqInf";
            this.lblDefFreqInf.Size = new Size(140, 13);
            this.lblDefFreqInf.TabIndex = 4;
            this.lblDefFreqInf.Text = "Výchozí frekvence:";
            this.lblDefFreqInf.TextAlign = ContentAlignment.TopRight;
            // 
            // cmbMeasureMethod
            // 
            this.cmbMeasureMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMeasureMethod.FormattingEnabled = true;
            this.cmbMeasureMethod.Items.AddRange(new object[] {"Hvězda", "Trojúhelník", "4f"});
            this.cmbMeasureMethod.Location = new Point(158, 52);
            this.cmbMeasureMethod.Name = "cmbMeasureMethod";
            this.cmbMeasureMethod.Size = new Size(121, 21);
            this.cmbMeasureMethod.TabIndex = 3;
            this.cmbMeasureMethod.SelectedIndexChanged += new EventHandler(this.cmbMeasureMethod_SelectedIndexChanged);
            // 
            // lblConTypeInf
            // 
            this.lblConTypeInf.Location = new Point(12, 55);
            this.lblConTypeInf.Name = "lblConTypeInf";
            this.lblConTypeInf.Size = new Size(140, 13);
            this.lblConTypeInf.TabIndex = 2;
            this.lblConTypeInf.Text = "Typ připojení:";
            this.lblConTypeInf.TextAlign = ContentAlignment.TopRight;
            // 
            // cmbVoltCon
            // 
            this.cmbVoltCon.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVoltCon.FormattingEnabled = true;
            this.cmbVoltCon.Items.AddRange(new object[] {"Přímo", "Přes MTN"});
            this.cmbVoltCon.Location = new Point(158, 22);
            this.cmbVoltCon.Name = "cmbVoltCon";
            this.cmbVoltCon.Size = new Size(121, 21);
            this.cmbVoltCon.TabIndex = 1;
            this.cmbVoltCon.SelectedIndexChanged += new EventHandler(this.cmbVoltCon_SelectedIndexChanged);
            // 
            // lblVoltConInf
            // 
            this.lblVoltConInf.Location = new Point(12, 25);
            this.lblVoltConInf.Name = "lblVoltConInf";
            this.lblVoltConInf.Size = new Size(140, 13);
            this.lblVoltConInf.TabIndex = 0;
            this.lblVoltConInf.Text = "Způsob připojení napětí:";
            this.lblVoltConInf.TextAlign = ContentAlignment.TopRight;
            // 
            // SmpInstallConfigPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpInst4);
            this.Controls.Add(this.grpInst2);
            this.Controls.Add(this.grpInst1);
            this.Name = "SmpInstallConfigPanel";
            this.Size = new Size(553, 276);
            this.grpInst4.ResumeLayout(false);
            this.grpInst4.PerformLayout();
            ((ISupportInitialize) this.numPnom).EndInit();
            ((ISupportInitialize) this.numUnom).EndInit();
            this.grpInst2.ResumeLayout(false);
            this.grpInst2.PerformLayout();
            ((ISupportInitialize) this.numMTPN).EndInit();
            ((ISupportInitialize) this.numMTP).EndInit();
            ((ISupportInitialize) this.numMTN).EndInit();
            ((ISupportInitialize) this.numMTNN).EndInit();
            this.grpInst1.ResumeLayout(false);
            this.grpInst1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
