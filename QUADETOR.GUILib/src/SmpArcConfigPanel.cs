/*
 * Edits a device's archive configuration. refreshUI decodes the bit masks of the config into
 * tri-state checkboxes, combos and a date picker, and refreshArcConfig encodes those controls back
 * into the same object. The arcConfig and notebook getters run that write-back, so callers always
 * receive what the panel shows. The arcConfig, notebook and identify setters redraw the controls.
 * The device type from identify decides whether a phase mask covers three or four phases and
 * whether flicker and interharmonics are offered. Buttons fetch the config and notebook through
 * frmMain's read methods, save the config to a file, or load one from a file.
 */
using log4net;
using System;
using System.ComponentModel;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using DevExpress.XtraEditors;
using QUADETOR.Types;
using QUADETOR.Communication;
using System.Windows.Forms;
using System.IO;

namespace QUADETOR.GUILib
{
	/// <summary>
	/// Panel SmpArcConfigPanel obsahuje měřené veličiny. Používá se pro rychlejší definování struktury souborů archivace.
	/// </summary>
	public class SmpArcConfigPanel : XtraUserControl
	{
		/// <summary>
		/// One logger serves every panel instance; file errors and an unexpected sender in the
		/// start-time handler are written here.
		/// </summary>
		protected static readonly ILog log = LogManager.GetLogger(typeof(SmpArcConfigPanel));

		/// <summary>
		/// Private, and called only through the public constructor's this() chain, so the controls
		/// exist before any setter reaches refreshUI.
		/// </summary>
		private SmpArcConfigPanel()
		{
			InitializeComponent();

			// Orders 1 to 19 are listed one by one, then only 25, 30, 35, 40 and 50; any other
			// typed number still reaches refreshArcConfig as text.
			for (int i = 1; i <= 19; i++)
				cmbHOrder.Items.Add(i);
			cmbHOrder.Items.Add(25);
			cmbHOrder.Items.Add(30);
			cmbHOrder.Items.Add(35);
			cmbHOrder.Items.Add(40);
			cmbHOrder.Items.Add(50);
		}

		/// <summary>
		/// The setter applies the state to the controls before storing the flag; the getter returns
		/// only the stored flag and does not inspect the controls.
		/// </summary>
		public bool readOnly
		{
			get { return _readOnly; }
			set { setReadOnly(value); _readOnly = value; }
		}

		/// <summary>
		/// Setting notebook, arcConfig and identify each calls refreshUI, but refreshUI returns
		/// early until all three are non-null, so the controls are filled only by the last of these
		/// assignments.
		/// </summary>
		public SmpArcConfigPanel(SmpArcConfig arcConfig, SmpNotebook notebook, SmpIdentify identify, bool readOnly)
			: this()
		{
			// Setting readOnly first leaves the controls locked or unlocked before the data
			// setters fill them.
			this.readOnly = readOnly;
			this.arcConfig = arcConfig;
			this.notebook = notebook;
			this.identify = identify;
		}

		private void setReadOnly(bool readOnly)
		{
            // Works from the panel's top-level Controls collection, which holds the three group
            // boxes added in InitializeComponent; the 10 is passed through unchanged.
            GuiHelper.setControlsReadOnly(this.Controls, readOnly, 10);
		}

		private void chkStartRecNow_Click(object sender, EventArgs e)
		{
			// Click fires only for user clicks. CheckedChanged below also runs when refreshUI
			// assigns Checked, and both keep the picker disabled while Immediately is ticked.
			dtpStartRec.Enabled = !((CheckBox)sender).Checked;
		}

		/// <summary>
		/// Copies the config into the controls. Each group checkbox is tri-state: Checked when
		/// every bit of the group is set, Unchecked when none is, Indeterminate for a mix.
		/// </summary>
		private void refreshUI()
		{
			// Any missing piece means nothing is drawn, and no control is cleared either.
			if (_notebook == null || _arcConfig == null || _identify == null)
				return;

			// The local and the field name the same object, so the mixed use of both below reads
			// one config.
			var arcConfig = _arcConfig;
			{
				txtRecName.Text = _notebook.measName;
				// Any nonzero RecordMode shows as ticked, but refreshArcConfig writes back only 1
				// or 0, so a stored 2 becomes 1 after a round trip.
				chkCycRec.Checked = _arcConfig.RecordMode > 0;

				// Clearing first means an interval of 0, or a negative value other than -1, leaves
				// the combo empty; refreshArcConfig then keeps the old interval.
				cmbRecPeriod.SelectedIndex = -1;
				// Picks the first period at or above the stored interval, so a stored 7 s shows as
				// 10 s. A value above 3600 selects nothing and leaves the combo empty.
				if (_arcConfig.RecInterval > 0)
				{
					// Only the first 20 entries of PERIODA are positive; entry 20 is the -1 paired
					// with the "10 periods" item, handled in the else branch.
					for (int i = 0; i < 20; i++)
						if (_arcConfig.RecInterval <= PERIODA[i])
						{
							// The combo items and PERIODA share one order, so the same index picks
							// both the label and the stored value; a rounded-up interval is stored
							// rounded after the next write-back.
							cmbRecPeriod.SelectedIndex = i;
							break;
						}
				}
				else
					if (_arcConfig.RecInterval == -1)
						cmbRecPeriod.SelectedIndex = 20;

				// An invalid start time means "start immediately"; the picker then shows the
				// current time, clamped to its 2000 to 2099 range so assigning Value cannot throw.
				var isInvalidTime = _arcConfig.MainStartRecTime == QUADETORTime.invalidTime;
				// DateTime.Now is taken only for display; refreshArcConfig stores the invalid-time
				// marker again while Immediately stays ticked.
				var df = isInvalidTime ? DateTime.Now : _arcConfig.MainStartRecTime;
				if (df < dtpStartRec.MinDate)
					df = dtpStartRec.MinDate;
				else
					if (df > dtpStartRec.MaxDate)
						df = dtpStartRec.MaxDate;
				dtpStartRec.Value = df;
				dtpStartRec.Enabled = !isInvalidTime;
				// This assignment can raise CheckedChanged, which resets the picker to the current
				// time and disables it once more.
				chkStartRecNow.Checked = isInvalidTime;

				// Phase mask: 0xF covers four phases, 0x7 three. Bit 0x10 marks the MIN/MAX
				// column, bit 0x20 the import/export column of powers.
				byte phasesCount = (byte)(_identify.DeviceType.is4f ? 0xF : 0x7);

				#region Voltage
				// Line-to-line voltage always uses three bits, even on a four-phase device, and
				// unbalance uses only bit 0.
				if (((arcConfig.uLL & 7) == 7) && ((arcConfig.uLN & arcConfig.uTHD & phasesCount) == phasesCount) && ((arcConfig.unbalance & 1) == 1))
					chkQVoltage.CheckState = CheckState.Checked;
				else
					if (((arcConfig.uLL & 7) == 0) && ((arcConfig.uLN | arcConfig.uTHD) & phasesCount) == 0 && (arcConfig.unbalance & 1) == 0)
						chkQVoltage.CheckState = CheckState.Unchecked;
					else
						chkQVoltage.CheckState = CheckState.Indeterminate;

				// Unbalance is left out of the MIN/MAX test; only uLL, uLN and uTHD carry bit
				// 0x10.
				if (((arcConfig.uLL & arcConfig.uLN & arcConfig.uTHD) & 0x10) == 0x10)
					chkMVoltage.CheckState = CheckState.Checked;
				else
					if (((arcConfig.uLL | arcConfig.uLN | arcConfig.uTHD) & 0x10) == 0)
						chkMVoltage.CheckState = CheckState.Unchecked;
					else
						chkMVoltage.CheckState = CheckState.Indeterminate;
				#endregion

				#region Current
				// Example on a three-phase device: iL 0x07 and iTHD 0x03 AND to 0x03 and OR to
				// 0x07, so the box shows Indeterminate.
				if ((arcConfig.iL & arcConfig.iTHD & phasesCount) == phasesCount)
					chkQCurrent.CheckState = CheckState.Checked;
				else
					if (((arcConfig.iL | arcConfig.iTHD) & phasesCount) == 0)
						chkQCurrent.CheckState = CheckState.Unchecked;
					else
						chkQCurrent.CheckState = CheckState.Indeterminate;

				if ((arcConfig.iL & arcConfig.iTHD & 0x10) == 0x10)
					chkMCurrent.CheckState = CheckState.Checked;
				else
					if (((arcConfig.iL | arcConfig.iTHD) & 0x10) == 0)
						chkMCurrent.CheckState = CheckState.Unchecked;
					else
						chkMCurrent.CheckState = CheckState.Indeterminate;
				#endregion

				#region Powers
				// All six power fields must hold every phase bit for Checked; one missing bit in
				// any field gives Indeterminate.
				if ((arcConfig.pwr & arcConfig.var & arcConfig.VA & arcConfig.D & arcConfig.varfh & arcConfig.pwrfh & phasesCount) == phasesCount)
					chkQPower.CheckState = CheckState.Checked;
				else
					if (((arcConfig.pwr | arcConfig.var | arcConfig.VA | arcConfig.D | arcConfig.pwrfh | arcConfig.varfh) & phasesCount) == 0)
						chkQPower.CheckState = CheckState.Unchecked;
					else
						chkQPower.CheckState = CheckState.Indeterminate;

				if ((arcConfig.pwr & arcConfig.var & arcConfig.VA & arcConfig.D & arcConfig.varfh & arcConfig.pwrfh & 0x10) == 0x10)
					chkMPowers.CheckState = CheckState.Checked;
				else
					if (((arcConfig.pwr | arcConfig.var | arcConfig.VA | arcConfig.D | arcConfig.pwrfh | arcConfig.varfh) & 0x10) == 0)
						chkMPowers.CheckState = CheckState.Unchecked;
					else
						chkMPowers.CheckState = CheckState.Indeterminate;
				#endregion

				// The import/export box is set whatever the Powers state, but refreshArcConfig
				// changes bit 0x20 only while Powers is ticked.
				if ((arcConfig.pwr & arcConfig.var & arcConfig.varfh & arcConfig.pwrfh & 0x20) == 0x20)
					chkQPowerIE.CheckState = CheckState.Checked;
				else
					if (((arcConfig.pwr | arcConfig.var | arcConfig.pwrfh | arcConfig.varfh) & 0x20) == 0)
						chkQPowerIE.CheckState = CheckState.Unchecked;
					else
						chkQPowerIE.CheckState = CheckState.Indeterminate;

				// On devices other than SMPQ the flicker box is disabled with its previous state
				// left as it was; refreshArcConfig zeroes flicker for them anyway.
				if (_identify.DeviceType.isSMPQ)
				{
					// The mask 119 equals 0x77, the same value refreshArcConfig writes for
					// flicker.
					chkQFlicker.CheckState = GetChkState(arcConfig.flicker, 119); //0b1110111
					chkQFlicker.Enabled = true;
				}
				else
					chkQFlicker.Enabled = false;

				// FreqAnal keeps four independent flags: frequency 0x1 and its MIN/MAX 0x2, analog
				// 0x4 and its MIN/MAX 0x8.
				chkQFreq.Checked = (arcConfig.FreqAnal & 0x1) == 0x1;
				chkMFreq.Checked = (arcConfig.FreqAnal & 0x2) == 0x2;
				chkQAnalog.Checked = (arcConfig.FreqAnal & 0x4) == 0x4;
				chkMAnalog.Checked = (arcConfig.FreqAnal & 0x8) == 0x8;

				// Low nibble of harm holds voltage phases, high nibble current phases; with four
				// phases the current mask is 0xF0.
				chkHUL.CheckState = GetChkState(arcConfig.harm, phasesCount);
				// On a three-phase device the current mask is 0x70.
				chkHIL.CheckState = GetChkState(arcConfig.harm, (byte)(phasesCount << 4));
				if (_identify.DeviceType.isSMPQ)
				{
					chkIHU.CheckState = GetChkState(arcConfig.interharm, phasesCount);
					chkIHI.CheckState = GetChkState(arcConfig.interharm, (byte)(phasesCount << 4));
					labelInterHarm.Visible = true;
					chkIHU.Visible = true;
					chkIHI.Visible = true;
					// Switching between 3 and 2 columns hides or shows the interharmonic column of
					// tlpHarm together with its label and boxes.
					tlpHarm.ColumnCount = 3;
				}
				else
				{
					labelInterHarm.Visible = false;
					chkIHU.Visible = false;
					chkIHI.Visible = false;
					tlpHarm.ColumnCount = 2;
				}

				// harm_degree packs the highest order minus one in bits 0 to 5, angles in 0x40 and
				// "all harmonics" in 0x80. Example: 0x80 | 24 shows order 25 with all harmonics.
				chkHIncHIAngles.Checked = ((arcConfig.harm_degree & 0x40) > 0);
				if ((arcConfig.harm_degree & 0x80) > 0)
					radHTAll.Checked = true;
				else
					radHTOdd.Checked = true;
				// The 6-bit field gives orders 1 to 64. Example: harm_degree 0xC4 shows angles
				// ticked, All selected, and order 4 + 1 = 5.
				cmbHOrder.Text = ((arcConfig.harm_degree & 0x3f) + 1).ToString();
			}
		}

		/// <summary>
		/// Returns Checked when all mask bits are set in b, Unchecked when none are, else
		/// Indeterminate.
		/// </summary>
		private CheckState GetChkState(byte b, byte mask)
		{
			// Example: b 0x35 with mask 0x07 gives 0x05, neither the full mask nor zero, so
			// Indeterminate. A zero mask always yields Checked.
			if ((b & mask) == mask)
				return CheckState.Checked;
			else
				if ((b & mask) == 0)
					return CheckState.Unchecked;
				else
					return CheckState.Indeterminate;
		}

		private void chkStartRecNow_CheckedChanged(object sender, EventArgs e)
		{
			// Anything other than a CheckBox is only logged, and the picker is left as it is.
			if (!(sender is CheckBox))
			{
				log.Error("Invalid control type: " + sender);
				return;
			}

			if ((sender as CheckBox).Checked)
			{
				dtpStartRec.Enabled = false;
				// The value is only for display while disabled; refreshArcConfig ignores the
				// picker when Immediately is ticked.
				dtpStartRec.Value = DateTime.Now;
			}
			else
				dtpStartRec.Enabled = true;
		}

		private void refreshNotebook()
		{
			// Requires _notebook to be set; the text box is limited to 32 characters by its
			// MaxLength.
			_notebook.measName = txtRecName.Text;
		}

		/// <summary>
		/// Writes the controls back into the same config object. Indeterminate checkboxes leave
		/// their bits as read, so a mixed selection from the device survives a round trip.
		/// </summary>
		private void refreshArcConfig()
		{
			// The notebook is not needed here, unlike refreshUI, so the config can be written back
			// before the notebook arrives.
			if (_arcConfig == null || _identify == null)
				return;

			var arcConfig = _arcConfig;
			{
				arcConfig.RecordMode = (chkCycRec.Checked ? (byte)1 : (byte)0);
				// With no selection the previous interval is kept.
				if (cmbRecPeriod.SelectedIndex >= 0)
					arcConfig.RecInterval = PERIODA[cmbRecPeriod.SelectedIndex];

				// DateTime.FromBinary(-1) is stored as the "immediately" marker.
				if (chkStartRecNow.Checked)
					arcConfig.MainStartRecTime = DateTime.FromBinary(-1);
				else
					arcConfig.MainStartRecTime = dtpStartRec.Value;

				byte phasesCount = (byte)(_identify.DeviceType.is4f ? 0xF : 0x7);

				#region Voltage
				// Unchecked clears the whole group below, including the MIN/MAX bits.
				if (chkQVoltage.Checked)
				{
					// Checked is also true for Indeterminate, so this inner test separates the
					// two; Indeterminate keeps the existing per-phase bits.
					if (chkQVoltage.CheckState == CheckState.Checked)
					{
						// OR only adds bits, so Checked never clears a bit outside the phase mask
						// that was already present.
						arcConfig.uLN |= phasesCount;
						arcConfig.uTHD |= phasesCount;
						arcConfig.uLL |= 0x7;
						arcConfig.unbalance |= 1;
					}
					// The MIN/MAX column only changes bits when its main quantity is enabled;
					// otherwise the else branch clears the whole group.
					if (chkMVoltage.CheckState == CheckState.Checked)
					{
						arcConfig.uLL |= 0x10;
						arcConfig.uLN |= 0x10;
						arcConfig.uTHD |= 0x10;
					}
					else
						if (!chkMVoltage.Checked)
						{
							// 0xEF clears only bit 0x10; the phase bits and bit 0x20 stay.
							arcConfig.uLL &= 0xEF;
							arcConfig.uLN &= 0xEF;
							arcConfig.uTHD &= 0xEF;
						}
				}
				else
				{
					// Zeroing the four fields also drops their MIN/MAX bits, whatever chkMVoltage
					// shows.
					arcConfig.uLL = arcConfig.uLN = arcConfig.uTHD = arcConfig.unbalance = 0;
				}
				#endregion

				#region Current
				if (chkQCurrent.Checked)
				{
					if (chkQCurrent.CheckState == CheckState.Checked)
					{
						arcConfig.iL |= phasesCount;
						arcConfig.iTHD |= phasesCount;
					}
					if (chkMCurrent.CheckState == CheckState.Checked)
					{
						arcConfig.iL |= 0x10;
						arcConfig.iTHD |= 0x10;
					}
					else
						if (!chkMCurrent.Checked)
						{
							// 0xFFFFFFEF clears only bit 0x10, like the 0xEF masks of the other
							// fields.
							arcConfig.iL &= 0xFFFFFFEF; //&0b11101111
							arcConfig.iTHD &= 0xEF; //&0b11101111
						}
				}
				else
				{
					// Both current fields are zeroed outright, MIN/MAX bit included.
					arcConfig.iL = 0;
					arcConfig.iTHD = 0;
				}
				#endregion

				#region Powers
				if (chkQPower.Checked)
				{
					if (chkQPower.CheckState == CheckState.Checked)
					{
						arcConfig.pwr |= phasesCount;
						arcConfig.var |= phasesCount;
						arcConfig.VA |= phasesCount;
						arcConfig.D |= phasesCount;
						arcConfig.pwrfh |= phasesCount;
						arcConfig.varfh |= phasesCount;
					}
					if (chkMPowers.CheckState == CheckState.Checked)
					{
						arcConfig.pwr |= 0x10;
						arcConfig.var |= 0x10;
						arcConfig.VA |= 0x10;
						arcConfig.D |= 0x10;
						arcConfig.pwrfh |= 0x10;
						arcConfig.varfh |= 0x10;
					}
					else
						if (!chkMPowers.Checked)
						{
							// Each 0xEF mask removes only the MIN/MAX bit; S and D keep their
							// phase bits.
							arcConfig.pwr &= 0xEF;
							arcConfig.var &= 0xEF;
							arcConfig.VA &= 0xEF;
							arcConfig.D &= 0xEF;
							arcConfig.pwrfh &= 0xEF;
							arcConfig.varfh &= 0xEF;
						}

					// Import/export bits exist only on P, Q and their fundamental-harmonic
					// variants, not on S or D.
					if (chkQPowerIE.CheckState == CheckState.Checked)
					{
						arcConfig.pwr |= 0x20;
						arcConfig.var |= 0x20;
						arcConfig.pwrfh |= 0x20;
						arcConfig.varfh |= 0x20;
					}
					else
						if (!chkQPowerIE.Checked)
						{
							// 0xDF clears only bit 0x20 on the four fields that can carry it.
							arcConfig.pwr &= 0xDF;
							arcConfig.var &= 0xDF;
							arcConfig.pwrfh &= 0xDF;
							arcConfig.varfh &= 0xDF;
						}
				}
				else
				{
					// The full reset also clears the import/export bits, even if chkQPowerIE is
					// ticked.
					arcConfig.pwr = arcConfig.var = arcConfig.VA = arcConfig.D = arcConfig.pwrfh = arcConfig.varfh = 0;
				}
				#endregion

				// An Indeterminate flicker box keeps the stored value; an unticked box or a device
				// other than SMPQ zeroes it.
				if (chkQFlicker.Checked && _identify.DeviceType.isSMPQ)
				{
					if (chkQFlicker.CheckState == CheckState.Checked)
						arcConfig.flicker = 0x77; //0b1110111
				}
				else
					arcConfig.flicker = 0;

				// When unticked, the else branch keeps only bits 0x4 and 0x8, so both frequency
				// bits, MIN/MAX included, are cleared.
				if (chkQFreq.Checked)
				{
					if (chkQFreq.CheckState == CheckState.Checked)
						arcConfig.FreqAnal |= 0x1;
					if (chkMFreq.CheckState == CheckState.Checked)
						arcConfig.FreqAnal |= 0x2;
					else
						if (!chkMFreq.Checked)
							arcConfig.FreqAnal &= 0xFD;
				}
				else
					arcConfig.FreqAnal &= 0xC;

				// The analog pair mirrors frequency: unticking keeps only the two frequency bits
				// 0x1 and 0x2.
				if (chkQAnalog.Checked)
				{
					if (chkQAnalog.CheckState == CheckState.Checked)
						arcConfig.FreqAnal |= 0x4;
					if (chkMAnalog.CheckState == CheckState.Checked)
						arcConfig.FreqAnal |= 0x8;
					else
						if (!chkMAnalog.Checked)
							arcConfig.FreqAnal &= 0xF7;
				}
				else
					arcConfig.FreqAnal &= 0x03;

				// Indeterminate leaves both voltage and current nibbles untouched, keeping a
				// per-phase mix read from the device.
				if (chkHUL.CheckState != CheckState.Indeterminate)
				{
					// Each nibble is cleared before being set, so unchecking removes a phase bit
					// that was set earlier.
					arcConfig.harm &= 0xF0;
					if (chkHUL.CheckState == CheckState.Checked)
						arcConfig.harm |= phasesCount;
				}
				if (chkHIL.CheckState != CheckState.Indeterminate)
				{
					arcConfig.harm &= 0x0F;
					if (chkHIL.CheckState == CheckState.Checked)
						arcConfig.harm |= (byte)(phasesCount << 4);
				}

				// Interharmonics follow the same nibble rules as harmonics, and only SMPQ devices
				// keep them.
				if (_identify.DeviceType.isSMPQ)
				{
					if (chkIHU.CheckState != CheckState.Indeterminate)
					{
						arcConfig.interharm &= 0xF0;
						if (chkIHU.CheckState == CheckState.Checked)
							arcConfig.interharm |= phasesCount;
					}
					if (chkIHI.CheckState != CheckState.Indeterminate)
					{
						arcConfig.interharm &= 0x0F;
						if (chkIHI.CheckState == CheckState.Checked)
							arcConfig.interharm |= (byte)(phasesCount << 4);
					}
				}
				else
					arcConfig.interharm = 0;

				try
				{
					// Order text is 1-based but stored 0-based: typing 25 stores 24. Non-numeric
					// or out-of-byte text throws, is logged, and leaves the previous value.
					arcConfig.harm_degree = Convert.ToByte(cmbHOrder.Text);
					// Both "0" and "1" store 0, because 0 is not decremented.
					if (arcConfig.harm_degree > 0)
						arcConfig.harm_degree -= 1;//stupeň 0 = první
				}
				catch (Exception exc)
				{
					log.Debug("Value not known.", exc);
				}

				// Caps the stored value at 49, order 50. This runs after any flag bits left from
				// the previous value, so a failed parse with flags set is also capped to 49 before
				// the flags are ORed back.
				if (arcConfig.harm_degree > 49)
					arcConfig.harm_degree = 49;

				// Flags are ORed after the cap, so the cap of 49 applies to the order bits alone
				// when the parse succeeds.
				arcConfig.harm_degree |= (byte)(chkHIncHIAngles.Checked ? 0x40 : 0x0);
				arcConfig.harm_degree |= (byte)(radHTAll.Checked ? 0x80 : 0x0);
			}
		}

		/// <summary>
		/// Requires frmMain to be set; there is no null check before the read calls.
		/// </summary>
		private void btnReadArcConfig_Click(object sender, EventArgs e)
		{
			// Reading through the arcConfig and notebook setters refreshes the controls as each
			// value arrives.
			arcConfig = frmMain.read_ArcConfig();
			notebook = frmMain.read_Notebook();

			// The _arcConfig field is passed here, not the property, so the just-read object is
			// handed over without being overwritten from the controls.
			frmMain.setObject(_arcConfig);

			// The condition reads the property, so refreshArcConfig first copies the controls back
			// into the config. When identify is set, the setters have just filled those controls,
			// so rounded values such as an interval of 7 shown as 10 are stored rounded.
			if (arcConfig != null)
				refreshUI();
		}

		private void lblQMMInf_Click(object sender, EventArgs e)
		{
			// Each click sets every MIN/MAX checkbox to the current toggle, then flips it, so
			// clicks alternate between all-on and all-off. The toggle is static and shared by all
			// panels.
			chkMVoltage.Checked = chkMCurrent.Checked = chkMPowers.Checked = chkMFreq.Checked = chkMAnalog.Checked = sbM_checked;
			sbM_checked = !sbM_checked;
		}

		private void lblQInf_Click(object sender, EventArgs e)
		{
			// Assigning Checked replaces any Indeterminate state. The flicker box is set even when
			// disabled, and refreshArcConfig ignores it on devices other than SMPQ. The static
			// sb_checked is shared by all panels.
			chkQVoltage.Checked
				= chkQCurrent.Checked
				= chkQPower.Checked
				= chkQFlicker.Checked
				= chkQFreq.Checked
				= chkQAnalog.Checked
				= sb_checked;

			sb_checked = !sb_checked;
		}

		private void tmrInfo_Tick(object sender, EventArgs e)
		{

		}

		private void btn_saveArchiveConfigToFile_Click(object sender, EventArgs e)
		{
			saveSelectedObject.AddExtension = true;
			// The type name serves as the file extension for both saving and loading.
			saveSelectedObject.DefaultExt = typeof(SmpArcConfig).Name;
			// Both the filter description and its pattern use the type name, so only files with
			// that extension are listed.
			saveSelectedObject.Filter = "*." + typeof(SmpArcConfig).Name + " | *." + typeof(SmpArcConfig).Name;

			if (saveSelectedObject.ShowDialog() == DialogResult.OK)
			{
				Stream strm = null;
				try
				{
					strm = saveSelectedObject.OpenFile();
					// Reading the arcConfig property first copies the controls into the config, so
					// the file holds what the panel shows.
					QuadetorStructure.saveStructureToStream(strm, arcConfig);
				}
				catch (Exception exc)
				{
					// Failures are only logged; the user gets no message, and a partly written
					// file may remain.
					log.Error(exc.Message);
					log.Debug(exc.StackTrace);
				}
				finally
				{
					// The stream is closed whether the save succeeded or threw.
					if (strm != null)
						strm.Close();
				}
			}
		}

		private void btn_loadArchive_Click(object sender, EventArgs e)
		{
			SmpArcConfig retval = null;

			selectSavedObject.AddExtension = true;
			selectSavedObject.DefaultExt = typeof(SmpArcConfig).Name;
			selectSavedObject.Filter = "*." + typeof(SmpArcConfig).Name + " | *." + typeof(SmpArcConfig).Name;

			if (selectSavedObject.ShowDialog() == DialogResult.OK)
			{
				Stream strm = null;
				try
				{
					strm = selectSavedObject.OpenFile();
					// A file holding another type gives null here through the as cast, and is then
					// ignored like a failed load.
					retval = QuadetorStructure.loadStructureFromStream(strm, typeof(SmpArcConfig)) as SmpArcConfig;
				}
				catch (Exception exc)
				{
					log.Error(exc.Message);
					log.Debug(exc.StackTrace);
				}
				finally
				{
					if (strm != null)
						strm.Close();
				}
			}

			// A cancelled dialog, a read error or a wrong type all leave the current config and
			// controls unchanged.
			if (retval != null)
			{
				// Assigns the field directly; refreshUI is called explicitly because the setter is
				// bypassed.
				_arcConfig = retval;
				refreshUI();
			}
		}

		private void grpArchiveInformation_Enter(object sender, EventArgs e)
		{
		}

		#region Die Komponenten-Designer-Unterstützung - Nicht mit dem Code-Editor ändern!
		#region Fields
		/// <summary>
		/// Owns the tooltip, image list and timer; it is disposed in Dispose.
		/// </summary>
		private IContainer components;
		private System.Windows.Forms.ToolTip ttToolTip;
		private System.Windows.Forms.Label lblHCurrentInf;
		private System.Windows.Forms.Label lblHVoltageInf;
		private System.Windows.Forms.Label lblImportExportInf;
		private System.Windows.Forms.CheckBox chkQFlicker;
		private System.Windows.Forms.CheckBox chkQPower;
		private System.Windows.Forms.CheckBox chkQCurrent;
		private System.Windows.Forms.Label lblQAVGMINMAXInf;
		private System.Windows.Forms.CheckBox chkQVoltage;

		private SaveFileDialog saveSelectedObject;
		private ImageList imlInfo;
		private Timer tmrInfo;
		/// <summary>
		/// Used only by the read button; it must be assigned through the frmMain property first.
		/// </summary>
		private IQuadetorDeviceOperations _frmMain;
		private SmpNotebook _notebook;
		private SmpArcConfig _arcConfig;
		private SmpIdentify _identify;
		private bool _readOnly;
		private OpenFileDialog selectSavedObject;

		private GroupBox grpHarm;
		private ComboBox cmbHOrder;
		private Label lblHOrderInf;
		private CheckBox chkHIncHIAngles;
		private Panel panHType;
		private RadioButton radHTOdd;
		private RadioButton radHTAll;
		private TableLayoutPanel tlpHarm;
		private CheckBox chkHIL;
		private Label lblQPInf;
		private CheckBox chkHUL;
		private GroupBox grpQuantity;
		private TableLayoutPanel tlpQuatities;
		private CheckBox chkQAnalog;
		private CheckBox chkQPowerIE;
		private Label lblQInf;
		private CheckBox chkQFreq;
		private GroupBox grpArchiveInformation;
		private CheckBox chkStartRecNow;
		private Label lblStartRec;
		private CheckBox chkCycRec;
		private ComboBox cmbRecPeriod;
		private Label lblRecPeriod;
		private TextBox txtRecName;
		private DateTimePicker dtpStartRec;
		private CheckBox chkMVoltage;
		private CheckBox chkMCurrent;
		private CheckBox chkMPowers;
		private CheckBox chkMFreq;
		private CheckBox chkMAnalog;
		private Label label1;
		private Label labelInterHarm;
		private CheckBox chkIHI;
		private CheckBox chkIHU;
		/// <summary>
		/// Values line up with the 21 cmbRecPeriod items, whose labels show them as seconds; the
		/// last entry, -1, pairs with "10 periods".
		/// </summary>
		private int[] PERIODA = { 1, 2, 3, 5, 10, 15, 20, 30, 60, 120, 180, 240, 300, 360, 600, 720, 900, 1200, 1800, 3600, -1 };
		#endregion

		/// <summary>
		/// Disposes the designer components before the base control releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. cmbRecPeriod's item order must stay aligned with PERIODA,
		/// and the picker's MinDate and MaxDate set the clamp range used by refreshUI.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmpArcConfigPanel));
			this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.lblHCurrentInf = new System.Windows.Forms.Label();
			this.lblHVoltageInf = new System.Windows.Forms.Label();
			this.lblImportExportInf = new System.Windows.Forms.Label();
			this.chkQFlicker = new System.Windows.Forms.CheckBox();
			this.chkQPower = new System.Windows.Forms.CheckBox();
			this.chkQCurrent = new System.Windows.Forms.CheckBox();
			this.lblQAVGMINMAXInf = new System.Windows.Forms.Label();
			this.chkQVoltage = new System.Windows.Forms.CheckBox();
			this.chkQAnalog = new System.Windows.Forms.CheckBox();
			this.saveSelectedObject = new System.Windows.Forms.SaveFileDialog();
			this.imlInfo = new System.Windows.Forms.ImageList(this.components);
			this.tmrInfo = new System.Windows.Forms.Timer(this.components);
			this.selectSavedObject = new System.Windows.Forms.OpenFileDialog();
			this.grpHarm = new System.Windows.Forms.GroupBox();
			this.cmbHOrder = new System.Windows.Forms.ComboBox();
			this.lblHOrderInf = new System.Windows.Forms.Label();
			this.chkHIncHIAngles = new System.Windows.Forms.CheckBox();
			this.panHType = new System.Windows.Forms.Panel();
			this.radHTOdd = new System.Windows.Forms.RadioButton();
			this.radHTAll = new System.Windows.Forms.RadioButton();
			this.tlpHarm = new System.Windows.Forms.TableLayoutPanel();
			this.chkHIL = new System.Windows.Forms.CheckBox();
			this.lblQPInf = new System.Windows.Forms.Label();
			this.chkHUL = new System.Windows.Forms.CheckBox();
			this.grpQuantity = new System.Windows.Forms.GroupBox();
			this.tlpQuatities = new System.Windows.Forms.TableLayoutPanel();
			this.chkQPowerIE = new System.Windows.Forms.CheckBox();
			this.lblQInf = new System.Windows.Forms.Label();
			this.chkQFreq = new System.Windows.Forms.CheckBox();
			this.chkMVoltage = new System.Windows.Forms.CheckBox();
			this.chkMCurrent = new System.Windows.Forms.CheckBox();
			this.chkMPowers = new System.Windows.Forms.CheckBox();
			this.chkMFreq = new System.Windows.Forms.CheckBox();
			this.chkMAnalog = new System.Windows.Forms.CheckBox();
			this.grpArchiveInformation = new System.Windows.Forms.GroupBox();
			this.chkStartRecNow = new System.Windows.Forms.CheckBox();
			this.lblStartRec = new System.Windows.Forms.Label();
			this.chkCycRec = new System.Windows.Forms.CheckBox();
			this.cmbRecPeriod = new System.Windows.Forms.ComboBox();
			this.lblRecPeriod = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblRecName = new System.Windows.Forms.Label();
			this.txtRecName = new System.Windows.Forms.TextBox();
			this.dtpStartRec = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.labelInterHarm = new System.Windows.Forms.Label();
			this.chkIHU = new System.Windows.Forms.CheckBox();
			this.chkIHI = new System.Windows.Forms.CheckBox();
			this.grpHarm.SuspendLayout();
			this.panHType.SuspendLayout();
			this.tlpHarm.SuspendLayout();
			this.grpQuantity.SuspendLayout();
			this.tlpQuatities.SuspendLayout();
			this.grpArchiveInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblRecName
			// 
			lblRecName.AutoSize = true;
			lblRecName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lblRecName.Location = new System.Drawing.Point(6, 21);
			lblRecName.Name = "lblRecName";
			lblRecName.Size = new System.Drawing.Size(74, 13);
			lblRecName.TabIndex = 0;
			lblRecName.Text = "Record name:";
			lblRecName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ttToolTip
			// 
			this.ttToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.ttToolTip.ToolTipTitle = "Info";
			// 
			// lblHCurrentInf
			// 
			this.lblHCurrentInf.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblHCurrentInf.AutoSize = true;
			this.lblHCurrentInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblHCurrentInf.Location = new System.Drawing.Point(62, 81);
			this.lblHCurrentInf.Name = "lblHCurrentInf";
			this.lblHCurrentInf.Size = new System.Drawing.Size(48, 13);
			this.lblHCurrentInf.TabIndex = 3;
			this.lblHCurrentInf.Text = "Current";
			this.lblHCurrentInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ttToolTip.SetToolTip(this.lblHCurrentInf, "Harmonic subgroups of current in all available phases");
			// 
			// lblHVoltageInf
			// 
			this.lblHVoltageInf.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblHVoltageInf.AutoSize = true;
			this.lblHVoltageInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblHVoltageInf.Location = new System.Drawing.Point(61, 46);
			this.lblHVoltageInf.Name = "lblHVoltageInf";
			this.lblHVoltageInf.Size = new System.Drawing.Size(50, 13);
			this.lblHVoltageInf.TabIndex = 1;
			this.lblHVoltageInf.Text = "Voltage";
			this.lblHVoltageInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ttToolTip.SetToolTip(this.lblHVoltageInf, "Harmonic subgrups of voltage signals nin all available pohases");
			// 
			// lblImportExportInf
			// 
			this.lblImportExportInf.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblImportExportInf.AutoSize = true;
			this.lblImportExportInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblImportExportInf.Location = new System.Drawing.Point(265, 23);
			this.lblImportExportInf.Name = "lblImportExportInf";
			this.lblImportExportInf.Size = new System.Drawing.Size(46, 26);
			this.lblImportExportInf.TabIndex = 3;
			this.lblImportExportInf.Text = "Import, Export";
			this.lblImportExportInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ttToolTip.SetToolTip(this.lblImportExportInf, "Zvlášť Import/Export");
			// 
			// chkQFlicker
			// 
			this.chkQFlicker.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.chkQFlicker.AutoSize = true;
			this.chkQFlicker.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQFlicker.Location = new System.Drawing.Point(105, 147);
			this.chkQFlicker.Name = "chkQFlicker";
			this.chkQFlicker.Size = new System.Drawing.Size(56, 17);
			this.chkQFlicker.TabIndex = 11;
			this.chkQFlicker.Text = "Flicker";
			this.chkQFlicker.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttToolTip.SetToolTip(this.chkQFlicker, "Flicker in all available phases");
			this.chkQFlicker.UseVisualStyleBackColor = true;
			// 
			// chkQPower
			// 
			this.chkQPower.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.chkQPower.AutoSize = true;
			this.chkQPower.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQPower.Location = new System.Drawing.Point(100, 123);
			this.chkQPower.Name = "chkQPower";
			this.chkQPower.Size = new System.Drawing.Size(61, 17);
			this.chkQPower.TabIndex = 8;
			this.chkQPower.Text = "Powers";
			this.chkQPower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttToolTip.SetToolTip(this.chkQPower, "P, Q, S, D, PF and cos(phi) in all available phases ");
			this.chkQPower.UseVisualStyleBackColor = true;
			// 
			// chkQCurrent
			// 
			this.chkQCurrent.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.chkQCurrent.AutoSize = true;
			this.chkQCurrent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQCurrent.Location = new System.Drawing.Point(98, 99);
			this.chkQCurrent.Name = "chkQCurrent";
			this.chkQCurrent.Size = new System.Drawing.Size(63, 17);
			this.chkQCurrent.TabIndex = 6;
			this.chkQCurrent.Text = "Current";
			this.chkQCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttToolTip.SetToolTip(this.chkQCurrent, "I and THDI in all available phases");
			this.chkQCurrent.UseVisualStyleBackColor = true;
			// 
			// lblQAVGMINMAXInf
			// 
			this.lblQAVGMINMAXInf.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblQAVGMINMAXInf.AutoSize = true;
			this.lblQAVGMINMAXInf.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblQAVGMINMAXInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblQAVGMINMAXInf.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblQAVGMINMAXInf.Location = new System.Drawing.Point(173, 29);
			this.lblQAVGMINMAXInf.Name = "lblQAVGMINMAXInf";
			this.lblQAVGMINMAXInf.Size = new System.Drawing.Size(64, 13);
			this.lblQAVGMINMAXInf.TabIndex = 2;
			this.lblQAVGMINMAXInf.Text = "MIN, MAX";
			this.lblQAVGMINMAXInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ttToolTip.SetToolTip(this.lblQAVGMINMAXInf, "AVG - Průměrné hodnoty\r\nMIN - Minimální hodnoty\r\nMAX - Maximální hodnoty");
			this.lblQAVGMINMAXInf.Click += new System.EventHandler(this.lblQMMInf_Click);
			// 
			// chkQVoltage
			// 
			this.chkQVoltage.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.chkQVoltage.AutoSize = true;
			this.chkQVoltage.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQVoltage.Location = new System.Drawing.Point(99, 75);
			this.chkQVoltage.Name = "chkQVoltage";
			this.chkQVoltage.Size = new System.Drawing.Size(62, 17);
			this.chkQVoltage.TabIndex = 4;
			this.chkQVoltage.Text = "Voltage";
			this.chkQVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttToolTip.SetToolTip(this.chkQVoltage, "ULL, ULN, THDU and Unbalance in all available phases.");
			this.chkQVoltage.UseVisualStyleBackColor = true;
			// 
			// chkQAnalog
			// 
			this.chkQAnalog.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.chkQAnalog.AutoSize = true;
			this.chkQAnalog.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQAnalog.Location = new System.Drawing.Point(73, 195);
			this.chkQAnalog.Name = "chkQAnalog";
			this.chkQAnalog.Size = new System.Drawing.Size(88, 17);
			this.chkQAnalog.TabIndex = 15;
			this.chkQAnalog.Text = "Analog Input";
			this.chkQAnalog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttToolTip.SetToolTip(this.chkQAnalog, "Temperature or other analog quantity for devices with this option");
			this.chkQAnalog.UseVisualStyleBackColor = true;
			// 
			// imlInfo
			// 
			this.imlInfo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlInfo.ImageStream")));
			this.imlInfo.TransparentColor = System.Drawing.Color.Transparent;
			this.imlInfo.Images.SetKeyName(0, "dot3ui.dll_I07d0_0409.ico");
			// 
			// tmrInfo
			// 
			this.tmrInfo.Interval = 2000;
			// 
			// grpHarm
			// 
			this.grpHarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpHarm.Controls.Add(this.cmbHOrder);
			this.grpHarm.Controls.Add(this.lblHOrderInf);
			this.grpHarm.Controls.Add(this.chkHIncHIAngles);
			this.grpHarm.Controls.Add(this.panHType);
			this.grpHarm.Controls.Add(this.tlpHarm);
			this.grpHarm.Location = new System.Drawing.Point(351, 89);
			this.grpHarm.MaximumSize = new System.Drawing.Size(400, 300);
			this.grpHarm.MinimumSize = new System.Drawing.Size(342, 254);
			this.grpHarm.Name = "grpHarm";
			this.grpHarm.Size = new System.Drawing.Size(343, 254);
			this.grpHarm.TabIndex = 15;
			this.grpHarm.TabStop = false;
			this.grpHarm.Text = "Harmonics and Interharmonics";
			// 
			// cmbHOrder
			// 
			this.cmbHOrder.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbHOrder.FormattingEnabled = true;
			this.cmbHOrder.Location = new System.Drawing.Point(148, 171);
			this.cmbHOrder.Name = "cmbHOrder";
			this.cmbHOrder.Size = new System.Drawing.Size(121, 21);
			this.cmbHOrder.TabIndex = 2;
			// 
			// lblHOrderInf
			// 
			this.lblHOrderInf.AutoSize = true;
			this.lblHOrderInf.Location = new System.Drawing.Point(41, 174);
			this.lblHOrderInf.Name = "lblHOrderInf";
			this.lblHOrderInf.Size = new System.Drawing.Size(102, 13);
			this.lblHOrderInf.TabIndex = 4;
			this.lblHOrderInf.Text = "Max harmonic order";
			// 
			// chkHIncHIAngles
			// 
			this.chkHIncHIAngles.AutoSize = true;
			this.chkHIncHIAngles.Location = new System.Drawing.Point(93, 212);
			this.chkHIncHIAngles.Name = "chkHIncHIAngles";
			this.chkHIncHIAngles.Size = new System.Drawing.Size(145, 17);
			this.chkHIncHIAngles.TabIndex = 4;
			this.chkHIncHIAngles.Text = "Incl. angles of harmonics";
			this.chkHIncHIAngles.UseVisualStyleBackColor = true;
			// 
			// panHType
			// 
			this.panHType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panHType.Controls.Add(this.radHTOdd);
			this.panHType.Controls.Add(this.radHTAll);
			this.panHType.Location = new System.Drawing.Point(6, 131);
			this.panHType.Name = "panHType";
			this.panHType.Size = new System.Drawing.Size(331, 28);
			this.panHType.TabIndex = 1;
			// 
			// radHTOdd
			// 
			this.radHTOdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radHTOdd.AutoSize = true;
			this.radHTOdd.Location = new System.Drawing.Point(182, 5);
			this.radHTOdd.Name = "radHTOdd";
			this.radHTOdd.Size = new System.Drawing.Size(74, 17);
			this.radHTOdd.TabIndex = 1;
			this.radHTOdd.TabStop = true;
			this.radHTOdd.Text = "Only even";
			this.radHTOdd.UseVisualStyleBackColor = true;
			// 
			// radHTAll
			// 
			this.radHTAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radHTAll.AutoSize = true;
			this.radHTAll.Location = new System.Drawing.Point(64, 5);
			this.radHTAll.Name = "radHTAll";
			this.radHTAll.Size = new System.Drawing.Size(115, 17);
			this.radHTAll.TabIndex = 0;
			this.radHTAll.TabStop = true;
			this.radHTAll.Text = "All (Odd and Even)";
			this.radHTAll.UseVisualStyleBackColor = true;
			// 
			// tlpHarm
			// 
			this.tlpHarm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tlpHarm.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tlpHarm.ColumnCount = 3;
			this.tlpHarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.80162F));
			this.tlpHarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.19838F));
			this.tlpHarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.tlpHarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpHarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpHarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpHarm.Controls.Add(this.chkIHI, 2, 2);
			this.tlpHarm.Controls.Add(this.chkHIL, 1, 2);
			this.tlpHarm.Controls.Add(this.lblHCurrentInf, 0, 2);
			this.tlpHarm.Controls.Add(this.lblQPInf, 0, 0);
			this.tlpHarm.Controls.Add(this.lblHVoltageInf, 0, 1);
			this.tlpHarm.Controls.Add(this.chkHUL, 1, 1);
			this.tlpHarm.Controls.Add(this.label1, 1, 0);
			this.tlpHarm.Controls.Add(this.labelInterHarm, 2, 0);
			this.tlpHarm.Controls.Add(this.chkIHU, 2, 1);
			this.tlpHarm.Location = new System.Drawing.Point(6, 19);
			this.tlpHarm.Name = "tlpHarm";
			this.tlpHarm.RowCount = 3;
			this.tlpHarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlpHarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlpHarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlpHarm.Size = new System.Drawing.Size(331, 106);
			this.tlpHarm.TabIndex = 0;
			// 
			// chkHIL
			// 
			this.chkHIL.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkHIL.AutoSize = true;
			this.chkHIL.Location = new System.Drawing.Point(206, 81);
			this.chkHIL.Name = "chkHIL";
			this.chkHIL.Size = new System.Drawing.Size(15, 14);
			this.chkHIL.TabIndex = 4;
			this.chkHIL.UseVisualStyleBackColor = true;
			// 
			// lblQPInf
			// 
			this.lblQPInf.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblQPInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblQPInf.Location = new System.Drawing.Point(36, 6);
			this.lblQPInf.Name = "lblQPInf";
			this.lblQPInf.Size = new System.Drawing.Size(100, 23);
			this.lblQPInf.TabIndex = 0;
			this.lblQPInf.Text = "Quantity";
			this.lblQPInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkHUL
			// 
			this.chkHUL.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkHUL.AutoSize = true;
			this.chkHUL.Location = new System.Drawing.Point(206, 46);
			this.chkHUL.Name = "chkHUL";
			this.chkHUL.Size = new System.Drawing.Size(15, 14);
			this.chkHUL.TabIndex = 2;
			this.chkHUL.UseVisualStyleBackColor = true;
			// 
			// grpQuantity
			// 
			this.grpQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpQuantity.Controls.Add(this.tlpQuatities);
			this.grpQuantity.Location = new System.Drawing.Point(2, 89);
			this.grpQuantity.MinimumSize = new System.Drawing.Size(342, 254);
			this.grpQuantity.Name = "grpQuantity";
			this.grpQuantity.Size = new System.Drawing.Size(343, 254);
			this.grpQuantity.TabIndex = 14;
			this.grpQuantity.TabStop = false;
			this.grpQuantity.Text = "Archived Quantities";
			// 
			// tlpQuatities
			// 
			this.tlpQuatities.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tlpQuatities.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tlpQuatities.ColumnCount = 3;
			this.tlpQuatities.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpQuatities.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tlpQuatities.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tlpQuatities.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpQuatities.Controls.Add(this.chkQAnalog, 0, 6);
			this.tlpQuatities.Controls.Add(this.lblImportExportInf, 2, 0);
			this.tlpQuatities.Controls.Add(this.chkQPowerIE, 2, 3);
			this.tlpQuatities.Controls.Add(this.chkQFlicker, 0, 4);
			this.tlpQuatities.Controls.Add(this.chkQPower, 0, 3);
			this.tlpQuatities.Controls.Add(this.chkQCurrent, 0, 2);
			this.tlpQuatities.Controls.Add(this.lblQAVGMINMAXInf, 1, 0);
			this.tlpQuatities.Controls.Add(this.chkQVoltage, 0, 1);
			this.tlpQuatities.Controls.Add(this.lblQInf, 0, 0);
			this.tlpQuatities.Controls.Add(this.chkQFreq, 0, 5);
			this.tlpQuatities.Controls.Add(this.chkMVoltage, 1, 1);
			this.tlpQuatities.Controls.Add(this.chkMCurrent, 1, 2);
			this.tlpQuatities.Controls.Add(this.chkMPowers, 1, 3);
			this.tlpQuatities.Controls.Add(this.chkMFreq, 1, 5);
			this.tlpQuatities.Controls.Add(this.chkMAnalog, 1, 6);
			this.tlpQuatities.Location = new System.Drawing.Point(6, 19);
			this.tlpQuatities.Name = "tlpQuatities";
			this.tlpQuatities.RowCount = 7;
			this.tlpQuatities.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpQuatities.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpQuatities.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpQuatities.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpQuatities.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpQuatities.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpQuatities.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpQuatities.Size = new System.Drawing.Size(331, 216);
			this.tlpQuatities.TabIndex = 0;
			// 
			// chkQPowerIE
			// 
			this.chkQPowerIE.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkQPowerIE.AutoSize = true;
			this.chkQPowerIE.Location = new System.Drawing.Point(281, 124);
			this.chkQPowerIE.Name = "chkQPowerIE";
			this.chkQPowerIE.Size = new System.Drawing.Size(15, 14);
			this.chkQPowerIE.TabIndex = 10;
			this.chkQPowerIE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkQPowerIE.UseVisualStyleBackColor = true;
			// 
			// lblQInf
			// 
			this.lblQInf.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblQInf.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblQInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblQInf.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblQInf.Location = new System.Drawing.Point(32, 24);
			this.lblQInf.Name = "lblQInf";
			this.lblQInf.Size = new System.Drawing.Size(100, 23);
			this.lblQInf.TabIndex = 0;
			this.lblQInf.Text = "Quantity";
			this.lblQInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblQInf.Click += new System.EventHandler(this.lblQInf_Click);
			// 
			// chkQFreq
			// 
			this.chkQFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.chkQFreq.AutoSize = true;
			this.chkQFreq.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQFreq.Location = new System.Drawing.Point(84, 171);
			this.chkQFreq.Name = "chkQFreq";
			this.chkQFreq.Size = new System.Drawing.Size(77, 17);
			this.chkQFreq.TabIndex = 13;
			this.chkQFreq.Text = "Frequency";
			this.chkQFreq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkQFreq.UseVisualStyleBackColor = true;
			// 
			// chkMVoltage
			// 
			this.chkMVoltage.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkMVoltage.AutoSize = true;
			this.chkMVoltage.Location = new System.Drawing.Point(198, 76);
			this.chkMVoltage.Name = "chkMVoltage";
			this.chkMVoltage.Size = new System.Drawing.Size(15, 14);
			this.chkMVoltage.TabIndex = 16;
			this.chkMVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMVoltage.UseVisualStyleBackColor = true;
			// 
			// chkMCurrent
			// 
			this.chkMCurrent.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkMCurrent.AutoSize = true;
			this.chkMCurrent.Location = new System.Drawing.Point(198, 100);
			this.chkMCurrent.Name = "chkMCurrent";
			this.chkMCurrent.Size = new System.Drawing.Size(15, 14);
			this.chkMCurrent.TabIndex = 17;
			this.chkMCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMCurrent.UseVisualStyleBackColor = true;
			// 
			// chkMPowers
			// 
			this.chkMPowers.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkMPowers.AutoSize = true;
			this.chkMPowers.Location = new System.Drawing.Point(198, 124);
			this.chkMPowers.Name = "chkMPowers";
			this.chkMPowers.Size = new System.Drawing.Size(15, 14);
			this.chkMPowers.TabIndex = 18;
			this.chkMPowers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMPowers.UseVisualStyleBackColor = true;
			// 
			// chkMFreq
			// 
			this.chkMFreq.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkMFreq.AutoSize = true;
			this.chkMFreq.Location = new System.Drawing.Point(198, 172);
			this.chkMFreq.Name = "chkMFreq";
			this.chkMFreq.Size = new System.Drawing.Size(15, 14);
			this.chkMFreq.TabIndex = 20;
			this.chkMFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMFreq.UseVisualStyleBackColor = true;
			// 
			// chkMAnalog
			// 
			this.chkMAnalog.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkMAnalog.AutoSize = true;
			this.chkMAnalog.Location = new System.Drawing.Point(198, 196);
			this.chkMAnalog.Name = "chkMAnalog";
			this.chkMAnalog.Size = new System.Drawing.Size(15, 14);
			this.chkMAnalog.TabIndex = 21;
			this.chkMAnalog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMAnalog.UseVisualStyleBackColor = true;
			// 
			// grpArchiveInformation
			// 
			this.grpArchiveInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpArchiveInformation.Controls.Add(this.chkStartRecNow);
			this.grpArchiveInformation.Controls.Add(this.lblStartRec);
			this.grpArchiveInformation.Controls.Add(this.chkCycRec);
			this.grpArchiveInformation.Controls.Add(this.cmbRecPeriod);
			this.grpArchiveInformation.Controls.Add(this.lblRecPeriod);
			this.grpArchiveInformation.Controls.Add(lblRecName);
			this.grpArchiveInformation.Controls.Add(this.txtRecName);
			this.grpArchiveInformation.Controls.Add(this.dtpStartRec);
			this.grpArchiveInformation.Location = new System.Drawing.Point(3, 3);
			this.grpArchiveInformation.MinimumSize = new System.Drawing.Size(342, 80);
			this.grpArchiveInformation.Name = "grpArchiveInformation";
			this.grpArchiveInformation.Size = new System.Drawing.Size(691, 80);
			this.grpArchiveInformation.TabIndex = 22;
			this.grpArchiveInformation.TabStop = false;
			this.grpArchiveInformation.Text = "Archive Information";
			this.grpArchiveInformation.Enter += new System.EventHandler(this.grpArchiveInformation_Enter);
			// 
			// chkStartRecNow
			// 
			this.chkStartRecNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkStartRecNow.AutoSize = true;
			this.chkStartRecNow.Location = new System.Drawing.Point(584, 20);
			this.chkStartRecNow.Name = "chkStartRecNow";
			this.chkStartRecNow.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkStartRecNow.Size = new System.Drawing.Size(84, 17);
			this.chkStartRecNow.TabIndex = 4;
			this.chkStartRecNow.Text = "Immediately";
			this.chkStartRecNow.UseVisualStyleBackColor = true;
			this.chkStartRecNow.Click += new System.EventHandler(this.chkStartRecNow_Click);
			this.chkStartRecNow.CheckedChanged += new System.EventHandler(this.chkStartRecNow_CheckedChanged);
			// 
			// lblStartRec
			// 
			this.lblStartRec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStartRec.AutoSize = true;
			this.lblStartRec.Location = new System.Drawing.Point(392, 21);
			this.lblStartRec.Name = "lblStartRec";
			this.lblStartRec.Size = new System.Drawing.Size(91, 13);
			this.lblStartRec.TabIndex = 5;
			this.lblStartRec.Text = "Archive starts at:";
			// 
			// chkCycRec
			// 
			this.chkCycRec.AutoSize = true;
			this.chkCycRec.Location = new System.Drawing.Point(229, 48);
			this.chkCycRec.Name = "chkCycRec";
			this.chkCycRec.Size = new System.Drawing.Size(100, 17);
			this.chkCycRec.TabIndex = 2;
			this.chkCycRec.Text = "Cycle recording";
			this.chkCycRec.UseVisualStyleBackColor = true;
			// 
			// cmbRecPeriod
			// 
			this.cmbRecPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRecPeriod.FormattingEnabled = true;
			this.cmbRecPeriod.Items.AddRange(new object[] {
            "1 s",
            "2 s",
            "3 s",
            "5 s",
            "10 s",
            "15 s",
            "20 s",
            "30 s",
            "1 min",
            "2 min",
            "3 min",
            "4 min",
            "5 min",
            "6 min",
            "10 min",
            "12 min",
            "15 min",
            "20 min",
            "30 min",
            "60 min",
            "10 periods"});
			this.cmbRecPeriod.Location = new System.Drawing.Point(106, 44);
			this.cmbRecPeriod.Name = "cmbRecPeriod";
			this.cmbRecPeriod.Size = new System.Drawing.Size(111, 21);
			this.cmbRecPeriod.TabIndex = 1;
			// 
			// lblRecPeriod
			// 
			this.lblRecPeriod.AutoSize = true;
			this.lblRecPeriod.Location = new System.Drawing.Point(5, 49);
			this.lblRecPeriod.Name = "lblRecPeriod";
			this.lblRecPeriod.Size = new System.Drawing.Size(84, 13);
			this.lblRecPeriod.TabIndex = 2;
			this.lblRecPeriod.Text = "Record interval:";
			// 
			// txtRecName
			// 
			this.txtRecName.Location = new System.Drawing.Point(106, 18);
			this.txtRecName.MaxLength = 32;
			this.txtRecName.Name = "txtRecName";
			this.txtRecName.Size = new System.Drawing.Size(230, 21);
			this.txtRecName.TabIndex = 0;
			// 
			// dtpStartRec
			// 
			this.dtpStartRec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpStartRec.CustomFormat = "d. MMMM yyyy      HH:mm:ss";
			this.dtpStartRec.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStartRec.Location = new System.Drawing.Point(441, 45);
			this.dtpStartRec.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
			this.dtpStartRec.MinDate = new System.DateTime(2000, 1, 1, 12, 0, 0, 0);
			this.dtpStartRec.Name = "dtpStartRec";
			this.dtpStartRec.Size = new System.Drawing.Size(230, 21);
			this.dtpStartRec.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label1.Location = new System.Drawing.Point(175, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Harmonics";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelInterHarm
			// 
			this.labelInterHarm.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelInterHarm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelInterHarm.Location = new System.Drawing.Point(260, 6);
			this.labelInterHarm.Name = "labelInterHarm";
			this.labelInterHarm.Size = new System.Drawing.Size(67, 23);
			this.labelInterHarm.TabIndex = 6;
			this.labelInterHarm.Text = "InterHarm.";
			this.labelInterHarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkIHU
			// 
			this.chkIHU.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkIHU.AutoSize = true;
			this.chkIHU.Location = new System.Drawing.Point(286, 46);
			this.chkIHU.Name = "chkIHU";
			this.chkIHU.Size = new System.Drawing.Size(15, 14);
			this.chkIHU.TabIndex = 7;
			this.chkIHU.UseVisualStyleBackColor = true;
			// 
			// chkIHI
			// 
			this.chkIHI.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkIHI.AutoSize = true;
			this.chkIHI.Location = new System.Drawing.Point(286, 81);
			this.chkIHI.Name = "chkIHI";
			this.chkIHI.Size = new System.Drawing.Size(15, 14);
			this.chkIHI.TabIndex = 8;
			this.chkIHI.UseVisualStyleBackColor = true;
			// 
			// SmpArcConfigPanel
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.grpHarm);
			this.Controls.Add(this.grpQuantity);
			this.Controls.Add(this.grpArchiveInformation);
			this.Name = "SmpArcConfigPanel";
			this.Size = new System.Drawing.Size(703, 351);
			this.grpHarm.ResumeLayout(false);
			this.grpHarm.PerformLayout();
			this.panHType.ResumeLayout(false);
			this.panHType.PerformLayout();
			this.tlpHarm.ResumeLayout(false);
			this.tlpHarm.PerformLayout();
			this.grpQuantity.ResumeLayout(false);
			this.tlpQuatities.ResumeLayout(false);
			this.tlpQuatities.PerformLayout();
			this.grpArchiveInformation.ResumeLayout(false);
			this.grpArchiveInformation.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Static, so a header click in one panel sets the next click's direction in every other
		/// panel.
		/// </summary>
		private static bool sb_checked = true;
		private static bool sbM_checked = true;
		#endregion
		#region Properties
		/// <summary>
		/// Plain storage with no refresh; only btnReadArcConfig_Click calls through it.
		/// </summary>
		public IQuadetorDeviceOperations frmMain
		{
			get
			{
				return _frmMain;
			}
			set
			{
				_frmMain = value;
			}
		}
		/// <summary>
		/// The getter copies the name text box into the notebook before returning it, so reading
		/// this property changes the notebook.
		/// </summary>
		public SmpNotebook notebook
		{
			get
			{
				// Reading the property therefore requires _notebook to be set, since
				// refreshNotebook writes into it.
				refreshNotebook();
				return _notebook;
			}
			set
			{
				// Assigning triggers refreshUI, which draws only once arcConfig and identify are
				// also present.
				_notebook = value;
				refreshUI();
			}
		}
		/// <summary>
		/// The getter copies all controls into the config before returning it; the setter refreshes
		/// the controls from it.
		/// </summary>
		public SmpArcConfig arcConfig
		{
			get
			{
				refreshArcConfig();
				return _arcConfig;
			}
			set
			{
				// The new object replaces the old one without the old one first receiving pending
				// control edits.
				_arcConfig = value;
				refreshUI();
			}
		}

		/// <summary>
		/// Unlike the other two properties, the getter has no side effect; the setter redraws, so
		/// changing the device re-derives the phase masks and the flicker and interharmonic
		/// visibility.
		/// </summary>
		public SmpIdentify identify
		{
			get { return _identify; }
			set { _identify = value; refreshUI(); }
		}
		#endregion
	}
}
