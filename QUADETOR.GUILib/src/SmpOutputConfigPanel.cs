/*
 * Edits one SmpOutputConfig through a single shared set of controls: panOControls holds the
 * settings of one output and panEvent holds one of its four events, and both panels are moved onto
 * whichever tab is shown. When a tab is left, the Deselected handlers pack the control values into
 * bit fields of Vystup, PulseOut, rkWh, VzorecUdalosti and Udalost at that tab's index. When a tab
 * is shown, the Selected handlers unpack the fields at the new index back into the controls. The
 * outputConfig getter flushes the controls, including the analog input scaling and text fields,
 * into the object before returning it, and the setter loads them. Both _identify and _outputConfig
 * must be set for any loading to happen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADETOR.Structures.SMP;
using log4net;

namespace QUADETOR.GUILib
{
    /// <summary>
    /// u vstupní konfigurace v EMOS se nepoužívá číslo vstupu. Používá se pouze jeden vstup
    /// u vstupní konfigurace v EMOS se nepoužívá číslo výstupu. Používá se pouze jeden výstup
    /// </summary>
    public partial class SmpOutputConfigPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shared by every instance; it logs values that fail to load into the limit fields and
        /// selections that do not come from a combo box.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(SmpOutputConfigPanel));


        /// <summary>
        /// Holds the only copy of the edited data; the controls show one output and one event of it
        /// at a time.
        /// </summary>
        private QUADETOR.Structures.SMP.SmpOutputConfig _outputConfig = null;
        public SmpOutputConfig outputConfig
        {
            // Reading has side effects: the controls are first written back into _outputConfig, so
            // the returned object matches the screen. It must not be read before a config has been
            // set.
            get
            {
                refreshInputConfig();
                refreshOutputConfig();
                return _outputConfig;
            }
            set
            {
                // The output controls are loaded first, then the 4 mA / 20 mA and quantity fields;
                // refreshUI returns without changes while _identify is still null.
                _outputConfig = value;

                this.refreshUI();

                this.refreshUiInputConfig();
            }
        }

        /// <summary>
        /// Must be set before a config is loaded: the tab handlers return early without it, and
        /// refreshPocetList reads its DeviceType.
        /// </summary>
        private SmpIdentify _identify = null;
        public SmpIdentify identify
        {
            get { return _identify; }
            set { _identify = value; }
        }
        /// <summary>
        /// Runs only through this() so the designer layout is built before the public constructor
        /// touches tabs.
        /// </summary>
        private SmpOutputConfigPanel()
        {
            InitializeComponent();
        }

        public SmpOutputConfigPanel(SmpIdentify ident, SmpOutputConfig outputConfig, bool readOnly)
            : this()
        {
            // The order matters: identity comes before the outputConfig assignment, because that
            // assignment loads the controls and needs _identify and the final tab set.
            this.readOnly = readOnly;
            _identify = ident;

            refreshTabsByIdentity(ident);

            this.outputConfig = outputConfig;
        }

        /// <summary>
        /// The tab position doubles as the output index into Vystup, rkWh and Udalost. The relay
        /// tabs are removed or appended after the two LED tabs, so indices 2 and 3 stay tied to
        /// them. For NONE, only indices 0 and 1 remain reachable.
        /// </summary>
        private void refreshTabsByIdentity(SmpIdentify ident)
        {
            switch (ident.DeviceType.OutputOption)
            {
                case SmpDeviceType.E_OUTPUT_OPTION.RELAY_IMP:
                    tabORelay1.Text = "Impulse 1";
                    tabORelay2.Text = "Impulse 2";
                    addMissingRelayImpulseTabs();
                    break;
                case SmpDeviceType.E_OUTPUT_OPTION.REL_OUT_IMP_OUT:
                    tabORelay1.Text = "Relay 1";
                    tabORelay2.Text = "Impulse 1";
                    addMissingRelayImpulseTabs();
                    break;
                case SmpDeviceType.E_OUTPUT_OPTION.RELAY_RELAY:
                    tabORelay1.Text = "Relay 1";
                    tabORelay2.Text = "Relay 2";
                    addMissingRelayImpulseTabs();
                    break;
                case SmpDeviceType.E_OUTPUT_OPTION.NONE:
                    tabOutputs.TabPages.Remove(tabORelay1);
                    tabOutputs.TabPages.Remove(tabORelay2);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends only what is missing, so calling it when both tabs are present changes nothing.
        /// </summary>
        private void addMissingRelayImpulseTabs()
        {
            if (!tabOutputs.TabPages.Contains(tabORelay1))
            {
                tabOutputs.TabPages.Add(tabORelay1);
            }
            if (!tabOutputs.TabPages.Contains(tabORelay2))
            {
                tabOutputs.TabPages.Add(tabORelay2);
            }
        }

        private void setReadOnly(bool readOnly)
        {
            GuiHelper.setControlsReadOnly(this.Controls, readOnly, 10);
        }

        private bool _readOnly = false;
        public bool readOnly
        {
            get { return _readOnly; }
            // The new state is pushed to the controls before the field records it.
            set
            {
                setReadOnly(value);
                _readOnly = value;
            }
        }

        /// <summary>
        /// Fakes a selection of the current output tab, so the controls load from _outputConfig
        /// without the user switching tabs.
        /// </summary>
        public void refreshUI()
        {
            TabControlAction action = TabControlAction.Selecting;
            TabControlEventArgs evnt = new TabControlEventArgs(tabOutputs.TabPages[tabOutputs.SelectedIndex], tabOutputs.SelectedIndex, action);
            tabOutputs_Selected(tabOutputs, evnt);
        }


        /// <summary>
        /// Runs the deselect handler on the current tab, so pending edits of the shown output and
        /// event are written into _outputConfig. It is called with a null sender.
        /// </summary>
        public void refreshOutputConfig()
        {
            TabControlAction action = TabControlAction.Selecting;
            TabControlEventArgs evnt = new TabControlEventArgs(tabOutputs.TabPages[tabOutputs.SelectedIndex], tabOutputs.SelectedIndex, action);
            tabOutputs_Deselected(null, evnt);
        }



        #region Copy/paste from EMOS


        /// <summary>
        /// Maps a cmbOPTsa index to the stored slope time, which is five times the listed seconds.
        /// For example, index 6 ("1 min") gives 60 × 5 = 300. The last entry, "Nikdy", returns
        /// UInt32.MaxValue unchanged. An index outside 0..20, such as -1 with no selection, throws
        /// IndexOutOfRangeException.
        /// </summary>
        private UInt32 get_iTsa_value(int ci_data_index)
        {
            UInt32[] cp_a_data_items = {1,
				                        2,
				                        5,
				                        10,
				                        20,
				                        30,
				                        60,
				                        120,
				                        300,
				                        600,
				                        1200,
				                        1800,
				                        3600,
				                        7200,
				                        14400,
				                        28800,
				                        86400,
				                        172800,
				                        259200,
				                        604800,
				                        UInt32.MaxValue};

            // The sentinel is checked first, so it is never multiplied by five.
            if (cp_a_data_items[ci_data_index] != UInt32.MaxValue)
            {
                return (5 * cp_a_data_items[ci_data_index]);
            }
            else
            {
                return UInt32.MaxValue;
            }
        }

        /// <summary>
        /// Inverse of get_iTsa_value: it searches for the entry whose fivefold value equals the
        /// stored one. For example, 300 stops the loop at i = 6.
        /// </summary>
        private int get_iTsa_index(UInt32 cui_iTsa_value)
        {
            UInt32[] cp_a_data_items ={1,
				                        2,
				                        5,
				                        10,
				                        20,
				                        30,
				                        60,
				                        120,
				                        300,
				                        600,
				                        1200,
				                        1800,
				                        3600,
				                        7200,
				                        14400,
				                        28800,
				                        86400,
				                        172800,
				                        259200,
				                        604800,
				                        UInt32.MaxValue};
            int i;

            for (i = 0; i < 21; i++)
            {
                if (cui_iTsa_value == (5 * cp_a_data_items[i]))
                    break;
            }

            // A value that matches no entry leaves the loop at 21 and is shown as the last item,
            // "Nikdy".
            if (i >= 21)
                i = 20;

            return i;
        }


        /// <summary>
        /// Called after the control value or the event changes. It updates which phase choice is
        /// allowed, the unit labels, and the numeric ranges.
        /// </summary>
        private void refreshPocetList()
        {

            bool three_phase = identify.DeviceType.is4f;

            // Indices 7, 11 and 12 are 3PMaxTot(E), f and T; for these the phase choice is
            // switched off.
            if (cmbOEControlValue.SelectedIndex == 11 || cmbOEControlValue.SelectedIndex == 12 || cmbOEControlValue.SelectedIndex == 7)
                cmbOECond.Enabled = false;
            else
                cmbOECond.Enabled = true;

            numEditUpdateDescriptions();
            numEditUpdateRanges();

        }

        /// <summary>
        /// Picks the unit label for the limit and the hysteresis from the control value index; both
        /// labels always get the same text. Index 10 is listed as "cos" in the combo box.
        /// </summary>
        private void numEditUpdateDescriptions()
        {
            String unitNomVal;
            String hysteresisUnits;
            switch (cmbOEControlValue.SelectedIndex)
            {
                case 2: //proud
                    unitNomVal = "A";
                    hysteresisUnits = "A";
                    break;
                case 3: //Ucinnik
                            //fallthrough
                case 8: //THDU
                        //fallthrough
                case 9: //THDI
                    unitNomVal = "%";
                    hysteresisUnits = "%";
                    break;
                case 10: //Theta
                    unitNomVal = "°";
                    hysteresisUnits = "°";
                    break;
                case 11: //frekvence
                    unitNomVal = "Hz";
                    hysteresisUnits = "Hz";
                    break;
                case 12: //Teplota
                    unitNomVal = "C";
                    hysteresisUnits = "C";
                    break;
                default:
                    unitNomVal = "% nom. hodnoty";
                    hysteresisUnits = "% nom. hodnoty";
                    break;
            }
            lblOELimitUnitsInf.Text = unitNomVal;
            lblOEHysteresisValue.Text = hysteresisUnits;

        }


        /// <summary>
        /// Sets the allowed range of the limit and hysteresis fields for the chosen control value.
        /// The starting values come from the stored event, not from the controls. A stored value
        /// outside the new range is replaced by 0, and for frequency by 50.
        /// </summary>
        private void numEditUpdateRanges()
        {
            Decimal valueMin = 0;
            Decimal valueMax = 1000;
            // Indexed by output tab and then event tab, so both tabs must already show the event
            // being edited.
            Decimal valueNow = (Decimal) _outputConfig.Udalost[tabOutputs.SelectedIndex][tabEvents.SelectedIndex].fMez;
            Decimal hysteresisMin = 0;
            Decimal hysteresisMax = 1000;
            Decimal hysteresisNow = (Decimal)_outputConfig.Udalost[tabOutputs.SelectedIndex][tabEvents.SelectedIndex].Hysteresis;
            switch (cmbOEControlValue.SelectedIndex)
            {
                case 2: //Proud
                    valueMin = 0;
                    valueMax = 50000;

                    hysteresisMin = 0;
                    hysteresisMax = 50000;
                    break;
                // P, Q and 3PMaxTot(E) may be negative down to -1000; their maximum and the
                // hysteresis range stay at the 0..1000 defaults.
                case 4:
                    //fallthrough
                case 5:
                    //fallthrough
                case 7:
                    valueMin = -1000;

                    break;
                case 10: //theta
                    valueMin = -180;
                    valueMax = 180;


                    hysteresisMin = 0;
                    hysteresisMax = 180;
                    break;
                case 11: //frekvence
                    valueMin = 40;
                    valueMax = 70;
                    // For frequency, a stored limit of 0 becomes 50 here, so the general check
                    // below never resets it to 0.
                    if (valueNow < valueMin || valueNow > valueMax)
                        valueNow = 50;

                    hysteresisMin = 0;
                    hysteresisMax = 20;
                    break;
                case 12: //teplota
                    valueMin = Decimal.MinValue;
                    valueMax = Decimal.MaxValue;


                    hysteresisMin = Decimal.MinValue;
                    hysteresisMax = Decimal.MaxValue;
                    break;
                default:
                    break;
            }
            //kontrola dovoleného rozsahu
            if (valueNow < valueMin || valueNow > valueMax)
                valueNow = 0;
            if (hysteresisNow < hysteresisMin || hysteresisNow > hysteresisMax)
                hysteresisNow = 0;

            // Minimum and Maximum are set before Value, and Value has already been brought into
            // range. NumericUpDown rejects a Value outside its bounds.
            this.numOELimit.Minimum = valueMin;
            this.numOELimit.Maximum = valueMax;
            this.numOELimit.Value = valueNow;
            this.numOEHysteresis.Minimum = hysteresisMin;
            this.numOEHysteresis.Maximum = hysteresisMax;
            this.numOEHysteresis.Value = hysteresisNow;
        }








        /// <summary>
        /// Forces the data type that fits the new control value, re-runs the data type check, and
        /// then updates the phase, unit and range settings.
        /// </summary>
        private void cmbOEControlValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshOEDataType();

            cmbOEDataType_SelectedIndexChanged(sender, e);

            refreshPocetList();
        }

        /// <summary>
        /// Re-enables both combos first, so leaving index 7 undoes the lock set below. Setting
        /// cmbOEDataType.SelectedIndex here raises its SelectedIndexChanged handler.
        /// </summary>
        private void refreshOEDataType()
        {
            cmbOEDataType.Enabled = true;
            cmbOECond.Enabled = true;

            int udalostControlIndex = this.cmbOEControlValue.SelectedIndex;

            // THDU and THDI only exist as actual values, so "Aktuální" (index 0) is forced.
            if (udalostControlIndex == 8 || udalostControlIndex == 9) //TDHU, THDI
                cmbOEDataType.SelectedIndex = 0;

            // 3PMaxTot(E) exists only as an average: "Průměrné" is forced and both combos are
            // locked.
            if (udalostControlIndex == 7)
            {
                cmbOEDataType.SelectedIndex = 1;
                cmbOEDataType.Enabled = false;

                cmbOECond.Enabled = false;
            }
        }



        /// <summary>
        /// Rejects data types that do not fit the control value, shows a warning, and switches
        /// back. The reset raises this handler again, but with the new index the condition no
        /// longer holds, so it runs at most one extra time.
        /// </summary>
        private void cmbOEDataType_SelectedIndexChanged(object sender, EventArgs e)
        {

            int udalostValueIndex;

            if (cmbOEDataType.SelectedIndex > 0)
            {
                udalostValueIndex = this.cmbOEControlValue.SelectedIndex;         //Rídící veličina			UDALOST

                String message = cmbOEControlValue.Items[udalostValueIndex].ToString();

                if (cmbOEControlValue.SelectedIndex == 8 || cmbOEControlValue.SelectedIndex == 9) //TDHU, THDI
                {
                    MessageBox.Show("THDU a THDI se neprůměrují, jsou k dispozici pouze pro parametr \"" +
                                    (String)cmbOEDataType.Items[0] + "\"", "Chyba..", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    cmbOEDataType.SelectedIndex = 0;
                }
            }

            else if (cmbOEControlValue.SelectedIndex == 7)
            {
                MessageBox.Show("PMax ma pouze prumernou hodnotu, je mozne sledovat pouze  \"" + (String)cmbOEDataType.Items[1] + "\"", "Chyba..", MessageBoxButtons.OK,
                                              MessageBoxIcon.Warning);
                cmbOEDataType.SelectedIndex = 1;
            }
        }





        /// <summary>
        /// Shared by both radio buttons, chkOActivate, chkOEPTransmit and cmbOEKind; each of these
        /// only changes which controls are enabled.
        /// </summary>
        private void radOCommon_CheckedChanged(object sender, EventArgs e)
        {
            zobraz(sender, e);
        }



        private void cmbOPType_SelectedIndexChanged(object sender, EventArgs e)
        {
          
            // Index 1 ("Pulsní") enables the duty and period fields; "Trvalý" disables them.
            if (cmbOPType.SelectedIndex > 0)
            {
                this.numPulzni_Strida.Enabled = true;
                this.numPulzni_T.Enabled = true;
            }
            else
            {
                this.numPulzni_Strida.Enabled = false;
                this.numPulzni_T.Enabled = false;
        }
        }

        private void cmbOPType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only "Slope-activated" uses Tsa.
            if (cmbOPType2.SelectedIndex > 0)
            {
                this.cmbOPTsa.Enabled = true;
            }
            else
            {
                this.cmbOPTsa.Enabled = false;
        }
        }

        /// <summary>
        /// Writes the controls into the output at tabOutputs.SelectedIndex, which is still the
        /// output being left when this runs. Without this step, edits would be lost once the shared
        /// controls reload for the next tab.
        /// </summary>
        private void tabOutputs_Deselected(object sender, TabControlEventArgs e)
        {
            if (_outputConfig == null || _identify == null) return;
            int th = tabOutputs.SelectedIndex;

            // Druh bit 0x10 marks the transmitting meter mode. Clearing it uses the mask 0xEF,
            // which keeps the other seven bits.
            if (radOTElmer.Checked)
            {
                _outputConfig.Vystup[th].Druh |= 0x10;
            }
            else
            {
                _outputConfig.Vystup[th].Druh &= 0xEF;
            }

            if (chkOActivate.Checked)
            {
                _outputConfig.Vystup[th].Druh |= 0x08;
            }
            else
            {
                _outputConfig.Vystup[th].Druh &= 0xF7;
            }

            // PulseOut holds one nibble per output: bit 3 of the nibble is "transmit" and bits 0–1
            // are the energy kind. Output th uses bits 4·th to 4·th+3.
            switch (th)
            {
                case 0:
                    if (chkOEPTransmit.Checked)
                    { _outputConfig.PulseOut |= 0x0008; }
                    else
                    { _outputConfig.PulseOut &= 0xFFF7; }
                    break;
                case 1:
                    if (chkOEPTransmit.Checked)
                    { _outputConfig.PulseOut |= 0x0080; }
                    else
                    { _outputConfig.PulseOut &= 0xFF7F; }
                    break;
                case 2:
                    if (chkOEPTransmit.Checked)
                    { _outputConfig.PulseOut |= 0x0800; }
                    else
                    { _outputConfig.PulseOut &= 0xF7FF; }
                    break;
                case 3:
                    if (chkOEPTransmit.Checked)
                    { _outputConfig.PulseOut |= 0x8000; }
                    else
                    { _outputConfig.PulseOut &= 0x7FFF; }
                    break;
                default:
                    break;
            }
            // Example: for th = 2 and "Jalová, export" (index 3), the mask 0xFCFF clears bits 8–9
            // and 3 << 8 = 0x0300 sets them again.
            byte hE = (byte)cmbOEPElWork.SelectedIndex;
            switch (th)
            {
                case 0:
                    _outputConfig.PulseOut &= 0xFFFC;
                    _outputConfig.PulseOut |= (ushort)hE;
                    break;
                case 1:
                    _outputConfig.PulseOut &= 0xFFCF;
                    _outputConfig.PulseOut |= (ushort)(hE << 4);
                    break;
                case 2:
                    _outputConfig.PulseOut &= 0xFCFF;
                    _outputConfig.PulseOut |= (ushort)(hE << 8);
                    break;
                case 3:
                    _outputConfig.PulseOut &= 0xCFFF;
                    _outputConfig.PulseOut |= (ushort)(hE << 12);
                    break;
                default:
                    break;
            }

            // Stored in tenths; 12.5 imp/kWh becomes 125. The field's maximum of 6500 gives 65000,
            // which still fits a ushort.
            _outputConfig.rkWh[th] = (ushort)(numOEPImpulse.Value * 10);

            //output pulz
            _outputConfig.Vystup[th].Druh &= 0xFD;
            // Druh bit 1 is pulse type: index 1 ("Pulsní") shifted left once sets 0x02.
            byte kK = (byte)cmbOPType.SelectedIndex;
            kK = (byte)((int)kK << 1);
            _outputConfig.Vystup[th].Druh |= kK;

            //output pulz slope
            _outputConfig.Vystup[th].Druh &= 0xFB;
            // Druh bit 2 is the slope mode: index 1 shifted twice sets 0x04.
            byte jJ = (byte)cmbOPType2.SelectedIndex;
            jJ = (byte)((int)jJ << 2);
            _outputConfig.Vystup[th].Druh |= jJ;

            // Stored in steps of 0.2 s, so 1.4 s becomes 7. The field maximum 51 maps to 255, the
            // largest byte.
            _outputConfig.Vystup[th].Pulzni_Strida = (byte)(numPulzni_Strida.Value * 5);
            _outputConfig.Vystup[th].Pulzni_T = (byte)(numPulzni_T.Value * 5);

            //output timing state mode
            _outputConfig.Vystup[th].Druh &= 0xFE;
            // Druh bit 0 is the active state: 0 for "Zapnuto", 1 for "Vypnuto".
            _outputConfig.Vystup[th].Druh |= Convert.ToByte(cmbOPActiveOState.SelectedIndex);

            _outputConfig.Vystup[th].Slope_Time = get_iTsa_value(cmbOPTsa.SelectedIndex);

            //output trigger
            _outputConfig.VzorecUdalosti[th] = 0;

            // Each operator combo adds one bit when "AND" is chosen: bit 0 for the first, bit 1
            // for the second, bit 2 for the third. For example, OR, AND, AND stores 6.
            if (cmbOEEqu1.SelectedIndex > 0)
            {
                _outputConfig.VzorecUdalosti[th] = 1;
            }
            if (cmbOEEqu2.SelectedIndex > 0)
            {
                _outputConfig.VzorecUdalosti[th] |= 2;
            }
            if (cmbOEEqu3.SelectedIndex > 0)
            {
                _outputConfig.VzorecUdalosti[th] |= 4;
            }

            // The event shown inside this output is flushed too; otherwise its edits would stay
            // only in the shared panEvent.
            TabControlAction action = TabControlAction.Selecting;
            TabControlEventArgs evnt = new TabControlEventArgs(tabEvents.TabPages[tabEvents.SelectedIndex], tabEvents.SelectedIndex, action);
            tabEvents_Deselected(tabEvents, evnt);

            panOControls.Parent = e.TabPage;
            panOControls.Invalidate();
        }

        /// <summary>
        /// Writes the shared event controls into Udalost[output][event], using the tab indices that
        /// are still selected. It has no null check, so _outputConfig must be set.
        /// </summary>
        private void tabEvents_Deselected(object sender, TabControlEventArgs e)
        {
            int th = tabOutputs.SelectedIndex;
            int oldSel = tabEvents.SelectedIndex;
            // Druh bits 0–1 hold the event kind (4 choices) and bit 7 holds the data type.
            // UdalostCfg bits 4–7 hold the control value (13 choices fit in 0..15), bit 3 holds
            // the switch direction, and bits 0–2 hold the phase (7 choices).
            _outputConfig.Udalost[th][oldSel].Druh &= 0xFC;
            _outputConfig.Udalost[th][oldSel].Druh |= (byte)(cmbOEKind.SelectedIndex);	//Event Kind

            _outputConfig.Udalost[th][oldSel].UdalostCfg &= 0x0F;
            _outputConfig.Udalost[th][oldSel].UdalostCfg |= (byte)(cmbOEControlValue.SelectedIndex << 4);	//Event Control Val

            _outputConfig.Udalost[th][oldSel].UdalostCfg &= 0xF7;
            _outputConfig.Udalost[th][oldSel].UdalostCfg |= (byte)(cmbOESwitchOn.SelectedIndex << 3);	//Event Switch On (True if Pod Mez, Flase if Nad Mez)

            _outputConfig.Udalost[th][oldSel].Druh &= 0x7F;
            _outputConfig.Udalost[th][oldSel].Druh |= (byte)(cmbOEDataType.SelectedIndex << 7);	//Event Data Type (Aktualni/Prumerne)


            //Event Condition Type
            _outputConfig.Udalost[th][oldSel].UdalostCfg &= 0xF8;
            _outputConfig.Udalost[th][oldSel].UdalostCfg |= (byte)cmbOECond.SelectedIndex;


            //Event State Change Type
            _outputConfig.Udalost[th][oldSel].ZmenaStavuCfg &= 0x80;
            _outputConfig.Udalost[th][oldSel].ZmenaStavuCfg |= (byte)cmbOEStateChange.SelectedIndex;

            _outputConfig.Udalost[th][oldSel].fMez = (float)Convert.ToDouble(numOELimit.Value);	//Event Limit
            _outputConfig.Udalost[th][oldSel].Hysteresis = (float)Convert.ToDouble(numOEHysteresis.Value);
            // Stored in steps of 0.2 s like the pulse times, so 2.4 s becomes 12. The maximum of
            // 12500 gives 62500.
            _outputConfig.Udalost[th][oldSel].DelayTime = (uint)(numOETimeBlock.Value * 5);	//Event Delay time

            panEvent.Parent = e.TabPage;
            panEvent.Invalidate();
        }

        /// <summary>
        /// The reverse of tabOutputs_Deselected: it unpacks the same bits at the new index into the
        /// controls. Setting the radio buttons, check boxes and combos raises their handlers while
        /// loading.
        /// </summary>
        private void tabOutputs_Selected(object sender, TabControlEventArgs e)
        {

            if (_outputConfig == null || _identify == null) return;
            int th = tabOutputs.SelectedIndex;

            if ((_outputConfig.Vystup[th].Druh & 0x10) > 0)
            {
                radOTElmer.Checked = true;
            }
            else
            {
                radOCommon.Checked = true;
            }
            if ((_outputConfig.Vystup[th].Druh & 0x08) > 0)
            {
                chkOActivate.Checked = true;
            }
            else
            {
                chkOActivate.Checked = false;
            }

            // Example: PulseOut = 0x0980 with th = 2 turns on "transmit" (0x0800 set), and the
            // energy kind (0x0980 & 0x0300) >> 8 = 1 selects "Činná, export".
            switch (th)
            {
                case 0:
                    if ((_outputConfig.PulseOut & 0x0008) > 0)
                    { chkOEPTransmit.Checked = true; }
                    else
                    { chkOEPTransmit.Checked = false; }
                    break;
                case 1:
                    if ((_outputConfig.PulseOut & 0x0080) > 0)
                    { chkOEPTransmit.Checked = true; }
                    else
                    { chkOEPTransmit.Checked = false; }
                    break;
                case 2:
                    if ((_outputConfig.PulseOut & 0x0800) > 0)
                    { chkOEPTransmit.Checked = true; }
                    else
                    { chkOEPTransmit.Checked = false; }
                    break;
                case 3:
                    if ((_outputConfig.PulseOut & 0x8000) > 0)
                    { chkOEPTransmit.Checked = true; }
                    else
                    { chkOEPTransmit.Checked = false; }
                    break;
            }
            byte hE = 0;
            switch (th)
            {
                case 0:
                    hE = (byte)(_outputConfig.PulseOut & 0x0003);
                    break;
                case 1:
                    hE = (byte)((_outputConfig.PulseOut & 0x0030) >> 4);
                    break;
                case 2:
                    hE = (byte)((_outputConfig.PulseOut & 0x0300) >> 8);
                    break;
                case 3:
                    hE = (byte)((_outputConfig.PulseOut & 0x3000) >> 12);
                    break;
                default:
                    break;
            }
            cmbOEPElWork.SelectedIndex = hE;
            // rkWh is in tenths, so 125 is shown as 12.5 imp/kWh.
            numOEPImpulse.Value = (Decimal)(_outputConfig.rkWh[th]) / 10;
            //output pulz
            cmbOPType.SelectedIndex = (_outputConfig.Vystup[th].Druh & 0x02) >> 1;
            //output pulz slope
            cmbOPType2.SelectedIndex = (_outputConfig.Vystup[th].Druh & 0x04) >> 2;
            // Stored steps of 0.2 s, so 7 is shown as 1.4.
            numPulzni_Strida.Value = (Decimal)(_outputConfig.Vystup[th].Pulzni_Strida) / 5;
            numPulzni_T.Value = (Decimal)(_outputConfig.Vystup[th].Pulzni_T) / 5;


            //output timing state mode
            cmbOPActiveOState.SelectedIndex = (_outputConfig.Vystup[th].Druh & 0x01);
            cmbOPTsa.SelectedIndex = get_iTsa_index(_outputConfig.Vystup[th].Slope_Time);

            //output trigger
            cmbOEEqu1.SelectedIndex = _outputConfig.VzorecUdalosti[th] & 0x01;
            cmbOEEqu2.SelectedIndex = (_outputConfig.VzorecUdalosti[th] & 0x02) >> 1;
            cmbOEEqu3.SelectedIndex = (_outputConfig.VzorecUdalosti[th] & 0x04) >> 2;

            // The event tab that stays selected is loaded for the new output.
            TabControlAction action = TabControlAction.Selecting;
            TabControlEventArgs evnt = new TabControlEventArgs(tabEvents.TabPages[tabEvents.SelectedIndex], tabEvents.SelectedIndex, action);
            tabEvents_Selected(tabEvents, evnt);


            // Runs after the event has loaded, so the phase lock, units and ranges follow the
            // loaded control value. zobraz then sets the final enabled states.
            refreshPocetList();

            zobraz(sender, e);

            panOControls.Parent = e.TabPage;
            panOControls.Invalidate();
        }

        /// <summary>
        /// Loads Udalost[output][event] into panEvent. Setting cmbOEKind and cmbOEControlValue
        /// raises their handlers, which run the enable and range logic and may show a data type
        /// warning.
        /// </summary>
        private void tabEvents_Selected(object sender, TabControlEventArgs e)
        {
            int th = tabOutputs.SelectedIndex;
            int oldSel = tabEvents.SelectedIndex;

            //Event kind
            cmbOEKind.SelectedIndex = _outputConfig.Udalost[th][oldSel].Druh & 0x03;

            //Event Control Val
            cmbOEControlValue.SelectedIndex = (_outputConfig.Udalost[th][oldSel].UdalostCfg & 0xF0) >> 4;

            //Event Switch On (True if Pod Mez, Flase if Nad Mez)
            cmbOESwitchOn.SelectedIndex = (_outputConfig.Udalost[th][oldSel].UdalostCfg & 0x08) >> 3;

            //Event Data Type (Aktualni/Prumerne)
            cmbOEDataType.SelectedIndex = (_outputConfig.Udalost[th][oldSel].Druh & 0x80) >> 7;

            //Event Condition Type
            cmbOECond.SelectedIndex = _outputConfig.Udalost[th][oldSel].UdalostCfg & 0x07;


            //Event State Change Type
            cmbOEStateChange.SelectedIndex = _outputConfig.Udalost[th][oldSel].ZmenaStavuCfg & 0x7F;

            // The limit and hysteresis are clamped to the current field bounds so that assigning
            // Value cannot throw. A float that cannot convert to decimal, such as NaN or infinity,
            // lands in the catch: it is logged, and the fields keep their previous values.
            try
            {
                Decimal fm = new Decimal(_outputConfig.Udalost[th][oldSel].fMez);//Event Limit        
                if (numOELimit.Maximum < fm)
                    fm = numOELimit.Maximum;
                else if (numOELimit.Minimum > fm)
                    fm = numOELimit.Minimum;
                numOELimit.Value = fm;

                Decimal hy = (Decimal)(_outputConfig.Udalost[th][oldSel].Hysteresis);
                if (numOEHysteresis.Maximum < hy)
                    hy = numOEHysteresis.Maximum;
                else if (numOEHysteresis.Minimum > hy)
                    hy = numOEHysteresis.Minimum;

                numOEHysteresis.Value = hy;
            }
            catch(Exception exc)
            {
                log.Debug(exc);
            }
            // The delay time is loaded outside the try, so a failed limit does not skip it.
            numOETimeBlock.Value = (Decimal)(_outputConfig.Udalost[th][oldSel].DelayTime) / 5;//Event Delay time

            // This reapplies the ranges for the loaded control value. Stored values inside the
            // range remain; values outside it are replaced by 0, or 50 for frequency.
            refreshPocetList();
            zobraz(sender, e);
            panEvent.Parent = e.TabPage;
            panEvent.Invalidate();
        }

        /// <summary>
        /// Recomputes every enabled state from three inputs: the meter mode radio, the activate
        /// box, and the event kind. It changes no values.
        /// </summary>
        private void zobraz(object sender, EventArgs e)
        {
            // In the transmitting meter mode, only the meter group is usable, and its energy kind
            // and impulse need "transmit" checked.
            bool b = radOTElmer.Checked;
            chkOEPTransmit.Enabled = b;
            cmbOEPElWork.Enabled = b;
            numOEPImpulse.Enabled = b;
            cmbOEPElWork.Enabled = b && chkOEPTransmit.Checked;
            numOEPImpulse.Enabled = b && chkOEPTransmit.Checked;

            int OldOut = tabOutputs.SelectedIndex;
            // Kind 0 enables the control value controls, kind 1 enables only the state change, and
            // kinds 2 and 3 enable neither. With no selection (-1), kind behaves like 0.
            bool state = (cmbOEKind.SelectedIndex <= 1);//1m:2t
            bool state2 = (cmbOEKind.SelectedIndex == 1);

            chkOActivate.Enabled = !b;
            cmbOEKind.Enabled = (!b) && chkOActivate.Checked;
            numPulzni_Strida.Enabled = (!b) && chkOActivate.Checked;
            numPulzni_T.Enabled = (!b) && chkOActivate.Checked;
            cmbOPTsa.Enabled = (!b) && chkOActivate.Checked;

            // The two type handlers run after the blanket enable above. They then switch off the
            // duty and period fields unless the output is pulsed, and Tsa unless it is
            // slope-activated.
            if ((!b) && chkOActivate.Checked)
            {
                cmbOPType_SelectedIndexChanged(sender, e);
                cmbOPType2_SelectedIndexChanged(sender, e);
            }

            cmbOEControlValue.Enabled = ((!b) && chkOActivate.Checked && state && (!state2));
            cmbOECond.Enabled = ((!b) && chkOActivate.Checked && (state) && (!state2));
            cmbOESwitchOn.Enabled = ((!b) && chkOActivate.Checked && state && (!state2));
            numOELimit.Enabled = ((!b) && chkOActivate.Checked && state && (!state2));
            numOEHysteresis.Enabled = ((!b) && chkOActivate.Checked && state && (!state2));
            numOETimeBlock.Enabled = ((!b) && chkOActivate.Checked && state && (!state2));
            cmbOEDataType.Enabled = (!b) && chkOActivate.Checked && state && (!state2);
            cmbOEEqu1.Enabled = (!b) && chkOActivate.Checked;
            cmbOEEqu2.Enabled = (!b) && chkOActivate.Checked;
            cmbOEEqu3.Enabled = (!b) && chkOActivate.Checked;

            tabEvents.Enabled = (!b) && chkOActivate.Checked;
            cmbOPActiveOState.Enabled = (!b) && chkOActivate.Checked;
            cmbOPType.Enabled = (!b) && chkOActivate.Checked;
            cmbOPType2.Enabled = (!b) && chkOActivate.Checked;
            cmbOEStateChange.Enabled = ((!b) && chkOActivate.Checked && state2);
        }

        /// <summary>
        /// Rejects a phase that does not fit the control value and resets it to index 0 ("L1"). The
        /// reset raises this handler again, and "L1" always passes.
        /// </summary>
        private void cmbOECond_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox select = sender as ComboBox;
            if (select == null)
            {
                log.Error("Unsupported operation.");
                return;
            }

            //control if allowed combination is selected
            if ((select.SelectedItem.Equals("3-f")) && ((cmbOEControlValue.SelectedItem.Equals("U-LN")) || (cmbOEControlValue.SelectedItem.Equals("U-LL")) || (cmbOEControlValue.SelectedItem.Equals("I")) || (cmbOEControlValue.SelectedItem.Equals("THDU")) || (cmbOEControlValue.SelectedItem.Equals("THDI")))
                 || (select.SelectedItem.Equals("N")) && ((cmbOEControlValue.SelectedItem.Equals("U-LL")) || (cmbOEControlValue.SelectedItem.Equals("cos")) || (cmbOEControlValue.SelectedItem.Equals("PF"))))
            {
                MessageBox.Show("Invalid combination:\n" + cmbOEControlValue.SelectedItem + " and " + select.SelectedItem);
                select.SelectedIndex = 0;
            }
        }




        #endregion

        #region input

        /// <summary>
        /// Turns the two end values into a line value = k·count + q, where 4 mA is count 205 (1023
        /// − 818) and 20 mA is count 1023. Example: 0 at 4 mA and 100 at 20 mA give k ≈ 0.12225 and
        /// q ≈ −25.06, so count 205 returns about 0.
        /// </summary>
        private void refreshInputConfig()
        {
            _outputConfig.Input.k = (float)((float)this.num20ma.Value - (float)this.num4ma.Value) / 818.0f; //(20-4)*1023/(2^12)=4mA
            _outputConfig.Input.q = (float)this.num20ma.Value - 1023.0f * _outputConfig.Input.k;
                

            #region  quantity name
            // The name is cut or padded with spaces to exactly 4 characters, then packed with the
            // first character in the top byte. "kW" becomes "kW  " and is packed as 0x6B572020.
            string s = editQuantityName.Text;
            while (s.Length > 4)
            {
                s = s.Substring(0, 4);
            }
            while (s.Length < 4)
            {
                s += " ";
            }
            char[] ch = s.ToCharArray();
            long l = 0;
            for (int i = 0; i < ch.Length; i++)
            {
                l = l << 8;
                l |= (int)ch[i];
            }
            _outputConfig.Input.quantity = (uint)l;
            #endregion

            #region  quantity unit
            // The unit is packed the same way as the name.
            s = editQuantityUnit.Text;
            while (s.Length > 4)
            {
                s = s.Substring(0, 4);
            }
            while (s.Length < 4)
            {
                s += " ";
            }
            ch = s.ToCharArray();
            l = 0;
            for (int i = 0; i < ch.Length; i++)
            {
                l = l << 8;
                l |= (int)ch[i];
            }
            _outputConfig.Input.unit = (uint)l;
            #endregion
        }

        /// <summary>
        /// The inverse of refreshInputConfig: it evaluates the line at counts 205 and 1023 to
        /// restore the two end values. It also unpacks each 32-bit code top byte first into 4
        /// characters, and padding spaces stay in the text.
        /// </summary>
        private void refreshUiInputConfig()
        {
            GuiHelper.setNumValue(num4ma, _outputConfig.Input.k * 205 + _outputConfig.Input.q);
            GuiHelper.setNumValue(num20ma, _outputConfig.Input.k * 1023 + _outputConfig.Input.q);


            #region  quantity name
            UInt64 u64 = _outputConfig.Input.quantity;
            char[] ch = new char[4];
            for (int i = 0; i < 4; i++)
            {
                ch[i] = (char)((u64 >> ((3 - i) * 8)) & 0xff);
            }
            this.editQuantityName.Text = new String(ch);
            #endregion
            #region  quantity unit
            u64 = _outputConfig.Input.unit;
            ch = new char[4];
            for (int i = 0; i < 4; i++)
            {
                ch[i] = (char)((u64 >> ((3 - i) * 8)) & 0xff);
            }
            this.editQuantityUnit.Text = new String(ch);
            #endregion


        }
        #endregion

    }
}
