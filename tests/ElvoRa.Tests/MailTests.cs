using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace ElvoRa.Tests
{
    public class MailTests
    {
        /// <summary>
        /// Points notification mail at a local port. The To address is fixed because later asserts
        /// look for it in the log and in the company's audit file.
        /// </summary>
        private static Settings MailSettings(int port, params string[] companies)
        {
            Settings settings = Ui.NewSettings(companies);
            settings.Email.Notification = true;
            settings.Email.ServerName = "127.0.0.1";
            settings.Email.ServerPort = port;
            settings.Email.From = "elvora@example.test";
            settings.Email.To = "ops@example.test";
            return settings;
        }

        /// <summary>
        /// Binds a free loopback port and releases it at once, so a later connect to it is expected
        /// to be refused.
        /// </summary>
        private static int ClosedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void SendTestEmail_DeliversTheTestBody_AndOffersTheProtocolLogWhenNoServerListens()
        {
            Ui.Run(() =>
            {
                // Dialog answers are used in order: OK dismisses the success message, and No
                // declines the offer of the protocol log after the failed send.
                using (SmtpSink sink = new SmtpSink())
                using (Form1 form = Ui.NewForm(MailSettings(sink.Port)))
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK), Dialogs.Answer(DialogResult.No)))
                {
                    Ui.Click(form, "btnMailTest_Click");
                    Assert.Equal("Send Test Email succeeded.", dialogs.Shown[0]);
                    Assert.Contains("This is a test email from", sink.Messages.Single());

                    // Nothing listens on this port, so the second send fails with ConnectFailed
                    // and leaves the reason in the email log file.
                    Ui.Get<TextBox>(form, "txtSmtpPort").Text = ClosedPort().ToString();
                    Ui.Click(form, "btnMailTest_Click");
                    Assert.StartsWith("Send Test Email failed. See Log tab for a failure summary.\r\n\r\nThere is also a communication protocol log", dialogs.Shown[1]);
                    Assert.Contains("Email to ops@example.test failed. Error=ConnectFailed.", Ui.Log(form));
                    Assert.Contains("SmtpFailReason: ConnectFailed", File.ReadAllText(EmailSettings.EmailLogFile));
                }
            });
        }

        [Fact]
        public void SendTestEmail_RefusesThePlaceholderAddressAndABlankServer_AndResetRestoresTheDefaults()
        {
            Ui.Run(() =>
            {
                // The default form keeps the placeholder recipient, so the first click fails on
                // the address before the server is checked.
                using (Form1 form = Ui.NewForm())
                using (Dialogs dialogs = new Dialogs(Dialogs.Answer(DialogResult.OK), Dialogs.Answer(DialogResult.OK)))
                {
                    Ui.Click(form, "btnMailTest_Click");
                    Assert.Contains("emailto@yourcompany.com is not a valid email address.", Ui.Log(form));

                    // A server name of only whitespace counts as blank.
                    Ui.Get<TextBox>(form, "txtSmtpServer").Text = " ";
                    Ui.Click(form, "btnMailTest_Click");
                    Assert.Contains("Mail Server (SMTP) cannot be blank.", Ui.Log(form));
                    Assert.Equal(new[] { "Send Test Email failed. See the Log tab for details.", "Send Test Email failed. See the Log tab for details." }, dialogs.Shown);

                    // The port is changed first so the reset is seen to overwrite it.
                    Ui.Get<TextBox>(form, "txtSmtpPort").Text = "2525";
                    Ui.Click(form, "btnDefaultEmail_Click");
                    Assert.Equal("smtp.yourcompany.com", Ui.Get<TextBox>(form, "txtSmtpServer").Text);
                    Assert.Equal("25", Ui.Get<TextBox>(form, "txtSmtpPort").Text);
                    Assert.Equal("{TASK} {DATETIME} {STATUS} Errors={ERRORS}, Warnings={WARNINGS}", Ui.Get<TextBox>(form, "txtMailSubject").Text);
                }
            });
        }

        [Fact]
        public void Notification_MailsTheRunsLogWithItsSubjectAndAttachments_AndTheCompanyAuditsIt()
        {
            Ui.Run(() =>
            {
                using (SmtpSink sink = new SmtpSink())
                using (Form1 form = Ui.NewForm(MailSettings(sink.Port, "SAMINC GL DAILY")))
                using (new Dialogs(Dialogs.Answer(DialogResult.Yes), Dialogs.Answer(DialogResult.No), Dialogs.Answer(DialogResult.Yes), Dialogs.Answer(DialogResult.No)))
                {
                    Ui.Click(form, "btnProcess_Click");
                    string message = sink.Messages.Single();
                    // The subject template {TASK} {DATETIME} {STATUS} Errors={ERRORS},
                    // Warnings={WARNINGS} expands to the task name, a timestamp, Succeeded and
                    // zero counts.
                    Assert.Matches(@"Subject: Nightly \d{4}-\d\d-\d\d \d\d:\d\d:\d\d Succeeded Errors=0, Warnings=0", message);
                    Assert.Matches(@"name=""?Scheduler-[-\d]+\.log", message);
                    Assert.Matches(@"name=""?GLREVAL-[-\d]+\.log", message);
                    // The audit file sits in a folder named by the company ID. Its fields are
                    // tab-separated.
                    Assert.Contains("\tops@example.test\tNightly", File.ReadAllText(Path.Combine(Ui.Folder, "SAMINC", "CSEMLAUD.txt")));

                    // With mail only on errors or warnings, a clean run sends none.
                    Ui.Get<CheckBox>(form, "chkOnlySendEmailIfErrorsOrWarningsDetected").Checked = true;
                    Ui.Click(form, "btnProcess_Click");
                    // Still only the first run's message.
                    Assert.Single(sink.Messages);
                }
            });
        }

        [Fact]
        public void Notification_WaitsTheEmailTabsDelayBeforeTryingAgain()
        {
            Ui.Run(() =>
            {
                Settings settings = MailSettings(ClosedPort(), "SAMINC GL DAILY");
                // Delay and maximum are both 1 minute, so one wait is allowed and the maximum wait
                // message must not appear.
                settings.Delay = 1;
                settings.MaximumDelay = 1;
                using (Form1 form = Ui.NewForm(settings))
                using (new Dialogs(Dialogs.Answer(DialogResult.Yes), Dialogs.Answer(DialogResult.No)))
                {
                    // Cancels as soon as the wait is announced, so the test does not sit out the
                    // minute.
                    Ui.CancelWhenLogShows(form, "Waiting 1 minute(s) before trying again.");
                    Ui.Click(form, "btnProcess_Click");
                    Assert.Contains("Failed: Email to ops@example.test failed.", Ui.Log(form));
                    Assert.DoesNotContain("maximum wait time", Ui.Log(form));
                }
            });
        }
    }
}
