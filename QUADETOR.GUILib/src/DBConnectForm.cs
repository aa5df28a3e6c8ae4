/*
 * Shows a modal dialog for an SQL Server name and a database name, and on OK reinitialises the
 * data layer with them, closing only once DataLayerHelper reports success. Server names come from
 * an SMO enumeration made once at construction; database names are the last one used, the earlier
 * names, and, on a drop-down, the databases of the typed server, fetched again only when the
 * server name changes. A successfully used name is added to the list, which callers read through
 * databaseNameItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QUADETOR.Communication.Resources;
using QUADETOR.SMO;
using Syletix.Model;

namespace QUADETOR.GUILib
{
    /// <summary>
    /// Asks for the SQL Server instance and the database, then initialises the data layer with
    /// them. OK: the data layer is ready; Abort: no database chosen; Cancel: the user gave up.
    /// </summary>
    public class DBConnectForm : Form
    {
        private ComboBox cmbServer = new ComboBox();
        private ComboBox cmbDatabase = new ComboBox();
        private SimpleButton btnOK = new SimpleButton();
        private SimpleButton btnCancel = new SimpleButton();
        /// <summary>
        /// Sits directly on the form, so its click handler reaches the form through Parent.
        /// </summary>
        public SimpleButton BtnDropDatabase = new SimpleButton();
        /// <summary>
        /// Server whose databases were last added to the list; null until the first drop-down.
        /// </summary>
        private string enumeratedServer;

        public DBConnectForm(string lastServer, string lastDatabase, StringCollection lastDatabaseNames, string applicationName)
        {
            Text = applicationName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(380, 150);

            Label lblServer = new Label();
            lblServer.Text = Translation.ChooseOrSelectSQLServer;
            lblServer.SetBounds(10, 10, 360, 18);
            cmbServer.SetBounds(10, 30, 360, 21);
            Label lblDatabase = new Label();
            lblDatabase.Text = Translation.ChooseOrTypeADatabaseName;
            lblDatabase.SetBounds(10, 60, 360, 18);
            cmbDatabase.SetBounds(10, 80, 360, 21);
            cmbDatabase.DropDown += new EventHandler(cmbDatabase_DropDown);

            btnOK.Text = "OK";
            btnOK.SetBounds(130, 115, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(215, 115, 75, 25);
            // Closes the modal dialog with Cancel without any handler; CancelButton also maps
            // Escape to it.
            btnCancel.DialogResult = DialogResult.Cancel;
            BtnDropDatabase.Text = "Drop";
            BtnDropDatabase.SetBounds(295, 115, 75, 25);
            Controls.AddRange(new Control[] { lblServer, cmbServer, lblDatabase, cmbDatabase, btnOK, btnCancel, BtnDropDatabase });
            // Enter runs btnOK_Click; btnOK has no DialogResult, so the dialog stays open unless
            // the handler sets one.
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // A null enumeration leaves the list empty; a server name can still be typed.
            List<string> servers = SmoHelper.getServerEnumeration(true, false);
            if (servers != null)
                cmbServer.Items.AddRange(servers.ToArray());
            cmbServer.Text = lastServer;
            // The first item is the last database used; the names found earlier follow it.
            cmbDatabase.Items.Add(lastDatabase ?? "");
            // Contains compares strings exactly, so a repeated name is kept once but "Sales" and
            // "sales" both appear.
            if (lastDatabaseNames != null)
                foreach (string name in lastDatabaseNames)
                    if (!cmbDatabase.Items.Contains(name))
                        cmbDatabase.Items.Add(name);
            cmbDatabase.Text = lastDatabase;
        }

        public string serverName
        {
            get { return cmbServer.Text; }
        }

        public string databaseName
        {
            get { return cmbDatabase.Text; }
            set { cmbDatabase.Text = value; }
        }

        public ComboBox.ObjectCollection databaseNameItems
        {
            get { return cmbDatabase.Items; }
        }

        /// <summary>
        /// Asks the chosen server for its databases once per server name.
        /// </summary>
        private void cmbDatabase_DropDown(object sender, EventArgs e)
        {
            // Only the last server is remembered: going from A to B and back to A asks A again,
            // and names from every server queried stay in the list.
            if (serverName == "" || serverName == enumeratedServer)
                return;
            enumeratedServer = serverName;
            // enumeratedServer is already set, so a null result is not retried until another
            // server name is chosen.
            List<string> databases = SmoHelper.getDatabaseEnumeration(serverName);
            if (databases != null)
                foreach (string name in databases)
                    if (!cmbDatabase.Items.Contains(name))
                        cmbDatabase.Items.Add(name);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (serverName == "")
            {
                MessageBox.Show(Translation.ChooseOrSelectSQLServer, Text);
                return;
            }
            // An empty database name closes with Abort and leaves the data layer untouched.
            if (databaseName == "")
            {
                DialogResult = DialogResult.Abort;
                return;
            }
            DataLayerHelper.ReinitializeDataLayer(serverName, databaseName);
            if (!DataLayerHelper.IsInitialized)
            {
                // On failure the dialog stays open so the names can be corrected.
                MessageBox.Show(String.Format(Translation.ConnectionToDatabase_0_At_1_Failed, databaseName, serverName), Text);
                return;
            }
            if (!cmbDatabase.Items.Contains(databaseName))
                cmbDatabase.Items.Add(databaseName);
            DialogResult = DialogResult.OK;
        }
    }
}
