using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ElvoRa.Tests
{
    public class HostTests
    {
        [Fact]
        public void CreateScheduledTask_RegistersADailyTaskThatRunsTheSettingsFile_AndAsksToReplaceIt()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY")))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.No), Dialogs.Answer(DialogResult.Yes), Dialogs.Answer(DialogResult.Yes)))
                {
                    string settingsFile = Ui.Get<TextBox>(form, "txtSettingsFile").Text;
                    Ui.Click(form, "btnCreateScheduledTask_Click");
                    string task = File.ReadAllText(Path.Combine(Ui.Folder, "Tasks", "Nightly.task"));
                    Assert.Contains($"Trigger: weekly every 1 week(s) on AllDays at 22:00 from {DateTime.Today:yyyy-MM-dd}", task);
                    Assert.Contains($"Action: \"{Application.ExecutablePath}\" \"{settingsFile}\"", task);

                    // The second time it asks to replace the task, then starts the Task Scheduler.
                    Ui.Click(form, "btnCreateScheduledTask_Click");
                    Assert.Equal("Scheduled Task 'Nightly' already exists. Do you want to replace it?", dialogs.Shown[1]);
                    Assert.Equal(3, dialogs.Shown.Count);
                }
            });
        }

        [Fact]
        public void CreateScheduledTask_RefusesABlankTaskNameAndAMissingSettingsFile()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm())
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK), Dialogs.Answer(DialogResult.OK)))
                {
                    Ui.Click(form, "btnCreateScheduledTask_Click");
                    File.WriteAllText(Ui.Get<TextBox>(form, "txtSettingsFile").Text, "<SETTINGS />");
                    Ui.Get<TextBox>(form, "txtTaskName").Text = string.Empty;
                    Ui.Click(form, "btnCreateScheduledTask_Click");
                    Assert.Equal(new[] { "In order to create a Scheduled Task the 'Settings File' must exist.", "In order to create a Scheduled Task the 'Task Name' cannot be blank." }, dialogs.Shown);
                }
            });
        }

        [Fact]
        public void LogFiles_ShowsTheLogFolder_OrSaysThereAreNone()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm(Ui.NewSettings()))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    Directory.CreateDirectory(Path.Combine(Ui.Folder, "Logs"));
                    Ui.Click(form, "btnLogFiles_Click");
                    Assert.Empty(dialogs.Shown);

                    Ui.Get<TextBox>(form, "txtLogFileFolder").Text = Path.Combine(Ui.Folder, "none");
                    Ui.Call(form, "UnloadForm");
                    Ui.Click(form, "btnLogFiles_Click");
                    Assert.Equal("There are no ElvoRa log files.", dialogs.Shown.Single());
                }
            });
        }

        [Fact]
        public void LogFileFolderBrowse_PutsTheChosenFolderInTheSettings()
        {
            Ui.Run(() =>
            {
                string chosen = Path.Combine(Ui.Folder, "Chosen");
                Directory.CreateDirectory(chosen);
                using (Form1 form = Ui.NewForm())
                using (new Dialogs(dialog =>
                {
                    Ui.Get<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = chosen;
                    Dialogs.Answer(DialogResult.OK)(dialog);
                }))
                {
                    Ui.Click(form, "btnExportFolder_Click");
                    Assert.Equal(chosen, Ui.Get<TextBox>(form, "txtLogFileFolder").Text);
                }
            });
        }

        [Fact]
        public void Print_TurnsALogOfMoreThanOnePageIntoAPdfOfThosePages()
        {
            string[] folders = { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"), "/var/spool/cups-pdf/ANONYMOUS" };
            DateTime start = DateTime.Now;
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm())
                {
                    Ui.Get<TextBox>(form, "txtLog").Text = string.Join(Environment.NewLine, Enumerable.Range(1, 150).Select(i => "Log line " + i));
                    Ui.Click(form, "btnPrint_Click");
                }
            });
            string pdf = null;
            for (int i = 0; i < 120 && pdf == null; i++)
            {
                Thread.Sleep(500);
                pdf = folders.Where(Directory.Exists).SelectMany(f => Directory.GetFiles(f, "*.pdf")).FirstOrDefault(f => File.GetLastWriteTime(f) >= start.AddSeconds(-1));
            }
            Assert.NotNull(pdf);
            Thread.Sleep(1000);
            string text = Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
            Assert.Matches(@"/Count [2-9]", text);
        }
    }
}
