/*
 * Tests drive Form1 through its private click, edit and unload handlers and check three outputs:
 * the dialog texts captured by Dialogs, the text of the log box, and the saved settings and
 * attachments. Each settings row is a company, an application and a revaluation code separated by
 * spaces. The answers passed to Dialogs are listed in the order the test expects its dialogs to
 * appear. Then Shown is compared to that same sequence. The revaluation tests also read the log
 * files and attachments written during a run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccpacCOMAPI;
using Xunit;

namespace ElvoRa.Tests
{
    public class Sage300Tests
    {
        [Fact]
        public void SignOnTest_AnswersSuccessWrongPasswordAndUnknownUser()
        {
            Ui.Run(() =>
            {
                // Three OK answers are queued, one for each of the three sign-on clicks, because
                // every click ends with one message.
                using (Form1 form = Ui.NewForm(Ui.NewSettings()))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK), Dialogs.Answer(DialogResult.OK), Dialogs.Answer(DialogResult.OK)))
                {
                    Ui.Click(form, "btnSignOnTest_Click");
                    Ui.Get<TextBox>(form, "txtPassword").Text = "wrong";
                    Ui.Click(form, "btnSignOnTest_Click");
                    // The password is still "wrong" here, so the expected text shows that an
                    // unknown user is reported instead of the bad password.
                    Ui.Get<TextBox>(form, "txtUserID").Text = "NOBODY";
                    Ui.Click(form, "btnSignOnTest_Click");
                    Assert.Equal(new[] { "Test Sage 300 Sign-on succeeded.", "The password for user ADMIN is not valid.", "NOBODY does not exist." }, dialogs.Shown);
                }
            });
        }

        [Fact]
        public void CompaniesSignOnTest_FillsNamesOfGoodRowsAndLogsBadOnes()
        {
            Ui.Run(() =>
            {
                // The first row is valid, the second names a missing company and the third an
                // inactive application, so one run covers success and both kinds of failure.
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY", "NOSUCH AP SPOT", "SAMLTD AR MONTH")))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    Ui.Click(form, "btnSourceSignonTest_Click");
                    DataGridView grid = Ui.Get<DataGridView>(form, "dgCompanies");
                    Assert.Equal("Sample Company Inc.", grid.Rows[0].Cells[1].Value);
                    Assert.Contains("Failed: Company NOSUCH does not exist.", Ui.Log(form));
                    Assert.Contains("Failed: Accounts Receivable is not active for SAMLTD.", Ui.Log(form));
                    // Both failures appear only in the log, and a single summary dialog is shown
                    // for the whole run.
                    Assert.Equal("Test Sign-on failed. See the Log tab for details.", dialogs.Shown.Single());
                }
            });
        }

        [Fact]
        public void CompaniesGrid_NewRowNeedsACompanyIdFirst_AndThePickedApplicationIsKept()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY")))
                {
                    DataGridView grid = Ui.Get<DataGridView>(form, "dgCompanies");
                    // Column 2 is the application cell, and editing it on the new row must be
                    // cancelled because no company ID has been entered yet.
                    DataGridViewCellCancelEventArgs application = new DataGridViewCellCancelEventArgs(2, grid.NewRowIndex);
                    Ui.Call(form, "dgCompanies_CellBeginEdit", grid, application);
                    Assert.True(application.Cancel);
                    DataGridViewCellCancelEventArgs companyId = new DataGridViewCellCancelEventArgs(0, grid.NewRowIndex);
                    Ui.Call(form, "dgCompanies_CellBeginEdit", grid, companyId);
                    Assert.False(companyId.Cancel);

                    // The grid holds the application's display name, and after UnloadForm the
                    // saved settings hold the code "AR".
                    grid.Rows[0].Cells[2].Value = "Accounts Receivable";
                    Ui.Call(form, "UnloadForm");
                    Assert.Equal("AR", Ui.Get<Settings>(form, "_settings").Databases.Single().Application);
                }
            });
        }

        [Fact]
        public void CompaniesHeaderCheckBox_UnchecksEveryRow()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY", "SAMLTD GL MONTH")))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    CheckBox header = Ui.Get<CheckBox>(form, "chkAllDBs");
                    Assert.True(header.Checked);
                    // The box is unchecked before its click handler runs, so the handler sees the
                    // state the click would have left; afterwards Tag reads 0.
                    header.Checked = false;
                    Ui.Call(form, "chkAllDBs_MouseClick", header, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Assert.Equal(0, (int)header.Tag);
                    // With every row unchecked, a sign-on test has no companies to work on and
                    // shows only the "none enabled" message.
                    Ui.Click(form, "btnSourceSignonTest_Click");
                    Assert.Equal("There are no Companies enabled to Test Sign-on.", dialogs.Shown.Single());
                }
            });
        }

        [Fact]
        public void Revalue_LogsEachCompanyAttachesGoodLogsAndTotalsErrors()
        {
            Ui.Run(() =>
            {
                // The rows are a valid GL run, an AP run with a missing revaluation code and an AR
                // run for an inactive application.
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY", "SAMLTD AP NOSUCH", "SAMLTD AR MONTH")))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.Yes), Dialogs.Answer(DialogResult.No)))
                {
                    HashSet<AccpacSession> sessions = new HashSet<AccpacSession>();
                    // A session is recorded on every log change, so each session that is live
                    // while a company logs is caught. Three distinct sessions show that each row
                    // gets its own session, and the next line checks that all of them end closed.
                    Ui.Get<TextBox>(form, "txtLog").TextChanged += (sender, e) =>
                    {
                        AccpacSession session = Ui.Get<AccpacLink>(form, "_accpacLink")?.Session;
                        if (session != null) sessions.Add(session);
                    };
                    Ui.Click(form, "btnProcess_Click");
                    Assert.Equal(3, sessions.Count);
                    Assert.All(sessions, session => Assert.False(session.IsOpened));
                    string log = Ui.Log(form);
                    Assert.Contains("Revaluing General Ledger for SAMINC started.", log);
                    Assert.Contains("Failed: Revaluation code NOSUCH does not exist in AP for company SAMLTD.", log);
                    Assert.Contains("Failed: Accounts Receivable is not active for SAMLTD.", log);
                    Assert.Contains("There were 1 error(s) detected revaluing companies.", log);
                    List<string> attachments = Ui.Get<List<string>>(form, "_attachments");
                    // Only the GL row for SAMINC succeeds, so there is exactly one attachment, and
                    // it holds that run's revaluation code.
                    Assert.Contains("Revaluation code: DAILY", File.ReadAllText(attachments.Single()));
                    Assert.StartsWith("There were errors reported.", dialogs.Shown.Last());
                    // The run's summary must also reach a log file on disk, not only the log box.
                    Assert.Contains(Directory.GetFiles(Path.Combine(Ui.Folder, "Logs")), f => File.ReadAllText(f).Contains("There were 1 error(s) detected revaluing companies."));
                }
            });
        }

        [Fact]
        public void Revalue_ReportsEachApplicationsFailureThatLeavesNoSageError()
        {
            // The company's folder, where the revaluation log goes, can't be made: a file holds its name.
            string data = Path.Combine(Ui.Folder, "Blocked", "Sage300.xml");
            // A copy of the data file is placed in a Blocked folder so that a file named SAMINC
            // can sit where the company's folder would be created.
            Directory.CreateDirectory(Path.GetDirectoryName(data));
            File.Copy(Path.Combine(Ui.Folder, "Sage300.xml"), data);
            File.WriteAllText(Path.Combine(Ui.Folder, "Blocked", "SAMINC"), string.Empty);
            Environment.SetEnvironmentVariable("SAGE300_DATA", data);
            try
            {
                Ui.Run(() =>
                {
                    using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY", "SAMINC AR MONTH", "SAMINC AP MONTH")))
                    using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.Yes), Dialogs.Answer(DialogResult.No)))
                    {
                        Ui.Click(form, "btnProcess_Click");
                        string log = Ui.Log(form);
                        // Each of the three SAMINC applications fails for the same folder reason,
                        // giving three "Failed: " lines; the summary then reports runtime errors
                        // rather than a counted total.
                        Assert.Equal(3, log.Split('\n').Count(line => line.Contains("Failed: ")));
                        Assert.Contains("There were runtime error(s) detected revaluing companies.", log);
                        Assert.StartsWith("There were errors reported.", dialogs.Shown.Last());
                    }
                });
            }
            finally
            {
                // The variable is reset to the shared data file so that later tests in the process
                // do not read the blocked copy.
                Environment.SetEnvironmentVariable("SAGE300_DATA", Path.Combine(Ui.Folder, "Sage300.xml"));
            }
        }

        [Fact]
        public void Cancel_StopsTheRunBetweenCompanies()
        {
            Ui.Run(() =>
            {
                using (Form1 form = Ui.NewForm(Ui.NewSettings("SAMINC GL DAILY", "SAMLTD GL MONTH")))
                using (new Dialogs(Dialogs.Answer(DialogResult.Yes), Dialogs.Answer(DialogResult.No)))
                {
                    // Cancel is triggered as soon as SAMINC's completion is logged, which falls
                    // between the two companies, so SAMLTD must never start.
                    Ui.CancelWhenLogShows(form, "for SAMINC completed.");
                    Ui.Click(form, "btnProcess_Click");
                    Assert.DoesNotContain("SAMLTD started", Ui.Log(form));
                    Assert.Contains("was canceled by the user.", Ui.Log(form));
                }
            });
        }
    }
}
