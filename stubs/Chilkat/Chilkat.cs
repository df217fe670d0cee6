// Replacement for the Chilkat mail library (namespace Chilkat), which no registry here serves.
// It holds only the members that ElvoRa calls, and MailMan sends through System.Net.Mail.
// Global.UnlockBundle is Chilkat's licence check: it always refuses. Only a test's own call of
// the internal Global.UnlockForTests unlocks it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ElvoRa.Tests")]

namespace Chilkat
{
    public class Global
    {
        internal static bool Unlocked { get; private set; }

        public string LastErrorText { get; private set; } = string.Empty;

        public bool UnlockBundle(string unlockCode)
        {
            LastErrorText = "This replacement of Chilkat holds no licence: UnlockBundle refuses every unlock code.";
            return Unlocked;
        }

        internal static void UnlockForTests()
        {
            Unlocked = true;
        }
    }

    public class Email
    {
        internal readonly List<MailAddress> To = new List<MailAddress>();
        internal readonly List<string> Attachments = new List<string>();

        public string From { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string ToAddresses => string.Join(", ", To.Select(a => a.Address));

        public bool AddTo(string friendlyName, string emailAddress)
        {
            To.Add(new MailAddress(emailAddress, friendlyName));
            return true;
        }

        public string AddFileAttachment(string path)
        {
            Attachments.Add(path);
            return path;
        }
    }

    public class MailMan : IDisposable
    {
        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; } = 25;
        public bool StartTLS { get; set; }
        public bool SmtpSsl { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public bool AutoFix { get; set; } = true;
        public string DebugLogFilePath { get; set; }
        public bool VerboseLogging { get; set; }
        public string SmtpFailReason { get; private set; } = "Success";

        public bool SendEmail(Email email)
        {
            Debug($"Sending '{email.Subject}' from {email.From} to {string.Join(", ", email.To)} through {SmtpHost}:{SmtpPort} (StartTLS={StartTLS}, SSL={SmtpSsl}).");
            SmtpFailReason = Send(email);
            Debug($"SmtpFailReason: {SmtpFailReason}");
            return SmtpFailReason == "Success";
        }

        private string Send(Email email)
        {
            if (!Global.Unlocked) return "NotUnlocked";
            if (string.IsNullOrWhiteSpace(SmtpHost)) return "NoSmtpHostname";
            if (email.To.Count == 0) return "NoRecipients";
            if (string.IsNullOrWhiteSpace(email.From)) return "NoFrom";
            try
            {
                using (MailMessage message = new MailMessage { From = new MailAddress(email.From), Subject = email.Subject, Body = email.Body })
                using (SmtpClient client = new SmtpClient(SmtpHost, SmtpPort) { EnableSsl = StartTLS || SmtpSsl, Timeout = 30000 })
                {
                    email.To.ForEach(message.To.Add);
                    email.Attachments.ForEach(a => message.Attachments.Add(new Attachment(new MemoryStream(File.ReadAllBytes(a)), Path.GetFileName(a))));
                    if (!string.IsNullOrEmpty(SmtpUsername)) client.Credentials = new NetworkCredential(SmtpUsername, SmtpPassword);
                    client.Send(message);
                }
                return "Success";
            }
            catch (SmtpFailedRecipientsException ex)
            {
                Debug(ex.ToString());
                return "NoValidRecipients";
            }
            catch (SmtpException ex)
            {
                Debug(ex.ToString());
                if (ex.InnerException is SocketException || ex.InnerException is WebException) return "ConnectFailed";
                if (ex.InnerException is IOException) return StartTLS || SmtpSsl ? "StartTlsFailed" : "ConnectionLost";
                switch ((int)ex.StatusCode)
                {
                    case 530:
                    case 534:
                    case 535: return "AuthFailure";
                    case 554: return "DataFailure";
                    default: return "Failed";
                }
            }
            catch (Exception ex)
            {
                Debug(ex.ToString());
                return "Failed";
            }
        }

        private void Debug(string line)
        {
            if (!string.IsNullOrEmpty(DebugLogFilePath)) File.AppendAllText(DebugLogFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {line}{Environment.NewLine}");
        }

        public void Dispose()
        {
        }
    }
}
