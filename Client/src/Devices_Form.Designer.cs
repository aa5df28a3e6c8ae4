namespace Client
{
    partial class Devices_Form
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
            this.DevList = new System.Windows.Forms.ListView();
            this.TcpRadio = new System.Windows.Forms.RadioButton();
            this.TcpAddrBox = new System.Windows.Forms.TextBox();
            this.ComRadio = new System.Windows.Forms.RadioButton();
            this.ComPortBox = new System.Windows.Forms.TextBox();
            this.BaudL = new System.Windows.Forms.Label();
            this.BaudRateBox = new System.Windows.Forms.TextBox();
            this.DevAddrL = new System.Windows.Forms.Label();
            this.DevAddrBox = new System.Windows.Forms.TextBox();
            this.ListBtn = new System.Windows.Forms.Button();
            this.SearchBtn = new System.Windows.Forms.Button();
            this.AddBtn = new System.Windows.Forms.Button();
            this.GetBtn = new System.Windows.Forms.Button();
            this.RemoveBtn = new System.Windows.Forms.Button();
            this.SetBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DevList
            // 
            this.DevList.Columns.Add("No.", 40);
            this.DevList.Columns.Add("Identify", 350);
            this.DevList.Columns.Add("Setting", 190);
            this.DevList.FullRowSelect = true;
            this.DevList.HideSelection = false;
            this.DevList.MultiSelect = false;
            this.DevList.Location = new System.Drawing.Point(12, 12);
            this.DevList.Name = "DevList";
            this.DevList.Size = new System.Drawing.Size(596, 180);
            this.DevList.View = System.Windows.Forms.View.Details;
            this.DevList.SelectedIndexChanged += new System.EventHandler(this.DevList_SelectedIndexChanged);
            // 
            // TcpRadio
            // 
            this.TcpRadio.Location = new System.Drawing.Point(12, 204);
            this.TcpRadio.Name = "TcpRadio";
            this.TcpRadio.Size = new System.Drawing.Size(160, 20);
            this.TcpRadio.Text = "TCP gateway (host:port)";
            this.TcpRadio.Checked = true;
            // 
            // TcpAddrBox
            // 
            this.TcpAddrBox.Location = new System.Drawing.Point(180, 203);
            this.TcpAddrBox.Name = "TcpAddrBox";
            this.TcpAddrBox.Size = new System.Drawing.Size(150, 20);
            this.TcpAddrBox.Text = "127.0.0.1:5000";
            // 
            // ComRadio
            // 
            this.ComRadio.Location = new System.Drawing.Point(12, 232);
            this.ComRadio.Name = "ComRadio";
            this.ComRadio.Size = new System.Drawing.Size(160, 20);
            this.ComRadio.Text = "COM port";
            // 
            // ComPortBox
            // 
            this.ComPortBox.Location = new System.Drawing.Point(180, 231);
            this.ComPortBox.Name = "ComPortBox";
            this.ComPortBox.Size = new System.Drawing.Size(70, 20);
            this.ComPortBox.Text = "COM1";
            // 
            // BaudL
            // 
            this.BaudL.Location = new System.Drawing.Point(260, 234);
            this.BaudL.Name = "BaudL";
            this.BaudL.Size = new System.Drawing.Size(40, 15);
            this.BaudL.Text = "Baud";
            // 
            // BaudRateBox
            // 
            this.BaudRateBox.Location = new System.Drawing.Point(300, 231);
            this.BaudRateBox.Name = "BaudRateBox";
            this.BaudRateBox.Size = new System.Drawing.Size(60, 20);
            this.BaudRateBox.Text = "9600";
            // 
            // DevAddrL
            // 
            this.DevAddrL.Location = new System.Drawing.Point(12, 262);
            this.DevAddrL.Name = "DevAddrL";
            this.DevAddrL.Size = new System.Drawing.Size(160, 15);
            this.DevAddrL.Text = "Device address";
            // 
            // DevAddrBox
            // 
            this.DevAddrBox.Location = new System.Drawing.Point(180, 259);
            this.DevAddrBox.Name = "DevAddrBox";
            this.DevAddrBox.Size = new System.Drawing.Size(40, 20);
            this.DevAddrBox.Text = "1";
            // 
            // ListBtn
            // 
            this.ListBtn.Location = new System.Drawing.Point(12, 295);
            this.ListBtn.Name = "ListBtn";
            this.ListBtn.Size = new System.Drawing.Size(90, 23);
            this.ListBtn.Text = "Device list";
            this.ListBtn.Click += new System.EventHandler(this.ListBtn_Click);
            // 
            // SearchBtn
            // 
            this.SearchBtn.Location = new System.Drawing.Point(110, 295);
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.Size = new System.Drawing.Size(90, 23);
            this.SearchBtn.Text = "Search all";
            this.SearchBtn.Click += new System.EventHandler(this.SearchBtn_Click);
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(208, 295);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(90, 23);
            this.AddBtn.Text = "Add";
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // GetBtn
            // 
            this.GetBtn.Location = new System.Drawing.Point(306, 295);
            this.GetBtn.Name = "GetBtn";
            this.GetBtn.Size = new System.Drawing.Size(90, 23);
            this.GetBtn.Text = "Get";
            this.GetBtn.Click += new System.EventHandler(this.GetBtn_Click);
            // 
            // RemoveBtn
            // 
            this.RemoveBtn.Location = new System.Drawing.Point(404, 295);
            this.RemoveBtn.Name = "RemoveBtn";
            this.RemoveBtn.Size = new System.Drawing.Size(90, 23);
            this.RemoveBtn.Text = "Remove";
            this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click);
            // 
            // SetBtn
            // 
            this.SetBtn.Location = new System.Drawing.Point(502, 295);
            this.SetBtn.Name = "SetBtn";
            this.SetBtn.Size = new System.Drawing.Size(90, 23);
            this.SetBtn.Text = "Set COM";
            this.SetBtn.Click += new System.EventHandler(this.SetBtn_Click);
            // 
            // Devices_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 330);
            this.Controls.Add(this.DevList);
            this.Controls.Add(this.TcpRadio);
            this.Controls.Add(this.TcpAddrBox);
            this.Controls.Add(this.ComRadio);
            this.Controls.Add(this.ComPortBox);
            this.Controls.Add(this.BaudL);
            this.Controls.Add(this.BaudRateBox);
            this.Controls.Add(this.DevAddrL);
            this.Controls.Add(this.DevAddrBox);
            this.Controls.Add(this.ListBtn);
            this.Controls.Add(this.SearchBtn);
            this.Controls.Add(this.AddBtn);
            this.Controls.Add(this.GetBtn);
            this.Controls.Add(this.RemoveBtn);
            this.Controls.Add(this.SetBtn);
            this.Name = "Devices_Form";
            this.Text = "Devices";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView DevList;
        private System.Windows.Forms.RadioButton TcpRadio;
        private System.Windows.Forms.TextBox TcpAddrBox;
        private System.Windows.Forms.RadioButton ComRadio;
        private System.Windows.Forms.TextBox ComPortBox;
        private System.Windows.Forms.Label BaudL;
        private System.Windows.Forms.TextBox BaudRateBox;
        private System.Windows.Forms.Label DevAddrL;
        private System.Windows.Forms.TextBox DevAddrBox;
        private System.Windows.Forms.Button ListBtn;
        private System.Windows.Forms.Button SearchBtn;
        private System.Windows.Forms.Button AddBtn;
        private System.Windows.Forms.Button GetBtn;
        private System.Windows.Forms.Button RemoveBtn;
        private System.Windows.Forms.Button SetBtn;
    }
}
