// One short example of QUADETOR.GUILib: reads a meter's settings over TCP and opens the library's dialogs on them.
// Start: mono Example.exe <host:port> <device address> [arc|config|install|output|pq|profile]
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using QUADETOR.Communication;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;

namespace QUADETOR.GUILib.Example
{
    static class Program
    {
        /// <summary>
        /// Accepted values of the optional third argument, and the order in which every dialog is
        /// shown when that argument is absent.
        /// </summary>
        static readonly string[] dialogs = { "arc", "config", "install", "output", "pq", "profile" };

        [STAThread]
        static int Main(string[] args)
        {
            string[] hostPort = args.Length > 1 ? args[0].Split(':') : new string[0];
            ushort port;
            byte address;
            // The port must fit a ushort (0 to 65535) and the address a byte (0 to 255); arguments
            // after the third are ignored.
            if (hostPort.Length != 2 || !ushort.TryParse(hostPort[1], out port) || !byte.TryParse(args[1], out address)
                || (args.Length > 2 && Array.IndexOf(dialogs, args[2]) < 0))
            {
                Console.Error.WriteLine("usage: Example.exe <host:port> <device address> [" + string.Join("|", dialogs) + "]");
                return 1;
            }
            TcpIpIO channel = new TcpIpIO(hostPort[0], port);
            try
            {
                // Only a SocketException is caught here and reported with exit code 1.
                channel.open();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("No meter at " + args[0] + ": " + e.Message);
                return 1;
            }
            QuadetorDeviceOperations device = new QuadetorDeviceOperations(channel, address);

            // The structures the dialogs need, read one after another while a SmallTaskForm shows the progress.
            Func<object>[] reads = { device.read_Identify, device.read_ArcConfig, device.read_Notebook, device.read_Config,
                device.read_ModemInitString, device.read_InstallConfig, device.read_OutputConfig, device.read_PQSettings };
            // read[i] holds the result of reads[i]; the dialogs below cast by these indices, 0
            // being the identify and 7 the PQ settings.
            object[] read = new object[reads.Length];
            SmallTaskForm task = new SmallTaskForm("Reading the meter");
            task.panel.progressBar.Properties.Maximum = reads.Length;
            // The worker starts only once the form is shown, so its Invoke calls have a window
            // handle to marshal to.
            task.Shown += delegate
            {
                new Thread(delegate ()
                {
                    // Stop is checked before each read, so a read in progress finishes and the
                    // entries after it stay null.
                    for (int i = 0; i < reads.Length && !task.panel.stopClicked; i++)
                    {
                        read[i] = reads[i]();
                        // Invoke waits for the UI thread, so i still holds this step's value:
                        // after the third read (i = 2) the bar shows 3 of 8.
                        task.Invoke((MethodInvoker)delegate { task.panel.progressBar.Position = i + 1; });
                    }
                    task.Invoke((MethodInvoker)delegate { task.panel.finished = true; });
                }).Start();
            };
            task.ShowDialog();
            // A null entry, from a stop or from a read returning null, ends the run before any
            // dialog opens.
            if (Array.IndexOf(read, null) >= 0)
            {
                MessageBox.Show(task.panel.stopClicked ? "Reading stopped." : "The meter did not answer every request.");
                channel.close();
                return 1;
            }

            SmpIdentify identify = (SmpIdentify)read[0];
            foreach (string name in args.Length > 2 ? new[] { args[2] } : dialogs)
            {
                Form dialog;
                if (name == "arc")
                    dialog = new FormDeviceConfiguration(device, (SmpArcConfig)read[1], (SmpNotebook)read[2], identify, false);
                else if (name == "config")
                    dialog = new FormDeviceConfiguration(device, identify, (SmpConfig)read[3], (SmpModemInitString)read[4], false);
                else if (name == "install")
                    dialog = new FormDeviceConfiguration(device, identify, (SmpInstallConfig)read[5], false);
                else if (name == "output")
                    dialog = new FormDeviceConfiguration(device, identify, (SmpOutputConfig)read[6], false);
                else if (name == "pq")
                    dialog = new FormDeviceConfiguration(device, (SmpPqSettings)read[7], false);
                else
                {
                    // The profile dialog gets no read data; each button click sends one request to
                    // the same address through Send.
                    SetProfileDialog profile = new SetProfileDialog();
                    profile.btnSetSProfile.Click += delegate { Send(channel, MessageQuadetorLong.setSmpSProfileTime(address, profile.getDayMonth(), 0)); };
                    profile.btnClearMProfile.Click += delegate { Send(channel, MessageQuadetorLong.clearSmpMProfile(address, 0)); };
                    dialog = profile;
                }
                // Dialogs run one at a time, each disposed before the next is built.
                dialog.ShowDialog();
                dialog.Dispose();
            }
            channel.close();
            return 0;
        }

        /// <summary>Sends one request and shows the meter's answer.</summary>
        static void Send(AbstractChannel channel, MessageQuadetorLong request)
        {
            // Exactly one answer message counts as a reply; null or any other count is reported as
            // no answer, otherwise isAnswerOK picks the prefix for the answer's hex dump.
            List<MessageQuadetorLong> answer = channel.communicate(request);
            if (answer == null || answer.Count != 1)
                MessageBox.Show("The meter did not answer.");
            else
                MessageBox.Show((answer[0].isAnswerOK() ? "Done: " : "Refused: ") + answer[0].toHexString());
        }
    }
}
