// Stand-in for DevExpress XtraEditors (DevExpress.XtraEditors, .Controls, .Mask, .DXErrorProvider, DevExpress.LookAndFeel),
// which no package registry serves. Each control derives from the WinForms control it resembles; only the members that
// this project calls, written from its callers. EditValueChanged/ValueChanged fire only when the value really changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject appearance;

        public XtraUserControl()
        {
            appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }
    }

    /// <summary>Look of a control: BackColor reaches the control while Options.UseBackColor is set.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private readonly AppearanceOptions options;
        private Color backColor = Color.Empty;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
            options = new AppearanceOptions(this);
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; apply(); }
        }

        public AppearanceOptions Options
        {
            get { return options; }
        }

        internal void apply()
        {
            if (options.UseBackColor && !backColor.IsEmpty) owner.BackColor = backColor;
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject appearance;
        private bool useBackColor;

        internal AppearanceOptions(AppearanceObject appearance)
        {
            this.appearance = appearance;
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; appearance.apply(); }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(false); }
    }

    public class LabelControl : Label
    {
    }

    public class SimpleButton : Button
    {
    }

    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

        public ProgressBarControl()
        {
            properties.owner = this;
        }

        public RepositoryItemProgressBar Properties
        {
            get { return properties; }
        }

        public int Position
        {
            get { return Value; }
            set { Value = value; }
        }
    }

    /// <summary>Text editor whose EditValue is its text; EditValueChanged fires when the text really changes.</summary>
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties;
        private string lastText = "";

        public TextEdit()
        {
            properties = CreateProperties();
            properties.owner = this;
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// EditValue always returns the text as a string, and a value that is set is kept only as
        /// its text, so a SpinEdit also returns a string here; DevExpress editors keep the object
        /// that was set, so an int stays an int and a SpinEdit's EditValue is a decimal.
        /// </summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Text == lastText) return;
            lastText = Text;
            if (EditValueChanged != null) EditValueChanged(this, e);
        }
    }

    /// <summary>Numeric editor: Value is kept within MinValue..MaxValue (no limit while both are 0), whole numbers
    /// unless IsFloatValue; ValueChanged and EditValueChanged fire when Value really changes.</summary>
    public class SpinEdit : TextEdit
    {
        private decimal value;
        private bool settingText;

        public SpinEdit()
        {
            setText();
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public event EventHandler ValueChanged;

        public decimal Value
        {
            get { return value; }
            set
            {
                decimal v = Properties.limit(value);
                if (v == this.value) return;
                this.value = v;
                setText();
                OnValueChanged();
            }
        }

        private void setText()
        {
            settingText = true;
            Text = value.ToString(CultureInfo.CurrentCulture);
            settingText = false;
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Typed text that parses becomes the value; EditValueChanged comes from the text change.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            decimal typed;
            if (!settingText && decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed)
                && Properties.limit(typed) != value)
            {
                value = Properties.limit(typed);
                base.OnTextChanged(e);
                OnValueChanged();
                return;
            }
            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            setText();
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        internal Control owner;

        public void BeginInit() { }
        public void EndInit() { }

        public string AccessibleName
        {
            get { return owner.AccessibleName; }
            set { owner.AccessibleName = value; }
        }

        public string AccessibleDescription
        {
            get { return owner.AccessibleDescription; }
            set { owner.AccessibleDescription = value; }
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Maximum
        {
            get { return ((ProgressBar)owner).Maximum; }
            set { ((ProgressBar)owner).Maximum = value; }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();
        private bool autoHeight = true;

        public MaskProperties Mask
        {
            get { return mask; }
        }

        /// <summary>With AutoHeight the editor takes the height its font needs (TextBox.AutoSize).</summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; ((TextBox)owner).AutoSize = value; }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// This collection starts empty and is never drawn, so the editor shows no spin buttons,
        /// whereas a DevExpress SpinEdit shows up/down buttons by default.
        /// </summary>
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();

        public EditorButtonCollection Buttons { get { return buttons; } }
        /// <summary>
        /// The firing mode is only stored: ValueChanged and EditValueChanged are raised at once on
        /// each change, unlike DevExpress, where Buffered mode raises EditValueChanged after a
        /// delay.
        /// </summary>
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        internal decimal limit(decimal v)
        {
            if (!IsFloatValue) v = decimal.Truncate(v);
            if (MinValue == 0 && MaxValue == 0) return v;
            return Math.Max(MinValue, Math.Min(MaxValue, v));
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum EditValueChangedFiringMode
    {
        Buffered
    }

    public class EditorButton
    {
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>The mask types that SmpConfigPanel.resx names.</summary>
    public enum MaskType
    {
        None,
        Numeric,
        RegEx
    }

    public enum AutoCompleteType
    {
        Default
    }

    /// <summary>Input mask settings, kept for the editor.</summary>
    public class MaskProperties
    {
        /// <summary>
        /// None of these settings is applied: typed text is not checked against EditMask or
        /// MaskType, unlike DevExpress, whose editors restrict input to the mask.
        /// </summary>
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public string EditMask { get; set; } = "";
        public bool IgnoreMaskBlank { get; set; } = true;
        public MaskType MaskType { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Named by a using line of SmpConfigPanel; the panel shows errors in no other way.</summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Named by a using line of SmallTaskPanel; the controls keep the system look.</summary>
    public class UserLookAndFeel
    {
    }
}
