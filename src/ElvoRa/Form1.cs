using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using AccpacCOMAPI;
using Chilkat;
using Microsoft.Win32.TaskScheduler;
using LansaTra.AccpacAPI;
using LansaTra.Helpers;
using static LansaTra.Helpers.License;
using License = LansaTra.Helpers.License;

namespace ElvoRa
{
    public partial class Form1 : Form
    {
        #region Variables
        /// <summary>
        /// Log for the current run or sign-on test. CreateLog builds it, ElvoRa sets it back to
        /// null when it finishes, and btnCancel_Click checks it for null before flagging a cancel.
        /// </summary>
        private Logging _log;
        /// <summary>
        /// Set by Form1_Load on the unattended path and by Form1_Shown itself, so the license
        /// dialogs and LoadForm in Form1_Shown run at most once.
        /// </summary>
        private bool _bDisplayed;
        /// <summary>
        /// True only while HeaderCheckBoxClick writes every row's Enabled cell. During that time
        /// dgCompanies_CellValueChanged skips RowCheckBoxClick, so the per-cell counting does not
        /// change chkAllDBs.Tag while the header box sets the total itself.
        /// </summary>
        private bool _isHeaderCheckBoxClicked;
        /// <summary>
        /// Passed to every LicenseData this form creates, including the empty one ReadLicense
        /// returns when the license file is missing or unreadable.
        /// </summary>
        private const string PRODUCT_CODE = "100062";
        /// <summary>
        /// Number of days before expiry at which ValidateLicense starts offering
        /// ExpiringLicensePrompt.
        /// </summary>
        private const int LICENSE_GRACE_PERIOD = 30;
        private LicenseData _licenseData;
        /// <summary>
        /// Chilkat global object created by UnlockChilkat. Form1_Load ends the process when
        /// unlocking fails.
        /// </summary>
        private Global _chilkatGlobal;
        private Settings _settings;
        /// <summary>
        /// Written by IsKeyNonNumeric in a text box's KeyDown handler and read in the KeyPress that
        /// follows for the same key. Keeping it in a field lets the KeyPress handler reject the
        /// character with e.Handled.
        /// </summary>
        private bool _nonNumberEntered;
        /// <summary>
        /// Any recipient address that contains this text is refused. EmailToYourCompanyDotCom tests
        /// for it in both the run and the test email.
        /// </summary>
        private const string YourCompanyEmail = "emailto@yourcompany.com";

        /// <summary>
        /// Totals for the current run. CreateLog and ElvoRa reset them. LogSessionErrors and the
        /// revaluation views' fields 4 and 5 add to them. They decide the summary lines, the
        /// subject placeholders and EmailNotification.
        /// </summary>
        private int _iWarnings;
        private int _iErrors;
        private bool _bRuntimeErrors;
        /// <summary>
        /// Session for the company being processed. SignOn replaces it only after SignOff, and
        /// SignOff sets it to null, so at most one company is signed on at a time.
        /// </summary>
        private AccpacLink _accpacLink;
        /// <summary>
        /// Paths of revaluation log files that AttachLogFile has opened for reading. ElvoRa mails
        /// them after the run log.
        /// </summary>
        private List<string> _attachments;
        /// <summary>
        /// Reader over the log text. It is kept in a field because PrintTextFileHandler is called
        /// once per page and has to continue where the previous page stopped.
        /// </summary>
        private StreamReader _readerLog;
        #endregion Variables

        #region Initialization & Destruction
        public Form1()
        {
            InitializeComponent();

            // Sets the process-wide protocol for ServicePointManager connections to TLS 1.2 before
            // any mail or web traffic.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // The combo is filled with the enum names in declaration order. LoadForm then sets
            // SelectedIndex to the numeric enum value, so each name's position must equal its
            // value.
            cboLogLevel.Items.Clear();

            // The two Task Scheduler buttons are shown only when the OS major version is 6 or
            // higher.
            btnCreateScheduledTask.Visible = Environment.OSVersion.Version.Major >= 6;
            btnStartTaskScheduler.Visible = Environment.OSVersion.Version.Major >= 6;

            foreach (string level in Enum.GetNames(typeof(Logging.LogLevel)))
            {
                cboLogLevel.Items.Add(level);
            }

            // Two arguments means the program path plus one settings path, which is the same form
            // that CreateTask registers. If the file is missing or unreadable, the process ends
            // with the Fail exit code before any window appears.
            if (Environment.GetCommandLineArgs().Length == 2)
            {
                _settings = ReadStartupSettings();
                if (_settings == null)
                {
                    Environment.Exit((int)Logging.ExitCodes.Fail);
                }
            }
            else
            {
                // With no remembered file, the default settings file name is placed in the user's
                // Documents folder (SpecialFolder.Personal).
                txtSettingsFile.Text = string.IsNullOrEmpty(Properties.Settings.Default.LAST_XML_FILE) ? Helper.AppendPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Properties.Settings.Default.DEFAULT_SETTINGS_XML_FILE) : Properties.Settings.Default.LAST_XML_FILE;
                // ReadSettings returns default Settings when the file does not exist yet, so a
                // first start still gets a usable object.
                _settings = ReadSettings();
            }

            lblSmtpServer.Text = Properties.Resources.MAIL_SERVER_LABEL;

            // The designer's three application names are replaced by Database.Applications, so the
            // grid's choices match what Database accepts.
            colApplication.Items.Clear();
            colApplication.Items.AddRange(Database.Applications);
        }

        private void RestoreFormState()
        {
            try
            {
                Point location = Properties.Settings.Default.Location;
                Size size = Properties.Settings.Default.Size;
                string windowState = Properties.Settings.Default.WindowState;

                // A zero width or height, or a blank state, means nothing has been saved yet, and
                // the designer's placement is kept.
                if (size.Width == 0 || size.Height == 0 || string.IsNullOrWhiteSpace(windowState)) return;

                // Any stored value other than "Maximized" is treated as Normal. SaveFormState only
                // ever writes those two strings.
                FormWindowState state = (windowState.Equals("Maximized") ? FormWindowState.Maximized : FormWindowState.Normal);
                switch (state)
                {
                    case FormWindowState.Normal:
                        // Only the primary screen's working area is checked. For example, a
                        // location of (100,50) with size 900x600 on a 1920x1040 area gives right
                        // 1000 and bottom 650, so it fits. At X=1500 the right edge is 2400, and
                        // the form is moved to (0,0).
                        bool fitsOnScreen = !(location.X < 0 || location.Y < 0 || (location.X + size.Width) > Screen.PrimaryScreen.WorkingArea.Width || (location.Y + size.Height) > Screen.PrimaryScreen.WorkingArea.Height);
                        bool sizeOk = size.Height <= Screen.PrimaryScreen.WorkingArea.Height && size.Height > 0 && size.Width <= Screen.PrimaryScreen.WorkingArea.Width && size.Width > 0;
                        WindowState = FormWindowState.Normal;
                        StartPosition = FormStartPosition.Manual; // set to manual so that we can straight set the location
                        // If the saved size is larger than the working area, the designer size is
                        // kept, but the location is still set.
                        if (sizeOk)
                        {
                            Size = size;
                        }
                        Location = fitsOnScreen ? location : new Point(0, 0);
                        break;

                    // Location and Size are applied while the window is still normal, and the form
                    // is then maximized. Those bounds become what the window returns to when it is
                    // restored.
                    case FormWindowState.Maximized:
                        StartPosition = FormStartPosition.Manual;
                        Location = location;
                        Size = size;
                        WindowState = FormWindowState.Maximized;
                        break;
                }
            }
            catch
            {
                // ignored
            }
        }

        private void SaveFormState()
        {
            // RestoreBounds are the normal bounds, also while minimized or maximized.
            Rectangle bounds = RestoreBounds;
            
            // A minimized window is saved as "Normal", with its RestoreBounds as the location and
            // size.
            Properties.Settings.Default.WindowState = WindowState == FormWindowState.Maximized ? "Maximized" : "Normal";
            Properties.Settings.Default.Location = bounds.Location;
            Properties.Settings.Default.Size = bounds.Size;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds the email subject by replacing each placeholder token in the configured subject
        /// template.
        /// </summary>
        private string Subject(Logging.ExitCodes exitCode)
        {
            string status;
            // Only Success and Notes have their own status text. Every other exit code, Fail
            // included, gets STATUS_FAIL.
            switch (exitCode)
            {
                case Logging.ExitCodes.Success:
                    status = Properties.Resources.STATUS_SUCCESS;
                    break;
                case Logging.ExitCodes.Notes:
                    status = Properties.Resources.STATUS_NOTES;
                    break;
                default:
                    status = Properties.Resources.STATUS_FAIL;
                    break;
            }

            // The job and task placeholders both become JobName. The date is formatted at the
            // moment Subject is called, so each retry in ElvoRa can carry a later time. The error
            // and warning placeholders use the running totals.
            return _settings.Email.Subject.Replace(Properties.Settings.Default.MAIL_SUBJECT_JOB, _settings.JobName).Replace(Properties.Settings.Default.MAIL_SUBJECT_TASK, _settings.JobName).Replace(Properties.Settings.Default.MAIL_SUBJECT_DATETIME, DateTime.Now.ToString(Properties.Settings.Default.DATE_FORMAT)).Replace(Properties.Settings.Default.MAIL_SUBJECT_STATUS, status).Replace(Properties.Settings.Default.MAIL_SUBJECT_ERRORS, _iErrors.ToString()).Replace(Properties.Settings.Default.MAIL_SUBJECT_WARNINGS, _iWarnings.ToString());
        }
        #endregion Initialization & Destruction

        #region Accpac Revaluation Methods

        /// <summary>
        /// Returns an empty string instead of throwing when _settings is null, for example when
        /// btnLogFiles_Click runs before any settings exist.
        /// </summary>
        private string LogFolder
        {
            get
            {
                try
                {
                    return _settings.LogFileFolder;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// With no session errors, only the exception message, if any, is logged, as a runtime
        /// error. Otherwise every queued session message is logged one level deeper and the queue
        /// is cleared, so the next call doesn't repeat it.
        /// </summary>
        private void LogSessionErrors(Exception ex)
        {
            // Covers a missing link, a link with no session, and an empty error queue. In those
            // cases only the exception message, if one is given, is logged.
            if (_accpacLink?.Session == null || _accpacLink.Session.Errors.Count <= 0)
            {
                if (ex != null)
                {
                    _log.Append(ex.Message, EventLogEntryType.Error);
                    _bRuntimeErrors = true;
                }
                return;
            }

            // Nesting is raised so that session messages are indented under the company's
            // "started" line.
            _log.Nesting++;
            tagErrorPriority priority;
            string errorCode;
            string errorText;
            string objectName;
            string modeName;
            int helpIndex;
            for (int errorId = 0; errorId < _accpacLink.Session.Errors.Count; errorId++)
            {
                // Errors.Get fills the out parameters for the message at this index. Only the text
                // and priority are used.
                _accpacLink.Session.Errors.Get(errorId, out errorText, out priority, out objectName, out modeName, out errorCode, out helpIndex);

                switch (priority)
                {
                    // Severe, ordinary and security errors add to _iErrors. Warnings add to
                    // _iWarnings. Plain messages are logged as information and counted nowhere.
                    // Any other priority is logged as an error but not counted.
                    case tagErrorPriority.ERRPRI_SEVERROR:
                    case tagErrorPriority.ERRPRI_ERROR:
                    case tagErrorPriority.ERRPRI_SECURITY:
                        _iErrors++;
                        _log.Append(errorText, EventLogEntryType.Error);
                        break;

                    case tagErrorPriority.ERRPRI_MESSAGE:
                        _log.Append(errorText, EventLogEntryType.Information);
                        break;

                    case tagErrorPriority.ERRPRI_WARNING:
                        _iWarnings++;
                        _log.Append(errorText, EventLogEntryType.Warning);
                        break;

                    default:
                        _log.Append(errorText, EventLogEntryType.Error);
                        break;
                }
            }
            _log.Nesting--;
            _accpacLink.Session.Errors.Clear();
        }

        /// <summary>
        /// True when at least one company has a non-empty ID and is enabled. This is the same
        /// filter the loop in ElvoRa uses, so false means the loop would do nothing.
        /// </summary>
        private bool AnyDatabasesToTest()
        {
            return _settings.Databases.Any(company => !string.IsNullOrEmpty(company.CompanyID) && company.Enabled);
        }

        private void AttachLogFile(Database company, string sDescription, string sLogFile)
        {
            // A blank path means the view reported no log file. No warning is written in that
            // case.
            if (string.IsNullOrWhiteSpace(sLogFile)) return;
            
            // The finally block restores this nesting, so the early return and the exception path
            // both leave the log indented as they found it.
            int nesting = _log.Nesting;

            string sMessage = $"{company.ApplicationName} {sDescription} {sLogFile} does not exist or is not accessible.";
            try
            {
                _log.Nesting++;

                if (!File.Exists(sLogFile))
                {
                    _log.Append(sMessage, EventLogEntryType.Warning);
                    return;
                }
                // Opening the file for reading is the accessibility test. A failure to open lands
                // in the catch and logs the same warning as a missing file.
                using (FileStream fs = new FileStream(sLogFile, FileMode.Open, FileAccess.Read))
                {
                    if (!fs.CanRead)
                    {
                        // The empty exception only sends control to the catch below, which logs
                        // the warning.
                        throw new Exception(string.Empty);
                    }
                    _attachments.Add(sLogFile);
                }
            }
            catch
            {
                _log.Append(sMessage, EventLogEntryType.Warning);
            }
            finally
            {
                _log.Nesting = nesting;
            }
        }

        /// <summary>
        /// Runs the GL revaluation for one signed-on company and adds the view's counts to the run
        /// totals.
        /// </summary>
        private void RevalueGeneralLedger(Database company)
        {
            AccpacView view = null;
            try
            {
                // An exception from opening or processing goes to LogSessionErrors with the
                // exception. The finally then calls LogSessionErrors again with null to flush any
                // messages the session queued, including after a successful Process.
                view = GLOpenRevaluation(company);
                view?.Process();
            }
            catch (Exception ex)
            {
                LogSessionErrors(ex);
            }
            finally
            {
                LogSessionErrors(null);
                if (view != null)
                {
                    // Fields 4 and 5 are added to the error and warning totals. Field 3 is used as
                    // the path of the view's own log file and handed to AttachLogFile.
                    _iErrors += view.Fields[4].Value;
                    _iWarnings += view.Fields[5].Value;
                    
                    // The flags test the running totals, not this company's counts alone. The
                    // totals never go down during a run, so once a flag is set it stays set for
                    // the rest of the run.
                    if (_iErrors > 0) _log.Errors = true;
                    if (_iWarnings > 0) _log.Warnings = true;

                    AttachLogFile(company, view.Description, view.Fields[3].Value.ToString());
                }
                // The view is closed even when Process failed, as long as it was opened.
                view?.Close();
            }
        }

        /// <summary>
        /// Same flow as RevalueGeneralLedger, but with the AR revaluation view.
        /// </summary>
        private void RevalueAccountsReceivable(Database company)
        {
            AccpacView view = null;
            try
            {
                view = AROpenRevaluation(company);
                view?.Process();
            }
            catch (Exception ex)
            {
                LogSessionErrors(ex);
            }
            finally
            {
                LogSessionErrors(null);
                if (view != null)
                {
                    _iErrors += view.Fields[4].Value;
                    _iWarnings += view.Fields[5].Value;

                    if (_iErrors > 0) _log.Errors = true;
                    if (_iWarnings > 0) _log.Warnings = true;

                    AttachLogFile(company, view.Description, view.Fields[3].Value.ToString());
                }
                view?.Close();
            }
        }

        /// <summary>
        /// Same flow as RevalueGeneralLedger, but with the AP revaluation view.
        /// </summary>
        private void RevalueAccountsPayable(Database company)
        {
            AccpacView view = null;
            try
            {
                view = APOpenRevaluation(company);
                view?.Process();
            }
            catch (Exception ex)
            {
                LogSessionErrors(ex);
            }
            finally
            {
                LogSessionErrors(null);
                if (view != null)
                {
                    _iErrors += view.Fields[4].Value;
                    _iWarnings += view.Fields[5].Value;

                    if (_iErrors > 0) _log.Errors = true;
                    if (_iWarnings > 0) _log.Warnings = true;

                    AttachLogFile(company, view.Description, view.Fields[3].Value.ToString());
                }
                view?.Close();
            }
        }

        /// <summary>
        /// Each of these three helpers only chooses the view ID for OpenRevaluation. The sign-on
        /// test also uses them to check that the view opens, without processing it.
        /// </summary>
        private AccpacView GLOpenRevaluation(Database company)
        {
            return OpenRevaluation("GLREVAL", company);
        }

        private AccpacView AROpenRevaluation(Database company)
        {
            return OpenRevaluation("ARREVAL", company);
        }

        private AccpacView APOpenRevaluation(Database company)
        {
            return OpenRevaluation("APREVAL", company);
        }

        /// <summary>
        /// Opens the revaluation view on the signed-on company with the company's revaluation
        /// code in field 1, ready for Process.
        /// </summary>
        private AccpacView OpenRevaluation(string viewId, Database company)
        {
            // _accpacLink must hold a signed-on session. A new database link is opened from that
            // session on each call.
            AccpacView view = _accpacLink.Session.OpenDBLink().OpenView(viewId);
            view.Fields[1].Value = company.RevaluationCode;
            return view;
        }

        /// <summary>
        /// Runs the whole revaluation job and reports the outcome in the log, by email and, in
        /// interactive mode, in a message box.
        /// </summary>
        private void ElvoRa()
        {
            // Times the run for the total-time line written in the finally block.
            Stopwatch elapsed = new Stopwatch();
            elapsed.Start();

            // Always builds a fresh log so the current settings' folder, level and delays take
            // effect.
            CreateLog(true);

            int nesting = _log.Nesting;

            _iWarnings = 0;
            _iErrors = 0;
            _bRuntimeErrors = false;
            // The attachment list starts empty for each run, so files from an earlier run are
            // never mailed again.
            _attachments = new List<string>();

            try
            {
                _log.Append(Application.ProductName + " " + AboutBox.BuildNumber + " " + string.Format(Properties.Resources.LOG_BANNER, Properties.Resources.STARTED, Environment.MachineName));
                LogLicense();
                LogOptions();

                // Returning from inside the try still runs the finally block, so the summary,
                // email and sign-off happen even when nothing is enabled.
                if (!AnyDatabasesToTest())
                {
                    _log.Append("There are no " + tabCompanies.Text + " enabled to " + btnProcess.Text + ".");
                    return;
                }
                // The user ID and password are checked once, before any company, and a failure
                // ends the run.
                if (!UserValid(btnProcess.Text)) return;

                foreach (Database company in _settings.Databases)
                {
                    // Canceled is set by the Cancel button and only checked between companies, so
                    // a revaluation already running finishes first.
                    if (_log.Canceled) break;

                    if (!company.Enabled || string.IsNullOrEmpty(company.CompanyID)) continue;

                    // For example, General Ledger for company ABC with no stored name gives
                    // "Revaluing General Ledger for ABC". With the name "Acme" it gives "Revaluing
                    // General Ledger for ABC - Acme".
                    string sConsole = string.IsNullOrEmpty(company.CompanyName) ? "Revaluing " + company.ApplicationName + " for " + company.CompanyID : "Revaluing " + company.ApplicationName + " for " + company.CompanyID + " - " + company.CompanyName;
                    _log.Nesting++;
                    _log.Append(sConsole + " started.");

                    // If sign-on fails, the company is skipped but still gets its "completed"
                    // line.
                    if (SignOn(company))
                    {
                        // Overwrites the stored name in _settings.Databases with the name the
                        // session reports.
                        company.CompanyName = _accpacLink.Session.CompanyName;

                        try
                        {
                            // Application holds the short code, while ApplicationName is the text
                            // shown in the grid.
                            switch (company.Application)
                            {
                                case "GL":
                                    RevalueGeneralLedger(company);
                                    break;

                                case "AR":
                                    RevalueAccountsReceivable(company);
                                    break;

                                case "AP":
                                    RevalueAccountsPayable(company);
                                    break;

                                // A blank or unknown code throws into the catch below. It is
                                // logged as a runtime error for this company only, and the loop
                                // moves on to the next company.
                                default:
                                    if (string.IsNullOrWhiteSpace(company.Application))
                                    {
                                        throw new Exception(colApplication.HeaderText + " cannot be blank.");
                                    }
                                    throw new Exception("Unhandled " + colApplication.HeaderText + " " + company.ApplicationName);
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Nesting++;
                            _log.Append(ex.Message, EventLogEntryType.Error);
                            _bRuntimeErrors = true;
                            _log.Nesting--;
                        }
                    }
                    _log.Append(sConsole + " completed.");
                    _log.Nesting--;
                }
            }
            catch (Exception ex)
            {
                // This catch handles failures outside the per-company try, such as in the banner,
                // license or options logging.
                _log.Append(ex.Message);

            }
            finally
            {
                elapsed.Stop();
                _log.Nesting = nesting;

                // The blank separator is written only when one of the three count lines below will
                // follow it.
                if (_iWarnings > 0 || _iErrors > 0 || _bRuntimeErrors) _log.Append(string.Empty);
                if (_iWarnings > 0) _log.Append($"There were {_iWarnings} warning(s) detected in revaluing companies.");
                if (_iErrors > 0) _log.Append($"There were {_iErrors} error(s) detected revaluing companies.");
                if (_bRuntimeErrors) _log.Append("There were runtime error(s) detected revaluing companies.");

                if (_log.CancelButtonPressed)
                {
                    _log.Append(string.Format(Properties.Resources.MSG_CANCELED_BY_USER, Application.ProductName));
                }

                // Errors take priority over warnings. For example, 2 warnings and 1 error give
                // MSG_FAILED.
                string sMsg = _log.Errors ? Properties.Resources.MSG_FAILED : _log.Warnings ? Properties.Resources.MSG_WARNINGS : Properties.Resources.MSG_SUCCEEDED;
                sMsg = string.Format(sMsg, Application.ProductName);

                _log.Append(string.Empty);
                _log.Append(sMsg + " " + string.Format(Properties.Resources.MSG_TOTAL_TIME, Helper.ElapsedTime(elapsed)));

                if (EmailNotification)
                {
                    if (!string.IsNullOrWhiteSpace(_settings.Email.ServerName))
                    {
                        // An address containing YourCompanyEmail is refused with a warning, and no
                        // mail is sent.
                        if (!EmailToYourCompanyDotCom(_settings.Email.To))
                        {
                            // The attachments are rebuilt for each run: the run's own log file
                            // first, then any revaluation logs that still exist.
                            _settings.Email.Attachments.Clear();
                            _settings.Email.Attachments.Add(_log.LogFileName);
                            foreach (string sFile in _attachments)
                            {
                                if (File.Exists(sFile))
                                {
                                    _settings.Email.Attachments.Add(sFile);
                                }
                            }

                            // After each failed Send, i goes up by one and
                            // BinaryExponentialBackoff(i) is asked whether to keep trying. When it
                            // returns false, the failure is logged and the loop stops. The subject
                            // is rebuilt for each attempt.
                            int i = 0;
                            while (!_settings.Email.Send(_accpacLink, _log, false, out _, Subject(_log.ExitCode)))
                            {
                                i++;
                                if (!_log.BinaryExponentialBackoff(i))
                                {
                                    _log.Append(string.Format(Properties.Resources.ERROR_EMAIL_FAILED, _settings.Email.To), EventLogEntryType.Error);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            _log.Append($"{_settings.Email.To} is not a valid email address.", EventLogEntryType.Warning);
                        }
                    }
                    else
                    {
                        _log.Append(string.Format(Properties.Resources.ERROR_CANNOT_BE_BLANK, Properties.Resources.MAIL_SERVER_LABEL), EventLogEntryType.Warning);
                    }
                }
                // SignOff comes after the email because Send is given _accpacLink.
                SignOff();

                // This second message is worded for the final dialog and refers to the Log tab.
                if (_log.Errors)
                {
                    if (_log.Warnings)
                    {
                        sMsg = "There were errors, and warnings reported. See " + tabLog.Text + " tab or view the log file for details.";
                    }
                    else
                    {
                        sMsg = "There were errors reported. See " + tabLog.Text + " tab for details.";
                    }
                }
                else if (_log.Warnings)
                {
                    sMsg = "There were warnings reported. See " + tabLog.Text + " tab or view the log file for details.";
                }
                else
                {
                    sMsg = Application.ProductName + " complete. No errors reported. See " + tabLog.Text + " tab for details.";
                }

                // Dialogs appear only in interactive mode. Choosing Yes opens the log file with
                // the program associated with its file type.
                if (Logging.Interactive)
                {
                    if (File.Exists(_log.LogFileName))
                    {
                        sMsg += "\r\n\r\nDo you want to view the " + Application.ProductName + " log file?";
                        if (MessageBox.Show(sMsg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            Process.Start(_log.LogFileName);
                        }
                    }
                    else
                    {
                        MessageBox.Show(sMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                // After this, btnCancel_Click does nothing, and the next sign-on test or run
                // builds a new log.
                _log = null;
            }
        }

        /// <summary>
        /// True when notification is on and either mail is not limited to problem runs or at least
        /// one error, warning or runtime error occurred. For example, with the limit on and
        /// 0/0/false, no mail is sent.
        /// </summary>
        private bool EmailNotification => _settings.Email.Notification && (!_settings.Email.OnlySendEmailIfErrorsDetected || (_settings.Email.OnlySendEmailIfErrorsDetected && (_iErrors > 0 || _iWarnings > 0 || _bRuntimeErrors)));

        /// <summary>
        /// Locks the form for a run and shows the Cancel button where the Revalue button was.
        /// </summary>
        private void DisableControls()
        {
            // Controls holds only the form's direct children (the tab control, menu and buttons),
            // so disabling them disables their nested controls too. The catch skips any control
            // that refuses the change.
            foreach (Control ctr in Controls)
            {
                try
                {
                    ctr.Enabled = false;
                }
                catch (Exception)
                { }
            }

            txtLog.Enabled = true;

            btnProcess.Visible = false;
            btnClose.Visible = false;

            btnCancel.Location = btnProcess.Location;
            btnCancel.Enabled = true;
            btnCancel.Visible = true;

            // The form runs the job on the UI thread, so DoEvents lets the disabled state and the
            // Cancel button paint before the long call starts.
            Application.DoEvents();
        }

        /// <summary>
        /// Reverses DisableControls: enables every direct child, hides Cancel and shows Revalue and
        /// Close again.
        /// </summary>
        private void EnableControls()
        {
            foreach (Control ctr in Controls)
            {
                try
                {
                    ctr.Enabled = true;
                }
                catch (Exception)
                { }
            }
            btnCancel.Visible = false;
            btnCancel.Enabled = false;

            btnProcess.Visible = true;
            btnClose.Visible = true;
            Application.DoEvents();
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // The dialog's default button is No, so pressing Enter does not start a run.
            if (MessageBox.Show(Properties.Resources.MSG_PROCEED, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            try
            {
                DisableControls();
                // Remembers the settings path so the next interactive start opens the same file.
                Properties.Settings.Default.LAST_XML_FILE = txtSettingsFile.Text;
                Properties.Settings.Default.Save();

                txtLog.Clear();

                // Switches to the Log tab and repaints it before the run, so log lines are visible
                // while it works.
                TabConfig.SelectTab(tabLog);
                TabConfig.Refresh();
                Application.DoEvents();

                // Copies the current control values into _settings, so the run uses what is on
                // screen even if it has not been saved.
                UnloadForm();
                ElvoRa();
            }
            catch (Exception ex)
            {
                Logging.DisplayException("btnProcess_Click", ex);
            }
            finally
            {
                // Runs whether ElvoRa succeeded or threw, so the form never stays locked after a
                // run.
                EnableControls();
            }
        }

        private void btnSignOnTest_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                Cursor = Cursors.WaitCursor;
                // The code treats 0 as success, 31 as a wrong password and 51 as an unknown user.
                // Any other code is thrown and shown by the catch with the failure text.
                int iResult = AccpacUsers.ValidateUser(txtUserID.Text, txtPassword.Text);
                switch (iResult)
                {
                    case 0:
                        Logging.DisplayMessage(string.Format(Properties.Resources.MSG_SUCCEEDED, btnSignOnTest.Text));
                        break;

                    case 31:
                        Logging.DisplayError(string.Format(Properties.Resources.ERROR_BAD_PASSWORD, txtUserID.Text));
                        break;

                    case 51:
                        Logging.DisplayError(string.Format(Properties.Resources.ERROR_NOT_EXIST, txtUserID.Text));
                        break;

                    default:
                        throw new Exception(string.Format("{0} Error Code {1}.", "LansaTra.AccpacAPI.AccpacUsers.ValidateUser failed", iResult));
                }
            }
            catch (Exception ex)
            {
                Logging.DisplayError(string.Format(Properties.Resources.MSG_FAILED, btnSignOnTest.Text) + " Error=" + ex.Message);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills every control from _settings. It is called after each read of a settings file and
        /// before the unattended run.
        /// </summary>
        private void LoadForm()
        {
            txtTaskName.Text = _settings.JobName;
            txtUserID.Text = _settings.Accpac.Userid;
            txtPassword.Text = _settings.Accpac.ClearPassword;
            txtLogFileFolder.Text = _settings.LogFileFolder;

            // With AutoGenerateColumns off, only the designer columns appear, bound through their
            // DataPropertyName values.
            dgCompanies.AutoGenerateColumns = false;
            // The BindingList wraps copies, so grid edits leave _settings.Databases as it is until
            // UnloadForm compares it with a fresh list and replaces it.
            BindingList<Database> bindingList = new BindingList<Database>(_settings.Databases.Select(company => new Database { CompanyID = company.CompanyID, CompanyName = company.CompanyName, Application = company.Application, RevaluationCode = company.RevaluationCode, Enabled = company.Enabled }).ToList()) { AllowNew = true, AllowRemove = true };
            dgCompanies.DataSource = bindingList;

            // chkAllDBs.Tag holds the count of enabled companies, and the header box is checked
            // only when every company is enabled. For example, 3 companies with 2 enabled give a
            // Tag of 2 and an unchecked box. An empty list gives 0 == 0, so the box is checked.
            chkAllDBs.Tag = 0;
            foreach (Database company in _settings.Databases)
            {
                if (company.Enabled)
                {
                    chkAllDBs.Tag = (int)chkAllDBs.Tag + 1;
                }
            }
            chkAllDBs.Checked = ((int)chkAllDBs.Tag) == _settings.Databases.Count;

            // The invariant culture keeps the numbers free of group separators, which
            // Convert.ToInt32 in UnloadForm would reject.
            txtDelay.Text = _settings.Delay.ToString(CultureInfo.InvariantCulture);
            txtMaxDelay.Text = _settings.MaximumDelay.ToString(CultureInfo.InvariantCulture);

            chkSendMailTo.Checked = _settings.Email.Notification;
            txtSmtpServer.Text = _settings.Email.ServerName;
            txtSmtpPort.Text = _settings.Email.ServerPort.ToString(CultureInfo.InvariantCulture);
            chkEnableSSL.Checked = _settings.Email.EnableSsl;
            txtSMTPAccountName.Text = _settings.Email.Account;
            txtSMTPPassword.Text = _settings.Email.ClearPassword;
            txtMailFrom.Text = _settings.Email.From;
            txtMailTo.Text = _settings.Email.To;
            txtMailSubject.Text = _settings.Email.Subject;
            chkOnlySendEmailIfErrorsOrWarningsDetected.Checked = _settings.Email.OnlySendEmailIfErrorsDetected;
            // The parameterless overload is called directly because setting Checked to the value
            // it already has raises no CheckedChanged event. This way the group box always matches
            // the check box.
            chkSendMailTo_CheckedChanged();
            // The enum value is used as the combo position, following the order the constructor
            // filled it in.
            cboLogLevel.SelectedIndex = (int)_settings.Loglevel;
        }

        /// <summary>
        /// A null cell value makes ToString throw, and the catch turns that into an empty string.
        /// An invalid index also gives an empty string.
        /// </summary>
        private string CellStringValue(DataGridViewRow row, int index)
        {
            try
            {
                return row.Cells[index] == null ? string.Empty : row.Cells[index].Value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a detached Database from one grid row. The grid shows the application's display
        /// name, so the row is restored through ApplicationName rather than the short code.
        /// </summary>
        private Database SourceCompany(DataGridViewRow row)
        {
            return new Database
            {
                CompanyID = CellStringValue(row, colCompanyID.Index),
                CompanyName = CellStringValue(row, colCompanyName.Index),
                ApplicationName = CellStringValue(row, colApplication.Index),
                RevaluationCode = CellStringValue(row, colRevaluationCode.Index),
                Enabled = Convert.ToBoolean(CellStringValue(row, colEnabled.Index)),
                Changed = false
            };
        }

        /// <summary>
        /// Copies every control back into _settings. The grid rows become new Database objects, and
        /// the blank new-entry row is excluded.
        /// </summary>
        private void UnloadForm()
        {
            _settings.JobName = txtTaskName.Text;
            _settings.Accpac.Userid = txtUserID.Text;
            _settings.Accpac.ClearPassword = txtPassword.Text;
            _settings.LogFileFolder = txtLogFileFolder.Text;

            List<Database> companies = new List<Database>();
            foreach (DataGridViewRow row in dgCompanies.Rows)
            {
                if (row.IsNewRow) continue;
                companies.Add(SourceCompany(row));
            }
            _settings.Databases = companies;

            _settings.Email.Notification = chkSendMailTo.Checked;
            _settings.Email.ServerName = txtSmtpServer.Text;
            // The port, delay and maximum-delay boxes must hold digits. Convert.ToInt32 throws
            // FormatException on empty or non-numeric text, and the exception goes to the caller.
            _settings.Email.ServerPort = Convert.ToInt32(txtSmtpPort.Text);
            _settings.Email.EnableSsl = chkEnableSSL.Checked;
            _settings.Email.Account = txtSMTPAccountName.Text;
            _settings.Email.ClearPassword = txtSMTPPassword.Text;
            _settings.Email.From = txtMailFrom.Text;
            _settings.Email.To = txtMailTo.Text;
            _settings.Email.Subject = txtMailSubject.Text;
            _settings.Email.OnlySendEmailIfErrorsDetected = chkOnlySendEmailIfErrorsOrWarningsDetected.Checked;

            _settings.Delay = Convert.ToInt32(txtDelay.Text);
            _settings.MaximumDelay = Convert.ToInt32(txtMaxDelay.Text);
            // The combo lists the enum's own names, so Enum.Parse gets back the value that was
            // selected.
            _settings.Loglevel = (Logging.LogLevel)Enum.Parse(typeof(Logging.LogLevel), cboLogLevel.Text);
        }

        /// <summary>
        /// Writes _settings as XML to the path in the text box, replacing the file. A failure is
        /// shown to the user, not thrown.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(txtSettingsFile.Text))
                {
                    XmlSerializer xs = new XmlSerializer(_settings.GetType());
                    xs.Serialize(sw, _settings);
                    // The Changed flag and the remembered path are updated only after Serialize
                    // succeeds, so a failed write still triggers the save prompt on close.
                    _settings.Changed = false;
                    Properties.Settings.Default.LAST_XML_FILE = txtSettingsFile.Text;
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                Logging.DisplayError(string.Format(Properties.Resources.ERROR_SAVE_SETTINGS, txtSettingsFile.Text, ex.Message));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The controls are copied into _settings before the dialog opens. Cancelling the
            // dialog keeps those values in memory but writes nothing.
            UnloadForm();
            SaveFileDialog1.FileName = txtSettingsFile.Text;
            SaveFileDialog1.Filter = Properties.Resources.XML_FILE_FILTER;
            SaveFileDialog1.DefaultExt = "xml";
            if (SaveFileDialog1.ShowDialog() != DialogResult.OK) return;
            txtSettingsFile.Text = SaveFileDialog1.FileName;
            SaveSettings();
        }

        private void btnSettingsFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.FileName = txtSettingsFile.Text;
            OpenFileDialog1.Filter = Properties.Resources.XML_FILE_FILTER;
            OpenFileDialog1.DefaultExt = "xml";
            // The dialog refuses names of files that do not exist, so ReadSettings finds the file.
            OpenFileDialog1.CheckFileExists = true;

            if (OpenFileDialog1.ShowDialog() != DialogResult.OK) return;
            txtSettingsFile.Text = OpenFileDialog1.FileName;

            // Replaces _settings completely and refreshes the controls from it. On-screen edits
            // that were not saved are dropped without a prompt.
            _settings = ReadSettings();

            LoadForm();
        }

        private Settings ReadSettings()
        {
            Settings settings = new Settings();

            // A missing file gives default Settings with no message, which is how a first start
            // gets going.
            if (!File.Exists(txtSettingsFile.Text)) return new Settings();
            using (StreamReader sr = new StreamReader(txtSettingsFile.Text))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(settings.GetType());
                    // A null result from Deserialize falls back to defaults. A parse error shows
                    // an error and also keeps the defaults.
                    settings = (Settings)xs.Deserialize(sr) ?? new Settings();
                }
                catch (Exception)
                {
                    Logging.DisplayError(string.Format(Properties.Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text));
                }
            }
            // The freshly read settings count as unchanged, so closing straight away does not
            // prompt to save.
            settings.Changed = false;
            return settings;
        }

        /// <summary>
        /// Unattended counterpart of ReadSettings. Errors go to the Windows event log instead of a
        /// dialog, and the method returns null instead of defaults, which makes the constructor
        /// exit with Fail.
        /// </summary>
        private Settings ReadStartupSettings()
        {
            string sFilePath = Environment.GetCommandLineArgs()[1];
            // The text box is set so that error messages and later code that reads txtSettingsFile
            // use the path given on the command line.
            txtSettingsFile.Text = sFilePath;

            if (File.Exists(sFilePath))
            {
                using (StreamReader sr = new StreamReader(sFilePath))
                {
                    try
                    {
                        Settings settings = new Settings();
                        XmlSerializer xs = new XmlSerializer(settings.GetType());
                        // A null deserialization is logged and then returned as null, so the
                        // caller treats it as a failure.
                        Settings read = (Settings)xs.Deserialize(sr);
                        if (read == null)
                        {
                            Logging.WriteToEventLog(string.Format(Properties.Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text), EventLogEntryType.Error);
                        }
                        return read;
                    }
                    catch (Exception)
                    {
                        Logging.WriteToEventLog(string.Format(Properties.Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text), EventLogEntryType.Error);
                        return null;
                    }
                }
            }
            Logging.WriteToEventLog(string.Format(Properties.Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text), EventLogEntryType.Error);
            return null;
        }

        /// <summary>
        /// Path of the license file: LICENSE_FILE inside the ApplicationFolderPath that
        /// CommonApplicationData gives for this company and product name.
        /// </summary>
        private string LicenseFilePath
        {
            get
            {
                CommonApplicationData data = new CommonApplicationData(Application.CompanyName, Application.ProductName);
                return Helper.AppendPath(data.ApplicationFolderPath, Properties.Settings.Default.LICENSE_FILE);
            }
        }

        /// <summary>
        /// With no file, or a file that cannot be read, the result carries only the product code,
        /// and ValidateLicense then finds it not activated.
        /// </summary>
        private LicenseData ReadLicense()
        {
            LicenseData license = new LicenseData(PRODUCT_CODE);
            if (!File.Exists(LicenseFilePath)) return license;

            LicenseFile licenseFile = new LicenseFile();
            using (StreamReader sr = new StreamReader(LicenseFilePath))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(licenseFile.GetType());
                    licenseFile = (LicenseFile)xs.Deserialize(sr);
                    if (licenseFile != null)
                    {
                        license.Licensee = licenseFile.Licensee;
                        license.ClientID = licenseFile.ClientID;
                        license.LicenseKey = licenseFile.LicenseKey;
                    }
                }
                catch (Exception)
                {
                    license = new LicenseData(PRODUCT_CODE);
                }
            }
            return license;
        }

        /// <summary>
        /// Writes the licensee, client ID and key from _licenseData. Returns false after showing an
        /// error, which makes ValidateLicense fail.
        /// </summary>
        private bool SaveLicense()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(LicenseFilePath))
                {
                    LicenseFile licenseFile = new LicenseFile();
                    XmlSerializer xs = new XmlSerializer(licenseFile.GetType());

                    licenseFile.Licensee = _licenseData.Licensee;
                    licenseFile.ClientID = _licenseData.ClientID;
                    licenseFile.LicenseKey = _licenseData.LicenseKey;

                    xs.Serialize(sw, licenseFile);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.DisplayError(string.Format(Properties.Resources.ERROR_SAVE_LICENSE, Application.ProductName, ex.Message));
            }
            return false;
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Window placement is saved only once the close has been accepted.
            SaveFormState();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a run is showing Cancel, a close started by the user is refused. Other close
            // reasons still go ahead.
            if (e.CloseReason == CloseReason.UserClosing && btnCancel.Visible)
            {
                e.Cancel = true;
                return;
            }

            // The controls are copied into _settings first so Changed reflects any edits made on
            // screen.
            UnloadForm();
            if (!_settings.Changed) return;

            // Yes saves and closes, No closes without saving, and Cancel keeps the form open. If
            // saving fails, the error is shown and the close continues.
            switch (MessageBox.Show(string.Format(Properties.Resources.MSG_SAVE_XML, txtSettingsFile.Text), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                case DialogResult.Yes:
                    SaveSettings();
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The designer's initial size becomes the smallest size the window can be resized to.
            MinimumSize = Size;
            // Upgrade brings user settings forward while UpgradeRequired is still true. Clearing
            // and saving the flag makes this happen only once.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }
            Text = Application.ProductName;
            // The header check box is moved into the grid so SetDataGridViewCheckBoxLocation can
            // place it over the Enabled column header.
            dgCompanies.Controls.Add(chkAllDBs);

            // Chilkat must unlock in both modes, or the process ends with Fail.
            if (!UnlockChilkat()) Environment.Exit((int)Logging.ExitCodes.Fail);

            // In interactive mode the license check and loading happen in Form1_Shown instead.
            if (Logging.Interactive) return;

            _bDisplayed = true;
            _licenseData = ReadLicense();
            // On the unattended path an invalid or expired license ends the process with Fail
            // instead of opening the license dialogs.
            if (!_licenseData.Activated())
            {
                Logging.DisplayError(string.Format(Properties.Resources.ERROR_LICENSE_INVALID, Application.ProductName));
                Environment.Exit((int)Logging.ExitCodes.Fail);
            }
            if (_licenseData.Expired())
            {
                Logging.DisplayError(string.Format(Properties.Resources.ERROR_LICENSE_EXPIRED, Application.ProductName));
                Environment.Exit((int)Logging.ExitCodes.Fail);
            }

            LoadForm();
            // The form stays disabled while the job runs.
            Enabled = false;
            UnloadForm();

            // Everything after the Interactive check runs the job with no user input and then
            // exits. LoadForm then UnloadForm pushes the settings through the controls first,
            // because ElvoRa and SignOn read the user ID and password from the text boxes, not
            // from _settings.
            ElvoRa();
            Enabled = true;
            Environment.Exit((int)Logging.ExitCodes.Success);
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Shown can be raised more than once, and _bDisplayed makes sure the setup below runs
            // only the first time.
            if (_bDisplayed) return;
            _bDisplayed = true;

            RestoreFormState();

            // Refusing or cancelling the license dialogs ends the process with Fail.
            if (!ValidateLicense())
            {
                Environment.Exit((int)Logging.ExitCodes.Fail);
            }

            LoadForm();
        }

        /// <summary>
        /// Returns true only when the license is activated and not expired, after offering dialogs
        /// to fix each problem.
        /// </summary>
        private bool ValidateLicense()
        {
            _licenseData = ReadLicense();

            // Each pass opens the license dialog on _licenseData and saves the result. The loop
            // repeats until Activated is true. Cancel or a failed save returns false.
            while (!_licenseData.Activated())
            {
                License license = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
                if (license.ShowDialog(Owner) == DialogResult.Cancel)
                {
                    return false;
                }
                if (!SaveLicense()) return false;
            }

            if (_licenseData.Expired())
            {
                // An expired license keeps prompting until a valid one is entered. Answering No or
                // a failed save returns false.
                while (_licenseData.Expired())
                {
                    if (ExpiredLicensePrompt() != DialogResult.Yes || !SaveLicense()) return false;
                }
            }
            else
            {
                int iDaysToExpire;
                // Expired with LICENSE_GRACE_PERIOD reports whether expiry falls within that
                // window and gives the days remaining for the prompt.
                if (_licenseData.Expired(LICENSE_GRACE_PERIOD, out iDaysToExpire))
                {
                    // Declining keeps the current license and still returns true, because it has
                    // not expired yet. Agreeing with a failed save returns false.
                    if (((_licenseData.Expired()) ? ExpiredLicensePrompt() : ExpiringLicensePrompt(iDaysToExpire)) == DialogResult.Yes && !SaveLicense())
                    {
                        return false;
                    }
                    // If the license now reports expired, the same loop as above forces a valid
                    // one.
                    if (_licenseData.Expired())
                    {
                        while (_licenseData.Expired())
                        {
                            if (ExpiredLicensePrompt() != DialogResult.Yes || !SaveLicense()) return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns Yes only when the user agrees and then confirms the license dialog. Cancelling
        /// the dialog counts as No.
        /// </summary>
        private DialogResult ExpiredLicensePrompt()
        {
            DialogResult prompt = MessageBox.Show($"Your license for {Application.ProductName} has expired. Do you want to enter a new license.", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (prompt == DialogResult.No) return prompt;

            License license = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            return license.ShowDialog(Owner) == DialogResult.Cancel ? DialogResult.No : DialogResult.Yes;
        }

        /// <summary>
        /// Same as ExpiredLicensePrompt, but the wording depends on the day count: 0 gives "today",
        /// 1 gives "1 day", and any other value gives "N days".
        /// </summary>
        private DialogResult ExpiringLicensePrompt(int iDaysToExpire)
        {
            string sMessage;
            switch (iDaysToExpire)
            {
                case 0:
                    sMessage = $"Your license for {Application.ProductName} is going to expire today. Do you want to enter a new license.";
                    break;

                case 1:
                    sMessage = $"Your license for {Application.ProductName} is going to expire in {iDaysToExpire} day. Do you want to enter a new license.";
                    break;

                default:
                    sMessage = $"Your license for {Application.ProductName} is going to expire in {iDaysToExpire} days. Do you want to enter a new license.";
                    break;
            }

            DialogResult prompt = MessageBox.Show(sMessage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (prompt == DialogResult.No) return prompt;

            License license = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            return license.ShowDialog(Owner) == DialogResult.Cancel ? DialogResult.No : DialogResult.Yes;
        }

        #endregion

        #region S300 Tab
        private bool EmailToYourCompanyDotCom(string sEmail)
        {
            return !(sEmail.IndexOf(YourCompanyEmail, 0, StringComparison.CurrentCultureIgnoreCase) == -1);
        }

        private void btnMailTest_Click(object sender, EventArgs e)
        {
            // A separate log that only writes to the Log tab through Screen. _log and the run's
            // counters are not touched.
            Logging log = new Logging() { TextBox = txtLog };
            try
            {
                Enabled = false;
                Cursor = Cursors.WaitCursor;

                log.Screen(string.Format(Properties.Resources.MSG_STARTED, btnMailTest.Text));

                if (string.IsNullOrWhiteSpace(txtSmtpServer.Text)) throw new Exception(string.Format(Properties.Resources.ERROR_CANNOT_BE_BLANK, Properties.Resources.MAIL_SERVER_LABEL));

                if (EmailToYourCompanyDotCom(txtMailTo.Text)) throw new Exception($"{YourCompanyEmail} is not a valid email address.");

                // Built from the controls, not from _settings, so the test uses edits that have
                // not been saved.
                EmailSettings settings = new EmailSettings
                {
                    ServerName = txtSmtpServer.Text,
                    ServerPort = Convert.ToInt32(txtSmtpPort.Text),
                    EnableSsl = chkEnableSSL.Checked,
                    Account = txtSMTPAccountName.Text,
                    ClearPassword = txtSMTPPassword.Text,
                    From = txtMailFrom.Text,
                    To = txtMailTo.Text,
                    Body = string.Format(Properties.Resources.TEST_EMAIL_BODY, Application.ProductName),
                    OnlySendEmailIfErrorsDetected = chkOnlySendEmailIfErrorsOrWarningsDetected.Checked
                };
                // Passes no Accpac link and sets the test flag. When sending succeeded only with
                // SSL turned off, bSucceededInsecure is set, and the message below advises
                // unchecking SSL.
                if (settings.Send(null, log, true, out bool bSucceededInsecure, Application.ProductName))
                {
                    string sMessage = !bSucceededInsecure
                        ? string.Format(Properties.Resources.MSG_SUCCEEDED, btnMailTest.Text)
                        : string.Format("{0} failed with '{1}' checked. However, {0} succeeded with '{1}' unchecked. {2} {3} does not support '{1}' so it should be unchecked.", btnMailTest.Text, chkEnableSSL.Text, lblSmtpServer.Text, txtSmtpServer.Text);

                    log.Screen(sMessage);
                    Logging.DisplayMessage(sMessage);
                }
                else
                {
                    string sMessage = string.Format(Properties.Resources.MSG_FAILED, btnMailTest.Text);
                    log.Screen(sMessage);

                    sMessage = $"{btnMailTest.Text} failed. See {tabLog.Text} tab for a failure summary.";
                    // When EmailSettings left a protocol log file, the user is offered the chance
                    // to open it, with No as the default button.
                    if (!File.Exists(EmailSettings.EmailLogFile))
                    {
                        Logging.DisplayError(sMessage);
                    }
                    else
                    {
                        sMessage += "\r\n\r\nThere is also a communication protocol log that provides technical details of the failure. Do you want to see this log now?";
                        if (MessageBox.Show(sMessage, Properties.Resources.MSG_TITLE_ERROR, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            Process.Start(EmailSettings.EmailLogFile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Screen(ex.Message);
                log.Screen(string.Format(Properties.Resources.MSG_FAILED, btnMailTest.Text));
                Logging.DisplayError(string.Format(Properties.Resources.MSG_FAILED, btnMailTest.Text) + " " + Properties.Resources.MSG_SEE_LOG_TAB);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void txtSmtpPort_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }

        /// <summary>
        /// Top-row digits, keypad digits and Backspace are allowed, and every other key is flagged.
        /// Arrows and Delete are flagged too, but they raise no KeyPress event, so they still work.
        /// </summary>
        private void IsKeyNonNumeric(Keys keyCode)
        {
            _nonNumberEntered = false;
            if (keyCode < Keys.D0 || keyCode > Keys.D9)
            {
                if (keyCode < Keys.NumPad0 || keyCode > Keys.NumPad9)
                {
                    if (keyCode != Keys.Back)
                    {
                        _nonNumberEntered = true;
                    }
                }
            }
        }

        private void txtSmtpPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled stops the flagged character from reaching the text box.
            if (_nonNumberEntered)
            {
                e.Handled = true;
            }
        }

        private void btnDefaultEmail_Click(object sender, EventArgs e)
        {
            // A new EmailSettings supplies the defaults. Only the controls change, and the
            // notification check box is left alone. _settings is updated later by UnloadForm.
            EmailSettings setting = new EmailSettings();
            txtSmtpServer.Text = setting.ServerName;
            txtSmtpPort.Text = setting.ServerPort.ToString(CultureInfo.InvariantCulture);
            chkEnableSSL.Checked = setting.EnableSsl;
            txtSMTPAccountName.Text = setting.Account;
            txtSMTPPassword.Text = setting.ClearPassword;
            txtMailFrom.Text = setting.From;
            txtMailTo.Text = setting.To;
            txtMailSubject.Text = setting.Subject;
            chkOnlySendEmailIfErrorsOrWarningsDetected.Checked = setting.OnlySendEmailIfErrorsDetected;
        }

        /// <summary>
        /// Same key filter as the port box, using the shared flag.
        /// </summary>
        private void txtDelay_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }

        private void txtDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                e.Handled = true;
            }
        }

        private void txtMaxDelay_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }

        private void txtMaxDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                e.Handled = true;
            }
        }

        #endregion S300 Tab

        #region Misc. Utilities

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // ElvoRa checks this flag before each company, so the company in progress finishes
            // first.
            if (_log != null) _log.Canceled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox box = new AboutBox();
            box.ShowDialog();
        }

        private void CloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnClose_Click(sender, e);
        }

        private void LicenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            License license = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            // The license is written to disk only when the dialog closes with OK.
            if (license.ShowDialog(Owner) == DialogResult.OK)
            {
                SaveLicense();
            }
        }

        private void UserGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide path is relative to the folder the program started from.
            string sPath = Path.Combine(Application.StartupPath, Properties.Settings.Default.PathUserGuide);
            if (File.Exists(sPath))
            {
                Process.Start(sPath);
            }
            else
            {
                Logging.DisplayError(string.Format(Properties.Resources.ERROR_NOT_EXIST, sPath));
            }
        }

        private void LansaTraSoftwareIncHomePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Properties.Settings.Default.URLLansaTra);
        }
        #endregion Utilities

        /// <summary>
        /// Reads the grid's formatted Enabled values, so it counts edits not yet copied to
        /// _settings. Unlike AnyDatabasesToTest, it does not check the company ID.
        /// </summary>
        private bool AnythingToRevalue =>  (from DataGridViewRow row in dgCompanies.Rows where !row.IsNewRow let sEnabled = row.Cells[colEnabled.Index].FormattedValue.ToString() where Convert.ToBoolean(sEnabled) select row).Any();

        private bool SignOn(Database company)
        {
            // Logs off any earlier session before building the new link.
            SignOff();
            _accpacLink = new AccpacLink
            {
                CompanyId = company.CompanyID,
                UserId = txtUserID.Text,
                Password = txtPassword.Text
            };
            // Each company gets a new AccpacLink, once the previous company's is signed off. Success
            // needs both the company's application and this program's own application to be active
            // for that company.
            if (_accpacLink.Login(_log))
            {
                // company.Application is the short code. A company whose application is not active
                // counts as a failed sign-on.
                if (!_accpacLink.IsAppActive(company.Application))
                {
                    _log.Append(company.ApplicationName + " is not active for " + company.CompanyID + ".", EventLogEntryType.Error);
                    return false;
                }
                if (!_accpacLink.IsAppActive(_accpacLink.Session.Application.AppID))
                {
                    _log.Append(Application.ProductName + " is not active for " + company.CompanyID, EventLogEntryType.Error);
                    return false;
                }
                return true;
            }
            return false;
        }

        private void SignOff()
        {
            _accpacLink?.Logoff();
            _accpacLink = null;
        }

        /// <summary>
        /// With bNew false an existing log is reused, so the sign-on test adds to the current log.
        /// The counters are reset in both cases.
        /// </summary>
        private void CreateLog(bool bNew)
        {
            if (_log == null || bNew)
            {
                // The folder, level and delays are copied from _settings when the log is created,
                // so later edits do not reach this log.
                _log = new Logging { LogFilePath = LogFolder, TextBox = txtLog, Level = _settings.Loglevel, Delay = _settings.Delay, MaximumDelay = _settings.MaximumDelay };
            }
            _iWarnings = 0;
            _iErrors = 0;
            _bRuntimeErrors = false;
        }

        /// <summary>
        /// Same user check as btnSignOnTest_Click, but results go to _log, and sFunction names the
        /// action in the failure message.
        /// </summary>
        private bool UserValid(string sFunction)
        {
            try
            {
                int iResult = AccpacUsers.ValidateUser(txtUserID.Text, txtPassword.Text);
                switch (iResult)
                {
                    case 0:
                        return true;

                    case 31:
                        _log.Append(string.Format(Properties.Resources.ERROR_BAD_PASSWORD, txtUserID.Text), EventLogEntryType.Error);
                        return false;

                    case 51:
                        _log.Append(string.Format(Properties.Resources.ERROR_NOT_EXIST, txtUserID.Text), EventLogEntryType.Error);
                        return false;

                    default:
                        throw new Exception(string.Format("{0} Error Code {1}.", "LansaTra.AccpacAPI.AccpacUsers.ValidateUser failed", iResult));
                }
            }
            catch (Exception ex)
            {
                _log.Append(string.Format(Properties.Resources.MSG_FAILED, sFunction) + " Error=" + ex.Message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// For each enabled grid row: sign on, fill in the company name, and open and close the
        /// matching revaluation view without processing it.
        /// </summary>
        private void btnSourceSignonTest_Click(object sender, EventArgs e)
        {
            txtLog.Clear();

            // The grid is also read directly below, but UnloadForm first brings _settings up to
            // date with the controls.
            UnloadForm();

            if (!AnythingToRevalue)
            {
                Logging.DisplayError("There are no " + tabCompanies.Text + " enabled to " + btnSourceSignonTest.Text + ".");
                return;
            }

            // After a run _log is null, so this builds a new log. Otherwise it reuses the previous
            // test's log.
            CreateLog(false);

            int nesting = _log.Nesting;

            Enabled = false;
            Cursor = Cursors.WaitCursor;

            if (UserValid(btnSourceSignonTest.Text))
            {
                foreach (DataGridViewRow sourceRow in dgCompanies.Rows)
                {
                    if (sourceRow.IsNewRow) continue;

                    string sEnabled = sourceRow.Cells[colEnabled.Index].FormattedValue.ToString();
                    if (!Convert.ToBoolean(sEnabled)) continue;

                    _log.Append(string.Format(Properties.Resources.MSG_STARTED, string.Format(Properties.Resources.MSG_SIGNING_ON_TO, sourceRow.Cells[colCompanyID.Index].FormattedValue)));

                    try
                    {
                        string sMessage;
                        Database company = SourceCompany(sourceRow);
                        try
                        {
                            sMessage = string.Format(Properties.Resources.MSG_SUCCEEDED, string.Format(Properties.Resources.MSG_SIGNING_ON_TO, company.CompanyID));
                            if (SignOn(company))
                            {
                                company.CompanyName = _accpacLink.Session.CompanyName;
                                // Writes the session's company name back into the grid row, so the
                                // test fills in the Company Name column.
                                sourceRow.Cells[colCompanyName.Index].Value = company.CompanyName;
                                try
                                {
                                    AccpacView view;
                                    switch (company.Application)
                                    {
                                        case "GL":
                                            view = GLOpenRevaluation(company);
                                            view?.Close();
                                            break;

                                        case "AR":
                                            view = AROpenRevaluation(company);
                                            view?.Close();
                                            break;
                                    
                                        case "AP":
                                            view = APOpenRevaluation(company);
                                            view?.Close();
                                            break;

                                        default:
                                            if (string.IsNullOrWhiteSpace(company.Application))
                                            {
                                                throw new Exception(colApplication.HeaderText + " cannot be blank.");
                                            }
                                            throw new Exception("Unhandled " + colApplication.HeaderText + " " + company.ApplicationName);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _log.Nesting++;
                                    _log.Append(ex.Message, EventLogEntryType.Error);
                                    _log.Nesting--;
                                }
                            }
                            // Each row's session is closed before the next row signs on.
                            SignOff();
                        }
                        catch (Exception exSignOn)
                        {
                            _log.Nesting++;
                            _log.Append(exSignOn.Message);
                            _log.Append(exSignOn.Message, EventLogEntryType.Error);
                            _log.Nesting--;
                            sMessage = string.Format(Properties.Resources.MSG_FAILED, string.Format(Properties.Resources.MSG_SIGNING_ON_TO, company.CompanyID));
                        }
                        _log.Append(sMessage);
                    }
                    catch (Exception ex)
                    {
                        _log.Append(ex.Message, EventLogEntryType.Error);
                    }
                    finally
                    {
                        // Restores the nesting saved before the loop after each row, whatever
                        // happened inside it.
                        _log.Nesting = nesting;
                    }
                }
            }
            Enabled = true;
            Cursor = Cursors.Default;

            // The result dialog is based on _log.Errors, which the error-level appends above set.
            if (!_log.Errors)
            {
                Logging.DisplayMessage(string.Format(Properties.Resources.MSG_SUCCEEDED, btnSourceSignonTest.Text));
            }
            else
            {
                Logging.DisplayError(string.Format(Properties.Resources.MSG_FAILED, btnSourceSignonTest.Text) + " " + Properties.Resources.MSG_SEE_LOG_TAB);
            }
        }

        private void btnLogFiles_Click(object sender, EventArgs e)
        {
            string sLogFolder = LogFolder;

            if (Directory.Exists(sLogFolder))
            {
                // Opens the log folder in Explorer, and shows an error if it does not exist.
                Process.Start("explorer.exe", sLogFolder);
            }
            else
            {
                Logging.DisplayError(string.Format(Properties.Resources.ERROR_NO_LOG_FILES, Application.ProductName));
            }
        }

        /// <summary>
        /// Called once per printed page. It draws lines from _readerLog until the page is full or
        /// the text runs out.
        /// </summary>
        private void PrintTextFileHandler(object sender, PrintPageEventArgs ppeArgs)
        {
            Graphics g = ppeArgs.Graphics;
            int count = 0;

            int leftMargin = ppeArgs.MarginBounds.Left;
            int topMargin = ppeArgs.MarginBounds.Top;
            string line = null;

            // Calculate the number of lines per page.
            float linesPerPage = ppeArgs.MarginBounds.Height / txtLog.Font.GetHeight(g);

            // Iterate over the file, printing each line.
            while (count < linesPerPage && ((line = _readerLog.ReadLine()) != null))
            {
                // The line height comes from txtLog's font. For example, a 900-unit margin height
                // with 12.5-unit lines allows 72 lines per page.
                float yPos = topMargin + count * txtLog.Font.GetHeight(g);
                g.DrawString(line, txtLog.Font, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            // If more lines exist, print another page.
            ppeArgs.HasMorePages = line != null;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (txtLog.Text.Length == 0)
            {
                Logging.DisplayError(string.Format(Properties.Resources.ERROR_NOTHING_TO_PRINT, Application.ProductName));
                return;
            }
            // The log text is encoded as ASCII into a memory stream so it can be read line by line
            // across pages.
            _readerLog = new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(txtLog.Text)));
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += PrintTextFileHandler;
            // Prints to the default printer without a print dialog. The reader is closed once
            // Print returns.
            pd.Print();
            _readerLog?.Close();
        }

        /// <summary>
        /// Writes the grid to the log as a fixed-width text table: a heading line, an underscore
        /// line, and one line per row, with columns separated by single spaces. Any failure is
        /// swallowed.
        /// </summary>
        private void LogGrid(DataGridView dg)
        {
            try
            {
                string[] sHeadings = new string[dg.ColumnCount];
                int[] iColWidth = new int[dg.ColumnCount];
                for (int iCol = 0; iCol < dg.ColumnCount; iCol++)
                {
                    // The Tag is used first because SetDataGridViewCheckBoxLocation moves the
                    // Enabled heading into the Tag and blanks HeaderText.
                    if (dg.Columns[iCol].Tag != null)
                    {
                        sHeadings[iCol] = dg.Columns[iCol].Tag.ToString();
                    }
                    else
                    {
                        sHeadings[iCol] = dg.Columns[iCol].HeaderText;
                    }
                }
                for (int iCol = 0; iCol < dg.ColumnCount; iCol++)
                {
                    // Widths start from the heading's length and grow to the longest formatted
                    // value. For example, "Company ID" (10) with values of at most 6 characters
                    // stays 10 wide.
                    iColWidth[iCol] = sHeadings[iCol].Length;
                }
                foreach (DataGridViewRow dgr in dg.Rows)
                {
                    if (dgr.IsNewRow) continue;
                    for (int iCol = 0; iCol < dg.ColumnCount; iCol++)
                    {
                        if (dgr.Cells[iCol] != null && dgr.Cells[iCol].FormattedValue != null && dgr.Cells[iCol].FormattedValue.ToString().Length > iColWidth[iCol])
                        {
                            iColWidth[iCol] = dgr.Cells[iCol].FormattedValue.ToString().Length;
                        }
                    }
                }

                string sHeaders = string.Empty;
                string sHeadersUnderscored = string.Empty;
                for (int iCol = 0; iCol < dg.ColumnCount; iCol++)
                {
                    if (iCol > 0)
                    {
                        sHeaders = sHeaders + " ";
                        sHeadersUnderscored = sHeadersUnderscored + " ";
                    }
                    sHeaders = sHeaders + sHeadings[iCol].PadRight(iColWidth[iCol], ' ');
                    // Each underline is as wide as its column. For example, a column of width 7
                    // gets "_______".
                    sHeadersUnderscored = sHeadersUnderscored + string.Empty.PadRight(iColWidth[iCol], '_');
                }
                _log.Append(sHeaders);
                _log.Append(sHeadersUnderscored);
                foreach (DataGridViewRow dgr in dg.Rows)
                {
                    if (dgr.IsNewRow) continue;
                    string sRow = string.Empty;
                    for (int iCol = 0; iCol < dg.ColumnCount; iCol++)
                    {
                        if (iCol > 0)
                        {
                            sRow = sRow + " ";
                        }
                        if (dgr.Cells[iCol] != null && dgr.Cells[iCol].FormattedValue != null)
                        {
                            sRow = sRow + dgr.Cells[iCol].FormattedValue.ToString().PadRight(iColWidth[iCol], ' ');
                        }
                        else
                        {
                            sRow = sRow + string.Empty.PadRight(iColWidth[iCol], ' ');
                        }
                    }
                    _log.Append(sRow);
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the sign-on group title, the user ID (never the password) and the company table,
        /// then restores the nesting.
        /// </summary>
        private void LogOptions()
        {
            int nesting = _log.Nesting;

            try
            {
                _log.Append(string.Empty);
                _log.Append(groupSageSettings.Text + ":");
                _log.Nesting++;
                _log.Append(lblUserID.Text + ": " + txtUserID.Text);
                _log.Append(string.Empty);
                LogGrid(dgCompanies);
                _log.Append(string.Empty);
            }
            catch { }
            finally
            {
                _log.Nesting = nesting;
            }
        }

        /// <summary>
        /// On the new-entry row only Company ID can be edited until it has a value. For example,
        /// clicking Revaluation Code on a blank new row cancels the edit. Existing rows are not
        /// restricted.
        /// </summary>
        private void dgCompanies_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!dgCompanies.Rows[e.RowIndex].IsNewRow) return;

            if (e.ColumnIndex == colCompanyID.Index)
            {
                return;
            }
            if (dgCompanies.Rows[e.RowIndex].Cells[colCompanyID.Index].FormattedValue == null)
            {
                e.Cancel = true;
            }
            else if (string.IsNullOrEmpty(dgCompanies.Rows[e.RowIndex].Cells[colCompanyID.Index].FormattedValue.ToString()))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A null Enabled cell is shown with a new Database's default Enabled value. The
        /// Application column shows "General Ledger" for null, and any other value is shown after
        /// passing through a Database's ApplicationName property.
        /// </summary>
        private void dgCompanies_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Database company = new Database();
            if (e.ColumnIndex == colEnabled.Index)
            {
                if (e.Value != null) return;
                e.Value = company.Enabled;
                return;
            }

            if (e.ColumnIndex != colApplication.Index) return;

            company.ApplicationName = e.Value == null ? "General Ledger" : e.Value.ToString();
            e.Value = company.ApplicationName;
        }

        /// <summary>
        /// Handling the event, even with an empty handler, stops the grid from showing its default
        /// data-error dialog.
        /// </summary>
        private void dgCompanies_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Stores the enabled count in the Tag and compares it with the real row count, leaving out
        /// the new-entry row. A smaller count unchecks the box, an equal count checks it, and a
        /// larger one leaves it as it is.
        /// </summary>
        private static void SetDataGridCheckBox(DataGridView dg, CheckBox checkBox, int boxesChecked)
        {
            checkBox.Tag = boxesChecked;
            int bcount = dg.RowCount;

            if (bcount > 0 && dg.Rows[bcount - 1].IsNewRow)
            {
                bcount--;
            }
            if (boxesChecked < bcount)
            {
                checkBox.Checked = false;
            }
            else if (boxesChecked == bcount)
            {
                checkBox.Checked = true;
            }
            checkBox.Enabled = dg.RowCount > 0;
        }

        /// <summary>
        /// Runs after a cell value changes. A cell in the Enabled column that is now checked adds
        /// one to the count, up to the row count, and one that is now unchecked takes one away,
        /// down to 0. For example, Tag 2 of 3 rows plus a newly checked row gives 3, and the header
        /// box becomes checked.
        /// </summary>
        private static void RowCheckBoxClick(DataGridView dg, int columnIndex, int rowIndex, CheckBox chk, int enabledIndex)
        {
            if (columnIndex != enabledIndex) return;
            if (dg[columnIndex, rowIndex] == null) return;

            int boxesChecked = Convert.ToInt32(chk.Tag);
            int rowCount = dg.RowCount;
            if (rowCount > 0 && dg.Rows[rowCount - 1].IsNewRow)
            {
                rowCount--;
            }
            if ((bool)dg[columnIndex, rowIndex].Value && boxesChecked < rowCount)
            {
                boxesChecked++;
            }
            else if (boxesChecked > 0)
            {
                boxesChecked--;
            }
            SetDataGridCheckBox(dg, chk, boxesChecked);
        }

        private static void SetDataGridViewCheckBoxLocation(DataGridView dg, int columnIndex, int rowIndex, CheckBox checkBox)
        {
            // Centers the box in the header cell, plus one pixel. For example, a cell 50 wide with
            // a box 15 wide gives X = left + (35/2) + 1 = left + 18.
            Rectangle rect = dg.GetCellDisplayRectangle(columnIndex, rowIndex, true);
            Point pt = new Point
            {
                X = (rect.Location.X + ((rect.Width - checkBox.Width) / 2) + 1),
                Y = (rect.Location.Y + ((rect.Height - checkBox.Height) / 2) + 1)
            };
            checkBox.Location = pt;

            // The first call moves the heading text into the column Tag and blanks the header, so
            // the check box is not drawn over text. LogGrid reads the heading from the Tag.
            if (!string.IsNullOrEmpty(dg.Columns[columnIndex].HeaderText))
            {
                dg.Columns[columnIndex].Tag = dg.Columns[columnIndex].HeaderText;
                dg.Columns[columnIndex].HeaderText = string.Empty;
            }
            checkBox.ForeColor = dg.ColumnHeadersDefaultCellStyle.ForeColor;
            checkBox.BackColor = dg.ColumnHeadersDefaultCellStyle.BackColor;
            checkBox.Enabled = dg.RowCount > 0;
            checkBox.Visible = true;
        }

        /// <summary>
        /// Sets every real row's Enabled cell to the header box's state, committing each with
        /// EndEdit, then sets the Tag to the row count or 0.
        /// </summary>
        private void HeaderCheckBoxClick(DataGridView dg, int columnIndex, CheckBox checkBox, bool bChecked)
        {
            _isHeaderCheckBoxClicked = true;

            int iBoxChecked = 0;
            foreach (DataGridViewRow dgr in dg.Rows)
            {
                if (dgr.IsNewRow) continue;
                dgr.Cells[columnIndex].Value = bChecked;
                dg.EndEdit();
                iBoxChecked++;
            }

            checkBox.Tag = bChecked ? iBoxChecked : 0;
            dg.RefreshEdit();

            _isHeaderCheckBoxClicked = false;
        }

        private void btnExportFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = lblLogFileFolder.Text;
            folderBrowserDialog1.SelectedPath = txtLogFileFolder.Text;
            folderBrowserDialog1.ShowNewFolderButton = true;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtLogFileFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void dgCompanies_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == colEnabled.Index)
            {
                // Header cells have RowIndex -1. The box is placed again on every header repaint,
                // so it follows column resizing and scrolling.
                SetDataGridViewCheckBoxLocation(dgCompanies, e.ColumnIndex, e.RowIndex, chkAllDBs);
            }
        }

        private void dgCompanies_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row changes and bulk changes from the header box are ignored here.
            if (e.RowIndex < 0) return;
            if (_isHeaderCheckBoxClicked) return;
            RowCheckBoxClick(dgCompanies, e.ColumnIndex, e.RowIndex, chkAllDBs, colEnabled.Index);
        }

        private void chkAllDBs_KeyUp(object sender, KeyEventArgs e)
        {
            // By the time KeyUp fires for Space, the check box has already toggled, so Checked
            // holds the new state.
            if (e.KeyCode != Keys.Space) return;
            CheckBox headerBox = (CheckBox)sender;
            HeaderCheckBoxClick(dgCompanies, colEnabled.Index, chkAllDBs, headerBox.Checked);
        }

        private void chkAllDBs_MouseClick(object sender, MouseEventArgs e)
        {
            CheckBox headerBox = (CheckBox)sender;
            HeaderCheckBoxClick(dgCompanies, colEnabled.Index, chkAllDBs, headerBox.Checked);
        }

        private void dgCompanies_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        private void dgCompanies_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgCompanies_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box cell as soon as it is clicked, so CellValueChanged fires at once
            // instead of when the cell loses focus. EndCurrentEdit then pushes the value into the
            // bound Database.
            if (!(dgCompanies.CurrentCell is DataGridViewCheckBoxCell)) return;
            if (!dgCompanies.IsCurrentCellDirty) return;
            dgCompanies.EndEdit();
            BindingContext[dgCompanies.DataSource].EndCurrentEdit();
        }

        /// <summary>
        /// Any failure to read the identity counts as not administrator.
        /// </summary>
        private static bool IsAdministrator
        {
            get
            {
                try
                {
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        WindowsPrincipal principal = new WindowsPrincipal(identity);
                        return (principal.IsInRole(WindowsBuiltInRole.Administrator));
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Registers a Windows scheduled task that runs this program with the settings file.
        /// Administrator rights, an existing settings file and a task name are checked first.
        /// </summary>
        private void CreateTask()
        {
            if (!IsAdministrator)
            {
                Logging.DisplayError("You must have Administrative privileges in order to create Scheduled Task '" + txtTaskName.Text + "'");
                return;
            }
            if (string.IsNullOrEmpty(txtSettingsFile.Text))
            {
                Logging.DisplayError("In order to create a Scheduled Task the '" + lblSettingsFile.Text + "' cannot be blank.");
                return;
            }
            if (!File.Exists(txtSettingsFile.Text))
            {
                Logging.DisplayError("In order to create a Scheduled Task the '" + lblSettingsFile.Text + "' must exist.");
                return;
            }
            if (string.IsNullOrEmpty(txtTaskName.Text))
            {
                Logging.DisplayError("In order to create a Scheduled Task the '" + lblTaskName.Text + "' cannot be blank.");
                return;
            }

            try
            {
                // Only tasks in the root folder are searched. Names are compared
                // case-insensitively, and an existing task is replaced only after the user
                // confirms.
                TaskFolder tf = TaskService.Instance.GetFolder(@"\");
                foreach (Microsoft.Win32.TaskScheduler.Task task in tf.GetTasks())
                {
                    if (!task.Name.Equals(txtTaskName.Text, StringComparison.InvariantCultureIgnoreCase)) continue;

                    DialogResult mr = MessageBox.Show("Scheduled Task '" + txtTaskName.Text + "' already exists. Do you want to replace it?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (mr != DialogResult.Yes) return;

                    try
                    {
                        tf.DeleteTask(txtTaskName.Text, true);
                        break;
                    }
                    catch (Exception)
                    {
                        Logging.DisplayError("Cannot delete Scheduled Task '" + txtTaskName.Text + "' in order to replace it. You may need to run " + Application.ProductName + " as 'Run as administrator in order to create a Scheduled Task.");
                        return;
                    }
                }

                TaskDefinition td = TaskService.Instance.NewTask();

                td.RegistrationInfo.Description = Application.ProductName;
                td.RegistrationInfo.Author = Environment.UserDomainName + @"/" + Environment.UserName;

                td.Settings.Enabled = true;
                td.Settings.Hidden = false;
                // Runs are capped at 23 hours, and a start is ignored while a previous instance is
                // still running.
                td.Settings.ExecutionTimeLimit = new TimeSpan(23, 0, 0);
                td.Settings.MultipleInstances = TaskInstancesPolicy.IgnoreNew;
                td.Settings.DisallowStartIfOnBatteries = true;
                td.Settings.AllowHardTerminate = true;
                td.Settings.StartWhenAvailable = false;
                td.Settings.RunOnlyIfNetworkAvailable = false;
                td.Settings.AllowDemandStart = true;
                td.Settings.RunOnlyIfIdle = false;
                td.Settings.WakeToRun = true;
                td.Settings.Priority = ProcessPriorityClass.High;

                td.Settings.IdleSettings.StopOnIdleEnd = true;
                td.Settings.IdleSettings.RestartOnIdle = false;

                // The trigger covers all seven days every week, starting at 22:00 today, so the
                // task runs every night at 10 PM.
                WeeklyTrigger wClockTrigger = new WeeklyTrigger(DaysOfTheWeek.Sunday, 1)
                {
                    Enabled = true,
                    StartBoundary = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0),
                    WeeksInterval = 1,
                    DaysOfWeek = DaysOfTheWeek.AllDays
                };

                td.Triggers.Add(wClockTrigger);
                // The settings path, in quotes, is the only argument, which matches the
                // constructor's two-argument check for unattended runs.
                td.Actions.Add("\"" + Application.ExecutablePath + "\"", "\"" + txtSettingsFile.Text + "\"", null);
                tf.RegisterTaskDefinition(txtTaskName.Text, td);

                DialogResult startScheduler = MessageBox.Show("Scheduled Task '" + txtTaskName.Text + "' has been created. You must use Task Scheduler to provide credentials and to complete configuration information. Do you want to start the Task Scheduler now?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (startScheduler == DialogResult.Yes)
                {
                    btnStartTaskScheduler_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                // A lost connection to the task service is shown with the exception details. Any
                // other failure suggests running as administrator.
                if (!TaskService.Instance.Connected)
                {
                    Logging.DisplayException("Cannot connect to Scheduled Task Service.", ex);
                }
                else
                {
                    Logging.DisplayError("Cannot create Scheduled Task '" + txtTaskName.Text + "'. You may need to run " + Application.ProductName + " as 'Run as administrator' in order to create a Scheduled Task.");
                }
            }
        }

        private void btnCreateScheduledTask_Click(object sender, EventArgs e)
        {
            CreateTask();
        }

        private void btnStartTaskScheduler_Click(object sender, EventArgs e)
        {
            if (!IsAdministrator)
            {
                Logging.DisplayError("You must have Administrative privileges in order to start the Task Scheduler.");
                return;
            }

            // Starting the console also requires administrator rights, as checked above.
            Process.Start("taskschd.msc", "/s");
        }

        /// <summary>
        /// Null licensee or key values are written as blank lines.
        /// </summary>
        private void LogLicense()
        {
            _log.Append(string.Empty);
            _log.Append(_licenseData.Licensee ?? "");
            _log.Append(_licenseData.FormattedLicenseKey ?? "");
        }

        /// <summary>
        /// Enables the email settings group only while notification is checked. LoadForm calls this
        /// overload directly.
        /// </summary>
        private void chkSendMailTo_CheckedChanged()
        {
            gpbEmail.Enabled = chkSendMailTo.Checked;
        }

        private void chkSendMailTo_CheckedChanged(object sender, EventArgs e)
        {
            chkSendMailTo_CheckedChanged();
        }

        /// <summary>
        /// Any message that mentions "protected memory", in any letter case, is replaced by a
        /// resource text. All other messages pass through unchanged.
        /// </summary>
        public static string MapMessage(string sMessage)
        {
            if (!sMessage.ToLowerInvariant().Contains("protected memory"))
            {
                return sMessage;
            }
            return Properties.Resources.MSG_PROTECT_THE_INNOCENT;
        }

        /// <summary>
        /// In interactive mode the message is shown in a dialog. Otherwise it goes to the Windows
        /// event log as an error.
        /// </summary>
        public static void DisplayError(string error)
        {
            if (Logging.Interactive)
            {
                MessageBox.Show(MapMessage(error), Properties.Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Logging.WriteToEventLog(MapMessage(error), EventLogEntryType.Error);
        }

        /// <summary>
        /// Same as DisplayError, but for an exception, using its Source as the dialog caption.
        /// </summary>
        public static void DisplayException(Exception ex)
        {
            if (Logging.Interactive)
            {
                MessageBox.Show(MapMessage(ex.Message), ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Logging.WriteToEventLog(MapMessage(ex.Message), EventLogEntryType.Error);
        }

        private void checkForProductUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckForUpdates view = new CheckForUpdates(Helper.BuildDate);
            view.ShowDialog();
        }

        /// <summary>
        /// Unlocks the Chilkat bundle with the code from the application settings. On failure it
        /// shows Chilkat's LastErrorText or the exception message and returns false.
        /// </summary>
        private bool UnlockChilkat()
        {
            try
            {
                _chilkatGlobal = new Global();
                if (_chilkatGlobal.UnlockBundle(Properties.Settings.Default.CHILKAT_UNLOCKING_CODE))
                {
                    return true;
                }
                Logging.DisplayError("Cannot unlock ChilkatDotNet.dll for API access. Error=" + _chilkatGlobal.LastErrorText);
                return false;
            }
            catch (Exception ex)
            {
                Logging.DisplayError("Cannot unlock ChilkatDotNet.dll for API access. Error=" + ex.Message);
                return false;
            }
        }
    }
}
