/*
 * A small export window: it picks a data source from the registry and an XML list of datasets,
 * builds an Export object on a background worker, then writes the TPN export file and either opens
 * it or mails it. Choosing a dataset runs GetDatasetPathFromDatasetName, which saves the
 * connection string and company path to Settings and then starts dataSetLoadWorker to build a new
 * Export from them. The export and save buttons stay disabled while that worker or the export
 * worker runs. Registry values under the app's own key, copied from the Zalvovia Property
 * Management or Reservations keys, supply the default paths.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalvoviaConnector.Classes;
using RenveZa.Properties;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Xml;
using System.IO;

namespace RenveZa
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// HKEY_CURRENT_USER subkey owned by this program; LoadDatasets creates it on first run and
        /// fills it from another Zalvovia product's key.
        /// </summary>
        private const string KeyName = "Software\\RenveZa";

        #region Variables

        /// <summary>
        /// Created in Form1_Load with the status-bar progress bar, so both reports draw progress in
        /// this window.
        /// </summary>
        frmReport _report;
        /// <summary>
        /// Set only by dataSetLoadWorker_DoWork; the export and grid fill use whichever Export the
        /// most recent completed load built.
        /// </summary>
        Export _export;
        /// <summary>
        /// Read when an export finishes: true mails the file, false opens it. Export And Mail sets
        /// it, and the completion handler and Save Export clear it.
        /// </summary>
        bool _SaveAndMail;
        /// <summary>
        /// True when CheckLiteVersion finds the cloud marker value; it switches the default dataset
        /// to fixed files under the user profile.
        /// </summary>
        bool blnLiteVersion;
        /// <summary>
        /// Set when a dataset with a folder company path removes the EvoInt value;
        /// ResetEvolutionRegKey uses it on close to decide whether to restore it.
        /// </summary>
        private bool _mustResetEvolutionRegistry;
        #endregion
        public frmMain()
        {
            InitializeComponent();
            // The window title gets the published version only when the app runs as a ClickOnce
            // deployment.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
                this.Text += " " + System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();

            var settings = new RenveZa.Properties.Settings();
            txtTpnCode.Text = settings.TpnAgencyCode;
        }

        #region Control Events
        private void Form1_Load(object sender, EventArgs e)
        {
            // The lite check must run before any dataset is chosen, because
            // GetDatasetPathFromDatasetName reads blnLiteVersion.
            blnLiteVersion = CheckLiteVersion();

            if (!blnLiteVersion)
                LoadDatasets();
            else
                cboDataSets.SelectedIndex = 0;

            _report = new frmReport(exportProgress);

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row arrive with RowIndex -1, and they are ignored.
            if (e.RowIndex > -1)
            {
                // The third column's value is handed to the person list as its filter.
                frmPersonList f = new frmPersonList(dataGridView1[2, e.RowIndex].Value.ToString());
                f.Show();
            }
        }

        private void showListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPersonList f = new frmPersonList();
            f.Show();
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The direction is always ascending, so clicking the same header again does not
            // reverse the order.
            dataGridView1.Sort(dataGridView1.Columns[e.ColumnIndex], ListSortDirection.Ascending);
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            // The grid keeps its top edge and fills the rest of the form, leaving 40 pixels of
            // width and 150 of height for borders and the buttons; a 400 by 300 form gives a 360
            // by 150 grid.
            dataGridView1.SetBounds(10, dataGridView1.Bounds.Top, this.Width - 40, this.Height - 150);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtTpnCode.Text != "")
            {
                // The default name is "TpnExport" followed by the 14-digit local time from year to
                // second, so two exports a second apart get different names.
                saveFileDialog1.FileName = "TpnExport" + DateTime.Now.ToString("yyyyMMddHHmmss");
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    exportProgress.Maximum = 100;
                    exportProgress.Value = 1;
                    exportProgress.Visible = true;
                    this.Refresh();

                    // Buttons stay disabled until exportFileDataWorker_RunWorkerCompleted
                    // re-enables them, which blocks a second export or dataset load in the
                    // meantime.
                    EnableButtons(false);

                    // A plain save never mails, even after a mail that was cancelled or failed.
                    _SaveAndMail = false;
                    exportFileDataWorker.RunWorkerAsync("save");
                }
            }
            else
            {
                MessageBox.Show("Please enter Tpn Agency code");
                return;
            }
        }

        private void btnShowPerson_Click(object sender, EventArgs e)
        {
            frmPersonList f = new frmPersonList();
            f.ShowDialog();
        }


        private void exportFileDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The whole export runs through Invoke on the UI thread, because it reads the text box
            // and dialog and updates the progress bar; the worker thread only waits for it.
            this.Invoke(new EventHandler(delegate
            {
                try
                {
                    _export.ExportToFile(txtTpnCode.Text, saveFileDialog1.FileName, exportProgress);
                }
                catch (OleDbException ex)
                {
                    // This single OLE DB error code gets a message about an outdated database;
                    // every other OLE DB error shows its own message.
                    if (ex.ErrorCode == -2147217904)
                    {
                        MessageBox.Show("Error accessing the database.\nThis could be because the database is out of date.");
                    }
                    else
                    {
                        MessageBox.Show("The following error has occured: " + ex.Message);
                    }
                    // Setting Cancel makes the completed handler see Cancelled, so a failed export
                    // is neither opened nor mailed.
                    e.Cancel = true;
                }
                catch (Exception ex)
                {

                    MessageBox.Show("The following error has occored: " + ex.Message);
                    e.Cancel = true;
                }
            }));
        }

        private void exportFileDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                // The flag is cleared before mailing so a later plain save cannot mail by mistake.
                if (_SaveAndMail)
                {
                    _SaveAndMail = false;
                    var mapi = new SendFileTo.MAPI();
                    mapi.AddAttachment(saveFileDialog1.FileName);
                    mapi.AddRecipientTo("data@tpn.co.za");

                    // The check box chooses between sending with no prompt and opening the mail
                    // client's compose window with the attachment and recipient filled in.
                    if (chkSendEmail.Checked)
                        mapi.SendMailDirect("TPN Export", "");
                    else
                        mapi.SendMailPopup("TPN Export", "");
                }
                else
                {
                    // Opens the saved file with whatever program the shell links to its extension.
                    System.Diagnostics.Process.Start(saveFileDialog1.FileName);
                }
            }
            // Runs whether or not the export succeeded, so a failure never leaves the buttons
            // disabled or the progress bar showing.
            EnableButtons(true);
            exportProgress.Maximum = 100;
            exportProgress.Value = 1;
            exportProgress.Visible = false;
        }



        #endregion

        private void btnReport_Click(object sender, EventArgs e)
        {
            // The bar is shown before the report starts, because frmReport was given this same bar
            // to update.
            exportProgress.Visible = true;

            _report.ShowInvalidIDReport();
            this.Refresh();
        }

        private void fillDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new EventHandler(delegate
            {
                // Old columns are cleared first so columns from a previous data source do not
                // remain beside the new ones.
                dataGridView1.Columns.Clear();
                dataGridView1.DataSource = _export.FillExportData();
            }));
        }

        /// <summary>
        /// Saves the agency code each time the box loses focus; it never cancels, so any value,
        /// including an empty one, is kept and restored on the next start.
        /// </summary>
        private void txtTpnCode_Validating(object sender, CancelEventArgs e)
        {
            var settings = new RenveZa.Properties.Settings();
            settings.TpnAgencyCode = txtTpnCode.Text;
            settings.Save();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cboDataSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection, including the one made in code, runs the whole dataset switch with
            // the displayed text.
            GetDatasetPathFromDatasetName(cboDataSets.Text);
        }

        private void dataSetLoadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Building Export runs on the worker thread and reads the settings saved just before
            // the worker started.
            _export = new Export();
            // If another dataset was chosen while this Export was being built, the run is marked
            // cancelled so its result is not used.
            e.Cancel = dataSetLoadWorker.CancellationPending;
        }

        private void dataSetLoadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // A cancelled run starts again at once, so the Export is rebuilt from the settings
                // of the latest selection; the buttons stay disabled until a run ends uncancelled.
                dataSetLoadWorker.RunWorkerAsync();
            }
            else
            {
                EnableButtons(true);
            }
        }

        private void btnEmtyReport_Click(object sender, EventArgs e)
        {
            exportProgress.Visible = true;

            _report.ShowMandatoryFieldReport();
            this.Refresh();
        }

        private void btnExportMail_Click(object sender, EventArgs e)
        {
            if (txtTpnCode.Text != "")
            {
                // Set before the dialog opens; if the dialog is cancelled the flag stays set until
                // the next Save Export or a finished export clears it.
                _SaveAndMail = true;
                saveFileDialog1.FileName = "TpnExport" + DateTime.Now.ToString("yyyyMMddHHmmss");
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    exportProgress.Maximum = 100;
                    exportProgress.Value = 1;
                    exportProgress.Visible = true;
                    this.Refresh();

                    EnableButtons(false);
                    exportFileDataWorker.RunWorkerAsync();
                }
            }
            else
            {
                MessageBox.Show("Please enter Tpn Agency code");
            }

        }

        private void LoadDatasets()
        {
            // Opened writable because UpdateKeyValues and the copy below write values under this
            // key.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(KeyName, true);

            if (rk != null)
            {
                UpdateKeyValues();
                XmlTextReader xtr;
                RenveZa.Properties.Settings set = new RenveZa.Properties.Settings();
                try
                {
                    // Without a SettingsPath value, the Settings folder under the application path
                    // is used; "Database Sets.xml" is the dataset list in either case.
                    if (rk.GetValue("SettingsPath") == null)
                        set.SettingsPath = rk.GetValue("Application Path").ToString() + "\\Settings\\Database Sets.xml";
                    else
                        set.SettingsPath = rk.GetValue("SettingsPath").ToString() + "\\Database Sets.xml";


                    xtr = new XmlTextReader(set.SettingsPath);
                    // With no resolver, DTDs and external entities in the settings file are not
                    // fetched.
                    xtr.XmlResolver = null;
                    cboDataSets.Items.Clear();
                    // "Default" is always the first item, so index 0 means the registry paths
                    // rather than a named set.
                    cboDataSets.Items.Add("Default");
                    while (xtr.Read())
                    {
                        // Only elements named z:row are dataset entries; their SetDescription
                        // attribute is the name shown and matched later.
                        if (xtr.Name == "z:row")
                        {
                            cboDataSets.Items.Add(xtr.GetAttribute("SetDescription"));
                        }
                    }
                    xtr.Close();
                    // Selecting the saved dataset raises SelectedIndexChanged, which loads that
                    // dataset from the settings path saved here first.
                    set.Save();
                    cboDataSets.Text = set.SelectedDataset;
                }
                catch (Exception)
                {
                    MessageBox.Show("Error accessing settings folder of Zalvovia Property. The datasets cannot be used.",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // On any failure the combo falls back to Default, which needs no XML file.
                    cboDataSets.Text = "Default";
                }
            }
            else
            {
                RegistryKey rk1 =
                    Registry.CurrentUser.CreateSubKey(KeyName);
                RegistryKey trk = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Property Management", true);

                if (trk != null)
                {
                    // First run: the app key is filled from the Property Management key when it
                    // exists, otherwise from the Reservations key.
                    Registry.SetValue(rk1.Name, "Application Path", trk.GetValue("Application Path"));
                    Registry.SetValue(rk1.Name, "PastelPath", trk.GetValue("PastelPath"));
                    Registry.SetValue(rk1.Name, "Path", trk.GetValue("Path"));

                    if (trk.GetValue("SettingsPath") != null)
                        Registry.SetValue(rk1.Name, "SettingsPath", trk.GetValue("SettingsPath"));
                    else
                        Registry.SetValue(rk1.Name, "SettingsPath", trk.GetValue("Application Path")?.ToString()+"Settings");
                    trk.Close();
                    // The app restarts so the next run takes the branch above with the key now
                    // present.
                    Application.Restart();
                }
                else
                {
                    RegistryKey rsk = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Reservations", true);
                    Registry.SetValue(rk1.Name, "Application Path", rsk.GetValue("Application Path"));
                    Registry.SetValue(rk1.Name, "PastelPath", rsk.GetValue("PastelPath"));
                    Registry.SetValue(rk1.Name, "Path", rsk.GetValue("Path"));
                    if (rsk.GetValue("SettingsPath") != null)
                        Registry.SetValue(rk1.Name, "SettingsPath", rsk.GetValue("SettingsPath"));
                    else
                        Registry.SetValue(rk1.Name, "SettingsPath", rsk.GetValue("Application Path")?.ToString()+"Settings");

                    rsk.Close();
                    Application.Restart();
                }

                rk1.Close();
            }
            

            
        }

        private void UpdateKeyValues()
        {
            // Only PastelPath and Path are refreshed on each start; Application Path and
            // SettingsPath keep the values copied on first run.
            var novtelpropertykey = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Property Management", true);
            var tpnkey = Registry.CurrentUser.CreateSubKey(KeyName);

            if (novtelpropertykey != null)
            {
                Registry.SetValue(tpnkey.Name, "PastelPath", novtelpropertykey.GetValue("PastelPath"));
                Registry.SetValue(tpnkey.Name, "Path", novtelpropertykey.GetValue("Path"));
                novtelpropertykey.Close();
            }
            else
            {
                var reservskey = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Reservations", true);

                // If neither product key exists, the app key keeps the values it already has.
                if (reservskey != null)
                {
                    Registry.SetValue(tpnkey.Name, "PastelPath", reservskey.GetValue("PastelPath"));
                    Registry.SetValue(tpnkey.Name, "Path", reservskey.GetValue("Path"));
                    reservskey.Close();
                }
            }
        }

        private void GetDatasetPathFromDatasetName(string datasetName)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(KeyName, true);

            // Records this program's folder under the add-ins key each time a dataset is chosen.
            var CreditCheckSubKey = Registry.CurrentUser.CreateSubKey("Software\\Zalvovia Add-Inns");
            var CreditCheckRegValues = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Add-Inns", true);
            CreditCheckRegValues.SetValue("TpnCreditCheckPath", Application.StartupPath);
            CreditCheckRegValues.Close();
            CreditCheckSubKey.Close();

            if (rk != null)
            {
                var settings = new RenveZa.Properties.Settings();
                // A missing Application Path value throws here, outside the try block below.
                settings.ReservationsPath = rk.GetValue("Application Path").ToString();
                string n_DataBasePath = "";
                string p_CompanyPath = "";

                try
                {
                    // When no dataset is chosen in the combo box, "Default" is used. Otherwise the
                    // dataset follows the combo box.
                    if (cboDataSets.Text == "")
                        settings.SelectedDataset = "Default";
                    else
                        settings.SelectedDataset = cboDataSets.Text;

                    // Default takes its paths from the registry or the profile folder; any other
                    // name is looked up in the dataset XML.
                    if (settings.SelectedDataset == "Default")
                    {
                        if (!blnLiteVersion)
                        {
                            n_DataBasePath = rk.GetValue("Path").ToString();
                            p_CompanyPath = rk.GetValue("PastelPath").ToString();
                            settings.InterfaceType = EvolutionInterface.NoInterface;
                            // A company path without a backslash is treated as an Evolution
                            // company and not as a Pastel folder. An empty string from
                            // ConnectEvolution means success and sets the EvoInt value; on any
                            // other result InterfaceType stays NoInterface.
                            if (!p_CompanyPath.Contains("\\"))
                            {
                                DatabaseContext.SetConnectionString(n_DataBasePath);
                                if (ZalvoviaApp.ConnectEvolution() == "")
                                {
                                    settings.InterfaceType = EvolutionInterface.EvolutionInstalled;
                                    AddEvolutionRegKey();
                                }
                            }
                            else
                            {
                                // A folder path means plain Pastel, so EvoInt is removed and the
                                // flag set so closing can restore it.
                                settings.InterfaceType = EvolutionInterface.NonEvolutionInstalled;
                                _mustResetEvolutionRegistry = true;
                                RemoveEvolutionRegKey();
                            }
                        }
                        else //using cloud software
                        {
                            var rkk = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Property Management");
                            String ProfileFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                            // A Path value of "0" in the Property Management key picks the clean
                            // database and NOVCPAST folder; any other value picks the test pair.
                            if (rkk.GetValue("Path").ToString() == "0")
                            {
                                n_DataBasePath = ProfileFolderPath + "\\ZalvoviaData\\ZalvoviaCleanDB.mdb";
                                p_CompanyPath = ProfileFolderPath + "\\PastelData\\NOVCPAST\\";
                            }
                            else
                            {
                                n_DataBasePath = ProfileFolderPath + "\\ZalvoviaData\\ZalvoviaTestDB.mdb";
                                p_CompanyPath = ProfileFolderPath + "\\PastelData\\NOVTPAST\\";
                            }

                        }
                    }
                    else
                    {

                        var xtr = new XmlTextReader(settings.SettingsPath);
                        xtr.XmlResolver = null;
                        while (xtr.Read())
                        {

                            // The first z:row whose SetDescription matches the chosen text
                            // supplies the database and company path; if none matches, both paths
                            // stay empty and the access check below fails.
                            if (xtr.Name == ("z:row") && xtr.GetAttribute("SetDescription") == cboDataSets.Text)
                            {
                                n_DataBasePath = xtr.GetAttribute("ZalvoviaDb");
                                p_CompanyPath = xtr.GetAttribute("PastelTrust");
                                settings.InterfaceType = EvolutionInterface.NoInterface;
                                if (!p_CompanyPath.Contains("\\"))
                                {
                                    DatabaseContext.SetConnectionString(n_DataBasePath);
                                    // A failed Evolution connection leaves the loop with
                                    // InterfaceType still NoInterface and skips the EvoInt value.
                                    if (ZalvoviaApp.ConnectEvolution() != "")
                                        break;
                                    settings.InterfaceType = EvolutionInterface.EvolutionInstalled;
                                    AddEvolutionRegKey();
                                }
                                else
                                {
                                    settings.InterfaceType = EvolutionInterface.NonEvolutionInstalled;
                                    _mustResetEvolutionRegistry = true;
                                    RemoveEvolutionRegKey();
                                }
                                break;
                            }

                        }
                        xtr.Close();
                    }

                    // && binds tighter than ||, so this passes when the folder and file both
                    // exist, or when the database value is already a SQL provider connection
                    // string whatever the folder.
                    if (Directory.Exists(p_CompanyPath) && File.Exists(n_DataBasePath) || n_DataBasePath.Contains("Provider=SQL"))
                    {
                        string DataBasePath = "";

                        if (n_DataBasePath.Contains("Provider=SQL"))
                        {
                            DataBasePath = n_DataBasePath;
                        }
                        else
                        {
                            // A file path is wrapped in a Jet 4.0 OLE DB connection string; a SQL
                            // provider string from the dataset file is used unchanged.
                            DataBasePath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + n_DataBasePath +
                                                   "';Persist Security Info=True;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
                        }

                        settings.ConnectionString = DataBasePath;
                        settings.PastelCompany = p_CompanyPath;
                        settings.Save();

                        // A worker that is still running cannot start again, so it is asked to
                        // cancel, and its completed handler restarts it with these new settings.
                        if (dataSetLoadWorker.IsBusy)
                        {
                            dataSetLoadWorker.CancelAsync();
                        }
                        else
                        {
                            EnableButtons(false);
                            dataSetLoadWorker.RunWorkerAsync();
                        }
                    }

                    else if (cboDataSets.Text != "Default")
                    {
                        MessageBox.Show("Can't access the Dataset.");
                        // Setting the text back to Default changes the selection and re-enters
                        // this method for the default paths.
                        cboDataSets.Text = "Default";
                        settings.SelectedDataset = "Default";
                    }
                    else
                    {
                        // When the default itself fails, the buttons keep their current state and
                        // the previous Export stays in use.
                        MessageBox.Show("Can't access the default database and pastel path.");
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                this.Refresh();
                rk.Close();
            }
        }



        /// <summary>
        /// Only the four action buttons are switched; Close, the text box and the combo stay usable
        /// while work runs.
        /// </summary>
        private void EnableButtons(bool Enable)
        {
            btnSave.Enabled = Enable;
            btnReport.Enabled = Enable;
            btnEmtyReport.Enabled = Enable;
            btnExportMail.Enabled = Enable;
        }

        private bool CheckLiteVersion()
        {
            // The lite or cloud case is recognised only by a DefaultValue value under this key.
            var trk = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion", true);
            bool IsCloudEnvironment = false;
            try
            {
                // A missing value, or a missing key, gives null, and the ToString call then
                // throws; that exception is the signal for the non-cloud case.
                trk.GetValue("DefaultValue").ToString();
                IsCloudEnvironment = true;
            }
            catch (NullReferenceException)
            {
                IsCloudEnvironment = false;
            }

            return IsCloudEnvironment;
        }

        #region Evo interface
        private void AddEvolutionRegKey()
        {
            RegistryParser evointReg = new RegistryParser(RegMainKey.HKEY_CURRENT_USER);
            // Writes EvoInt as "1" under CurrentVersion, the same key CheckLiteVersion reads.
            evointReg.SetKeyValue("Software\\Microsoft\\Windows\\CurrentVersion", "EvoInt", "1");
        }

        private void ResetEvolutionRegKey()
        {
            RegistryParser evointReg = new RegistryParser(RegMainKey.HKEY_CURRENT_USER);
            // EvoInt is put back only when this session removed it and Property Management is set
            // to the PastelEVO interface.
            if (evointReg.GetKeyValue("Software\\Zalvovia Property Management", "Third Party Interface") == "PastelEVO" &&
                _mustResetEvolutionRegistry)
                evointReg.SetKeyValue("Software\\Microsoft\\Windows\\CurrentVersion", "EvoInt", "1");
        }

        private void RemoveEvolutionRegKey()
        {
            RegistryParser evointReg = new RegistryParser(RegMainKey.HKEY_CURRENT_USER);
            evointReg.RemoveKeyValue("Software\\Microsoft\\Windows\\CurrentVersion", "EvoInt");
        }
        #endregion
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, so a removal made for a Pastel dataset does not outlive the
            // session.
            ResetEvolutionRegKey();
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The report form made in Form1_Load is not in components, so it is disposed
                // separately here.
                if (disposing && _report != null)
                    _report.Dispose();
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                // Any disposal error is shown instead of thrown, so closing the form never ends
                // with an unhandled exception.
                MessageBox.Show("The following error has occured:" + ex.Message);
            }
        }
    }
}
