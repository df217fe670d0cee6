using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using LansaTra.Helpers;
using Xunit;

namespace ElvoRa.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Start_ShowsTheFourTabsFilledFromTheSettingsFile()
        {
            Ui.Run(() =>
            {
                // Each company string is company ID, application code and revaluation code.
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY")))
                {
                    Assert.Equal(new[] { "Settings", "Companies", "Email Notification", "Log" }, Ui.Get<TabControl>(form, "TabConfig").TabPages.Cast<TabPage>().Select(t => t.Text));
                    Assert.Equal("Nightly", Ui.Get<TextBox>(form, "txtTaskName").Text);
                    Assert.Equal("ADMIN", Ui.Get<TextBox>(form, "txtPassword").Text);
                    DataGridView grid = Ui.Get<DataGridView>(form, "dgCompanies");
                    // Column 0 holds the company ID. Column 2 shows the application by name, here
                    // from the code GL.
                    Assert.Equal("SAMINC", grid.Rows[0].Cells[0].Value);
                    Assert.Equal("General Ledger", grid.Rows[0].Cells[2].FormattedValue);
                    Assert.Equal("smtp.yourcompany.com", Ui.Get<TextBox>(form, "txtSmtpServer").Text);
                }
            });
        }

        [Fact]
        public void Start_StopsAtTheChilkatUnlockCheck_WhenRunUnattended()
        {
            // An empty settings element is enough to start the program.
            string settings = Path.Combine(Ui.Folder, "unattended.xml");
            File.WriteAllText(settings, "<SETTINGS />");
            string eventLog = Path.Combine(Ui.Folder, "EventLog");
            // The program runs as its own process under mono, because it must decide by itself
            // that no one is there to answer.
            ProcessStartInfo start = new ProcessStartInfo("mono", $"\"{Path.Combine(Ui.Bin, "ElvoRa.exe")}\" \"{settings}\"") { UseShellExecute = false };
            // Sends event log writes to files under this folder, so the entry can be read back.
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLog;
            using (Process process = Process.Start(start))
            {
                // The process must end on its own within 60 seconds and return the Fail code.
                Assert.True(process.WaitForExit(60000));
                Assert.Equal((int)Logging.ExitCodes.Fail, process.ExitCode);
            }
            // Exactly one event log file is expected.
            Assert.Contains("ElvoRa : Cannot unlock ChilkatDotNet.dll for API access.", File.ReadAllText(Directory.GetFiles(eventLog, "*.log", SearchOption.AllDirectories).Single()));
        }

        [Fact]
        public void License_RefusesAWrongKeyAndCancelEndsStartUp()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm())
                using (Dialogs dialogs = new Dialogs(
                    license =>
                    {
                        // The key's date field lies far in the future, so expiry is not what
                        // rejects it.
                        Ui.Get<TextBox>(license, "txtActivationCode").Text = "100062-000001-20991231-00000000000000000000000000000000";
                        Ui.Get<Button>(license, "btnOK").PerformClick();
                    },
                    Dialogs.Answer(DialogResult.OK),
                    license => Ui.Get<Button>(license, "btnCancel").PerformClick()))
                {
                    // Canceling the second license form ends the check with false.
                    Assert.False((bool)Ui.Call(form, "ValidateLicense"));
                    Assert.Equal(string.Format(License.MSG_INVALID_LICENSE_KEY, "ElvoRa"), dialogs.Shown[1]);
                    // No dialog follows the cancel.
                    Assert.Equal(3, dialogs.Shown.Count);
                }
                using (Form1 form = Ui.NewForm())
                using (Dialogs dialogs = new Dialogs(
                    license =>
                    {
                        Assert.Equal("Sample Client Inc.", Ui.Get<TextBox>(license, "txtLicensee").Text);
                        Ui.Get<Button>(license, "btnOK").PerformClick();
                    },
                    Dialogs.Answer(DialogResult.OK),
                    license => Ui.Get<Button>(license, "btnCancel").PerformClick()))
                {
                    // The menu shows the same license form. The invalid-key message shows an OK
                    // that still fails validation.
                    Ui.Click(form, "LicenseInformationToolStripMenuItem_Click");
                    Assert.Equal(new[] { "ElvoRa License Information", string.Format(License.MSG_INVALID_LICENSE_KEY, "ElvoRa"), "ElvoRa License Information" }, dialogs.Shown);
                }
            });
        }

        [Fact]
        public void License_ExpiredIsAsOfToday()
        {
            // A key dated yesterday is expired, and one dated today is not, so a key stays valid
            // through its last day.
            License.LicenseData license = new License.LicenseData("100062") { LicenseKey = "100062-000001-" + DateTime.Today.AddDays(-1).ToString("yyyyMMdd") + "-00000000000000000000000000000000" };
            Assert.True(license.Expired());
            license.LicenseKey = "100062-000001-" + DateTime.Today.ToString("yyyyMMdd") + "-00000000000000000000000000000000";
            Assert.False(license.Expired());
        }

        [Fact]
        public void SettingsFile_SavesOpensAndAsksToSaveChangesOnClose()
        {
            Ui.Run(() =>
            {
                string file = Path.Combine(Ui.Folder, "saved.xml");
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC AP MONTH")))
                using (Dialogs dialogs = new Dialogs(Dialogs.Accept, Dialogs.Accept, Dialogs.Answer(DialogResult.Cancel)))
                {
                    Ui.Get<TextBox>(form, "txtSettingsFile").Text = file;
                    Ui.Get<TextBox>(form, "txtTaskName").Text = "Saved task";
                    Ui.Get<TextBox>(form, "txtPassword").Text = "s3cret";
                    // Index 0 of the log level list is saved as Summary.
                    Ui.Get<ComboBox>(form, "cboLogLevel").SelectedIndex = 0;
                    Ui.Click(form, "btnSave_Click");
                    Assert.Contains("<JOBNAME>Saved task</JOBNAME>", File.ReadAllText(file));
                    Assert.Contains("<LOGLEVEL>Summary</LOGLEVEL>", File.ReadAllText(file));
                    // The password must not appear as typed in the file, yet opening the file
                    // brings it back.
                    Assert.DoesNotContain("s3cret", File.ReadAllText(file));

                    Ui.Get<TextBox>(form, "txtTaskName").Text = "Changed";
                    Ui.Click(form, "btnSettingsFile_Click");
                    Assert.Equal("Saved task", Ui.Get<TextBox>(form, "txtTaskName").Text);
                    Assert.Equal("s3cret", Ui.Get<TextBox>(form, "txtPassword").Text);
                    // The saved application code comes back shown as Accounts Payable.
                    Assert.Equal("Accounts Payable", Ui.Get<DataGridView>(form, "dgCompanies").Rows[0].Cells[2].FormattedValue);

                    Ui.Get<TextBox>(form, "txtTaskName").Text = "Changed";
                    // An unsaved change makes closing prompt. Answering Cancel keeps the form
                    // open.
                    FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Ui.Call(form, "Form1_FormClosing", form, closing);
                    Assert.True(closing.Cancel);
                    Assert.Equal(string.Format(Properties.Resources.MSG_SAVE_XML, file), dialogs.Shown.Last());
                }
            });
        }

        [Fact]
        public void Close_AsksToSaveACompanyUncheckedInTheGrid()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC AP MONTH")))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.Cancel)))
                {
                    DataGridView grid = Ui.Get<DataGridView>(form, "dgCompanies");
                    // Column 4 is the enabled flag. EndCurrentEdit pushes the unchecked cell into
                    // the bound list, which marks the settings changed.
                    grid.Rows[0].Cells[4].Value = false;
                    form.BindingContext[grid.DataSource].EndCurrentEdit();
                    FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Ui.Call(form, "Form1_FormClosing", form, closing);
                    Assert.True(closing.Cancel);
                }
            });
        }

        [Fact]
        public void SettingsFile_ThatCannotBeReadShowsAnErrorAndDefaultsAreUsed()
        {
            Ui.Run(() =>
            {
                string file = Path.Combine(Ui.Folder, "corrupt.xml");
                // DELAY holds text that is not a number, so reading the file fails.
                File.WriteAllText(file, "<SETTINGS><DELAY>soon</DELAY></SETTINGS>");
                Properties.Settings.Default.LAST_XML_FILE = file;
                // The form reads the last file while it is being built, so the dialog answer and
                // LAST_XML_FILE must be in place before new Form1.
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                using (Form1 form = new Form1())
                {
                    Assert.Equal($"Cannot read {file}. Check the Settings File.", dialogs.Shown.Single());
                    // After the error, the default task name is used.
                    Assert.Equal(Properties.Settings.Default.DEFAULT_TASK_NAME, Ui.Get<Settings>(form, "_settings").JobName);
                }
            });
        }

        [Fact]
        public void Settings_ChangedOnlyWhenACompanyIsAddedRemovedOrItsEnabledFlagChanges()
        {
            Settings settings = Ui.NewSettings("SAMINC GL DAILY");
            settings.Changed = false;
            // The same company with the same enabled flag counts as no change, even with another
            // application and code.
            settings.Databases = Ui.NewSettings("SAMINC AP MONTH").Databases;
            Assert.False(settings.Changed);
            Database disabled = new Database { CompanyID = "SAMINC", Enabled = false };
            // Disabling a company counts as a change, and so does emptying the list.
            settings.Databases = new System.Collections.Generic.List<Database> { disabled };
            Assert.True(settings.Changed);
            settings.Changed = false;
            settings.Databases = new System.Collections.Generic.List<Database>();
            Assert.True(settings.Changed);
        }

        [Fact]
        public void Menus_AboutShowsProductBuildAndCopyright_AndTheUserGuideIsBesideTheProgram()
        {
            Ui.Run(() =>
            {
                string about = null;
                using (Form1 form = Ui.NewForm())
                using (new Dialogs(box => { about = box.Controls["lblInfo"].Text; box.Close(); }))
                {
                    Ui.Click(form, "AboutToolStripMenuItem_Click");
                    Ui.Click(form, "CloseToolStripMenuItem_Click");
                    Assert.False(form.Visible);
                }
                Assert.StartsWith("ElvoRa\n" + AboutBox.BuildNumber + "\nCopyright © LansaTra Software Inc.", about);
                // This holds only when the program was built on the day the tests run.
                Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd"), AboutBox.BuildNumber);
            });
            Assert.True(File.Exists(Path.Combine(Ui.Bin, Properties.Settings.Default.PathUserGuide)));
        }

        [Fact]
        public void CheckForUpdates_SaysWhetherANewerBuildIsPublished()
        {
            using (HttpListener server = new HttpListener())
            {
                // The checker reads latest.txt from this address, as the last message shows.
                server.Prefixes.Add("http://127.0.0.1:18361/");
                server.Start();
                Thread serve = new Thread(() =>
                {
                    // Serves one reply for each Status call: first a date far ahead, then the
                    // program's own build date.
                    foreach (string published in new[] { "2099-01-01", Helper.BuildDate.ToString("yyyy-MM-dd") })
                    {
                        HttpListenerContext context = server.GetContext();
                        byte[] body = System.Text.Encoding.ASCII.GetBytes(published + "\n");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                serve.Start();
                Assert.StartsWith("A newer build of ElvoRa, of 2099-01-01, is available.", Status());
                Assert.StartsWith("ElvoRa is up to date", Status());
                // Both replies are sent before the listener is disposed.
                serve.Join();
            }
            // With the listener gone, nothing answers and the check reports that it cannot read.
            Assert.StartsWith("Cannot read the newest published build from http://127.0.0.1:18361/latest.txt.", Status());
        }

        private static string Status()
        {
            // Building the view runs the check. The result is read from its status label.
            using (CheckForUpdates view = new CheckForUpdates(Helper.BuildDate))
            {
                return view.Controls["lblStatus"].Text;
            }
        }
    }
}
