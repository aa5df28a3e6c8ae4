/*
 * Small dialog for picking a day and month, with two action buttons whose Click handlers the
 * caller attaches through the public getters. Only Close is wired here. The caller reads the
 * chosen date through getDayMonth.
 */
using System;
using System.Windows.Forms;

namespace QUADETOR.GUILib {
    public class SetProfileDialog : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DateTimePicker dateSProfileTime;
        private System.Windows.Forms.Button _btnClearMProfile;
        private System.Windows.Forms.Button _btnSetSProfile;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._btnSetSProfile = new System.Windows.Forms.Button();
            this._btnClearMProfile = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dateSProfileTime = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // _btnSetSProfile
            // 
            this._btnSetSProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSetSProfile.Location = new System.Drawing.Point(137, 9);
            this._btnSetSProfile.Name = "_btnSetSProfile";
            this._btnSetSProfile.Size = new System.Drawing.Size(116, 23);
            this._btnSetSProfile.TabIndex = 0;
            this._btnSetSProfile.Text = "Set S-Profile time";
            this._btnSetSProfile.UseVisualStyleBackColor = true;
            // 
            // _btnClearMProfile
            // 
            this._btnClearMProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClearMProfile.Location = new System.Drawing.Point(137, 38);
            this._btnClearMProfile.Name = "_btnClearMProfile";
            this._btnClearMProfile.Size = new System.Drawing.Size(116, 23);
            this._btnClearMProfile.TabIndex = 1;
            this._btnClearMProfile.Text = "Clear M-Profile";
            this._btnClearMProfile.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(137, 67);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(116, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dateSProfileTime
            // 
            this.dateSProfileTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dateSProfileTime.Location = new System.Drawing.Point(12, 12);
            this.dateSProfileTime.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dateSProfileTime.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateSProfileTime.Name = "dateSProfileTime";
            this.dateSProfileTime.Size = new System.Drawing.Size(119, 20);
            this.dateSProfileTime.TabIndex = 3;
            // 
            // SetProfileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 98);
            this.Controls.Add(this.dateSProfileTime);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this._btnClearMProfile);
            this.Controls.Add(this._btnSetSProfile);
            this.MaximumSize = new System.Drawing.Size(350, 250);
            this.MinimumSize = new System.Drawing.Size(268, 132);
            this.Name = "SetProfileDialog";
            this.Text = "Set/Reset Profile Archives";
            this.ResumeLayout(false);

        }

        public SetProfileDialog() {
            InitializeComponent();

            dateSProfileTime.Format = DateTimePickerFormat.Custom;
            // Only the day and month name are shown, and getDayMonth ignores the year.
            dateSProfileTime.CustomFormat = "d. MMMM";
        }

        public ushort getDayMonth() {
            // day.month
            DateTime temp = dateSProfileTime.Value;
            // The day goes in the high byte and the month in the low byte. Example: 5 March gives
            // (5 << 8) | 3 = 0x0503 = 1283.
            return (ushort)((temp.Day << 8) | (dateSProfileTime.Value.Month & 0xFF));
        }

        /// <summary>
        /// Exposed so the owner can subscribe to Click.
        /// </summary>
        public System.Windows.Forms.Button btnSetSProfile { get { return _btnSetSProfile; } }
        public System.Windows.Forms.Button btnClearMProfile { get { return _btnClearMProfile; } }

        private void btnClose_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
