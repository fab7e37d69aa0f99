/*
 * Drives frmMain by reflection, reading and setting its private fields and calling its private
 * event handlers as its controls would. The constructor snapshots the values of four current-user
 * registry keys and Dispose puts them back, deleting any key that was absent, since Start and the
 * form write there. Start lays out a "Database Sets.xml" rowset and the registry entries the form
 * reads, saves the chosen dataset and runs the load handler. The tests cover keeping the TPN
 * agency code, switching datasets, the Evolution interface setting with its EvoInt value, and
 * export and mail, whose mail output is read from what reaches Console.Out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using RenveZa.Properties;
using Xunit;
using ZalvoviaConnector.Classes;
using static RenveZa.Tests.TestDatabase;

namespace RenveZa.Tests
{
    /// <summary>
    /// The jobs of the main window, through its own handlers as its controls call them. The
    /// registry keys that the window writes are put back as they were after each test.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// EvoInt is written under this existing Windows key, so Dispose resets that key's values
        /// from the snapshot instead of deleting it.
        /// </summary>
        private const string EvolutionKey = "Software\\Microsoft\\Windows\\CurrentVersion";
        private static readonly string[] Keys = { "Software\\RenveZa", "Software\\Zalvovia Property Management", EvolutionKey, "Software\\Zalvovia Add-Inns" };
        /// <summary>
        /// A null entry marks a key that did not exist when the test began.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> _savedKeys = new Dictionary<string, Dictionary<string, object>>();

        public MainFormTests()
        {
            foreach (string name in Keys)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(name))
                {
                    // Every name gets an entry, even for a missing key, because Dispose looks up
                    // each name.
                    _savedKeys[name] = null;
                    if (key != null)
                    {
                        _savedKeys[name] = new Dictionary<string, object>();
                        foreach (string value in key.GetValueNames())
                            _savedKeys[name][value] = key.GetValue(value);
                    }
                }
            }
        }

        public void Dispose()
        {
            foreach (string name in Keys)
            {
                if (_savedKeys[name] == null)
                {
                    // Passing false means a key that was never created raises no error.
                    Registry.CurrentUser.DeleteSubKeyTree(name, false);
                    continue;
                }
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(name))
                {
                    // Values added during the test are removed first, then the saved ones are
                    // written back.
                    foreach (string value in key.GetValueNames())
                        key.DeleteValue(value);
                    foreach (KeyValuePair<string, object> value in _savedKeys[name])
                        key.SetValue(value.Key, value.Value);
                }
            }
        }

        private static T Field<T>(object form, string name)
        {
            // GetField returns null for a wrong name, so a renamed field shows up as a
            // NullReferenceException here.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void SetField(object form, string name, object value)
        {
            form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        private static void Call(object form, string name, params object[] args)
        {
            // Invoke wraps anything the handler throws in a TargetInvocationException.
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Lays out what the host program leaves: its key, and a settings folder whose
        /// "Database Sets.xml" holds the sets given; then starts the window on the set named.
        /// </summary>
        private static frmMain Start(string selectedDataset, string sets)
        {
            // A new GUID-named folder per call keeps runs from reading each other's files.
            string settingsFolder = Path.Combine(Path.GetTempPath(), "renveza-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(settingsFolder);
            // Each z:row given supplies SetDescription, ZalvoviaDb and PastelTrust inside this
            // rowset wrapper.
            File.WriteAllText(Path.Combine(settingsFolder, "Database Sets.xml"),
                "<xml xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\"><rs:data>" + sets + "</rs:data></xml>");
            // The key is cleared first so no value from an earlier test remains.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Zalvovia Property Management", false);
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\Zalvovia Property Management", "Third Party Interface", "PastelEVO");
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\Zalvovia Property Management", "Path", settingsFolder);
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\Zalvovia Property Management", "PastelPath", settingsFolder);
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\RenveZa", "Application Path", settingsFolder);
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\RenveZa", "SettingsPath", settingsFolder);

            // The dataset is saved before the form is built so the load handler finds it.
            Settings settings = new Settings();
            settings.SelectedDataset = selectedDataset;
            settings.Save();
            frmMain form = new frmMain();
            // The load handler is called directly; the form is never shown.
            Call(form, "Form1_Load", form, EventArgs.Empty);
            return form;
        }

        private static void Choose(frmMain form, string dataset)
        {
            // Only the Text is set; the dataset switch is expected to follow from the combo box's
            // own change handling.
            Field<ComboBox>(form, "cboDataSets").Text = dataset;
        }

        [Fact]
        public void TheTpnAgencyCodeIsKeptForTheNextStart()
        {
            // A fresh code each run keeps a value saved by an earlier run from passing the test.
            string code = "AG" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (frmMain first = new frmMain())
            {
                Field<TextBox>(first, "txtTpnCode").Text = code;
                // The Validating handler stores the code; the second form, built after the first
                // is disposed, must read it back.
                Call(first, "txtTpnCode_Validating", first, new CancelEventArgs());
            }

            using (frmMain next = new frmMain())
                Assert.Equal(code, Field<TextBox>(next, "txtTpnCode").Text);
        }

        [Fact]
        public void ChoosingADatasetSetsItsConnectionStringAndPastelCompany()
        {
            string database = Create(Tenant(1));
            string pastelFolder = database + ".pastel";
            Directory.CreateDirectory(Path.Combine(pastelFolder, "CO"));

            // The Jet set gives a bare file path, which becomes a Jet connection string; the SQL
            // set gives a full connection string, used as it stands.
            string sets = $"<z:row SetDescription=\"Jet set\" ZalvoviaDb=\"{database}\" PastelTrust=\"{pastelFolder}\\CO\"/>" +
                          $"<z:row SetDescription=\"SQL set\" ZalvoviaDb=\"Provider=SQLOLEDB;Data Source={database}\" PastelTrust=\"EVOCO\"/>";
            using (frmMain form = Start("Jet set", sets))
            {
                Settings settings = new Settings();
                Assert.Equal(JetConnectionString(database), settings.ConnectionString);
                Assert.Equal(pastelFolder + "\\CO", settings.PastelCompany);

                Choose(form, "SQL set");
                // Reload is needed because this Settings object still holds the values from before
                // the switch.
                settings.Reload();
                Assert.Equal("Provider=SQLOLEDB;Data Source=" + database, settings.ConnectionString);
                Assert.Equal("EVOCO", settings.PastelCompany);
            }

            // On a fresh install, where no dataset is saved yet, the one chosen first is loaded.
            using (frmMain form = Start("", sets))
            {
                // The RenveZa Path now names a different database, so the check below shows that
                // the chosen set, not this value, decides the connection.
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\RenveZa", "Path", Create(Tenant(2)));
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\RenveZa", "PastelPath", pastelFolder + "\\CO");
                Choose(form, "Jet set");
                Assert.Equal(JetConnectionString(database), new Settings().ConnectionString);
            }
        }

        [Fact]
        public void TheEvolutionInterfaceIsOnOnlyForAnEvolutionCompanyWhoseDatabaseOpens()
        {
            string database = Create(Tenant(1));
            Directory.CreateDirectory(Path.Combine(database + ".pastel", "CO"));
            Settings settings = new Settings();

            // A folder company gives NonEvolutionInstalled, an Evolution company whose database
            // opens gives EvolutionInstalled, and one whose ".gone" database cannot open gives
            // NoInterface.
            using (frmMain form = Start("Folder set",
                $"<z:row SetDescription=\"Folder set\" ZalvoviaDb=\"{database}\" PastelTrust=\"{database}.pastel\\CO\"/>" +
                $"<z:row SetDescription=\"Evolution set\" ZalvoviaDb=\"Provider=SQLOLEDB;Data Source={database}\" PastelTrust=\"EVOCO\"/>" +
                $"<z:row SetDescription=\"Closed set\" ZalvoviaDb=\"Provider=SQLOLEDB;Data Source={database}.gone\" PastelTrust=\"EVOCO\"/>"))
            {
                Assert.Equal(EvolutionInterface.NonEvolutionInstalled, settings.InterfaceType);
                Assert.Null(new RegistryParser(RegMainKey.HKEY_CURRENT_USER).GetKeyValue(EvolutionKey, "EvoInt"));

                Choose(form, "Closed set");
                settings.Reload();
                Assert.Equal(EvolutionInterface.NoInterface, settings.InterfaceType);
                Assert.Null(new RegistryParser(RegMainKey.HKEY_CURRENT_USER).GetKeyValue(EvolutionKey, "EvoInt"));

                Choose(form, "Evolution set");
                settings.Reload();
                Assert.Equal(EvolutionInterface.EvolutionInstalled, settings.InterfaceType);
                // EvoInt is written as "1" only for the set whose database opens.
                Assert.Equal("1", new RegistryParser(RegMainKey.HKEY_CURRENT_USER).GetKeyValue(EvolutionKey, "EvoInt"));

                // Removed for the folder set, EvoInt is written back on close.
                new RegistryParser(RegMainKey.HKEY_CURRENT_USER).RemoveKeyValue(EvolutionKey, "EvoInt");
                // Closing with the Evolution set still chosen writes EvoInt back.
                Call(form, "frmMain_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Assert.Equal("1", new RegistryParser(RegMainKey.HKEY_CURRENT_USER).GetKeyValue(EvolutionKey, "EvoInt"));
            }
        }

        [Fact]
        public void ExportAndMailWritesTheExportAndMailsItToTpn()
        {
            Use(Tenant(1) + Booking(1, 1, "2026-03-10"));
            string file = Path.GetTempFileName();
            StringWriter mail = new StringWriter();
            TextWriter console = Console.Out;

            using (frmMain form = new frmMain())
            {
                // Reading Handle creates the window handle without showing the form.
                IntPtr handle = form.Handle;
                // The load handler is not run here, so the export object is put in by hand.
                SetField(form, "_export", new Export());
                // The flag is set again before each run.
                SetField(form, "_SaveAndMail", true);
                Field<TextBox>(form, "txtTpnCode").Text = "AG1";
                Field<SaveFileDialog>(form, "saveFileDialog1").FileName = file;
                Field<CheckBox>(form, "chkSendEmail").Checked = true;
                // Console output is captured to read the mail, and restored in the finally block
                // even when an assertion fails.
                Console.SetOut(mail);
                try
                {
                    // DoWork then RunWorkerCompleted are called in that order on this thread, as
                    // the worker would call them.
                    Call(form, "exportFileDataWorker_DoWork", form, new DoWorkEventArgs(null));
                    Call(form, "exportFileDataWorker_RunWorkerCompleted", form, new RunWorkerCompletedEventArgs(null, null, false));

                    // An export that fails says so and is not mailed.
                    SetField(form, "_SaveAndMail", true);
                    // A folder that does not exist makes writing the file fail.
                    Field<SaveFileDialog>(form, "saveFileDialog1").FileName = Path.Combine(file + ".gone", "export.csv");
                    DoWorkEventArgs failed = new DoWorkEventArgs(null);
                    Assert.Equal(1, Answering(() => Call(form, "exportFileDataWorker_DoWork", form, failed)));
                    // The same args object is passed on so the Cancel left by the failed DoWork
                    // reaches the completed handler.
                    Call(form, "exportFileDataWorker_RunWorkerCompleted", form, new RunWorkerCompletedEventArgs(null, null, failed.Cancel));

                    // Nor is a plain save after an Export And Mail whose file dialog was cancelled.
                    Field<SaveFileDialog>(form, "saveFileDialog1").InitialDirectory = Path.GetTempPath();
                    Answering(() => Call(form, "btnExportMail_Click", form, EventArgs.Empty), false);
                    BackgroundWorker worker = Field<BackgroundWorker>(form, "exportFileDataWorker");
                    Answering(() =>
                    {
                        Call(form, "btnSave_Click", form, EventArgs.Empty);
                        // btnSave_Click starts the worker asynchronously, so messages are pumped
                        // until it finishes and its completion has run.
                        while (worker.IsBusy)
                            Application.DoEvents();
                    }, true);
                }
                finally
                {
                    Console.SetOut(console);
                }
            }

            Assert.StartsWith("AG1,T1,", File.ReadAllLines(file)[1]);
            // Exactly one mail across all runs: the failed export and the plain save must send
            // none.
            Assert.Single(Regex.Matches(mail.ToString(), "MAPI message").Cast<Match>());
            Assert.Contains("MAPI message, sent directly", mail.ToString());
            Assert.Contains("To: data@tpn.co.za", mail.ToString());
            Assert.Contains("Attachment: " + file, mail.ToString());
        }
    }
}
