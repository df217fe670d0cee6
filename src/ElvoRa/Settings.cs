/*
 * Holds the job configuration that XmlSerializer reads and writes under a SETTINGS root, together
 * with its parts and helpers. Settings owns an AccpacSettings object, a list of Database entries
 * and an EmailSettings object. Every XML-mapped setter in Settings, Database and EmailSettings
 * compares the new value with the old one and raises a sticky Changed flag. Settings.Changed also
 * reports EmailSettings.Changed, and clears it when reset to false. Passwords are stored as bytes
 * from TripleDES.Encrypt and read back through ClearPassword, which decrypts on each read.
 * EmailSettings.Send uses the SMTP fields to mail a run's log or a test message through Chilkat's
 * MailMan and reports failures to the supplied log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Chilkat;
using LansaTra.Helpers;

using Logging = ElvoRa.Logging;

namespace ElvoRa
{
    /// <summary>
    /// Root configuration object for XmlSerializer, which needs the public parameterless
    /// constructor and public setters. Each XML-mapped setter passes its comparison result to
    /// SetChanged, so Changed becomes true once any value differs and stays true until a caller
    /// assigns false.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
	[XmlRoot(ElementName="SETTINGS")]
	public class Settings
	{
		#region Fields
		private string					_jobName;
		private string					_logFileFolder;
		private Logging.LogLevel		_loglevel;
		private AccpacSettings			_accpac;
	    /// <summary>
	    /// The Databases setter compares this list as a set by CompanyID and Enabled. Edits made
	    /// inside the contained Database objects never reach this class's flag.
	    /// </summary>
	    private List<Database>          _databases;
        private int                     _maximumErrors;
	    private EmailSettings		    _email;
		private int						_delay;
		private int						_maximumDelay;
		private bool					_checkInactiveRecords;
		private bool					_checkMissingRequiredOptionalFields;
		private bool					_checkCompletedTransactions;
		/// <summary>
		/// This is only this object's own flag. The Changed property also folds in Email.Changed,
		/// so read the property rather than this field.
		/// </summary>
		private bool					_changed;
		#endregion

		#region Constructors
		public Settings()
		{
			// Accpac is null at this point, so its setter raises Changed here. The same happens
			// for the other reference-typed assignments below.
			this.Accpac				= new AccpacSettings();
			this.JobName			= Properties.Settings.Default.DEFAULT_TASK_NAME;
			// The default log folder is the user's Personal folder plus the product name with
			// forward and back slashes removed. A name such as A/B therefore yields the single
			// folder AB rather than nested folders.
			this.LogFileFolder		= Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), System.Windows.Forms.Application.ProductName.Replace("/", "").Replace("\\", ""));
			this.Databases          = new List<Database>();
            this.Email              = new EmailSettings();
			this.Delay				= Properties.Settings.Default.DEFAULT_DELAY;
			this.MaximumDelay		= Properties.Settings.Default.DEFAULT_MAXIMUM_DELAY;
			// Every assignment above runs through a setter that raises Changed, so this reset must
			// stay last. Assigning false also clears the new Email object's flag.
			this.Changed			= false;
		}
		#endregion

		#region Xml Serialization
		[XmlElement("JOBNAME")]
		public string JobName
		{
			get { return this._jobName; }
			set
			{
				// A null old value counts as a change even when the new value is also null.
				// Otherwise, string inequality by value decides.
				if (this._jobName != null)
					this.SetChanged(this._jobName != value);
				else
					this.SetChanged(true);

				this._jobName = value;
			}// set
		}// JobName

		[XmlElement("LOGFILEFOLDER")]
		public string LogFileFolder
		{
			get { return this._logFileFolder; }
			set
			{
				// Equals is called on the old string, so a null new value against a non-null old
				// one compares unequal and raises Changed.
				if (_logFileFolder != null)
					this.SetChanged(!_logFileFolder.Equals(value));
				else
					this.SetChanged(true);

				this._logFileFolder = value;
			}// set
		}// LogFileFolder

		/// <summary>
		/// The constructor does not set Loglevel, so it starts at the enum's zero value until
		/// assigned or read from XML.
		/// </summary>
		[XmlElement("LOGLEVEL")]
		public Logging.LogLevel Loglevel
		{
			get { return _loglevel; }
			set
			{
				this.SetChanged(this._loglevel != value);

				this._loglevel = value;
			}
		}// set

		[XmlElement("ACCPAC")]
		public AccpacSettings Accpac
		{
			get { return this._accpac; }
			set
			{
				// Only references are compared. Assigning a different AccpacSettings object with
				// identical contents still raises Changed, while editing fields of the current
				// object does not.
				if (this._accpac != null)
					this.SetChanged(this._accpac != value);
				else
					this.SetChanged(true);

				this._accpac = value;
			}// set
		}// Accpac

		[XmlElement("DATABASES")]
		public List<Database> Databases
		{
			get { return this._databases; }
			set {
			    // Null on exactly one side is a change, and two nulls are not. With two lists,
			    // Except with the Database comparer takes the set difference in each direction,
			    // and any leftover means a change. Example: old holds company X enabled and new
			    // holds X disabled, so new minus old keeps X and Changed is raised. Reordering,
			    // duplicates, or differing CompanyName or RevaluationCode leave it unraised.
			    if ((this._databases == null && value != null) || (this._databases != null && value == null))
			        this.SetChanged(true);			        
                else if (this._databases != null && value != null)
			        this.SetChanged(value.Except(this._databases, new Database()).Any() || this._databases.Except(value, new Database()).Any());

                this._databases = value;
			}// set
		}// Databases

	    /// <summary>
	    /// The constructor does not set this value, so it is 0 until assigned or read from XML.
	    /// </summary>
	    [XmlElement("MAXIMUMERRORS")]
	    public int MaximumErrors
	    {
	        get { return this._maximumErrors; }
	        set
	        {
	            this.SetChanged(this._maximumErrors != value);

	            this._maximumErrors = value;
	        }// set
	    }// MaximumErrors

		[XmlElement("EMAIL")]
		public EmailSettings Email
		{
			get { return this._email; }
			set
			{
			    // References are compared, as with Accpac. The Changed getter separately reports
			    // edits made inside the current EmailSettings.
			    if (this._email != null)
			        this.SetChanged(this._email != value);
			    else
			        this.SetChanged(true);

				this._email = value;
			}// set
		}// Email
		
        [XmlElement("DELAY")]
		public int Delay
		{
			get { return this._delay; }
			set
			{
				this.SetChanged(this._delay != value);

				this._delay = value;
			}
		}// set

		[XmlElement("MAXIMUMDELAY")]
		public int MaximumDelay
		{
			get { return this._maximumDelay; }
			set
			{
				this.SetChanged(this._maximumDelay != value);

				this._maximumDelay = value;
			}
		}// set

		[XmlElement("CHECKINACTIVERECORDS")]
		public bool CheckInactiveRecords
		{
			get { return this._checkInactiveRecords; }
			set
			{
				this.SetChanged(value != this._checkInactiveRecords);

				this._checkInactiveRecords = value;
			}
		}// CheckInactiveRecords

		[XmlElement("CHECKMISSINGREQUIREDOPTIONALFIELDS")]
		public bool CheckMissingRequiredOptionalFields
		{
			get { return this._checkMissingRequiredOptionalFields; }
			set
			{
				this.SetChanged(value != this._checkMissingRequiredOptionalFields);

				this._checkMissingRequiredOptionalFields = value;
			}
		}// bCheckMissingRequiredOptionalFields
		
        [XmlElement("CHECKCOMPLETEDTRANSACTIONS")]
		public bool CheckCompletedTransactions
		{
			get { return this._checkCompletedTransactions; }
			set
			{
				this.SetChanged(value != this._checkCompletedTransactions);

				this._checkCompletedTransactions = value;
			}
		}// CheckCompletedTransactions

		#endregion

		#region Public Properties

		/// <summary>
		/// Resolves a Logs folder under the shared application data path, built from the company
		/// and product names, and creates the folder on first use. Any exception, from building the
		/// path or creating the directory, yields an empty string. EmailLogFile then combines to
		/// the relative name EMAIL.log.
		/// </summary>
		public static string ApplicationLogFolder
		{
			get
			{
				try
				{
					CommonApplicationData commonApplicationdata = new CommonApplicationData(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);

					string sLogPath = Path.Combine(commonApplicationdata.ApplicationFolderPath, "Logs");

					if (!Directory.Exists(sLogPath))
						Directory.CreateDirectory(sLogPath);

					return sLogPath;
				}
				catch (Exception)
				{
				    return string.Empty;
				}
			}
		}// Settings.ApplicationLogFolder

		[XmlIgnore]
		public bool Changed
		{
			// Returns true if this object's own flag is set or the current Email reports a change.
			// Accpac and the Database items are not consulted.
			get
			{
				if (this._changed) return true;
				if (this.Email != null && this.Email.Changed) return true;

				return false;
			}
			set
			{
				// Only a false assignment cascades to Email. This lets SetChanged(true) mark this
				// object without touching Email's flag.
				if (!value && this.Email != null)
					this.Email.Changed = false;

				this._changed = value;
			}
		}// Changed

		#endregion

		#region Local Methods

		/// <summary>
		/// This method only ever raises the flag: a false argument leaves an earlier change
		/// recorded. The flag is cleared only through the Changed setter.
		/// </summary>
		private void SetChanged(bool bChanged)
		{
			if (!bChanged)
				return;

			this.Changed = true;
		}// SetChanged

		#endregion

	}// class Settings

	#region Database class

    
    /// <summary>
    /// One source entry, holding a company ID, a two-letter application code and an optional
    /// revaluation code. The class also acts as its own IEqualityComparer, which Settings.Databases
    /// passes to Except. The comparer instance's own fields play no part in a comparison.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [XmlRoot(ElementName = "SOURCE")]
    public class Database : IEqualityComparer<Database>
	{
		// Our pre-agreed upon constants
		public const string GENERAL_LEDGER		    = "GL";
		public const string ACCOUNTS_PAYABLE	    = "AP";
		public const string ACCOUNTS_RECEIVABLE	    = "AR";
		public const string GENERAL_LEDGER_NAME     = "General Ledger";
		public const string ACCOUNTS_PAYABLE_NAME	= "Accounts Payable";
		public const string ACCOUNTS_RECEIVABLE_NAME = "Accounts Receivable";
        /// <summary>
        /// Display names in the order general ledger, receivables, payables, which differs from the
        /// order of the code constants above.
        /// </summary>
        public static object[] Applications = { GENERAL_LEDGER_NAME, ACCOUNTS_RECEIVABLE_NAME, ACCOUNTS_PAYABLE_NAME };		

		#region Private Fields

		private string _companyID;
        private string _application;
        private string _companyName;
	    /// <summary>
	    /// The constructor leaves this field null, so the first assignment to RevaluationCode
	    /// raises Changed.
	    /// </summary>
	    private string _revaluationCode;
	    private bool _enabled;

		#endregion

		#region Constructors

		/// <summary>
		/// Each assignment raises Changed through its setter, so the closing reset must remain
		/// last. Application defaults to the GL code.
		/// </summary>
		public Database()
		{
            this.CompanyID  = string.Empty;
            this.CompanyName = string.Empty;
			this.Application = GENERAL_LEDGER;
			this.Enabled = true;
			this.Changed = false;
		}// Database

		#endregion

		#region Xml Serialization

		[XmlElement("COMPANYID")]
        public string CompanyID
        {
            get { return this._companyID; }
            set
            {
                // A null old value counts as a change whatever the new value is. Otherwise, the
                // strings are compared by value.
                if(this._companyID != null)
                    SetChanged(this._companyID != value);
                else
                    SetChanged(true);

                this._companyID = value;
            }// set
        }

        [XmlElement("APPLICATION")]
        public string Application
        {
            get { return this._application; }
            set
            {
                if (this._application != null)
                    SetChanged(this._application != value);
                else
                    SetChanged(true);

                this._application = value;
            }// set
        }

        [XmlElement("COMPANYNAME")]
        public string CompanyName
        {
            get { return this._companyName; }
            set
            {
                if (this._companyName != null)
                    SetChanged(this._companyName != value);
                else
                    SetChanged(true);

                this._companyName = value;
            }// set
        }

        [XmlElement("REVALUATIONCODE")]
        public string RevaluationCode
        {
            get { return this._revaluationCode; }
            set
            {
                if (this._revaluationCode != null)
                    SetChanged(this._revaluationCode != value);
                else
                    SetChanged(true);

                this._revaluationCode = value;
            }// set
        }

        [XmlElement("ENABLED")]
        public bool Enabled
        {
            get { return this._enabled; }
            set
            {
                SetChanged(this._enabled != value);

                this._enabled = value;
            }// set
        }

		#endregion

		#region Public Properties

		//Property to make working with the Database class easier.
		[XmlIgnore]
		public string ApplicationName
		{
			get
			{
				// Blank or whitespace codes, and any code other than AP or AR, map to the general
				// ledger name.
				if (string.IsNullOrWhiteSpace(Application))
					return GENERAL_LEDGER_NAME;

				switch (Application)
				{
					case ACCOUNTS_PAYABLE : return ACCOUNTS_PAYABLE_NAME;
					case ACCOUNTS_RECEIVABLE : return ACCOUNTS_RECEIVABLE_NAME;
					default : return GENERAL_LEDGER_NAME;
				}
			}// get
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					Application = GENERAL_LEDGER;
					return;
				}

				// Spaces are removed from the input and from the constant names, which are then
				// compared ordinally, ignoring case. So accountspayable, Accounts Payable and
				// ACCOUNTS  PAYABLE all select AP, and anything unmatched falls through to GL.
				var tmp = value.Replace(" ", string.Empty);
				if (string.Compare(tmp, ACCOUNTS_PAYABLE_NAME.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase) == 0)
				{
					Application = ACCOUNTS_PAYABLE;
					return;
				}

				if (string.Compare(tmp, ACCOUNTS_RECEIVABLE_NAME.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase) == 0)
				{
					Application = ACCOUNTS_RECEIVABLE;
					return;
				}

				Application = GENERAL_LEDGER;
			}// set
		}// Database.ApplicationName

		/// <summary>
		/// A plain auto-property raised by SetChanged. Settings.Changed does not read it.
		/// </summary>
		[XmlIgnore]
		public bool Changed { get; set; }

		#endregion

		#region Local Methods

		/// <summary>
		/// The flag is sticky: a false comparison never clears an earlier change.
		/// </summary>
		private void SetChanged(bool bChanged)
		{
			if (!bChanged)
				return;

			this.Changed = true;
		}// SetChanged

        #endregion

        #region IEqualityComparer Implementation

        /// <summary>
        /// Identity is CompanyID (ordinal string equality) plus Enabled. Application, CompanyName
        /// and RevaluationCode are ignored, so two entries for the same company and Enabled value
        /// under different applications compare equal.
        /// </summary>
        public bool Equals(Database x, Database y)
        {
            if (ReferenceEquals(x, y)) return true;

            if (x == null || y == null) return false;

            return (x.CompanyID == y.CompanyID && x.Enabled == y.Enabled);
        }// Equals

        /// <summary>
        /// Hashes CompanyID only, which agrees with Equals because equal items share a CompanyID. A
        /// null CompanyID hashes to 0, and a null obj throws.
        /// </summary>
        public int GetHashCode(Database obj)
        {
            return obj.CompanyID != null ? obj.CompanyID.GetHashCode() : 0;
        }// GetHashCode

        #endregion
    }// Database class

	#endregion

	#region TripleDES encryption class

	/// <summary>
	/// Converts the stored passwords between plain text and bytes. Both directions use the same
	/// fixed key and IV with the provider's default mode and padding.
	/// </summary>
	public static class TripleDES
	{
		// Placeholder key material; replace with the deployment's own values.
		private static readonly byte[] Key = new byte[24] { 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19, 0x1A, 0x1B, 0x1C, 0x1D, 0x1E, 0x1F, 0x20, 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27 };
		/// <summary>
		/// The IV is 8 bytes, the TripleDES block size. The key above is 24 bytes, which selects
		/// three-key TripleDES.
		/// </summary>
		private static readonly byte[] Iv = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

		/// <summary>
		/// Encodes the text as UTF-8, writes it through an encrypting CryptoStream into memory, and
		/// lets FlushFinalBlock add the padding before the bytes are copied out. With the default
		/// PKCS7 padding the result rounds up to the next multiple of 8: 5 input bytes give 8, and
		/// exactly 8 give 16. A null argument throws, so the ClearPassword setters cannot take
		/// null.
		/// </summary>
		public static byte[] Encrypt(string plainText)
		{
			var toEncryptedArray = new UTF8Encoding().GetBytes(plainText);
			TripleDESCryptoServiceProvider objTdsCryptoServiceProvider = new TripleDESCryptoServiceProvider();
			var objCryptoTransform = objTdsCryptoServiceProvider.CreateEncryptor(TripleDES.Key, TripleDES.Iv);

			var memStream = new System.IO.MemoryStream();
			var objCryptoStream = new System.Security.Cryptography.CryptoStream(memStream, objCryptoTransform, System.Security.Cryptography.CryptoStreamMode.Write);

			objCryptoStream.Write(toEncryptedArray, 0, toEncryptedArray.Length);
			objCryptoStream.FlushFinalBlock();

			// Writing left the memory stream positioned at its end, so it is rewound before the
			// bytes are read.
			memStream.Position = 0;
			var buffer = new byte[memStream.Length];
			memStream.Read(buffer, 0, (int)memStream.Length);
			objCryptoStream.Close();
			
			return buffer;
		}

		/// <summary>
		/// Mirrors Encrypt with a decrypting transform. Any failure is swallowed and returns an
		/// empty string: input that is not a whole number of blocks, bad padding, or a null array.
		/// A failed decrypt therefore looks the same as an empty password.
		/// </summary>
		public static string Decrypt(byte[] inputInBytes)
		{
			try
			{
				TripleDESCryptoServiceProvider objTdsCryptoServiceProvider = new TripleDESCryptoServiceProvider();

				#pragma warning disable 168
				var objCryptoTransform = objTdsCryptoServiceProvider.CreateDecryptor(TripleDES.Key, TripleDES.Iv);

				var memStream = new System.IO.MemoryStream();
				var objCryptoStream = new System.Security.Cryptography.CryptoStream(memStream, objCryptoTransform, System.Security.Cryptography.CryptoStreamMode.Write);
                #pragma warning restore 168

				objCryptoStream.Write(inputInBytes, 0, inputInBytes.Length);
				objCryptoStream.FlushFinalBlock();

				memStream.Position = 0;
				var buffer = new byte[memStream.Length];
				memStream.Read(buffer, 0, (int)memStream.Length);
				objCryptoStream.Close();
				
				return new UTF8Encoding().GetString(buffer);
			}
				// ReSharper disable once EmptyGeneralCatchClause
			catch { return string.Empty; }
		}

		/// <summary>
		/// Turns whitespace-separated decimal numbers into bytes. Split() with no separators splits
		/// on whitespace, and empty tokens from repeated spaces are skipped. Each token is parsed
		/// as Int64, then narrowed with Convert.ToByte. Example: "12  200 7" gives {12, 200, 7}. A
		/// non-numeric token throws FormatException, a value below 0 or above 255 throws
		/// OverflowException, and a null string throws.
		/// </summary>
		public static byte[] StrToPassword(string str)
		{
            var arrValue = str.Split();

			var lstBytes = new List<byte>();
			foreach (var strValue in arrValue)
			{
				if (!string.IsNullOrEmpty(strValue))
					lstBytes.Add(Convert.ToByte(Convert.ToInt64(strValue)));
			}

			return lstBytes.ToArray();
		}// TripleDES.StrToPassword
	}// class TripleDES

	#endregion

	#region Email class

    /// <summary>
    /// Holds the SMTP notification settings and the sending logic. Its XML-mapped fields track
    /// changes the same way Settings does. Body and Attachments are per-send data, excluded from
    /// XML and from change tracking.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [XmlRoot(ElementName = "EMAIL")]
    public class EmailSettings
	{
		private bool _notification;
		private string _serverName;
		private int _serverPort;
		private bool _enableSsl;
		private bool _onlySendEmailIfErrorsDetected;
		private string _account;
        /// <summary>
        /// Holds encrypted bytes from TripleDES.Encrypt. ClearPassword is the plain-text view.
        /// </summary>
        private byte[] _password;
		private string _to;
		private string _from;
		private string _subject;

        public EmailSettings()
		{
			this.InitializeClass();
		}// Constructor

		/// <summary>
		/// Loads defaults from application settings. StrToPassword turns the stored default
		/// password text into the byte form Password expects, so that text is read as encrypted
		/// bytes written as numbers. The method ends by clearing Changed, which every assignment
		/// above raised.
		/// </summary>
		private void InitializeClass()
		{
			this.Notification						= false;
			this.To									= Properties.Settings.Default.DEFAULT_MAIL_TO;
			this.From								= Properties.Settings.Default.DEFAULT_MAIL_FROM;
			this.ServerName							= Properties.Settings.Default.DEFAULT_SMTP_SERVER;
			this.ServerPort							= Properties.Settings.Default.DEFAULT_SMTP_PORT;
			// Starts from the composed DefaultMailSubject. Send uses its emailSubject argument
			// rather than this property.
			this.Subject							= this.DefaultMailSubject;
			this.Body								= string.Empty;
			this.EnableSsl							= Properties.Settings.Default.DEFAULT_SMTP_ENABLE_SSL;
			this.Account							= Properties.Settings.Default.DEFAULT_SMTP_ACCOUNT_NAME;
			this.Password							= TripleDES.StrToPassword(Properties.Settings.Default.DEFAULT_SMTP_ENCODED_PASSWORD);
			this.OnlySendEmailIfErrorsDetected	    = Properties.Settings.Default.DEFAULT_ONLY_SEND_EMAIL_IF_ERRORS_OR_WARNINGS_DETECTED;
			this.Attachments						= new List<string>();
			this.Changed							= false;
		}// InitializeClass

		#region Xml Serialization

		[XmlElement("NOTIFICATION")]
        public bool Notification
		{
			get { return this._notification; }
			set
			{
				this.SetChanged(this._notification != value);

				this._notification = value;
			}
		}// Notification

        [XmlElement("SERVERNAME")]
        public string ServerName
		{
			get { return this._serverName; }
			set
			{
				if (this._serverName != null)
					this.SetChanged(this._serverName != value);
				else
					this.SetChanged(true);

				this._serverName = value;
			}
		}// ServerName

        [XmlElement("SERVERPORT")]
        public int ServerPort
		{
			get { return this._serverPort; }
			set
			{
				this.SetChanged(this._serverPort != value);

				this._serverPort = value;
			}
		}// ServerPort

        [XmlElement("ENABLESSL")]
        public bool EnableSsl
		{
			get { return this._enableSsl; }
			set
			{
				this.SetChanged(this._enableSsl != value);

				this._enableSsl = value;
			}
		}// EnableSsl

        [XmlElement("ONLYSENDEMAILIFERRORSDETECTED")]
        public bool OnlySendEmailIfErrorsDetected
		{
			get { return this._onlySendEmailIfErrorsDetected; }
			set
			{
				this.SetChanged(this._onlySendEmailIfErrorsDetected != value);

				this._onlySendEmailIfErrorsDetected = value;
			}
		}// OnlySendEmailIfErrorsDetected

        [XmlElement("ACCOUNT")]
        public string Account
		{
			get { return this._account; }
			set
			{
				if (this._account != null)
					this.SetChanged(this._account != value);
				else
					this.SetChanged(true);

				this._account = value;
			}
		}// Account

        [XmlElement("PASSWORD")]
        public byte[] Password
		{
            get { return this._password; }
			set
			{
			    // Compares decrypted plain text rather than raw bytes, and a null on either side
			    // counts as a change. Two values that both fail to decrypt each read as empty and
			    // compare equal.
			    if (this._password != null && value != null)
					this.SetChanged(!TripleDES.Decrypt(this._password).Equals(TripleDES.Decrypt(value)));
				else
					this.SetChanged(true);

				this._password = value;
			}// set
		}// Password

        [XmlElement("TO")]
        public string To
		{
			get { return this._to; }
			set
			{
				if (this._to != null)
					this.SetChanged(this._to != value);
				else
					this.SetChanged(true);

				this._to = value;
			}
		}// To

        [XmlElement("FROM")]
        public string From
		{
			get { return this._from; }
			set
			{
				if (this._from != null)
					this.SetChanged(this._from != value);
				else
					this.SetChanged(true);

				this._from = value;
			}
		}// From

        /// <summary>
        /// Reading decrypts each time and returns an empty string for null or undecryptable bytes.
        /// Writing encrypts and goes through Password, so change tracking applies.
        /// </summary>
        [XmlIgnore]
		public string ClearPassword
		{
			get
			{
				return (this._password == null ? string.Empty : TripleDES.Decrypt(this._password));
			}// get
			set { this.Password = TripleDES.Encrypt(value); }
		}// ClearPassword

        [XmlElement("SUBJECT")]
        public string Subject
		{
			get { return this._subject; }
			set
			{
				if (this._subject != null)
					this.SetChanged(this._subject != value);
				else
					this.SetChanged(true);

				this._subject = value;
			}
		}// Subject

		#endregion

		#region Public Properties
        
        /// <summary>
        /// InitializeClass sets this to empty, but Send builds its own body from the log or the
        /// test text and does not read it.
        /// </summary>
        [XmlIgnore]
		public string Body { get; set; }
        [XmlIgnore]
		public List<string> Attachments { get; set; }

        [XmlIgnore]
		public bool Changed { get; set; }

        /// <summary>
        /// Lives in ApplicationLogFolder. If that folder cannot be resolved, the result is the
        /// relative name EMAIL.log.
        /// </summary>
        public static string EmailLogFile
		{
			get { return Path.Combine(Settings.ApplicationLogFolder, @"EMAIL.log"); }
		}// EmailLogFile

		#endregion

		#region Public Methods

		/// <summary>
		/// Sends one message and reports whether it went out. In test mode it enables verbose
		/// logging, sends a fixed test body without attachments, and on failure retries once with
		/// TLS and SSL off; bSucceededInsecure tells the caller that this retry worked. Otherwise
		/// the body is the log's contents, with Attachments added. Failures, including exceptions,
		/// return false and are reported through the log.
		/// </summary>
		public bool Send(AccpacLink accpacLink, Logging log, bool bTestEmail, out bool bSucceededInsecure, string emailSubject)
		{
			// log.Nesting is raised for the duration of the send and restored in finally on every
			// exit path, including early returns and exceptions.
			var nOldNesting = log.Nesting;
			bSucceededInsecure = false;

			try
			{
				log.Nesting++;

				using(var mailMan = new MailMan())
				{
					// The old debug log is deleted first so the verbose log covers only this test.
					// A failed delete is ignored.
					if (bTestEmail)
					{
						// if file exists delete it
						if (File.Exists(EmailLogFile))
							try
							{
								File.Delete(EmailLogFile);
							}
							catch
							{
								//nothing we can do about it because it's a TEST
							}

						mailMan.DebugLogFilePath = Path.Combine(Path.GetTempPath(), EmailLogFile);
						mailMan.VerboseLogging   = true;
					}

					mailMan.SmtpHost           = this.ServerName;
					mailMan.SmtpPort           = this.ServerPort;
					// EnableSsl maps to StartTLS only. SmtpSsl is not set here.
					mailMan.StartTLS               = this.EnableSsl;
					mailMan.SmtpUsername       = this.Account;
					// Decrypts the stored password. A value that fails to decrypt becomes an empty
					// SMTP password.
					mailMan.SmtpPassword       = this.ClearPassword;

					var email = new Chilkat.Email() {From = this.From};
				    // ReSharper disable once UseIndexedProperty
				    foreach (var strTo in this.To.Replace(',', ';').Split(new char[]{';'}))
                    {
                        if (strTo.Trim() != string.Empty)
				            email.AddTo(strTo.Trim(), strTo.Trim());
				    }
					email.Subject      = emailSubject ?? string.Empty;
					// Real sends mail the accumulated log text. Tests use the resource template
					// with the product name inserted.
					email.Body         = (!bTestEmail ? log.LogFileContents : string.Format(Properties.Resources.TEST_EMAIL_BODY, System.Windows.Forms.Application.ProductName));

					if (!bTestEmail && this.Attachments != null)
						this.Attachments.ForEach(a => email.AddFileAttachment(a));

					var bEmailSent = mailMan.SendEmail(email);
					if (bEmailSent)
					{
						// On success, when accpacLink is given, it is passed to CSEMLAUD.Log with
						// the mailer and the message before returning true.
						if (accpacLink != null)
						    CSEMLAUD.Log(accpacLink, mailMan, email);

						return true;
					}

					// only salvage insecure connections if testing the email - otherwise its a bit too risky
					if (bTestEmail)
					{
						// The insecure retry runs only in test mode, and only if StartTLS or
						// SmtpSsl was on. AutoFix is disabled along with both options, so the
						// second attempt is made without them.
						if (mailMan.StartTLS || mailMan.SmtpSsl)
						{
							mailMan.AutoFix = false;
							mailMan.StartTLS = false;
							mailMan.SmtpSsl = false;
							bEmailSent = mailMan.SendEmail(email);

							if (bEmailSent)
							{
								bSucceededInsecure = true;
								if (accpacLink != null)
								    CSEMLAUD.Log(accpacLink, mailMan, email);

							    return true;
							}
						}
					}
                    
                    // we failed and we didn't make it thru!
                    if (accpacLink != null)
                        CSEMLAUD.Log(accpacLink, mailMan, email);

					// The message names the To list and the SmtpFailReason keyword. The keyword's
					// description is appended when SmtpFailReasonDictionary holds it, matched
					// ignoring case.
					var strError = string.Format(Properties.Resources.ERROR_EMAIL_FAILED, this.To);
					if (SmtpFailReasonDictionary.ContainsKey(mailMan.SmtpFailReason))
					    // ReSharper disable once UseStringInterpolation
					    strError += " Error=" + mailMan.SmtpFailReason + ". " + SmtpFailReasonDictionary[mailMan.SmtpFailReason];
					else
					    // ReSharper disable once UseStringInterpolation
					    strError += " Error=" + mailMan.SmtpFailReason + ".";

				    // Outside tests, the warning goes to Logging.WriteToEventLog when
				    // Logging.Interactive is false and is always appended to the run log. Tests
				    // only pass it to log.Screen.
				    if (!bTestEmail)
				    {
					    if (!Logging.Interactive)
						    Logging.WriteToEventLog(strError, EventLogEntryType.Warning);

					    log.Append(strError, EventLogEntryType.Warning);
				    }
				    else
					    log.Screen(strError);

					return false;
				} // using
			} // try
			catch (Exception ex)
			{
				// Exceptions from any step above end here, including a null To. The run log
				// receives only ex.Message, while the event log and the screen receive the full
				// text with the recipient list.
				var strError = string.Format(Properties.Resources.ERROR_EMAIL_FAILED, this.To) + " Error=" + ex.Message;

				if (!bTestEmail)
				{
					if (!Logging.Interactive)
						Logging.WriteToEventLog(strError, EventLogEntryType.Warning);

					log.Append(ex.Message, EventLogEntryType.Warning);
				}
				else
					log.Screen(strError);
				
				return false;
			}// catch
			finally
			{
				log.Nesting = nOldNesting;
			}
		}// Send

		#endregion

		#region Local Methods

		/// <summary>
		/// Joins five application-setting values with spaces and the literal Errors= and Warnings=
		/// labels. It only supplies the initial Subject value.
		/// </summary>
		private string DefaultMailSubject
		{
			get
			{
				return Properties.Settings.Default.MAIL_SUBJECT_TASK + " " + Properties.Settings.Default.MAIL_SUBJECT_DATETIME + " " +
				       Properties.Settings.Default.MAIL_SUBJECT_STATUS + " Errors=" + Properties.Settings.Default.MAIL_SUBJECT_ERRORS + ", Warnings=" + Properties.Settings.Default.MAIL_SUBJECT_WARNINGS;
			}// get
		}// DefaultMailSubject

		/// <summary>
		/// Works like the other SetChanged helpers: a false argument never clears the flag.
		/// </summary>
		private void SetChanged(bool bChanged)
		{
			if (!bChanged)
				return;

			this.Changed = true;
		}// SetChanged
        
		/// <summary>
		/// Maps Chilkat SmtpFailReason keywords to readable text for failure messages. The comparer
		/// makes lookups ignore case, and Send falls back to the bare keyword when a keyword is
		/// missing.
		/// </summary>
		private static readonly Dictionary<string, string> SmtpFailReasonDictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
  		{
  			// Success: The method call was successful.
  			{"Success", "The method call was successful."},
			// Failed: A general failure not covered by any of the other possible keywords.
  			{"Failed", "A general failure not covered by any of the other possible keywords."},
			// NoValidRecipients: The SMTP server rejected all recipients.
  			{"NoValidRecipients", "The SMTP server rejected all recipients."},
			// NoRecipients: The app failed to provide any recipients (TO, CC, or BCC).
  			{"NoRecipients", "The app failed to provide any recipients (TO, CC, or BCC)."},
			// SomeBadRecipients: The AllOrNone property is true, and some recipients were rejected by the SMTP server.
  			{"SomeBadRecipients", "The AllOrNone property is true, and some recipients were rejected by the SMTP server."},
			// Aborted: The application aborted the method.
  			{"Aborted", "The application aborted the method."},
			// NoFrom: The failed to provide a FROM address.
  			{"NoFrom", "The failed to provide a FROM address."},
			// FromFailure: The SMTP replied with an error in response to the "MAIL FROM" command.
  			{"FromFailure", "The SMTP replied with an error in response to the 'MAIL FROM' command."},
			// NoCredentials: The application did not provide the required credentials, such as username or password.
  			{"NoCredentials", "The application did not provide the required credentials, such as username or password."},
			// AuthFailure: The login (authentication) failed.
  			{"AuthFailure", "The login (authentication) failed."},
			// DataFailure: The SMTP replied with an error in response to the "DATA" command.
  			{"DataFailure", "The SMTP replied with an error in response to the 'DATA' command."},
			// NoSmtpHostname: The application failed to provide an SMTP hostname or IP address.
  			{"NoSmtpHostname", "The application failed to provide an SMTP hostname or IP address."},
			// StartTlsFailed: Failed to convert the TCP connection to TLS via STARTTLS.
  			{"StartTlsFailed", "Failed to convert the TCP connection to TLS via STARTTLS."},
			// ConnectFailed: Unable to establish a TCP or TLS connection to the SMTP server.
  			{"ConnectFailed", "Unable to establish a TCP or TLS connection to the SMTP server."},
			// GreetingError: The SMTP server immediately responded with an error status in the initial greeting.
  			{"GreetingError", "The SMTP server immediately responded with an error status in the initial greeting."},
			// ConnectionLost: The connection to the SMTP server was lost at some point during the method call.
  			{"ConnectionLost", "The connection to the SMTP server was lost at some point during the method call."},
			// Timeout: A timeout occurred when reading or writing the socket connection.
  			{"Timeout", "A timeout occurred when reading or writing the socket connection."},
			// RenderFailed: A failure occurred when rendering the email.    (Rendering the email for sending includes tasks such as signing or encrypting.)
  			{"RenderFailed", "A failure occurred when rendering the email. (Rendering the email for sending includes tasks such as signing or encrypting.)"},
			// NotUnlocked: The UnlockComponent method was not previously called on at least one instance of the mailman object.
  			{"NotUnlocked", "The UnlockComponent method was not previously called on at least one instance of the mailman object."},
			// InternalFailure: An internal failure that should be reported to Chilkat support.
  			{"InternalFailure", "An internal failure that should be reported to Chilkat support."}
  		};
		#endregion

	}// EmailSettings

	#endregion

	#region Accpac class

    /// <summary>
    /// Holds credentials with no change tracking: none of its setters touches a Changed flag.
    /// Settings only sees a change here when the whole object is replaced.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [XmlRoot(ElementName = "ACCPAC")]
    public class AccpacSettings
	{
		/// <summary>
		/// Defaults to an empty string. Password defaults to null, which ClearPassword reads as
		/// empty.
		/// </summary>
		[XmlElement("USERID")]
		public string Userid { get; set; } = string.Empty;

		// Kept encrypted, as EmailSettings keeps its own password.
		[XmlElement("PASSWORD")]
		public byte[] Password { get; set; }

		/// <summary>
		/// A plain-text view over Password: null bytes, and bytes that fail to decrypt, read as
		/// empty. Assigning null throws inside Encrypt.
		/// </summary>
		[XmlIgnore]
		public string ClearPassword
		{
			get { return (this.Password == null ? string.Empty : TripleDES.Decrypt(this.Password)); }
			set { this.Password = TripleDES.Encrypt(value); }
		}// ClearPassword
	}// AccpacSettings

	#endregion

}// namespace ElvoRa
