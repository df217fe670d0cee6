namespace ElvoRa.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager _resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager => _resourceMan ?? (_resourceMan = new global::System.Resources.ResourceManager("ElvoRa.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ERROR_BAD_PASSWORD => ResourceManager.GetString("ERROR_BAD_PASSWORD", Culture);

        internal static string ERROR_CANNOT_BE_BLANK => ResourceManager.GetString("ERROR_CANNOT_BE_BLANK", Culture);

        internal static string ERROR_EMAIL_FAILED => ResourceManager.GetString("ERROR_EMAIL_FAILED", Culture);

        internal static string ERROR_EXCEPTION => ResourceManager.GetString("ERROR_EXCEPTION", Culture);

        internal static string ERROR_LICENSE_EXPIRED => ResourceManager.GetString("ERROR_LICENSE_EXPIRED", Culture);

        internal static string ERROR_LICENSE_INVALID => ResourceManager.GetString("ERROR_LICENSE_INVALID", Culture);

        internal static string ERROR_NOTHING_TO_PRINT => ResourceManager.GetString("ERROR_NOTHING_TO_PRINT", Culture);

        internal static string ERROR_NOT_EXIST => ResourceManager.GetString("ERROR_NOT_EXIST", Culture);

        internal static string ERROR_NO_LOG_FILES => ResourceManager.GetString("ERROR_NO_LOG_FILES", Culture);

        internal static string ERROR_READ_SETTINGS => ResourceManager.GetString("ERROR_READ_SETTINGS", Culture);

        internal static string ERROR_SAVE_LICENSE => ResourceManager.GetString("ERROR_SAVE_LICENSE", Culture);

        internal static string ERROR_SAVE_SETTINGS => ResourceManager.GetString("ERROR_SAVE_SETTINGS", Culture);

        internal static string LOG_BANNER => ResourceManager.GetString("LOG_BANNER", Culture);

        internal static string MAIL_SERVER_LABEL => ResourceManager.GetString("MAIL_SERVER_LABEL", Culture);

        internal static string MSG_CANCELED_BY_USER => ResourceManager.GetString("MSG_CANCELED_BY_USER", Culture);

        internal static string MSG_FAILED => ResourceManager.GetString("MSG_FAILED", Culture);

        internal static string MSG_MAXIMUM_WAIT_TIME => ResourceManager.GetString("MSG_MAXIMUM_WAIT_TIME", Culture);

        internal static string MSG_PROCEED => ResourceManager.GetString("MSG_PROCEED", Culture);

        internal static string MSG_PROTECT_THE_INNOCENT => ResourceManager.GetString("MSG_PROTECT_THE_INNOCENT", Culture);

        internal static string MSG_SAVE_XML => ResourceManager.GetString("MSG_SAVE_XML", Culture);

        internal static string MSG_SEE_LOG_TAB => ResourceManager.GetString("MSG_SEE_LOG_TAB", Culture);

        internal static string MSG_SIGNING_ON_TO => ResourceManager.GetString("MSG_SIGNING_ON_TO", Culture);

        internal static string MSG_STARTED => ResourceManager.GetString("MSG_STARTED", Culture);

        internal static string MSG_SUCCEEDED => ResourceManager.GetString("MSG_SUCCEEDED", Culture);

        internal static string MSG_TITLE_ERROR => ResourceManager.GetString("MSG_TITLE_ERROR", Culture);

        internal static string MSG_TITLE_INFORMATION => ResourceManager.GetString("MSG_TITLE_INFORMATION", Culture);

        internal static string MSG_TOTAL_TIME => ResourceManager.GetString("MSG_TOTAL_TIME", Culture);

        internal static string MSG_WAITING => ResourceManager.GetString("MSG_WAITING", Culture);

        internal static string MSG_WARNINGS => ResourceManager.GetString("MSG_WARNINGS", Culture);

        internal static string STARTED => ResourceManager.GetString("STARTED", Culture);

        internal static string STATUS_FAIL => ResourceManager.GetString("STATUS_FAIL", Culture);

        internal static string STATUS_NOTES => ResourceManager.GetString("STATUS_NOTES", Culture);

        internal static string STATUS_SUCCESS => ResourceManager.GetString("STATUS_SUCCESS", Culture);

        internal static string STATUS_WARNING => ResourceManager.GetString("STATUS_WARNING", Culture);

        internal static string TEST_EMAIL_BODY => ResourceManager.GetString("TEST_EMAIL_BODY", Culture);

        internal static string XML_FILE_FILTER => ResourceManager.GetString("XML_FILE_FILTER", Culture);
    }
}
