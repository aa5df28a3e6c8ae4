using System;
using System.Windows.Forms;
using Protocol;

namespace Client
{
    /// <summary>
    /// Device window: shows the service's device list from the device replies and sends the device
    /// requests through Form1.Send. Choosing a row selects that device for all later requests.
    /// </summary>
    public partial class Devices_Form : Form
    {
        private delegate void delegatMsg(Msg Mes);

        private Form1 form1;

        public Devices_Form(Form1 form1)
        {
            InitializeComponent();
            this.form1 = form1;
        }

        /// <summary>
        /// Called by Form1.Work on the receive thread for ADDDEVICE, GETDEVICES, GETDEVICE,
        /// GETDEVICELIST and REMOVEDEVICE replies.
        /// </summary>
        public void ReceiveAllDev(Msg Mes)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                this.Invoke(new delegatMsg(ReceiveAllDev), new object[] { Mes });
                return;
            }
            if (Mes.bd.ListAvailableDevices != null)
            {
                DevList.Items.Clear();
                foreach (AvailableDevices dev in Mes.bd.ListAvailableDevices)
                {
                    ListViewItem item = new ListViewItem(new string[] { dev.DevIdentNmbr.ToString(), IdentText(dev), SettText(dev) });
                    item.Tag = dev;
                    DevList.Items.Add(item);
                }
            }
            if (Mes.bd.AvailableDevices != null)
            {
                ShowDev(Mes.bd.AvailableDevices);
            }
        }

        private static string IdentText(AvailableDevices dev)
        {
            if (dev.Identify == null)
            {
                return "";
            }
            return "Addr " + dev.Identify.DeviceAddr + ", No. " + dev.Identify.DeviceNo + ", " + dev.Identify.DeviceType +
                ", HW " + dev.Identify.HardwareVersion + ", SW " + dev.Identify.SoftwareVersion;
        }

        private static string SettText(AvailableDevices dev)
        {
            if (dev.TCPSett != null)
            {
                return "TCP " + dev.TCPSett.IP;
            }
            if (dev.COMSett != null)
            {
                return dev.COMSett.Port + " " + dev.COMSett.BaudRate + " Bd";
            }
            return "";
        }

        private void ShowDev(AvailableDevices dev)
        {
            if (dev.TCPSett != null)
            {
                TcpRadio.Checked = true;
                TcpAddrBox.Text = dev.TCPSett.IP;
            }
            if (dev.COMSett != null)
            {
                ComRadio.Checked = true;
                ComPortBox.Text = dev.COMSett.Port;
                BaudRateBox.Text = dev.COMSett.BaudRate.ToString();
            }
            if (dev.Identify != null)
            {
                DevAddrBox.Text = dev.Identify.DeviceAddr.ToString();
            }
        }

        private void DevList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DevList.SelectedItems.Count == 0)
            {
                return;
            }
            AvailableDevices dev = (AvailableDevices)DevList.SelectedItems[0].Tag;
            form1.SelectedDevice = dev.DevIdentNmbr;
            form1.SelectedDeviceL.Text = "Device " + dev.DevIdentNmbr + ": " + SettText(dev);
            ShowDev(dev);
        }

        private COMSetting ComSett()
        {
            COMSetting com = new COMSetting();
            com.Port = ComPortBox.Text;
            com.BaudRate = int.Parse(BaudRateBox.Text);
            com.DeviceAddress = byte.Parse(DevAddrBox.Text);
            // The window offers no framing settings: 8 data bits, no parity, one stop bit.
            com.DataBits = 8;
            com.Parity = System.IO.Ports.Parity.None;
            com.StopBits = System.IO.Ports.StopBits.One;
            return com;
        }

        private void ListBtn_Click(object sender, EventArgs e)
        {
            form1.Send("GETDEVICELIST", null);
        }

        /// <summary>
        /// GETDEVICES: the service clears its list and searches every COM port with the serial
        /// settings and the TCP gateway (host:port) for all addresses.
        /// </summary>
        private void SearchBtn_Click(object sender, EventArgs e)
        {
            MsgBody body = new MsgBody();
            TCPSetting tcp = new TCPSetting();
            tcp.IP = TcpAddrBox.Text;
            body.COMSetting = ComSett();
            body.AvailableDevices = new AvailableDevices(0, null, tcp, body.COMSetting);
            form1.Send("GETDEVICES", body);
        }

        /// <summary>
        /// ADDDEVICE: exactly one of the TCP and COM settings goes, the service tells them apart by
        /// the other being absent.
        /// </summary>
        private void AddBtn_Click(object sender, EventArgs e)
        {
            MsgBody body = new MsgBody();
            if (TcpRadio.Checked)
            {
                TCPSetting tcp = new TCPSetting();
                tcp.IP = TcpAddrBox.Text;
                tcp.DeviceAdress = byte.Parse(DevAddrBox.Text);
                body.AvailableDevices = new AvailableDevices(0, null, tcp, null);
            }
            else
            {
                body.AvailableDevices = new AvailableDevices(0, null, null, ComSett());
            }
            form1.Send("ADDDEVICE", body);
        }

        private void GetBtn_Click(object sender, EventArgs e)
        {
            form1.Send("GETDEVICE", null);
        }

        private void RemoveBtn_Click(object sender, EventArgs e)
        {
            form1.Send("REMOVEDEVICE", null);
        }

        /// <summary>
        /// SETDEVICE changes the serial settings of the selected COM device.
        /// </summary>
        private void SetBtn_Click(object sender, EventArgs e)
        {
            MsgBody body = new MsgBody();
            body.COMSetting = ComSett();
            body.AvailableDevices = new AvailableDevices(form1.SelectedDevice, null, null, body.COMSetting);
            form1.Send("SETDEVICE", body);
        }
    }
}
