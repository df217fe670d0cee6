namespace ElvoRa.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LAST_XML_FILE
        {
            get { return (string)this["LAST_XML_FILE"]; }
            set { this["LAST_XML_FILE"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Point Location
        {
            get { return (System.Drawing.Point)this["Location"]; }
            set { this["Location"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Size Size
        {
            get { return (System.Drawing.Size)this["Size"]; }
            set { this["Size"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState
        {
            get { return (string)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired
        {
            get { return (bool)this["UpgradeRequired"]; }
            set { this["UpgradeRequired"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ElvoRa Revaluation")]
        public string DEFAULT_TASK_NAME
        {
            get { return (string)this["DEFAULT_TASK_NAME"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ElvoRa.xml")]
        public string DEFAULT_SETTINGS_XML_FILE
        {
            get { return (string)this["DEFAULT_SETTINGS_XML_FILE"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int DEFAULT_DELAY
        {
            get { return (int)this["DEFAULT_DELAY"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DEFAULT_MAXIMUM_DELAY
        {
            get { return (int)this["DEFAULT_MAXIMUM_DELAY"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("emailto@yourcompany.com")]
        public string DEFAULT_MAIL_TO
        {
            get { return (string)this["DEFAULT_MAIL_TO"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("emailfrom@yourcompany.com")]
        public string DEFAULT_MAIL_FROM
        {
            get { return (string)this["DEFAULT_MAIL_FROM"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("smtp.yourcompany.com")]
        public string DEFAULT_SMTP_SERVER
        {
            get { return (string)this["DEFAULT_SMTP_SERVER"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int DEFAULT_SMTP_PORT
        {
            get { return (int)this["DEFAULT_SMTP_PORT"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DEFAULT_SMTP_ENABLE_SSL
        {
            get { return (bool)this["DEFAULT_SMTP_ENABLE_SSL"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DEFAULT_SMTP_ACCOUNT_NAME
        {
            get { return (string)this["DEFAULT_SMTP_ACCOUNT_NAME"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DEFAULT_SMTP_ENCODED_PASSWORD
        {
            get { return (string)this["DEFAULT_SMTP_ENCODED_PASSWORD"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DEFAULT_ONLY_SEND_EMAIL_IF_ERRORS_OR_WARNINGS_DETECTED
        {
            get { return (bool)this["DEFAULT_ONLY_SEND_EMAIL_IF_ERRORS_OR_WARNINGS_DETECTED"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{JOB}")]
        public string MAIL_SUBJECT_JOB
        {
            get { return (string)this["MAIL_SUBJECT_JOB"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{TASK}")]
        public string MAIL_SUBJECT_TASK
        {
            get { return (string)this["MAIL_SUBJECT_TASK"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{DATETIME}")]
        public string MAIL_SUBJECT_DATETIME
        {
            get { return (string)this["MAIL_SUBJECT_DATETIME"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{STATUS}")]
        public string MAIL_SUBJECT_STATUS
        {
            get { return (string)this["MAIL_SUBJECT_STATUS"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{ERRORS}")]
        public string MAIL_SUBJECT_ERRORS
        {
            get { return (string)this["MAIL_SUBJECT_ERRORS"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{WARNINGS}")]
        public string MAIL_SUBJECT_WARNINGS
        {
            get { return (string)this["MAIL_SUBJECT_WARNINGS"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyy-MM-dd HH:mm:ss")]
        public string DATE_FORMAT
        {
            get { return (string)this["DATE_FORMAT"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("License.xml")]
        public string LICENSE_FILE
        {
            get { return (string)this["LICENSE_FILE"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("README.md")]
        public string PathUserGuide
        {
            get { return (string)this["PathUserGuide"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.lansatra.example")]
        public string URLLansaTra
        {
            get { return (string)this["URLLansaTra"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.lansatra.example/elvora/features")]
        public string URLLatestFeatures
        {
            get { return (string)this["URLLatestFeatures"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CHILKAT_UNLOCKING_CODE
        {
            get { return (string)this["CHILKAT_UNLOCKING_CODE"]; }
        }
    }
}
