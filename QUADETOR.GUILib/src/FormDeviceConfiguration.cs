/*
 * Shows one SMP device settings panel at a time, with a shared strip of buttons that move those
 * settings between the device, a file and the screen. Each public constructor builds one of five
 * panels, sizes the window around it and leaves the other four panel fields null. Every button
 * handler then finds the active panel by testing those fields for null in turn. Writing and
 * reading go through the injected device operations object, while saving and loading serialize the
 * panel's current structure through QuadetorStructure, using the structure's runtime type name as
 * the file extension. Results appear either in a modal message box with a stop icon or in a status
 * line whose icon blinks under a timer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADETOR.Structures.SMP;
using log4net;
using QUADETOR.Structures;

namespace QUADETOR.GUILib
{
    public partial class FormDeviceConfiguration : Form, IOperationResultProvider
    {
        /// <summary>
        /// One logger shared by all instances; the save and load handlers write null-structure and
        /// file errors to it.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(FormDeviceConfiguration));

        const int closeInfoPeriod = 5;

        /// <summary>
        /// The write and read handlers call through this object directly, so it must be set before
        /// either device button is pressed.
        /// </summary>
        private QUADETOR.Communication.IQuadetorDeviceOperations _deviceOperationProvider;

        public QUADETOR.Communication.IQuadetorDeviceOperations deviceOperationProvider
        {
            get { return _deviceOperationProvider; }
            set { _deviceOperationProvider = value; }
        }

        /// <summary>
        /// Each public constructor assigns exactly one of these five fields, and the handlers treat
        /// the first non-null one they test as the active editor. arcConfigPanel is public, so code
        /// outside the form can also read or replace it.
        /// </summary>
        public SmpArcConfigPanel arcConfigPanel;
        private SmpInstallConfigPanel installConfigPanel;
        private SmpConfigPanel configPanel;
        private SmpOutputConfigPanel outputConfigPanel;
        private SmpPqSettingsPanel pqSettingsPanel;
        

        /// <summary>
        /// Common setup that every public constructor runs first: it builds the designer controls,
        /// stores the provider and swaps the button and status images for 32x32 bitmaps made from
        /// the icon resources.
        /// </summary>
        private FormDeviceConfiguration(QUADETOR.Communication.IQuadetorDeviceOperations operationProvider)
        {
            InitializeComponent();
            this.deviceOperationProvider = operationProvider;

            this.btn_saveArchiveConfigToFile.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_Save, 32, 32).ToBitmap();
            this.btn_loadArchiveFromFile.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_Load, 32, 32).ToBitmap();
            this.btn_CloseForm.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_stop, 32, 32).ToBitmap();
            this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_info, 32, 32).ToBitmap();
        }
        

        private bool _readOnly;

        public bool readOnly
        {
            get { return _readOnly; }
            // setReadOnly acts on the controls present at the moment of the call. In the
            // constructors that is before the settings panel is added, so the panel gets the flag
            // through its own constructor argument instead.
            set
            {
                setReadOnly(value);
                _readOnly = value;
            }
        }

        /// <summary>
        /// Archive variant: the panel edits arcConfig together with notebook, and writing needs
        /// both of them to be non-null.
        /// </summary>
        public FormDeviceConfiguration(QUADETOR.Communication.IQuadetorDeviceOperations operationProvider,QUADETOR.Structures.SMP.SmpArcConfig arcConfig, QUADETOR.Structures.SMP.SmpNotebook notebook, QUADETOR.Structures.SMP.SmpIdentify identify, bool readOnly)
            : this(operationProvider)
        {
            this.readOnly = readOnly;
            arcConfigPanel = new SmpArcConfigPanel(arcConfig, notebook, identify, readOnly);
            arcConfigPanel.Dock = DockStyle.Fill;
            arcConfigPanel.Location = new System.Drawing.Point(0, 0);
            // The window's non-client height (Height minus ClientSize.Height) is kept and the
            // client area is sized to the panel plus the button strip. For example, a 400 px
            // panel, the 121 px strip and a 38 px border give Height = 400 + 121 + 38 = 559.
            this.Height = arcConfigPanel.Height + this.pnl_controButtons.Height + this.Height - this.ClientSize.Height;
            // Only the panel width and the border are counted, so the panel decides the window
            // width and the bottom-docked button strip stretches to match it.
            this.Width = arcConfigPanel.Width + this.Width - this.ClientSize.Width;
            this.Text = "Device Archive Configuration";
            this.Controls.Add(arcConfigPanel);
        }

        /// <summary>
        /// Installation variant: writing sends only installConfig, but the write branch also
        /// requires the panel's identify to be non-null.
        /// </summary>
        public FormDeviceConfiguration(QUADETOR.Communication.IQuadetorDeviceOperations operationProvider,QUADETOR.Structures.SMP.SmpIdentify identify, QUADETOR.Structures.SMP.SmpInstallConfig installConfig, bool readOnly)
            : this(operationProvider)
        {
            this.readOnly = readOnly;
            installConfigPanel = new SmpInstallConfigPanel(identify, installConfig, readOnly);
            installConfigPanel.Dock = DockStyle.Fill;
            installConfigPanel.Location = new System.Drawing.Point(0, 0);
            this.Height = installConfigPanel.Height + this.pnl_controButtons.Height + this.Height - this.ClientSize.Height;
            this.Width = installConfigPanel.Width + this.Width - this.ClientSize.Width;
            this.Text = "Device Installation Configuration";
            this.Controls.Add(installConfigPanel);
        }

        /// <summary>
        /// Configuration variant: modemString is kept by the panel because writing sends it
        /// together with config, and all three values must be non-null.
        /// </summary>
        public FormDeviceConfiguration(QUADETOR.Communication.IQuadetorDeviceOperations operationProvider,QUADETOR.Structures.SMP.SmpIdentify identify, QUADETOR.Structures.SMP.SmpConfig config,QUADETOR.Structures.SMP.SmpModemInitString modemString, bool readOnly)
            : this(operationProvider)
        {
            this.readOnly = readOnly;           
            configPanel = new SmpConfigPanel(identify, config, modemString, readOnly);
            configPanel.Dock = DockStyle.Fill;
            configPanel.Location = new System.Drawing.Point(0, 0);
            this.Height = configPanel.Height + this.pnl_controButtons.Height + this.Height - this.ClientSize.Height;
            this.Width = configPanel.Width + this.Width - this.ClientSize.Width;
            this.Text = "Device Configuration";
            this.Controls.Add(configPanel);
        }

        /// <summary>
        /// Input/output variant: writing sends outputConfig and also requires identify on the
        /// panel.
        /// </summary>
        public FormDeviceConfiguration(QUADETOR.Communication.IQuadetorDeviceOperations operationProvider,QUADETOR.Structures.SMP.SmpIdentify identify, QUADETOR.Structures.SMP.SmpOutputConfig outputConfig, bool readOnly)
            : this(operationProvider)
        {
            this.readOnly = readOnly;
            outputConfigPanel = new SmpOutputConfigPanel(identify, outputConfig, readOnly);
            outputConfigPanel.Dock = DockStyle.Fill;
            outputConfigPanel.Location = new System.Drawing.Point(0, 0);
            this.Height = outputConfigPanel.Height + this.pnl_controButtons.Height + this.Height - this.ClientSize.Height;
            this.Width = outputConfigPanel.Width + this.Width - this.ClientSize.Width;
            this.Text = "Device Input/Output Configuration";
            this.Controls.Add(outputConfigPanel);
        }

        /// <summary>
        /// Power quality variant: the only one built without an identify structure.
        /// </summary>
        public FormDeviceConfiguration(QUADETOR.Communication.IQuadetorDeviceOperations operationProvider, QUADETOR.Structures.SMP.SmpPqSettings smpPqSettings, bool readOnly)
            : this(operationProvider)
        {
            this.readOnly = readOnly;
            pqSettingsPanel = new SmpPqSettingsPanel(smpPqSettings, readOnly);
            pqSettingsPanel.Dock = DockStyle.Fill;
            pqSettingsPanel.Location = new System.Drawing.Point(0, 0);
            this.Height = pqSettingsPanel.Height + this.pnl_controButtons.Height + this.Height - this.ClientSize.Height;
            this.Width = pqSettingsPanel.Width + this.Width - this.ClientSize.Width;
            this.Text = "Device Pwer Quality Evaluation Settings";
            this.Controls.Add(pqSettingsPanel);
        }
              

        /// <summary>
        /// Passes the flag and the value 10 to GuiHelper for the form's current controls, then
        /// hides load, read and write in read-only mode. Save to file and Close stay visible, so a
        /// read-only view can still be exported.
        /// </summary>
        void setReadOnly(bool readOnly)
        {
            GuiHelper.setControlsReadOnly(this.Controls, readOnly, 10);

            btn_loadArchiveFromFile.Visible = !readOnly;
            btn_ReadConfigurationFromDevice.Visible = !readOnly;
            btn_WriteConfigurationToDevice.Visible = !readOnly;
        }


        private void btn_CloseForm_Click(object sender, EventArgs e)
        {            
            // The designer gives this button DialogResult.Cancel, which the button assigns to the
            // form before its Click handler runs; this line replaces that value before closing.
            this.DialogResult = DialogResult.None;
            this.Close();
        }

        private void btn_WriteConfigurationToDevice_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter leaves the device untouched. Any
            // answer other than Yes returns before anything is sent.
            if (MessageBox.Show("Seting up device will erase its archived data!\nDo you want to continue?", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // Stays false when no branch below matches, for example when the active panel's
            // structure is null, and that leads to the error message.
            bool result = false;

            // Branches are tested in the order archive, install, config, output, PQ. Each branch
            // also requires the structures that its panel depends on, and the value 0ul is passed
            // unchanged to every write call.
            if (arcConfigPanel != null && arcConfigPanel.arcConfig != null && arcConfigPanel.notebook != null)
            {
                result = deviceOperationProvider.write_ArcConfigNotebook(arcConfigPanel.arcConfig, arcConfigPanel.notebook, 0ul);
            }
            else if (installConfigPanel != null && installConfigPanel.installConfig != null && installConfigPanel.identify != null)
            {
                result = deviceOperationProvider.write_InstallConfig(installConfigPanel.installConfig, 0ul);
            }
            else if (configPanel != null && configPanel.config != null && configPanel.identify != null && configPanel.modemInitString != null)
            {
                result = deviceOperationProvider.write_Config(configPanel.config, configPanel.modemInitString, 0ul);
            }
            else if (outputConfigPanel != null && outputConfigPanel.outputConfig != null && outputConfigPanel.identify != null)
            {
                result = deviceOperationProvider.write_OutputConfig(outputConfigPanel.outputConfig, 0ul);
            }
            else if (pqSettingsPanel != null && pqSettingsPanel.pqSettings != null)
            {
                result = deviceOperationProvider.write_PqSettings(pqSettingsPanel.pqSettings, 0ul);
            }

            // Success is reported in the status line, which does not block the user. Failure opens
            // a modal box through showMessage, which also sets the stop icon.
            if (result)
            {
                this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_sync, 32, 32).ToBitmap();
                displayMessage("Settings was sucessfully written to the device.");
            }
            else
            {
                this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_stop, 32, 32).ToBitmap();
                showMessage("Error while setting the device.");
            }
        }

        private void btn_ReadConfigurationFromDevice_Click(object sender, EventArgs e)
        {
            // All seven structures are read whatever panel is active, so one click always makes
            // seven read calls before anything is checked.
            QUADETOR.Structures.SMP.SmpArcConfig arcConfig = deviceOperationProvider.read_ArcConfig();
            QUADETOR.Structures.SMP.SmpNotebook notebook = deviceOperationProvider.read_Notebook();
            QUADETOR.Structures.SMP.SmpOutputConfig outputConfig = deviceOperationProvider.read_OutputConfig();
            QUADETOR.Structures.SMP.SmpConfig config = deviceOperationProvider.read_Config();
            QUADETOR.Structures.SMP.SmpInstallConfig installConfig = deviceOperationProvider.read_InstallConfig();
            QUADETOR.Structures.SMP.SmpIdentify identify = deviceOperationProvider.read_Identify();
            QUADETOR.Structures.SMP.SmpPqSettings pqSettings = deviceOperationProvider.read_PQSettings();  


            // A null among the first six structures aborts before any panel changes. pqSettings is
            // not tested here.
            if (arcConfig == null || notebook == null || outputConfig == null ||
                config == null || installConfig == null || identify == null)
            {
                showMessage("Error while getting settings.");
                return;
            }
            
            // The success text is set before the active panel is updated, so it also appears in
            // the case that later reports an unsupported operation.
            displayMessage("Settings successfuly loaded from device.");

            if (this.arcConfigPanel != null)
            {
                this.arcConfigPanel.arcConfig = arcConfig;
                this.arcConfigPanel.notebook = notebook;
                // setObject receives the same structure the panel has just been given, so the
                // provider and the panel refer to one object.
                deviceOperationProvider.setObject(arcConfig);
            }
            else if (this.configPanel != null)
            {
                this.configPanel.identify = identify;
                this.configPanel.config = config;
                deviceOperationProvider.setObject(config);
            }
            else if (this.installConfigPanel != null)
            {
                this.installConfigPanel.identify = identify;
                this.installConfigPanel.installConfig = installConfig;
                deviceOperationProvider.setObject(installConfig);
            }
            else if (this.outputConfigPanel != null)
            {
                this.outputConfigPanel.outputConfig = outputConfig;
                this.outputConfigPanel.identify = identify;
                deviceOperationProvider.setObject(outputConfig);
            }
            else if (this.pqSettingsPanel != null)
            {
                this.pqSettingsPanel.pqSettings = pqSettings;
                deviceOperationProvider.setObject(pqSettings);
            }
            else
                showMessage("Unsupported operation.");

        }

        private void btn_saveArchiveConfigToFile_Click(object sender, EventArgs e)
        {
            // The structure to save is taken by the same panel order as the read and load
            // handlers.
            QuadetorStructure saveStructure;
            if (this.arcConfigPanel != null)
            {
                saveStructure = this.arcConfigPanel.arcConfig;
            }
            else if (this.configPanel != null)
            {
                saveStructure = this.configPanel.config;
            }
            else if (this.installConfigPanel != null)
            {
                saveStructure = this.installConfigPanel.installConfig;
            }
            else if (this.outputConfigPanel != null)
            {
                saveStructure = this.outputConfigPanel.outputConfig;
            }
            else if (pqSettingsPanel != null)
            {
                saveStructure = pqSettingsPanel.pqSettings;
            }
            else
            {
                showMessage("Operation is not supported.");
                return;
            }
            // A panel without a structure is only logged; the user sees no message.
            if (saveStructure == null)
            {
                log.Error("Noninitialized structure");
                return;
            }

            // The runtime type name is used as the extension. An SmpArcConfig gives DefaultExt
            // "SmpArcConfig" and the filter "*.SmpArcConfig | *.SmpArcConfig".
            string fileExtension = saveStructure.GetType().Name;
            
            this.saveSelectedObject.AddExtension = true;
            this.saveSelectedObject.DefaultExt = fileExtension;
            this.saveSelectedObject.Filter = "*." + fileExtension + " | *." + fileExtension;
            if (this.saveSelectedObject.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The using block disposes the stream even when saveStructureToStream throws;
                    // the catch below then shows the message and logs both the message and the
                    // stack trace.
                    using (System.IO.Stream stream = this.saveSelectedObject.OpenFile())
                    {
                        QuadetorStructure.saveStructureToStream(stream,saveStructure);
                    }
                }
                catch (Exception ex)
                {
                    this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_stop, 32, 32).ToBitmap();
                    showMessage(ex.Message);
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                }
            }
        }

        private void btn_loadArchive_Click(object sender, EventArgs e)
        {
            // Starts as null and is filled by the same panel order as saving. If no panel is
            // present, the handler returns without a message.
            QuadetorStructure curentStructure = null;
            if (this.arcConfigPanel != null)
            {
                curentStructure = this.arcConfigPanel.arcConfig;
            }
            else if (this.configPanel != null)
            {
                curentStructure = this.configPanel.config;
            }
            else if (this.installConfigPanel != null)
            {
                curentStructure = this.installConfigPanel.installConfig;
            }
            else if (this.outputConfigPanel != null)
            {
                curentStructure = this.outputConfigPanel.outputConfig;
            }
            else if (pqSettingsPanel != null)
            {
                curentStructure = this.pqSettingsPanel.pqSettings;
            }
            else
            {
                return;
            }

            // Without a current structure there is no type to give to the loader, so the handler
            // stops here.
            if (curentStructure == null)
            {
                log.Error("Non-initialized structure");
                return;
            }

            string fileExtension = curentStructure.GetType().Name;
            
            this.selectSavedObject.AddExtension = true;
            this.selectSavedObject.DefaultExt = fileExtension;
            this.selectSavedObject.Filter = "*." + fileExtension + " | *." + fileExtension;
            if (this.selectSavedObject.ShowDialog() != DialogResult.OK) return;

            // Captured before curentStructure is replaced, so the file is read as the same runtime
            // type the panel already holds.
            Type structType = curentStructure.GetType();
            try
            {
                using (System.IO.Stream stream = this.selectSavedObject.OpenFile())
                {
                    // If opening or loading throws, this assignment does not happen and
                    // curentStructure keeps the panel's existing object.
                    curentStructure = QuadetorStructure.loadStructureFromStream(stream, structType);
                }
            }
            catch (Exception ex)
            {
                this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_stop, 32, 32).ToBitmap();
                showMessage(ex.Message);
                log.Error(ex);
            }

            // A null result from the loader leads to the error branch below. Any other result is
            // matched to a panel by both its type and that panel being present.
            if (curentStructure != null)
            {
                if (curentStructure is SmpArcConfig && arcConfigPanel != null)
                {
                    this.arcConfigPanel.arcConfig = (curentStructure) as SmpArcConfig;
                }
                else if (curentStructure is SmpConfig && configPanel != null)
                {
                    this.configPanel.config = (curentStructure) as SmpConfig;
                }
                else if (curentStructure is SmpInstallConfig && installConfigPanel != null)
                {
                    this.installConfigPanel.installConfig = (curentStructure) as SmpInstallConfig;
                }
                else if (curentStructure is SmpOutputConfig && outputConfigPanel != null)
                {
                    this.outputConfigPanel.outputConfig = (curentStructure) as SmpOutputConfig;
                }
                else if (curentStructure is SmpPqSettings && pqSettingsPanel != null)
                {
                    this.pqSettingsPanel.pqSettings = (curentStructure) as SmpPqSettings;
                }
                else
                {
                    showMessage("Unsupported configuration file");
                }

                this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_sync, 32, 32).ToBitmap();
                displayMessage("Device setup successfuly  loaded from the file");
            }
            else
            {
                this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_stop, 32, 32).ToBitmap();
                showMessage("Error while loading device settings from file.");
            }
        }


        /// <summary>
        /// Sets the stop icon and opens a modal box; this MessageBox.Show overload has only an OK
        /// button, so that is the result returned.
        /// </summary>
        public DialogResult showMessage(string message)
        {
            this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_stop, 32, 32).ToBitmap();
            return MessageBox.Show(message);
        }


        /// <summary>
        /// Logs the message together with the exception, but unlike the other overload it leaves
        /// the status icon as it is.
        /// </summary>
        public DialogResult showMessage(string Message, Exception ex)
        {
            log.Error(Message, ex);
            return MessageBox.Show(Message);
        }

        /// <summary>
        /// Calling this during a blink restarts the count, so each new message gets the full blink
        /// sequence.
        /// </summary>
        public void displayMessage(string message)
        {
            lbl_Message.Text = message;
            timerCounter = 0;
            infoTimer.Enabled = true;
            this.lbl_MessageIcon.Image = new Icon(QUADETOR.GUILib.Resources.UserIcons.ICO_info, 32, 32).ToBitmap();                
        }

        /// <summary>
        /// Shared by displayMessage, which resets it, and infoTimer_Tick, which advances it.
        /// </summary>
        int timerCounter = 0;

        private void infoTimer_Tick(object sender, EventArgs e)
        {
            // With the 500 ms interval set in the designer, ticks with counter 0 through 10 toggle
            // the icon 11 times. The twelfth tick, about 6 s after start, finds counter 11 > 10,
            // stops the timer and resets the count.
            if (timerCounter > 10)
            {
                infoTimer.Stop();
                timerCounter = 0;
            }
            else
            {
                this.lbl_MessageIcon.Visible = !this.lbl_MessageIcon.Visible;
                timerCounter++;
            }
        }
            
    }
}
