/*
 * Gives the ElvoRa tests a UI thread, a private data folder, dialog answering and a mail server.
 * Ui's static constructor points the Sage 300 data file, the task folder and PATH at a fresh temp
 * folder, then starts one STA thread that runs each body passed to Run, in order. Ui reaches the
 * main form's private fields and methods by reflection. Dialogs polls for the topmost modal form,
 * records its text and answers it with the next step. SmtpSink accepts SMTP on loopback and keeps
 * each message's data, so the mail sent can be checked.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElvoRa.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread, and answers the dialogs they open.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Bodies queued here are consumed by the single thread started in the static constructor,
        /// so they run one at a time in the order added.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>
        /// A fresh folder for this test run: the Sage 300 stand-in's data, the registered tasks,
        /// the settings and log files.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "ElvoRa.Tests-" + Guid.NewGuid().ToString("N"));

        public static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        static Ui()
        {
            Directory.CreateDirectory(Folder);
            // With the data file copied here and named by SAGE300_DATA, the per-company folders
            // for revaluation logs and the email audit are created beside it in this run's folder,
            // not in the build output.
            File.Copy(Path.Combine(Bin, "Sage300.xml"), Path.Combine(Folder, "Sage300.xml"));
            Environment.SetEnvironmentVariable("SAGE300_DATA", Path.Combine(Folder, "Sage300.xml"));
            Environment.SetEnvironmentVariable("TASKSCHEDULER_FOLDER", Path.Combine(Folder, "Tasks"));
            // Prepends the stubs/bin folder five levels above the output folder, so programs found
            // there win over any of the same name later in PATH.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(Bin, "../../../../../stubs/bin")) + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // The tests begin behind the licence checks: the Chilkat replacement is unlocked by
            // this call of the tests' own.
            Chilkat.Global.UnlockForTests();
            // GetConsumingEnumerable blocks while the queue is empty, so the thread waits for work
            // for the life of the process; being a background thread, it doesn't keep the process
            // alive.
            Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Blocks until the body has run on the UI thread. A body that itself calls Run waits
        /// forever, because the one thread is busy with it.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { body(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            // The original exception travels as the inner exception, with its message repeated on
            // the outer one.
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>
        /// The main window as the program shows it once the licence checks have passed: shown,
        /// with its settings file loaded into it.
        /// </summary>
        public static Form1 NewForm(Settings settings = null)
        {
            // Without settings, LAST_XML_FILE names a file that doesn't exist.
            string file = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".xml");
            if (settings != null)
            {
                using (StreamWriter sw = new StreamWriter(file)) new XmlSerializer(typeof(Settings)).Serialize(sw, settings);
            }
            Properties.Settings.Default.LAST_XML_FILE = file;
            Form1 form = new Form1();
            Set(form, "_bDisplayed", true);
            form.Show();
            Set(form, "_licenseData", Call(form, "ReadLicense"));
            Call(form, "LoadForm");
            return form;
        }

        /// <summary>
        /// Settings with log files in the test folder and the given companies, each "ID APP CODE".
        /// </summary>
        public static Settings NewSettings(params string[] companies)
        {
            // NewSettings("ABC GL USD") adds one Database with CompanyID ABC, Application GL and
            // RevaluationCode USD. An entry of fewer than three space-separated parts throws at
            // company[2], and further parts are ignored.
            Settings settings = new Settings { JobName = "Nightly", LogFileFolder = Path.Combine(Folder, "Logs"), Delay = 0, MaximumDelay = 0 };
            settings.Accpac.Userid = "ADMIN";
            settings.Accpac.ClearPassword = "ADMIN";
            foreach (string[] company in companies.Select(c => c.Split(' ')))
            {
                settings.Databases.Add(new Database { CompanyID = company[0], Application = company[1], RevaluationCode = company[2] });
            }
            return settings;
        }

        public static string Log(Form1 form) => Get<TextBox>(form, "txtLog").Text;

        /// <summary>
        /// Presses Cancel, as a user watching the Log tab would, once the log shows the text.
        /// </summary>
        public static void CancelWhenLogShows(Form1 form, string text)
        {
            TextBox txtLog = Get<TextBox>(form, "txtLog");
            // The handler is never removed, so each later change while the log still holds the
            // text clicks Cancel again.
            txtLog.TextChanged += (sender, e) =>
            {
                if (txtLog.Text.Contains(text)) Click(form, "btnCancel_Click");
            };
        }

        /// <summary>
        /// The form itself is passed as the sender.
        /// </summary>
        public static void Click(Form1 form, string handler) => Call(form, handler, form, EventArgs.Empty);

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                // Matches on name and parameter count alone. Single throws when no method or
                // several methods fit.
                return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the invoked method's own exception in place of the reflection wrapper.
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }

    /// <summary>
    /// While alive, hands each modal dialog that opens (message boxes included) to the next step,
    /// and records the texts of the dialogs it saw.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<Action<Form>> _steps;
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 300 };
        private bool _busy;

        public List<string> Shown { get; } = new List<string>();

        public Dialogs(params Action<Form>[] steps)
        {
            _steps = new Queue<Action<Form>>(steps);
            _timer.Tick += Tick;
            _timer.Start();
        }

        public static Action<Form> Answer(DialogResult result) => form => form.DialogResult = result;

        /// <summary>
        /// Presses the dialog's accept button, as a file or folder dialog's Open, Save or OK.
        /// </summary>
        public static Action<Form> Accept => form => form.AcceptButton.PerformClick();

        private void Tick(object sender, EventArgs e)
        {
            // The last modal, visible entry in OpenForms is the most recently opened dialog.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            // While a step is posted but hasn't run, later ticks skip, so one dialog isn't
            // recorded or answered twice.
            if (_busy || top == null) return;
            // When the form's type has a private instance field msgbox_text, its value is
            // recorded; otherwise the form's title is.
            FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            Shown.Add(text != null ? (string)text.GetValue(top) : top.Text);
            // Once the steps run out, every further dialog is answered with Cancel.
            Action<Form> step = _steps.Count > 0 ? _steps.Dequeue() : Answer(DialogResult.Cancel);
            _busy = true;
            // The step is posted to the dialog's own message loop and runs after this tick
            // returns. _busy is cleared first, so polling resumes even if the step throws.
            top.BeginInvoke(new Action(() =>
            {
                _busy = false;
                step(top);
            }));
        }

        public void Dispose()
        {
            // Stops the polling; dialogs that open after this are left unanswered.
            _timer.Dispose();
        }
    }
}

namespace ElvoRa.Tests
{
    /// <summary>
    /// An SMTP server on loopback that keeps the messages it receives.
    /// </summary>
    internal sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which Port reads back once the listener has
        /// started.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public List<string> Messages { get; } = new List<string>();

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public SmtpSink()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        writer.WriteLine("220 sink");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Ends the conversation, and the loop then waits for the next client.
                            if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase)) { writer.WriteLine("221 bye"); break; }
                            // Every other command, including the greeting, MAIL and RCPT, gets 250
                            // OK, so any sender and recipient are accepted.
                            if (!line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase)) { writer.WriteLine("250 OK"); continue; }
                            writer.WriteLine("354 go on");
                            StringBuilder message = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".") message.AppendLine(line);
                            // Locked because tests read Messages from another thread while this
                            // one adds to it.
                            lock (Messages) Messages.Add(message.ToString());
                            writer.WriteLine("250 OK");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes AcceptTcpClient throw, which the catch in Serve takes as
            // the end of the loop.
            _listener.Stop();
        }
    }
}
