namespace QUADETOR.GUILib
{
    partial class FormDeviceConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeviceConfiguration));
            this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btn_WriteConfigurationToDevice = new System.Windows.Forms.Button();
            this.btn_CloseForm = new System.Windows.Forms.Button();
            this.btn_ReadConfigurationFromDevice = new System.Windows.Forms.Button();
            this.imlInfo = new System.Windows.Forms.ImageList(this.components);
            this.btn_saveArchiveConfigToFile = new System.Windows.Forms.Button();
            this.saveSelectedObject = new System.Windows.Forms.SaveFileDialog();
            this.selectSavedObject = new System.Windows.Forms.OpenFileDialog();
            this.btn_loadArchiveFromFile = new System.Windows.Forms.Button();
            this.pnl_controButtons = new DevExpress.XtraEditors.PanelControl();
            this.lbl_MessageIcon = new System.Windows.Forms.Label();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.infoTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnl_controButtons)).BeginInit();
            this.pnl_controButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ttToolTip
            // 
            this.ttToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttToolTip.ToolTipTitle = "Info";
            // 
            // btn_WriteConfigurationToDevice
            // 
            this.btn_WriteConfigurationToDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_WriteConfigurationToDevice.Location = new System.Drawing.Point(421, 68);
            this.btn_WriteConfigurationToDevice.Name = "btn_WriteConfigurationToDevice";
            this.btn_WriteConfigurationToDevice.Size = new System.Drawing.Size(93, 41);
            this.btn_WriteConfigurationToDevice.TabIndex = 2;
            this.btn_WriteConfigurationToDevice.Text = "Write to\r\ndevice";
            this.btn_WriteConfigurationToDevice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btn_WriteConfigurationToDevice.UseVisualStyleBackColor = true;
            this.btn_WriteConfigurationToDevice.Click += new System.EventHandler(this.btn_WriteConfigurationToDevice_Click);
            // 
            // btn_CloseForm
            // 
            this.btn_CloseForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_CloseForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_CloseForm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_CloseForm.Location = new System.Drawing.Point(639, 68);
            this.btn_CloseForm.Name = "btn_CloseForm";
            this.btn_CloseForm.Size = new System.Drawing.Size(80, 41);
            this.btn_CloseForm.TabIndex = 4;
            this.btn_CloseForm.Text = "Close";
            this.btn_CloseForm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_CloseForm.UseVisualStyleBackColor = true;
            this.btn_CloseForm.Click += new System.EventHandler(this.btn_CloseForm_Click);
            // 
            // btn_ReadConfigurationFromDevice
            // 
            this.btn_ReadConfigurationFromDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ReadConfigurationFromDevice.Location = new System.Drawing.Point(520, 68);
            this.btn_ReadConfigurationFromDevice.Name = "btn_ReadConfigurationFromDevice";
            this.btn_ReadConfigurationFromDevice.Size = new System.Drawing.Size(90, 41);
            this.btn_ReadConfigurationFromDevice.TabIndex = 3;
            this.btn_ReadConfigurationFromDevice.Text = "Read \r\nfrom device";
            this.btn_ReadConfigurationFromDevice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btn_ReadConfigurationFromDevice.UseVisualStyleBackColor = true;
            this.btn_ReadConfigurationFromDevice.Click += new System.EventHandler(this.btn_ReadConfigurationFromDevice_Click);
            // 
            // imlInfo
            // 
            this.imlInfo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlInfo.ImageStream")));
            this.imlInfo.TransparentColor = System.Drawing.Color.Transparent;
            this.imlInfo.Images.SetKeyName(0, "dot3ui.dll_I07d0_0409.ico");
            // 
            // btn_saveArchiveConfigToFile
            // 
            this.btn_saveArchiveConfigToFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_saveArchiveConfigToFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_saveArchiveConfigToFile.Location = new System.Drawing.Point(234, 68);
            this.btn_saveArchiveConfigToFile.Name = "btn_saveArchiveConfigToFile";
            this.btn_saveArchiveConfigToFile.Size = new System.Drawing.Size(77, 41);
            this.btn_saveArchiveConfigToFile.TabIndex = 0;
            this.btn_saveArchiveConfigToFile.Text = "&Save\r\n to file";
            this.btn_saveArchiveConfigToFile.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btn_saveArchiveConfigToFile.UseVisualStyleBackColor = true;
            this.btn_saveArchiveConfigToFile.Click += new System.EventHandler(this.btn_saveArchiveConfigToFile_Click);
            // 
            // btn_loadArchiveFromFile
            // 
            this.btn_loadArchiveFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_loadArchiveFromFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_loadArchiveFromFile.Location = new System.Drawing.Point(317, 68);
            this.btn_loadArchiveFromFile.Name = "btn_loadArchiveFromFile";
            this.btn_loadArchiveFromFile.Size = new System.Drawing.Size(81, 41);
            this.btn_loadArchiveFromFile.TabIndex = 1;
            this.btn_loadArchiveFromFile.Text = "&Load\r\n from file";
            this.btn_loadArchiveFromFile.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btn_loadArchiveFromFile.UseVisualStyleBackColor = true;
            this.btn_loadArchiveFromFile.Click += new System.EventHandler(this.btn_loadArchive_Click);
            // 
            // pnl_controButtons
            // 
            this.pnl_controButtons.Controls.Add(this.lbl_MessageIcon);
            this.pnl_controButtons.Controls.Add(this.lbl_Message);
            this.pnl_controButtons.Controls.Add(this.btn_CloseForm);
            this.pnl_controButtons.Controls.Add(this.btn_WriteConfigurationToDevice);
            this.pnl_controButtons.Controls.Add(this.btn_loadArchiveFromFile);
            this.pnl_controButtons.Controls.Add(this.btn_ReadConfigurationFromDevice);
            this.pnl_controButtons.Controls.Add(this.btn_saveArchiveConfigToFile);
            this.pnl_controButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_controButtons.Location = new System.Drawing.Point(0, 207);
            this.pnl_controButtons.Name = "pnl_controButtons";
            this.pnl_controButtons.Size = new System.Drawing.Size(731, 121);
            this.pnl_controButtons.TabIndex = 0;
            // 
            // lbl_MessageIcon
            // 
            this.lbl_MessageIcon.Location = new System.Drawing.Point(5, 9);
            this.lbl_MessageIcon.Name = "lbl_MessageIcon";
            this.lbl_MessageIcon.Size = new System.Drawing.Size(41, 41);
            this.lbl_MessageIcon.TabIndex = 14;
            // 
            // lbl_Message
            // 
            this.lbl_Message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Message.Location = new System.Drawing.Point(52, 9);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(667, 41);
            this.lbl_Message.TabIndex = 0;
            this.lbl_Message.Text = "Status Information";
            this.lbl_Message.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // infoTimer
            // 
            this.infoTimer.Interval = 500;
            this.infoTimer.Tick += new System.EventHandler(this.infoTimer_Tick);
            // 
            // FormDeviceConfiguration
            // 
            this.AcceptButton = this.btn_CloseForm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_CloseForm;
            this.ClientSize = new System.Drawing.Size(731, 328);
            this.Controls.Add(this.pnl_controButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceConfiguration";
            this.Text = "Device Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.pnl_controButtons)).EndInit();
            this.pnl_controButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip ttToolTip;
        private System.Windows.Forms.Button btn_WriteConfigurationToDevice;
        private System.Windows.Forms.Button btn_CloseForm;
        private System.Windows.Forms.Button btn_ReadConfigurationFromDevice;
        private System.Windows.Forms.ImageList imlInfo;
        private System.Windows.Forms.Button btn_saveArchiveConfigToFile;
        private System.Windows.Forms.SaveFileDialog saveSelectedObject;
        private System.Windows.Forms.OpenFileDialog selectSavedObject;
        private System.Windows.Forms.Button btn_loadArchiveFromFile;
        private DevExpress.XtraEditors.PanelControl pnl_controButtons;
        private System.Windows.Forms.Label lbl_Message;
        private System.Windows.Forms.Label lbl_MessageIcon;
        private System.Windows.Forms.Timer infoTimer;
    }
}
