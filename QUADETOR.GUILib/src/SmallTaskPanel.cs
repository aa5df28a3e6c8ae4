/*
 * Progress panel whose single button first acts as a stop request and later as Close. The owner
 * polls stopClicked to see whether a stop was asked for and sets finished to switch the button's
 * role.
 */
using System;
using System.Windows.Forms;

namespace QUADETOR.GUILib {
    using DevExpress.XtraEditors;
    using DevExpress.LookAndFeel;

    public partial class SmallTaskPanel : XtraUserControl {

        public SmallTaskPanel() {
            InitializeComponent();
        }

        bool _stopClicked;
        public bool stopClicked { get { return _stopClicked; } }

        bool _finished;
        public bool finished {
            get { return _finished; }
            // true turns the button into Close with DialogResult OK. false re-arms it as Cancel
            // and clears the stop request.
            set {
                if (value) {
                    _finished = true;
                    closeButton.Text = "Close";
                    closeButton.Enabled = true;
                    closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                } else {
                    _finished = false;
                    closeButton.DialogResult = System.Windows.Forms.DialogResult.None;
                    closeButton.Text = "Cancel";
                    closeButton.Enabled = true;
                    _stopClicked = false;
                }
            }
        }

        /// <summary>
        /// After the first click, further clicks are ignored until finished is set to false. The
        /// button and progress bar are disabled as visible feedback.
        /// </summary>
        private void btn_Click(object sender, EventArgs e) {
            if (_stopClicked) {
                return;
            }

            _stopClicked = true;
            btn.Text = "Stoping...";
            btn.Enabled = false;
            progress.Enabled = false;
        }
    }
}
