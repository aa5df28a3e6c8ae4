using System;
using System.Messaging;
using System.Xml.Serialization;

namespace Client
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SendM = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ComProtBox = new System.Windows.Forms.ListBox();
            this.RequestBox = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.odeslanoBox = new System.Windows.Forms.TextBox();
            this.prijatoXMLBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.DevAddrBox = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lRecTime = new System.Windows.Forms.Label();
            this.lSendTime = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.DevIPAddrBox = new System.Windows.Forms.TextBox();
            this.ActDataValue = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ArcStopAddrBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ArcSendBtn = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ArcRepCountBox = new System.Windows.Forms.TextBox();
            this.ArcCountBox = new System.Windows.Forms.TextBox();
            this.ArcStartAddrBox = new System.Windows.Forms.TextBox();
            this.ArcTypeBox = new System.Windows.Forms.TextBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.button2 = new System.Windows.Forms.Button();
            this.SelectedDeviceL = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // SendM
            // 
            this.SendM.Location = new System.Drawing.Point(170, 51);
            this.SendM.Name = "SendM";
            this.SendM.Size = new System.Drawing.Size(58, 43);
            this.SendM.TabIndex = 1;
            this.SendM.Text = "Send";
            this.SendM.UseVisualStyleBackColor = true;
            this.SendM.Click += new System.EventHandler(this.SendM_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(333, 397);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(512, 174);
            this.textBox1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(426, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Comm prot.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(596, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Device addr";
            // 
            // ComProtBox
            // 
            this.ComProtBox.FormattingEnabled = true;
            this.ComProtBox.Items.AddRange(new object[] {
            "TCP",
            "COM"});
            this.ComProtBox.Location = new System.Drawing.Point(497, 86);
            this.ComProtBox.Name = "ComProtBox";
            this.ComProtBox.Size = new System.Drawing.Size(75, 43);
            this.ComProtBox.TabIndex = 7;
            this.ComProtBox.SelectedIndexChanged += new System.EventHandler(this.ComProtBox_SelectedIndexChanged);
            // 
            // RequestBox
            // 
            this.RequestBox.FormattingEnabled = true;
            this.RequestBox.Items.AddRange(new object[] {
            "IDENTIFY",
            "GETCONFIG",
            "GETNOTEBOOK",
            "GETSTATUS",
            "ID_CFG_INF_1S",
            "STOP_ID_CFG_INF_1S"});
            this.RequestBox.Location = new System.Drawing.Point(78, 51);
            this.RequestBox.Name = "RequestBox";
            this.RequestBox.Size = new System.Drawing.Size(86, 82);
            this.RequestBox.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Request";
            // 
            // odeslanoBox
            // 
            this.odeslanoBox.Location = new System.Drawing.Point(15, 151);
            this.odeslanoBox.Multiline = true;
            this.odeslanoBox.Name = "odeslanoBox";
            this.odeslanoBox.Size = new System.Drawing.Size(312, 227);
            this.odeslanoBox.TabIndex = 10;
            // 
            // prijatoXMLBox
            // 
            this.prijatoXMLBox.Location = new System.Drawing.Point(333, 37);
            this.prijatoXMLBox.Multiline = true;
            this.prijatoXMLBox.Name = "prijatoXMLBox";
            this.prijatoXMLBox.Size = new System.Drawing.Size(512, 341);
            this.prijatoXMLBox.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Odeslano";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(330, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Prijato";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(330, 381);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Deserializovano";
            // 
            // DevAddrBox
            // 
            this.DevAddrBox.FormattingEnabled = true;
            this.DevAddrBox.Location = new System.Drawing.Point(597, 92);
            this.DevAddrBox.Name = "DevAddrBox";
            this.DevAddrBox.Size = new System.Drawing.Size(64, 56);
            this.DevAddrBox.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(300, 397);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(13, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "0";
            // 
            // lRecTime
            // 
            this.lRecTime.AutoSize = true;
            this.lRecTime.Location = new System.Drawing.Point(418, 381);
            this.lRecTime.Name = "lRecTime";
            this.lRecTime.Size = new System.Drawing.Size(25, 13);
            this.lRecTime.TabIndex = 18;
            this.lRecTime.Text = "Cas";
            // 
            // lSendTime
            // 
            this.lSendTime.AutoSize = true;
            this.lSendTime.Location = new System.Drawing.Point(80, 135);
            this.lSendTime.Name = "lSendTime";
            this.lSendTime.Size = new System.Drawing.Size(25, 13);
            this.lSendTime.TabIndex = 19;
            this.lSendTime.Text = "Cas";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(569, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Device IP addr";
            // 
            // DevIPAddrBox
            // 
            this.DevIPAddrBox.Location = new System.Drawing.Point(570, 97);
            this.DevIPAddrBox.Name = "DevIPAddrBox";
            this.DevIPAddrBox.Size = new System.Drawing.Size(130, 20);
            this.DevIPAddrBox.TabIndex = 25;
            this.DevIPAddrBox.Text = "devicehost.example:12101";
            // 
            // ActDataValue
            // 
            this.ActDataValue.Location = new System.Drawing.Point(6, 36);
            this.ActDataValue.Name = "ActDataValue";
            this.ActDataValue.Size = new System.Drawing.Size(45, 20);
            this.ActDataValue.TabIndex = 26;
            this.ActDataValue.Text = "255";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "Value";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.ActDataValue);
            this.groupBox1.Location = new System.Drawing.Point(15, 384);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(57, 91);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ActData";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 62);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(43, 19);
            this.button1.TabIndex = 29;
            this.button1.Text = "Send";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.ArcStopAddrBox);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.ArcSendBtn);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.ArcRepCountBox);
            this.groupBox2.Controls.Add(this.ArcCountBox);
            this.groupBox2.Controls.Add(this.ArcStartAddrBox);
            this.groupBox2.Controls.Add(this.ArcTypeBox);
            this.groupBox2.Location = new System.Drawing.Point(83, 384);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(94, 168);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "GetArchive";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(57, 149);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(37, 19);
            this.button3.TabIndex = 11;
            this.button3.Text = "INF";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ArcStopAddrBox
            // 
            this.ArcStopAddrBox.Location = new System.Drawing.Point(45, 71);
            this.ArcStopAddrBox.Name = "ArcStopAddrBox";
            this.ArcStopAddrBox.Size = new System.Drawing.Size(36, 20);
            this.ArcStopAddrBox.TabIndex = 10;
            this.ArcStopAddrBox.Text = "5";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label14.Location = new System.Drawing.Point(10, 75);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Stop";
            // 
            // ArcSendBtn
            // 
            this.ArcSendBtn.Location = new System.Drawing.Point(4, 149);
            this.ArcSendBtn.Name = "ArcSendBtn";
            this.ArcSendBtn.Size = new System.Drawing.Size(48, 19);
            this.ArcSendBtn.TabIndex = 8;
            this.ArcSendBtn.Text = "Send";
            this.ArcSendBtn.UseVisualStyleBackColor = true;
            this.ArcSendBtn.Click += new System.EventHandler(this.ArcSendBtn_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.Location = new System.Drawing.Point(3, 127);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(42, 13);
            this.label13.TabIndex = 7;
            this.label13.Text = "RepCnt";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label12.Location = new System.Drawing.Point(6, 101);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Count";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label11.Location = new System.Drawing.Point(10, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 13);
            this.label11.TabIndex = 5;
            this.label11.Text = "Start";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.Location = new System.Drawing.Point(1, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(44, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "ArcType";
            // 
            // ArcRepCountBox
            // 
            this.ArcRepCountBox.Location = new System.Drawing.Point(45, 123);
            this.ArcRepCountBox.Name = "ArcRepCountBox";
            this.ArcRepCountBox.Size = new System.Drawing.Size(36, 20);
            this.ArcRepCountBox.TabIndex = 3;
            this.ArcRepCountBox.Text = "5";
            // 
            // ArcCountBox
            // 
            this.ArcCountBox.Location = new System.Drawing.Point(45, 97);
            this.ArcCountBox.Name = "ArcCountBox";
            this.ArcCountBox.Size = new System.Drawing.Size(36, 20);
            this.ArcCountBox.TabIndex = 2;
            this.ArcCountBox.Text = "10";
            // 
            // ArcStartAddrBox
            // 
            this.ArcStartAddrBox.Location = new System.Drawing.Point(45, 45);
            this.ArcStartAddrBox.Name = "ArcStartAddrBox";
            this.ArcStartAddrBox.Size = new System.Drawing.Size(36, 20);
            this.ArcStartAddrBox.TabIndex = 1;
            this.ArcStartAddrBox.Text = "1";
            // 
            // ArcTypeBox
            // 
            this.ArcTypeBox.Location = new System.Drawing.Point(45, 19);
            this.ArcTypeBox.Name = "ArcTypeBox";
            this.ArcTypeBox.Size = new System.Drawing.Size(36, 20);
            this.ArcTypeBox.TabIndex = 0;
            this.ArcTypeBox.Text = "0";
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(282, 416);
            this.trackBar1.Maximum = 0;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(45, 111);
            this.trackBar1.TabIndex = 31;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(21, 27);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(76, 21);
            this.button2.TabIndex = 32;
            this.button2.Text = "Devices";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // SelectedDeviceL
            // 
            this.SelectedDeviceL.AutoSize = true;
            this.SelectedDeviceL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SelectedDeviceL.Location = new System.Drawing.Point(21, 9);
            this.SelectedDeviceL.Name = "SelectedDeviceL";
            this.SelectedDeviceL.Size = new System.Drawing.Size(76, 15);
            this.SelectedDeviceL.TabIndex = 33;
            this.SelectedDeviceL.Text = "Select Device";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 583);
            this.Controls.Add(this.SelectedDeviceL);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.RequestBox);
            this.Controls.Add(this.lSendTime);
            this.Controls.Add(this.lRecTime);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.prijatoXMLBox);
            this.Controls.Add(this.odeslanoBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.SendM);
            this.Controls.Add(this.DevIPAddrBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.DevAddrBox);
            this.Controls.Add(this.ComProtBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button SendM;

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox ComProtBox;
        private System.Windows.Forms.ListBox RequestBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox odeslanoBox;
        private System.Windows.Forms.TextBox prijatoXMLBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListBox DevAddrBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lRecTime;
        private System.Windows.Forms.Label lSendTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox DevIPAddrBox;
        private System.Windows.Forms.TextBox ActDataValue;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox ArcCountBox;
        private System.Windows.Forms.TextBox ArcStartAddrBox;
        private System.Windows.Forms.TextBox ArcTypeBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox ArcRepCountBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button ArcSendBtn;
        private System.Windows.Forms.TextBox ArcStopAddrBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Button button2;
        public System.Windows.Forms.Label SelectedDeviceL;
        private System.Windows.Forms.Button button3;
    }
}
