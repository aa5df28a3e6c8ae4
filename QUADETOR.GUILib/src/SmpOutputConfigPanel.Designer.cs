namespace QUADETOR.GUILib
{
    partial class SmpOutputConfigPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkTimeSynchInputActivate = new System.Windows.Forms.CheckBox();
            this.tabOutputs = new System.Windows.Forms.TabControl();
            this.tabOLED1 = new System.Windows.Forms.TabPage();
            this.panOControls = new System.Windows.Forms.Panel();
            this.grpOEEqu = new System.Windows.Forms.GroupBox();
            this.lblOEEquInf5 = new System.Windows.Forms.Label();
            this.cmbOEEqu3 = new System.Windows.Forms.ComboBox();
            this.lblOEEquInf4 = new System.Windows.Forms.Label();
            this.cmbOEEqu2 = new System.Windows.Forms.ComboBox();
            this.lblOEEquInf3 = new System.Windows.Forms.Label();
            this.cmbOEEqu1 = new System.Windows.Forms.ComboBox();
            this.lblOEEquInf2 = new System.Windows.Forms.Label();
            this.lblOEEquInf = new System.Windows.Forms.Label();
            this.tabEvents = new System.Windows.Forms.TabControl();
            this.tabEU1 = new System.Windows.Forms.TabPage();
            this.panEvent = new System.Windows.Forms.Panel();
            this.numOETimeBlock = new System.Windows.Forms.NumericUpDown();
            this.numOEHysteresis = new System.Windows.Forms.NumericUpDown();
            this.numOELimit = new System.Windows.Forms.NumericUpDown();
            this.lblOETimeBlockValue = new System.Windows.Forms.Label();
            this.lblOETimeBlockInf = new System.Windows.Forms.Label();
            this.lblOEHysteresisValue = new System.Windows.Forms.Label();
            this.lblOEHysteresisInf = new System.Windows.Forms.Label();
            this.cmbOEStateChange = new System.Windows.Forms.ComboBox();
            this.lblOEStateChangeInf = new System.Windows.Forms.Label();
            this.cmbOECond = new System.Windows.Forms.ComboBox();
            this.lblOECondInf = new System.Windows.Forms.Label();
            this.cmbOEDataType = new System.Windows.Forms.ComboBox();
            this.lblOEDataTypeInf = new System.Windows.Forms.Label();
            this.lblOELimitUnitsInf = new System.Windows.Forms.Label();
            this.lblOESwitchOnInf2 = new System.Windows.Forms.Label();
            this.lblOELimitInf = new System.Windows.Forms.Label();
            this.cmbOESwitchOn = new System.Windows.Forms.ComboBox();
            this.lblOESwitchOnInf = new System.Windows.Forms.Label();
            this.cmbOEControlValue = new System.Windows.Forms.ComboBox();
            this.lblOEControlValueInf = new System.Windows.Forms.Label();
            this.cmbOEKind = new System.Windows.Forms.ComboBox();
            this.lblOEKindInf = new System.Windows.Forms.Label();
            this.tabEU2 = new System.Windows.Forms.TabPage();
            this.tabEU3 = new System.Windows.Forms.TabPage();
            this.tabEU4 = new System.Windows.Forms.TabPage();
            this.grpOParams = new System.Windows.Forms.GroupBox();
            this.numPulzni_T = new System.Windows.Forms.NumericUpDown();
            this.numPulzni_Strida = new System.Windows.Forms.NumericUpDown();
            this.cmbOPTsa = new System.Windows.Forms.ComboBox();
            this.lblOPTsaInf = new System.Windows.Forms.Label();
            this.cmbOPActiveOState = new System.Windows.Forms.ComboBox();
            this.lblOPActiveOStateInf = new System.Windows.Forms.Label();
            this.lblOPT2Inf2 = new System.Windows.Forms.Label();
            this.lblOPT2Inf = new System.Windows.Forms.Label();
            this.lblOPT1Inf2 = new System.Windows.Forms.Label();
            this.lblOPT1Inf = new System.Windows.Forms.Label();
            this.lblOPStridaInf = new System.Windows.Forms.Label();
            this.cmbOPType2 = new System.Windows.Forms.ComboBox();
            this.lblOPTInf2 = new System.Windows.Forms.Label();
            this.cmbOPType = new System.Windows.Forms.ComboBox();
            this.lblOPTypeInf = new System.Windows.Forms.Label();
            this.chkOActivate = new System.Windows.Forms.CheckBox();
            this.grpOElmerParams = new System.Windows.Forms.GroupBox();
            this.numOEPImpulse = new System.Windows.Forms.NumericUpDown();
            this.lblOEPInf3 = new System.Windows.Forms.Label();
            this.cmbOEPElWork = new System.Windows.Forms.ComboBox();
            this.lblOEPInf2 = new System.Windows.Forms.Label();
            this.chkOEPTransmit = new System.Windows.Forms.CheckBox();
            this.lblOEPInf1 = new System.Windows.Forms.Label();
            this.radOCommon = new System.Windows.Forms.RadioButton();
            this.radOTElmer = new System.Windows.Forms.RadioButton();
            this.tabOLED2 = new System.Windows.Forms.TabPage();
            this.tabORelay1 = new System.Windows.Forms.TabPage();
            this.tabORelay2 = new System.Windows.Forms.TabPage();
            this.lblOutputsInf = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.editQuantityUnit = new System.Windows.Forms.MaskedTextBox();
            this.editQuantityName = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.num20ma = new System.Windows.Forms.NumericUpDown();
            this.num4ma = new System.Windows.Forms.NumericUpDown();
            this.tabOutputs.SuspendLayout();
            this.tabOLED1.SuspendLayout();
            this.panOControls.SuspendLayout();
            this.grpOEEqu.SuspendLayout();
            this.tabEvents.SuspendLayout();
            this.tabEU1.SuspendLayout();
            this.panEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOETimeBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOEHysteresis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOELimit)).BeginInit();
            this.grpOParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPulzni_T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPulzni_Strida)).BeginInit();
            this.grpOElmerParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOEPImpulse)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num20ma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4ma)).BeginInit();
            this.SuspendLayout();
            // 
            // chkTimeSynchInputActivate
            // 
            this.chkTimeSynchInputActivate.AutoSize = true;
            this.chkTimeSynchInputActivate.Location = new System.Drawing.Point(7, 519);
            this.chkTimeSynchInputActivate.Name = "chkTimeSynchInputActivate";
            this.chkTimeSynchInputActivate.Size = new System.Drawing.Size(210, 17);
            this.chkTimeSynchInputActivate.TabIndex = 8;
            this.chkTimeSynchInputActivate.Text = "Aktivovat vstup časové synchronizace";
            this.chkTimeSynchInputActivate.UseVisualStyleBackColor = true;
            this.chkTimeSynchInputActivate.Visible = false;
            // 
            // tabOutputs
            // 
            this.tabOutputs.Controls.Add(this.tabOLED1);
            this.tabOutputs.Controls.Add(this.tabOLED2);
            this.tabOutputs.Controls.Add(this.tabORelay1);
            this.tabOutputs.Controls.Add(this.tabORelay2);
            this.tabOutputs.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabOutputs.Location = new System.Drawing.Point(3, 3);
            this.tabOutputs.Name = "tabOutputs";
            this.tabOutputs.SelectedIndex = 0;
            this.tabOutputs.Size = new System.Drawing.Size(617, 510);
            this.tabOutputs.TabIndex = 7;
            this.tabOutputs.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabOutputs_Selected);
            this.tabOutputs.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabOutputs_Deselected);
            // 
            // tabOLED1
            // 
            this.tabOLED1.Controls.Add(this.panOControls);
            this.tabOLED1.Location = new System.Drawing.Point(4, 22);
            this.tabOLED1.Name = "tabOLED1";
            this.tabOLED1.Padding = new System.Windows.Forms.Padding(3);
            this.tabOLED1.Size = new System.Drawing.Size(609, 484);
            this.tabOLED1.TabIndex = 0;
            this.tabOLED1.Text = "LED dioda 1";
            this.tabOLED1.UseVisualStyleBackColor = true;
            // 
            // panOControls
            // 
            this.panOControls.Controls.Add(this.grpOEEqu);
            this.panOControls.Controls.Add(this.tabEvents);
            this.panOControls.Controls.Add(this.grpOParams);
            this.panOControls.Controls.Add(this.chkOActivate);
            this.panOControls.Controls.Add(this.grpOElmerParams);
            this.panOControls.Controls.Add(this.radOCommon);
            this.panOControls.Controls.Add(this.radOTElmer);
            this.panOControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panOControls.Location = new System.Drawing.Point(3, 3);
            this.panOControls.Name = "panOControls";
            this.panOControls.Size = new System.Drawing.Size(603, 478);
            this.panOControls.TabIndex = 0;
            // 
            // grpOEEqu
            // 
            this.grpOEEqu.Controls.Add(this.lblOEEquInf5);
            this.grpOEEqu.Controls.Add(this.cmbOEEqu3);
            this.grpOEEqu.Controls.Add(this.lblOEEquInf4);
            this.grpOEEqu.Controls.Add(this.cmbOEEqu2);
            this.grpOEEqu.Controls.Add(this.lblOEEquInf3);
            this.grpOEEqu.Controls.Add(this.cmbOEEqu1);
            this.grpOEEqu.Controls.Add(this.lblOEEquInf2);
            this.grpOEEqu.Controls.Add(this.lblOEEquInf);
            this.grpOEEqu.Location = new System.Drawing.Point(12, 404);
            this.grpOEEqu.Name = "grpOEEqu";
            this.grpOEEqu.Size = new System.Drawing.Size(578, 62);
            this.grpOEEqu.TabIndex = 6;
            this.grpOEEqu.TabStop = false;
            // 
            // lblOEEquInf5
            // 
            this.lblOEEquInf5.AutoSize = true;
            this.lblOEEquInf5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOEEquInf5.Location = new System.Drawing.Point(523, 25);
            this.lblOEEquInf5.Name = "lblOEEquInf5";
            this.lblOEEquInf5.Size = new System.Drawing.Size(27, 13);
            this.lblOEEquInf5.TabIndex = 7;
            this.lblOEEquInf5.Text = "U4)";
            // 
            // cmbOEEqu3
            // 
            this.cmbOEEqu3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEEqu3.FormattingEnabled = true;
            this.cmbOEEqu3.Items.AddRange(new object[] {
            "OR",
            "AND"});
            this.cmbOEEqu3.Location = new System.Drawing.Point(447, 22);
            this.cmbOEEqu3.Name = "cmbOEEqu3";
            this.cmbOEEqu3.Size = new System.Drawing.Size(70, 21);
            this.cmbOEEqu3.TabIndex = 6;
            // 
            // lblOEEquInf4
            // 
            this.lblOEEquInf4.AutoSize = true;
            this.lblOEEquInf4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOEEquInf4.Location = new System.Drawing.Point(417, 25);
            this.lblOEEquInf4.Name = "lblOEEquInf4";
            this.lblOEEquInf4.Size = new System.Drawing.Size(27, 13);
            this.lblOEEquInf4.TabIndex = 5;
            this.lblOEEquInf4.Text = "(U3";
            // 
            // cmbOEEqu2
            // 
            this.cmbOEEqu2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEEqu2.FormattingEnabled = true;
            this.cmbOEEqu2.Items.AddRange(new object[] {
            "OR",
            "AND"});
            this.cmbOEEqu2.Location = new System.Drawing.Point(339, 22);
            this.cmbOEEqu2.Name = "cmbOEEqu2";
            this.cmbOEEqu2.Size = new System.Drawing.Size(72, 21);
            this.cmbOEEqu2.TabIndex = 4;
            // 
            // lblOEEquInf3
            // 
            this.lblOEEquInf3.AutoSize = true;
            this.lblOEEquInf3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOEEquInf3.Location = new System.Drawing.Point(309, 25);
            this.lblOEEquInf3.Name = "lblOEEquInf3";
            this.lblOEEquInf3.Size = new System.Drawing.Size(27, 13);
            this.lblOEEquInf3.TabIndex = 3;
            this.lblOEEquInf3.Text = "U2)";
            // 
            // cmbOEEqu1
            // 
            this.cmbOEEqu1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEEqu1.FormattingEnabled = true;
            this.cmbOEEqu1.Items.AddRange(new object[] {
            "OR",
            "AND"});
            this.cmbOEEqu1.Location = new System.Drawing.Point(234, 22);
            this.cmbOEEqu1.Name = "cmbOEEqu1";
            this.cmbOEEqu1.Size = new System.Drawing.Size(72, 21);
            this.cmbOEEqu1.TabIndex = 2;
            // 
            // lblOEEquInf2
            // 
            this.lblOEEquInf2.AutoSize = true;
            this.lblOEEquInf2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOEEquInf2.Location = new System.Drawing.Point(203, 25);
            this.lblOEEquInf2.Name = "lblOEEquInf2";
            this.lblOEEquInf2.Size = new System.Drawing.Size(27, 13);
            this.lblOEEquInf2.TabIndex = 1;
            this.lblOEEquInf2.Text = "(U1";
            // 
            // lblOEEquInf
            // 
            this.lblOEEquInf.AutoSize = true;
            this.lblOEEquInf.Location = new System.Drawing.Point(25, 25);
            this.lblOEEquInf.Name = "lblOEEquInf";
            this.lblOEEquInf.Size = new System.Drawing.Size(127, 13);
            this.lblOEEquInf.TabIndex = 0;
            this.lblOEEquInf.Text = "Vzorec výstupní události:";
            // 
            // tabEvents
            // 
            this.tabEvents.Controls.Add(this.tabEU1);
            this.tabEvents.Controls.Add(this.tabEU2);
            this.tabEvents.Controls.Add(this.tabEU3);
            this.tabEvents.Controls.Add(this.tabEU4);
            this.tabEvents.Location = new System.Drawing.Point(12, 216);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.SelectedIndex = 0;
            this.tabEvents.Size = new System.Drawing.Size(578, 182);
            this.tabEvents.TabIndex = 5;
            this.tabEvents.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabEvents_Selected);
            this.tabEvents.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabEvents_Deselected);
            // 
            // tabEU1
            // 
            this.tabEU1.Controls.Add(this.panEvent);
            this.tabEU1.Location = new System.Drawing.Point(4, 22);
            this.tabEU1.Name = "tabEU1";
            this.tabEU1.Padding = new System.Windows.Forms.Padding(3);
            this.tabEU1.Size = new System.Drawing.Size(570, 156);
            this.tabEU1.TabIndex = 0;
            this.tabEU1.Text = "Událost 1 (U1)";
            this.tabEU1.UseVisualStyleBackColor = true;
            // 
            // panEvent
            // 
            this.panEvent.Controls.Add(this.numOETimeBlock);
            this.panEvent.Controls.Add(this.numOEHysteresis);
            this.panEvent.Controls.Add(this.numOELimit);
            this.panEvent.Controls.Add(this.lblOETimeBlockValue);
            this.panEvent.Controls.Add(this.lblOETimeBlockInf);
            this.panEvent.Controls.Add(this.lblOEHysteresisValue);
            this.panEvent.Controls.Add(this.lblOEHysteresisInf);
            this.panEvent.Controls.Add(this.cmbOEStateChange);
            this.panEvent.Controls.Add(this.lblOEStateChangeInf);
            this.panEvent.Controls.Add(this.cmbOECond);
            this.panEvent.Controls.Add(this.lblOECondInf);
            this.panEvent.Controls.Add(this.cmbOEDataType);
            this.panEvent.Controls.Add(this.lblOEDataTypeInf);
            this.panEvent.Controls.Add(this.lblOELimitUnitsInf);
            this.panEvent.Controls.Add(this.lblOESwitchOnInf2);
            this.panEvent.Controls.Add(this.lblOELimitInf);
            this.panEvent.Controls.Add(this.cmbOESwitchOn);
            this.panEvent.Controls.Add(this.lblOESwitchOnInf);
            this.panEvent.Controls.Add(this.cmbOEControlValue);
            this.panEvent.Controls.Add(this.lblOEControlValueInf);
            this.panEvent.Controls.Add(this.cmbOEKind);
            this.panEvent.Controls.Add(this.lblOEKindInf);
            this.panEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panEvent.Location = new System.Drawing.Point(3, 3);
            this.panEvent.Name = "panEvent";
            this.panEvent.Size = new System.Drawing.Size(564, 150);
            this.panEvent.TabIndex = 0;
            // 
            // numOETimeBlock
            // 
            this.numOETimeBlock.DecimalPlaces = 2;
            this.numOETimeBlock.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numOETimeBlock.Location = new System.Drawing.Point(408, 120);
            this.numOETimeBlock.Maximum = new decimal(new int[] {
            12500,
            0,
            0,
            0});
            this.numOETimeBlock.Name = "numOETimeBlock";
            this.numOETimeBlock.Size = new System.Drawing.Size(59, 21);
            this.numOETimeBlock.TabIndex = 24;
            // 
            // numOEHysteresis
            // 
            this.numOEHysteresis.DecimalPlaces = 2;
            this.numOEHysteresis.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numOEHysteresis.Location = new System.Drawing.Point(408, 93);
            this.numOEHysteresis.Maximum = new decimal(new int[] {
            6500,
            0,
            0,
            0});
            this.numOEHysteresis.Name = "numOEHysteresis";
            this.numOEHysteresis.Size = new System.Drawing.Size(59, 21);
            this.numOEHysteresis.TabIndex = 23;
            // 
            // numOELimit
            // 
            this.numOELimit.DecimalPlaces = 2;
            this.numOELimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numOELimit.Location = new System.Drawing.Point(120, 94);
            this.numOELimit.Maximum = new decimal(new int[] {
            6500,
            0,
            0,
            0});
            this.numOELimit.Name = "numOELimit";
            this.numOELimit.Size = new System.Drawing.Size(83, 21);
            this.numOELimit.TabIndex = 7;
            // 
            // lblOETimeBlockValue
            // 
            this.lblOETimeBlockValue.AutoSize = true;
            this.lblOETimeBlockValue.Location = new System.Drawing.Point(473, 122);
            this.lblOETimeBlockValue.Name = "lblOETimeBlockValue";
            this.lblOETimeBlockValue.Size = new System.Drawing.Size(23, 13);
            this.lblOETimeBlockValue.TabIndex = 22;
            this.lblOETimeBlockValue.Text = "sec";
            // 
            // lblOETimeBlockInf
            // 
            this.lblOETimeBlockInf.AutoSize = true;
            this.lblOETimeBlockInf.Location = new System.Drawing.Point(316, 122);
            this.lblOETimeBlockInf.Name = "lblOETimeBlockInf";
            this.lblOETimeBlockInf.Size = new System.Drawing.Size(82, 13);
            this.lblOETimeBlockInf.TabIndex = 20;
            this.lblOETimeBlockInf.Text = "Blokovací doba:";
            // 
            // lblOEHysteresisValue
            // 
            this.lblOEHysteresisValue.AutoSize = true;
            this.lblOEHysteresisValue.Location = new System.Drawing.Point(473, 96);
            this.lblOEHysteresisValue.Name = "lblOEHysteresisValue";
            this.lblOEHysteresisValue.Size = new System.Drawing.Size(88, 13);
            this.lblOEHysteresisValue.TabIndex = 19;
            this.lblOEHysteresisValue.Text = "% nom. hodnoty";
            // 
            // lblOEHysteresisInf
            // 
            this.lblOEHysteresisInf.AutoSize = true;
            this.lblOEHysteresisInf.Location = new System.Drawing.Point(311, 96);
            this.lblOEHysteresisInf.Name = "lblOEHysteresisInf";
            this.lblOEHysteresisInf.Size = new System.Drawing.Size(87, 13);
            this.lblOEHysteresisInf.TabIndex = 17;
            this.lblOEHysteresisInf.Text = "hysteresis (+/-):";
            // 
            // cmbOEStateChange
            // 
            this.cmbOEStateChange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEStateChange.FormattingEnabled = true;
            this.cmbOEStateChange.Items.AddRange(new object[] {
            "Inicializace přístroje",
            "Porucha přístroje",
            "Změna nastavení",
            "Zasunutí/Vysunutí karty",
            "Nulování elektroměru",
            "Zaplnění paměti",
            "Záznam jednorázového děje",
            "Vybočení z povolených mezí",
            "Stav logického vstupu"});
            this.cmbOEStateChange.Location = new System.Drawing.Point(372, 66);
            this.cmbOEStateChange.Name = "cmbOEStateChange";
            this.cmbOEStateChange.Size = new System.Drawing.Size(140, 21);
            this.cmbOEStateChange.TabIndex = 16;
            // 
            // lblOEStateChangeInf
            // 
            this.lblOEStateChangeInf.AutoSize = true;
            this.lblOEStateChangeInf.Location = new System.Drawing.Point(294, 69);
            this.lblOEStateChangeInf.Name = "lblOEStateChangeInf";
            this.lblOEStateChangeInf.Size = new System.Drawing.Size(73, 13);
            this.lblOEStateChangeInf.TabIndex = 15;
            this.lblOEStateChangeInf.Text = "Změna stavu:";
            // 
            // cmbOECond
            // 
            this.cmbOECond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOECond.FormattingEnabled = true;
            this.cmbOECond.Items.AddRange(new object[] {
            "L1",
            "L2",
            "L3",
            "N",
            "Aspoň jedna z L1,L2,L3",
            "Všechny L1,L2,L3",
            "3-f"});
            this.cmbOECond.Location = new System.Drawing.Point(372, 39);
            this.cmbOECond.Name = "cmbOECond";
            this.cmbOECond.Size = new System.Drawing.Size(140, 21);
            this.cmbOECond.TabIndex = 14;
            this.cmbOECond.SelectedIndexChanged += new System.EventHandler(this.cmbOECond_SelectedIndexChanged);
            // 
            // lblOECondInf
            // 
            this.lblOECondInf.AutoSize = true;
            this.lblOECondInf.Location = new System.Drawing.Point(332, 42);
            this.lblOECondInf.Name = "lblOECondInf";
            this.lblOECondInf.Size = new System.Drawing.Size(34, 13);
            this.lblOECondInf.TabIndex = 13;
            this.lblOECondInf.Text = "Fáze:";
            // 
            // cmbOEDataType
            // 
            this.cmbOEDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEDataType.FormattingEnabled = true;
            this.cmbOEDataType.Items.AddRange(new object[] {
            "Aktuální",
            "Průměrné"});
            this.cmbOEDataType.Location = new System.Drawing.Point(372, 12);
            this.cmbOEDataType.Name = "cmbOEDataType";
            this.cmbOEDataType.Size = new System.Drawing.Size(84, 21);
            this.cmbOEDataType.TabIndex = 12;
            this.cmbOEDataType.SelectedIndexChanged += new System.EventHandler(this.cmbOEDataType_SelectedIndexChanged);
            // 
            // lblOEDataTypeInf
            // 
            this.lblOEDataTypeInf.AutoSize = true;
            this.lblOEDataTypeInf.Location = new System.Drawing.Point(300, 15);
            this.lblOEDataTypeInf.Name = "lblOEDataTypeInf";
            this.lblOEDataTypeInf.Size = new System.Drawing.Size(67, 13);
            this.lblOEDataTypeInf.TabIndex = 11;
            this.lblOEDataTypeInf.Text = "Typ veličiny:";
            // 
            // lblOELimitUnitsInf
            // 
            this.lblOELimitUnitsInf.AutoSize = true;
            this.lblOELimitUnitsInf.Location = new System.Drawing.Point(209, 96);
            this.lblOELimitUnitsInf.Name = "lblOELimitUnitsInf";
            this.lblOELimitUnitsInf.Size = new System.Drawing.Size(88, 13);
            this.lblOELimitUnitsInf.TabIndex = 10;
            this.lblOELimitUnitsInf.Text = "% nom. hodnoty";
            // 
            // lblOESwitchOnInf2
            // 
            this.lblOESwitchOnInf2.AutoSize = true;
            this.lblOESwitchOnInf2.Location = new System.Drawing.Point(209, 69);
            this.lblOESwitchOnInf2.Name = "lblOESwitchOnInf2";
            this.lblOESwitchOnInf2.Size = new System.Drawing.Size(28, 13);
            this.lblOESwitchOnInf2.TabIndex = 8;
            this.lblOESwitchOnInf2.Text = "mezí";
            // 
            // lblOELimitInf
            // 
            this.lblOELimitInf.AutoSize = true;
            this.lblOELimitInf.Location = new System.Drawing.Point(84, 96);
            this.lblOELimitInf.Name = "lblOELimitInf";
            this.lblOELimitInf.Size = new System.Drawing.Size(30, 13);
            this.lblOELimitInf.TabIndex = 6;
            this.lblOELimitInf.Text = "Mez:";
            // 
            // cmbOESwitchOn
            // 
            this.cmbOESwitchOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOESwitchOn.FormattingEnabled = true;
            this.cmbOESwitchOn.Items.AddRange(new object[] {
            "Pod",
            "Nad"});
            this.cmbOESwitchOn.Location = new System.Drawing.Point(121, 66);
            this.cmbOESwitchOn.Name = "cmbOESwitchOn";
            this.cmbOESwitchOn.Size = new System.Drawing.Size(82, 21);
            this.cmbOESwitchOn.TabIndex = 5;
            // 
            // lblOESwitchOnInf
            // 
            this.lblOESwitchOnInf.AutoSize = true;
            this.lblOESwitchOnInf.Location = new System.Drawing.Point(58, 69);
            this.lblOESwitchOnInf.Name = "lblOESwitchOnInf";
            this.lblOESwitchOnInf.Size = new System.Drawing.Size(57, 13);
            this.lblOESwitchOnInf.TabIndex = 4;
            this.lblOESwitchOnInf.Text = "Aktivovat:";
            // 
            // cmbOEControlValue
            // 
            this.cmbOEControlValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEControlValue.FormattingEnabled = true;
            this.cmbOEControlValue.Items.AddRange(new object[] {
            "U-LN",
            "U-LL",
            "I",
            "PF",
            "P",
            "Q",
            "S",
            "3PMaxTot(E)",
            "THDU",
            "THDI",
            "cos",
            "f",
            "T"});
            this.cmbOEControlValue.Location = new System.Drawing.Point(121, 39);
            this.cmbOEControlValue.Name = "cmbOEControlValue";
            this.cmbOEControlValue.Size = new System.Drawing.Size(82, 21);
            this.cmbOEControlValue.TabIndex = 3;
            this.cmbOEControlValue.SelectedIndexChanged += new System.EventHandler(this.cmbOEControlValue_SelectedIndexChanged);
            // 
            // lblOEControlValueInf
            // 
            this.lblOEControlValueInf.AutoSize = true;
            this.lblOEControlValueInf.Location = new System.Drawing.Point(41, 42);
            this.lblOEControlValueInf.Name = "lblOEControlValueInf";
            this.lblOEControlValueInf.Size = new System.Drawing.Size(73, 13);
            this.lblOEControlValueInf.TabIndex = 2;
            this.lblOEControlValueInf.Text = "Řídicí veličina:";
            // 
            // cmbOEKind
            // 
            this.cmbOEKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEKind.FormattingEnabled = true;
            this.cmbOEKind.Items.AddRange(new object[] {
            "Řídicí veličina",
            "Změna stavu přístroje",
            "Trvale pasivní",
            "Trvale aktivní"});
            this.cmbOEKind.Location = new System.Drawing.Point(121, 12);
            this.cmbOEKind.Name = "cmbOEKind";
            this.cmbOEKind.Size = new System.Drawing.Size(121, 21);
            this.cmbOEKind.TabIndex = 1;
            this.cmbOEKind.SelectedIndexChanged += new System.EventHandler(this.radOCommon_CheckedChanged);
            // 
            // lblOEKindInf
            // 
            this.lblOEKindInf.AutoSize = true;
            this.lblOEKindInf.Location = new System.Drawing.Point(45, 15);
            this.lblOEKindInf.Name = "lblOEKindInf";
            this.lblOEKindInf.Size = new System.Drawing.Size(69, 13);
            this.lblOEKindInf.TabIndex = 0;
            this.lblOEKindInf.Text = "Typ události:";
            // 
            // tabEU2
            // 
            this.tabEU2.Location = new System.Drawing.Point(4, 22);
            this.tabEU2.Name = "tabEU2";
            this.tabEU2.Padding = new System.Windows.Forms.Padding(3);
            this.tabEU2.Size = new System.Drawing.Size(570, 156);
            this.tabEU2.TabIndex = 1;
            this.tabEU2.Text = "Událost 2 (U2)";
            this.tabEU2.UseVisualStyleBackColor = true;
            // 
            // tabEU3
            // 
            this.tabEU3.Location = new System.Drawing.Point(4, 22);
            this.tabEU3.Name = "tabEU3";
            this.tabEU3.Padding = new System.Windows.Forms.Padding(3);
            this.tabEU3.Size = new System.Drawing.Size(570, 156);
            this.tabEU3.TabIndex = 2;
            this.tabEU3.Text = "Událost 3 (U3)";
            this.tabEU3.UseVisualStyleBackColor = true;
            // 
            // tabEU4
            // 
            this.tabEU4.Location = new System.Drawing.Point(4, 22);
            this.tabEU4.Name = "tabEU4";
            this.tabEU4.Padding = new System.Windows.Forms.Padding(3);
            this.tabEU4.Size = new System.Drawing.Size(570, 156);
            this.tabEU4.TabIndex = 3;
            this.tabEU4.Text = "Událost 4 (U4)";
            this.tabEU4.UseVisualStyleBackColor = true;
            // 
            // grpOParams
            // 
            this.grpOParams.Controls.Add(this.numPulzni_T);
            this.grpOParams.Controls.Add(this.numPulzni_Strida);
            this.grpOParams.Controls.Add(this.cmbOPTsa);
            this.grpOParams.Controls.Add(this.lblOPTsaInf);
            this.grpOParams.Controls.Add(this.cmbOPActiveOState);
            this.grpOParams.Controls.Add(this.lblOPActiveOStateInf);
            this.grpOParams.Controls.Add(this.lblOPT2Inf2);
            this.grpOParams.Controls.Add(this.lblOPT2Inf);
            this.grpOParams.Controls.Add(this.lblOPT1Inf2);
            this.grpOParams.Controls.Add(this.lblOPT1Inf);
            this.grpOParams.Controls.Add(this.lblOPStridaInf);
            this.grpOParams.Controls.Add(this.cmbOPType2);
            this.grpOParams.Controls.Add(this.lblOPTInf2);
            this.grpOParams.Controls.Add(this.cmbOPType);
            this.grpOParams.Controls.Add(this.lblOPTypeInf);
            this.grpOParams.Location = new System.Drawing.Point(12, 96);
            this.grpOParams.Name = "grpOParams";
            this.grpOParams.Size = new System.Drawing.Size(571, 114);
            this.grpOParams.TabIndex = 4;
            this.grpOParams.TabStop = false;
            // 
            // numPulzni_T
            // 
            this.numPulzni_T.DecimalPlaces = 1;
            this.numPulzni_T.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numPulzni_T.Location = new System.Drawing.Point(136, 55);
            this.numPulzni_T.Maximum = new decimal(new int[] {
            51,
            0,
            0,
            0});
            this.numPulzni_T.Name = "numPulzni_T";
            this.numPulzni_T.Size = new System.Drawing.Size(59, 21);
            this.numPulzni_T.TabIndex = 26;
            // 
            // numPulzni_Strida
            // 
            this.numPulzni_Strida.DecimalPlaces = 1;
            this.numPulzni_Strida.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numPulzni_Strida.Location = new System.Drawing.Point(136, 82);
            this.numPulzni_Strida.Maximum = new decimal(new int[] {
            51,
            0,
            0,
            0});
            this.numPulzni_Strida.Name = "numPulzni_Strida";
            this.numPulzni_Strida.Size = new System.Drawing.Size(59, 21);
            this.numPulzni_Strida.TabIndex = 25;
            // 
            // cmbOPTsa
            // 
            this.cmbOPTsa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPTsa.FormattingEnabled = true;
            this.cmbOPTsa.Items.AddRange(new object[] {
            "1 s",
            "2 s",
            "5 s",
            "10 s",
            "20 s",
            "30 s",
            "1 min",
            "2 min",
            "5 min",
            "10 min",
            "20 min",
            "30 min",
            "1 h",
            "2 h",
            "4 h",
            "8 h",
            "1 d",
            "2 d",
            "3 d",
            "7 d",
            "Nikdy"});
            this.cmbOPTsa.Location = new System.Drawing.Point(415, 81);
            this.cmbOPTsa.Name = "cmbOPTsa";
            this.cmbOPTsa.Size = new System.Drawing.Size(104, 21);
            this.cmbOPTsa.TabIndex = 14;
            // 
            // lblOPTsaInf
            // 
            this.lblOPTsaInf.AutoSize = true;
            this.lblOPTsaInf.Location = new System.Drawing.Point(381, 84);
            this.lblOPTsaInf.Name = "lblOPTsaInf";
            this.lblOPTsaInf.Size = new System.Drawing.Size(28, 13);
            this.lblOPTsaInf.TabIndex = 13;
            this.lblOPTsaInf.Text = "Tsa:";
            // 
            // cmbOPActiveOState
            // 
            this.cmbOPActiveOState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPActiveOState.FormattingEnabled = true;
            this.cmbOPActiveOState.Items.AddRange(new object[] {
            "Zapnuto",
            "Vypnuto"});
            this.cmbOPActiveOState.Location = new System.Drawing.Point(415, 54);
            this.cmbOPActiveOState.Name = "cmbOPActiveOState";
            this.cmbOPActiveOState.Size = new System.Drawing.Size(104, 21);
            this.cmbOPActiveOState.TabIndex = 12;
            // 
            // lblOPActiveOStateInf
            // 
            this.lblOPActiveOStateInf.AutoSize = true;
            this.lblOPActiveOStateInf.Location = new System.Drawing.Point(302, 58);
            this.lblOPActiveOStateInf.Name = "lblOPActiveOStateInf";
            this.lblOPActiveOStateInf.Size = new System.Drawing.Size(109, 13);
            this.lblOPActiveOStateInf.TabIndex = 11;
            this.lblOPActiveOStateInf.Text = "Aktivní stav výstupu:";
            // 
            // lblOPT2Inf2
            // 
            this.lblOPT2Inf2.AutoSize = true;
            this.lblOPT2Inf2.Location = new System.Drawing.Point(216, 84);
            this.lblOPT2Inf2.Name = "lblOPT2Inf2";
            this.lblOPT2Inf2.Size = new System.Drawing.Size(23, 13);
            this.lblOPT2Inf2.TabIndex = 10;
            this.lblOPT2Inf2.Text = "sec";
            // 
            // lblOPT2Inf
            // 
            this.lblOPT2Inf.AutoSize = true;
            this.lblOPT2Inf.Location = new System.Drawing.Point(55, 84);
            this.lblOPT2Inf.Name = "lblOPT2Inf";
            this.lblOPT2Inf.Size = new System.Drawing.Size(66, 13);
            this.lblOPT2Inf.TabIndex = 8;
            this.lblOPT2Inf.Text = "Active Time:";
            // 
            // lblOPT1Inf2
            // 
            this.lblOPT1Inf2.AutoSize = true;
            this.lblOPT1Inf2.Location = new System.Drawing.Point(216, 58);
            this.lblOPT1Inf2.Name = "lblOPT1Inf2";
            this.lblOPT1Inf2.Size = new System.Drawing.Size(23, 13);
            this.lblOPT1Inf2.TabIndex = 7;
            this.lblOPT1Inf2.Text = "sec";
            // 
            // lblOPT1Inf
            // 
            this.lblOPT1Inf.AutoSize = true;
            this.lblOPT1Inf.Location = new System.Drawing.Point(81, 57);
            this.lblOPT1Inf.Name = "lblOPT1Inf";
            this.lblOPT1Inf.Size = new System.Drawing.Size(41, 13);
            this.lblOPT1Inf.TabIndex = 5;
            this.lblOPT1Inf.Text = "Period:";
            // 
            // lblOPStridaInf
            // 
            this.lblOPStridaInf.AutoSize = true;
            this.lblOPStridaInf.Location = new System.Drawing.Point(6, 54);
            this.lblOPStridaInf.Name = "lblOPStridaInf";
            this.lblOPStridaInf.Size = new System.Drawing.Size(39, 13);
            this.lblOPStridaInf.TabIndex = 4;
            this.lblOPStridaInf.Text = "Střída:";
            // 
            // cmbOPType2
            // 
            this.cmbOPType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPType2.FormattingEnabled = true;
            this.cmbOPType2.Items.AddRange(new object[] {
            "Level-activated",
            "Slope-activated"});
            this.cmbOPType2.Location = new System.Drawing.Point(234, 13);
            this.cmbOPType2.Name = "cmbOPType2";
            this.cmbOPType2.Size = new System.Drawing.Size(139, 21);
            this.cmbOPType2.TabIndex = 3;
            this.cmbOPType2.SelectedIndexChanged += new System.EventHandler(this.cmbOPType2_SelectedIndexChanged);
            // 
            // lblOPTInf2
            // 
            this.lblOPTInf2.AutoSize = true;
            this.lblOPTInf2.Location = new System.Drawing.Point(216, 16);
            this.lblOPTInf2.Name = "lblOPTInf2";
            this.lblOPTInf2.Size = new System.Drawing.Size(11, 13);
            this.lblOPTInf2.TabIndex = 2;
            this.lblOPTInf2.Text = "/";
            // 
            // cmbOPType
            // 
            this.cmbOPType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPType.FormattingEnabled = true;
            this.cmbOPType.Items.AddRange(new object[] {
            "Trvalý",
            "Pulsní"});
            this.cmbOPType.Location = new System.Drawing.Point(89, 13);
            this.cmbOPType.Name = "cmbOPType";
            this.cmbOPType.Size = new System.Drawing.Size(121, 21);
            this.cmbOPType.TabIndex = 1;
            this.cmbOPType.SelectedIndexChanged += new System.EventHandler(this.cmbOPType_SelectedIndexChanged);
            // 
            // lblOPTypeInf
            // 
            this.lblOPTypeInf.AutoSize = true;
            this.lblOPTypeInf.Location = new System.Drawing.Point(6, 16);
            this.lblOPTypeInf.Name = "lblOPTypeInf";
            this.lblOPTypeInf.Size = new System.Drawing.Size(71, 13);
            this.lblOPTypeInf.TabIndex = 0;
            this.lblOPTypeInf.Text = "Typ výstupu:";
            // 
            // chkOActivate
            // 
            this.chkOActivate.AutoSize = true;
            this.chkOActivate.Location = new System.Drawing.Point(12, 73);
            this.chkOActivate.Name = "chkOActivate";
            this.chkOActivate.Size = new System.Drawing.Size(108, 17);
            this.chkOActivate.TabIndex = 3;
            this.chkOActivate.Text = "Aktivovat výstup";
            this.chkOActivate.UseVisualStyleBackColor = true;
            this.chkOActivate.CheckedChanged += new System.EventHandler(this.radOCommon_CheckedChanged);
            // 
            // grpOElmerParams
            // 
            this.grpOElmerParams.Controls.Add(this.numOEPImpulse);
            this.grpOElmerParams.Controls.Add(this.lblOEPInf3);
            this.grpOElmerParams.Controls.Add(this.cmbOEPElWork);
            this.grpOElmerParams.Controls.Add(this.lblOEPInf2);
            this.grpOElmerParams.Controls.Add(this.chkOEPTransmit);
            this.grpOElmerParams.Controls.Add(this.lblOEPInf1);
            this.grpOElmerParams.Location = new System.Drawing.Point(3, 26);
            this.grpOElmerParams.Name = "grpOElmerParams";
            this.grpOElmerParams.Size = new System.Drawing.Size(580, 41);
            this.grpOElmerParams.TabIndex = 2;
            this.grpOElmerParams.TabStop = false;
            // 
            // numOEPImpulse
            // 
            this.numOEPImpulse.DecimalPlaces = 1;
            this.numOEPImpulse.Location = new System.Drawing.Point(429, 12);
            this.numOEPImpulse.Maximum = new decimal(new int[] {
            6500,
            0,
            0,
            0});
            this.numOEPImpulse.Name = "numOEPImpulse";
            this.numOEPImpulse.Size = new System.Drawing.Size(83, 21);
            this.numOEPImpulse.TabIndex = 6;
            // 
            // lblOEPInf3
            // 
            this.lblOEPInf3.AutoSize = true;
            this.lblOEPInf3.Location = new System.Drawing.Point(526, 14);
            this.lblOEPInf3.Name = "lblOEPInf3";
            this.lblOEPInf3.Size = new System.Drawing.Size(48, 13);
            this.lblOEPInf3.TabIndex = 5;
            this.lblOEPInf3.Text = "imp/kWh";
            // 
            // cmbOEPElWork
            // 
            this.cmbOEPElWork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOEPElWork.FormattingEnabled = true;
            this.cmbOEPElWork.Items.AddRange(new object[] {
            "Činná, import",
            "Činná, export",
            "Jalová, import",
            "Jalová, export"});
            this.cmbOEPElWork.Location = new System.Drawing.Point(261, 11);
            this.cmbOEPElWork.Name = "cmbOEPElWork";
            this.cmbOEPElWork.Size = new System.Drawing.Size(121, 21);
            this.cmbOEPElWork.TabIndex = 3;
            // 
            // lblOEPInf2
            // 
            this.lblOEPInf2.AutoSize = true;
            this.lblOEPInf2.Location = new System.Drawing.Point(149, 16);
            this.lblOEPInf2.Name = "lblOEPInf2";
            this.lblOEPInf2.Size = new System.Drawing.Size(86, 13);
            this.lblOEPInf2.TabIndex = 2;
            this.lblOEPInf2.Text = "Elektrická práce:";
            // 
            // chkOEPTransmit
            // 
            this.chkOEPTransmit.AutoSize = true;
            this.chkOEPTransmit.Location = new System.Drawing.Point(73, 15);
            this.chkOEPTransmit.Name = "chkOEPTransmit";
            this.chkOEPTransmit.Size = new System.Drawing.Size(57, 17);
            this.chkOEPTransmit.TabIndex = 1;
            this.chkOEPTransmit.Text = "Vysílat";
            this.chkOEPTransmit.UseVisualStyleBackColor = true;
            this.chkOEPTransmit.CheckedChanged += new System.EventHandler(this.radOCommon_CheckedChanged);
            // 
            // lblOEPInf1
            // 
            this.lblOEPInf1.AutoSize = true;
            this.lblOEPInf1.Location = new System.Drawing.Point(6, 16);
            this.lblOEPInf1.Name = "lblOEPInf1";
            this.lblOEPInf1.Size = new System.Drawing.Size(44, 13);
            this.lblOEPInf1.TabIndex = 0;
            this.lblOEPInf1.Text = "Výstup:";
            // 
            // radOCommon
            // 
            this.radOCommon.AutoSize = true;
            this.radOCommon.Location = new System.Drawing.Point(222, 3);
            this.radOCommon.Name = "radOCommon";
            this.radOCommon.Size = new System.Drawing.Size(90, 17);
            this.radOCommon.TabIndex = 1;
            this.radOCommon.TabStop = true;
            this.radOCommon.Text = "Běžný výstup";
            this.radOCommon.UseVisualStyleBackColor = true;
            this.radOCommon.CheckedChanged += new System.EventHandler(this.radOCommon_CheckedChanged);
            // 
            // radOTElmer
            // 
            this.radOTElmer.AutoSize = true;
            this.radOTElmer.Location = new System.Drawing.Point(3, 3);
            this.radOTElmer.Name = "radOTElmer";
            this.radOTElmer.Size = new System.Drawing.Size(113, 17);
            this.radOTElmer.TabIndex = 0;
            this.radOTElmer.TabStop = true;
            this.radOTElmer.Text = "Vysílací elektroměr";
            this.radOTElmer.UseVisualStyleBackColor = true;
            this.radOTElmer.CheckedChanged += new System.EventHandler(this.radOCommon_CheckedChanged);
            // 
            // tabOLED2
            // 
            this.tabOLED2.Location = new System.Drawing.Point(4, 22);
            this.tabOLED2.Name = "tabOLED2";
            this.tabOLED2.Padding = new System.Windows.Forms.Padding(3);
            this.tabOLED2.Size = new System.Drawing.Size(609, 484);
            this.tabOLED2.TabIndex = 1;
            this.tabOLED2.Text = "LED dioda 2";
            this.tabOLED2.UseVisualStyleBackColor = true;
            // 
            // tabORelay1
            // 
            this.tabORelay1.Location = new System.Drawing.Point(4, 22);
            this.tabORelay1.Name = "tabORelay1";
            this.tabORelay1.Padding = new System.Windows.Forms.Padding(3);
            this.tabORelay1.Size = new System.Drawing.Size(609, 484);
            this.tabORelay1.TabIndex = 2;
            this.tabORelay1.Text = "Relé 1";
            this.tabORelay1.UseVisualStyleBackColor = true;
            // 
            // tabORelay2
            // 
            this.tabORelay2.Location = new System.Drawing.Point(4, 22);
            this.tabORelay2.Name = "tabORelay2";
            this.tabORelay2.Padding = new System.Windows.Forms.Padding(3);
            this.tabORelay2.Size = new System.Drawing.Size(609, 484);
            this.tabORelay2.TabIndex = 3;
            this.tabORelay2.Text = "Relé 2";
            this.tabORelay2.UseVisualStyleBackColor = true;
            // 
            // lblOutputsInf
            // 
            this.lblOutputsInf.AutoSize = true;
            this.lblOutputsInf.Location = new System.Drawing.Point(0, -13);
            this.lblOutputsInf.Name = "lblOutputsInf";
            this.lblOutputsInf.Size = new System.Drawing.Size(50, 13);
            this.lblOutputsInf.TabIndex = 6;
            this.lblOutputsInf.Text = "Výstupy:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.editQuantityUnit);
            this.panel1.Controls.Add(this.editQuantityName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.num20ma);
            this.panel1.Controls.Add(this.num4ma);
            this.panel1.Location = new System.Drawing.Point(223, 520);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(392, 67);
            this.panel1.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(282, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Quantity unit";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(282, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Quantity name";
            // 
            // editQuantityUnit
            // 
            this.editQuantityUnit.Location = new System.Drawing.Point(171, 36);
            this.editQuantityUnit.Name = "editQuantityUnit";
            this.editQuantityUnit.Size = new System.Drawing.Size(100, 21);
            this.editQuantityUnit.TabIndex = 5;
            // 
            // editQuantityName
            // 
            this.editQuantityName.Location = new System.Drawing.Point(171, 11);
            this.editQuantityName.Name = "editQuantityName";
            this.editQuantityName.Size = new System.Drawing.Size(100, 21);
            this.editQuantityName.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "20 mA";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "4 mA";
            // 
            // num20ma
            // 
            this.num20ma.Location = new System.Drawing.Point(70, 37);
            this.num20ma.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.num20ma.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.num20ma.Name = "num20ma";
            this.num20ma.Size = new System.Drawing.Size(85, 21);
            this.num20ma.TabIndex = 1;
            // 
            // num4ma
            // 
            this.num4ma.Location = new System.Drawing.Point(70, 11);
            this.num4ma.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.num4ma.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.num4ma.Name = "num4ma";
            this.num4ma.Size = new System.Drawing.Size(85, 21);
            this.num4ma.TabIndex = 0;
            // 
            // SmpOutputConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkTimeSynchInputActivate);
            this.Controls.Add(this.tabOutputs);
            this.Controls.Add(this.lblOutputsInf);
            this.Name = "SmpOutputConfigPanel";
            this.Size = new System.Drawing.Size(623, 590);
            this.tabOutputs.ResumeLayout(false);
            this.tabOLED1.ResumeLayout(false);
            this.panOControls.ResumeLayout(false);
            this.panOControls.PerformLayout();
            this.grpOEEqu.ResumeLayout(false);
            this.grpOEEqu.PerformLayout();
            this.tabEvents.ResumeLayout(false);
            this.tabEU1.ResumeLayout(false);
            this.panEvent.ResumeLayout(false);
            this.panEvent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOETimeBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOEHysteresis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOELimit)).EndInit();
            this.grpOParams.ResumeLayout(false);
            this.grpOParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPulzni_T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPulzni_Strida)).EndInit();
            this.grpOElmerParams.ResumeLayout(false);
            this.grpOElmerParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOEPImpulse)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num20ma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4ma)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkTimeSynchInputActivate;
        private System.Windows.Forms.TabControl tabOutputs;
        private System.Windows.Forms.TabPage tabOLED1;
        private System.Windows.Forms.Panel panOControls;
        private System.Windows.Forms.GroupBox grpOEEqu;
        private System.Windows.Forms.Label lblOEEquInf5;
        private System.Windows.Forms.ComboBox cmbOEEqu3;
        private System.Windows.Forms.Label lblOEEquInf4;
        private System.Windows.Forms.ComboBox cmbOEEqu2;
        private System.Windows.Forms.Label lblOEEquInf3;
        private System.Windows.Forms.ComboBox cmbOEEqu1;
        private System.Windows.Forms.Label lblOEEquInf2;
        private System.Windows.Forms.Label lblOEEquInf;
        private System.Windows.Forms.TabControl tabEvents;
        private System.Windows.Forms.TabPage tabEU1;
        private System.Windows.Forms.Panel panEvent;
        private System.Windows.Forms.Label lblOETimeBlockValue;
        private System.Windows.Forms.Label lblOETimeBlockInf;
        private System.Windows.Forms.Label lblOEHysteresisValue;
        private System.Windows.Forms.Label lblOEHysteresisInf;
        private System.Windows.Forms.ComboBox cmbOEStateChange;
        private System.Windows.Forms.Label lblOEStateChangeInf;
        private System.Windows.Forms.ComboBox cmbOECond;
        private System.Windows.Forms.Label lblOECondInf;
        private System.Windows.Forms.ComboBox cmbOEDataType;
        private System.Windows.Forms.Label lblOEDataTypeInf;
        private System.Windows.Forms.Label lblOELimitUnitsInf;
        private System.Windows.Forms.Label lblOESwitchOnInf2;
        private System.Windows.Forms.Label lblOELimitInf;
        private System.Windows.Forms.ComboBox cmbOESwitchOn;
        private System.Windows.Forms.Label lblOESwitchOnInf;
        private System.Windows.Forms.ComboBox cmbOEControlValue;
        private System.Windows.Forms.Label lblOEControlValueInf;
        private System.Windows.Forms.ComboBox cmbOEKind;
        private System.Windows.Forms.Label lblOEKindInf;
        private System.Windows.Forms.TabPage tabEU2;
        private System.Windows.Forms.TabPage tabEU3;
        private System.Windows.Forms.TabPage tabEU4;
        private System.Windows.Forms.GroupBox grpOParams;
        private System.Windows.Forms.ComboBox cmbOPTsa;
        private System.Windows.Forms.Label lblOPTsaInf;
        private System.Windows.Forms.ComboBox cmbOPActiveOState;
        private System.Windows.Forms.Label lblOPActiveOStateInf;
        private System.Windows.Forms.Label lblOPT2Inf2;
        private System.Windows.Forms.Label lblOPT2Inf;
        private System.Windows.Forms.Label lblOPT1Inf2;
        private System.Windows.Forms.Label lblOPT1Inf;
        private System.Windows.Forms.Label lblOPStridaInf;
        private System.Windows.Forms.ComboBox cmbOPType2;
        private System.Windows.Forms.Label lblOPTInf2;
        private System.Windows.Forms.ComboBox cmbOPType;
        private System.Windows.Forms.Label lblOPTypeInf;
        private System.Windows.Forms.CheckBox chkOActivate;
        private System.Windows.Forms.GroupBox grpOElmerParams;
        private System.Windows.Forms.Label lblOEPInf3;
        private System.Windows.Forms.ComboBox cmbOEPElWork;
        private System.Windows.Forms.Label lblOEPInf2;
        private System.Windows.Forms.CheckBox chkOEPTransmit;
        private System.Windows.Forms.Label lblOEPInf1;
        private System.Windows.Forms.RadioButton radOCommon;
        private System.Windows.Forms.RadioButton radOTElmer;
        private System.Windows.Forms.TabPage tabOLED2;
        private System.Windows.Forms.TabPage tabORelay1;
        private System.Windows.Forms.TabPage tabORelay2;
        private System.Windows.Forms.Label lblOutputsInf;
        private System.Windows.Forms.NumericUpDown numOEPImpulse;
        private System.Windows.Forms.NumericUpDown numOELimit;
        private System.Windows.Forms.NumericUpDown numOEHysteresis;
        private System.Windows.Forms.NumericUpDown numOETimeBlock;
        private System.Windows.Forms.NumericUpDown numPulzni_Strida;
        private System.Windows.Forms.NumericUpDown numPulzni_T;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown num20ma;
        private System.Windows.Forms.NumericUpDown num4ma;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox editQuantityUnit;
        private System.Windows.Forms.MaskedTextBox editQuantityName;
    }
}
