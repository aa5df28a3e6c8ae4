namespace QUADETOR.GUILib {
    partial class SmallTaskPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblTask = new DevExpress.XtraEditors.LabelControl();
            this.btn = new DevExpress.XtraEditors.SimpleButton();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTask
            // 
            this.lblTask.Location = new System.Drawing.Point(26, 32);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(46, 13);
            this.lblTask.TabIndex = 0;
            this.lblTask.Text = "Progress:";
            // 
            // btn
            // 
            this.btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn.Location = new System.Drawing.Point(239, 137);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(140, 32);
            this.btn.TabIndex = 1;
            this.btn.Text = "Stop";
            this.btn.Click += new System.EventHandler(this.btn_Click);
            // 
            // progress
            // 
            this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progress.Location = new System.Drawing.Point(16, 22);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(363, 34);
            this.progress.TabIndex = 2;
            // 
            // SmallTaskPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn);
            this.Controls.Add(this.lblTask);
            this.Controls.Add(this.progress);
            this.Name = "SmallTaskPanel";
            this.Size = new System.Drawing.Size(394, 183);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblTask;
        private DevExpress.XtraEditors.SimpleButton btn;
        private DevExpress.XtraEditors.ProgressBarControl progress;

        public DevExpress.XtraEditors.ProgressBarControl progressBar { get { return this.progress; } }
        public DevExpress.XtraEditors.SimpleButton closeButton { get { return this.btn; } }
        public DevExpress.XtraEditors.LabelControl taskLabel { get { return this.lblTask; } }
    }
}
