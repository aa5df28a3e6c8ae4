/*
 * Static helpers that switch WinForms and DevExpress controls between editable and locked states
 * and load values into NumericUpDown controls. setControlsReadOnly walks a control collection,
 * changes each editor in whatever way its type supports, and recurses into containers until the
 * depth budget runs out. setControlsEnabled only touches the given level. The numeric helpers
 * check a value against the control's Minimum and Maximum, then fall back to a default or a bound
 * and log the problem instead of letting it propagate.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;

namespace QUADETOR.GUILib {

    /**
     * Help functions to simplify manipulations with GUI components.
     */
    public static class GuiHelper {
        public static readonly ILog log = LogManager.GetLogger(typeof(GuiHelper));

        /// <summary>
        /// depth is a recursion budget, and each container level costs one. With depth 1 only the
        /// top collection's editors change: nested containers are entered with depth 0, log "too
        /// deep" and return untouched.
        /// </summary>
        public static void setControlsReadOnly(Control.ControlCollection controls, bool readOnly, int depth) {
            if (depth <= 0) {
                log.Debug("Controls are too deep!");
                return;
            }

            foreach (Control control in controls) {
                // Labels, buttons and picture boxes are skipped silently, without the
                // unsupported-control log entry.
                if ((control is Label) || (control is Button) || (control is PictureBox)) continue;

                CheckBox checkBox = control as CheckBox;
                RadioButton radioButton = control as RadioButton;
                TextBox textBox = control as TextBox;
                GroupBox groupBox = control as GroupBox;
                Panel panel = control as Panel;
                ComboBox comboBox = control as ComboBox;
                DateTimePicker dateTimePicker = control as DateTimePicker;
                System.Windows.Forms.MaskedTextBox maskedTextBox = control as System.Windows.Forms.MaskedTextBox;
                PanelControl panelControl = control as PanelControl;
                TabControl tabControl = control as TabControl;
                System.Windows.Forms.NumericUpDown numericUpDown = control as System.Windows.Forms.NumericUpDown;
                TextEdit textEdit = control as TextEdit;


                // The checks run in this order and the first match wins. Check and radio boxes
                // have no ReadOnly, so clearing AutoCheck keeps them readable while clicks stop
                // toggling them.
                if (checkBox != null) { checkBox.AutoCheck = !readOnly; continue; }

                if (radioButton != null) { radioButton.AutoCheck = !readOnly; continue; }

                if (textBox != null) { textBox.ReadOnly = readOnly; continue; }

                if (numericUpDown != null) { numericUpDown.ReadOnly = readOnly; continue; }

                // TextEdit, ComboBox and DateTimePicker are disabled rather than made read-only,
                // so they grey out.
                if (textEdit != null) { textEdit.Enabled = !readOnly; continue; }

                if (maskedTextBox != null) { maskedTextBox.ReadOnly = readOnly; continue; }

                if (comboBox != null) { comboBox.Enabled = !readOnly; continue; }

                if (dateTimePicker != null) { dateTimePicker.Enabled = !readOnly; continue; }

                // Containers themselves stay as they are; only their children are processed, with
                // one less level of depth.
                if (groupBox != null) { setControlsReadOnly(groupBox.Controls, readOnly, depth - 1); continue; }

                if (panelControl != null) { setControlsReadOnly(panelControl.Controls, readOnly, depth - 1); continue; }

                if (tabControl != null) { setControlsReadOnly(tabControl.Controls, readOnly, depth - 1); continue; }

                if (panel != null) { setControlsReadOnly(panel.Controls, readOnly, depth - 1); continue; }

                // Any other control type is left unchanged and only logged.
                log.Debug("Unsupported control: " + control.GetType());
            }
        }

        /// <summary>
        /// There is no recursion here and depth serves only as the guard. In WinForms a disabled
        /// parent also disables its children.
        /// </summary>
        public static void setControlsEnabled(Control.ControlCollection controls, bool enabled, int depth) {
            if (depth <= 0) {
                log.Debug("Controls are too deep!");
                return;
            }

            foreach (Control control in controls) {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// A parse failure (bad format, null, int overflow) and an out-of-range number both land in
        /// the catch, which assigns imp directly. Example: with Minimum 1 and Maximum 247, "300"
        /// parses but is rejected, so Value becomes imp.
        /// </summary>
        public static void trySetNumUpDown(System.Windows.Forms.NumericUpDown numUpDown, string text, decimal imp) {
            try {
                int temp = int.Parse(text);
                if ((temp >= numUpDown.Minimum) && (temp <= numUpDown.Maximum)) {
                    numUpDown.Value = temp;
                } else {
                    throw new InvalidOperationException("Address out of range");
                }
            } catch (Exception e) {
                log.Debug(e.Message);
                numUpDown.Value = imp;
            }

        }
        /// <summary>
        /// The fallback value is the control's Minimum.
        /// </summary>
        public static void trySetNumUpDown(System.Windows.Forms.NumericUpDown numUpDown, string text) {
            trySetNumUpDown(numUpDown, text, numUpDown.Minimum);
        }


        /// <summary>
        /// NaN or infinity makes the decimal cast throw OverflowException before any clamping.
        /// </summary>
        public static void setNumValue(System.Windows.Forms.NumericUpDown control, double value) {
            decimal decimalValue = (decimal)value;
            setNumValue(control, decimalValue);
        }


        public static void setNumValue(System.Windows.Forms.NumericUpDown control, UInt32 value) {
            decimal decimalValue = (decimal)value;
            setNumValue(control, decimalValue);
        }


        /// <summary>
        /// Clamps instead of throwing. Example: with Minimum 0 and Maximum 100, a value of 150 sets
        /// Value to 100 and logs an error.
        /// </summary>
        public static void setNumValue(System.Windows.Forms.NumericUpDown control, decimal value) {
            if (value < control.Minimum) {
                control.Value = control.Minimum;
                log.Error("Invalid value: " + value + " for control: " + control.ToString() + " Min: " + control.Minimum);
            } else
                if (value > control.Maximum) {
                    control.Value = control.Maximum;
                    log.Error("Invalid value: " + value + " for control: " + control.ToString() + " Max: " + control.Maximum);
                } else {
                    control.Value = value;
                }
        }

        /// <summary>
        /// Raises Value to at least limit, capped at Maximum. Example: Value 5, limit 10, Maximum 8
        /// gives 8; a Value already at or above limit is untouched.
        /// </summary>
        public static void maxValueLimited(System.Windows.Forms.NumericUpDown changedValue, decimal limit) {
            if (changedValue.Value < limit) {
                changedValue.Value = Math.Min(changedValue.Maximum, limit);
            }
        }

        /// <summary>
        /// Lowers Value to at most limit, floored at Minimum; a Value already at or below limit is
        /// untouched.
        /// </summary>
        public static void minValueLimited(System.Windows.Forms.NumericUpDown changedValue, decimal limit) {
            if (changedValue.Value > limit) {
                changedValue.Value = Math.Max(changedValue.Minimum, limit);
            }
        }
    }
}
