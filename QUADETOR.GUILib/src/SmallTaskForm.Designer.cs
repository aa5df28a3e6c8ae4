using System;
using System.Windows.Forms;
using log4net;

namespace QUADETOR.GUILib {

    public class SmallTaskForm : Form {

        private SmallTaskPanel _panel;

        private System.ComponentModel.IContainer components = null;
        protected static readonly ILog log = LogManager.GetLogger(typeof(SmallTaskForm));
        public SmallTaskPanel panel {get { return _panel; } }

        public SmallTaskForm() {
            InitializeComponent();

            _panel = new SmallTaskPanel();
            _panel.Dock = DockStyle.Fill;
            _panel.Location = new System.Drawing.Point(0, 0);
            this.Height = _panel.Height + (this.Height - ClientSize.Height);
            this.Width = _panel.Width + (this.Width - ClientSize.Width);

            this.Text = "Task Progress";
            this.Controls.Add(_panel);

        }

        public SmallTaskForm(string label) : this() {
            Text = label;
        }

        private void SmallTaskForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (_panel == null) {
                log.Debug("null reference");
                DialogResult = System.Windows.Forms.DialogResult.Abort;
            }

            if (!panel.finished) {
                DialogResult = System.Windows.Forms.DialogResult.None;
            } else {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SmallTaskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmallTaskForm";
            this.Text = "SmallTaskForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SmallTaskForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
