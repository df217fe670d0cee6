/*
 * Shows a Windows Forms dialog where the user enters a license key, licensee name and client ID,
 * then checks that key against a checksum built from those values. The nested LicenseData holds
 * the dash-free key and cuts it at fixed offsets into a product code, serial, yyyyMMdd expiry date
 * and unlocking code. It accepts only keys whose product code it was given. When AccpacConfig
 * reports an installed system, its client name and ID replace the typed values, both on screen and
 * inside Activated. The OK handler writes the form values into the shared LicenseData and puts the
 * old values back if the key fails, so the caller sees new values only after DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace LansaTra.Helpers
{
    public class License : Form
    {
        /// <summary>
        /// Used both to read the expiry date out of the key and to build today's date for
        /// comparison. Because the format is year-first and zero-padded, comparing two such digit
        /// strings orders them the same way as the dates.
        /// </summary>
        private const string ACCPAC_DATE_FORMAT = "yyyyMMdd";

        public const string MSG_INVALID_LICENSE_KEY = "The license for {0} is not valid. LansaTra licenses incorporate the Company Name and Client ID provided to LansaTra. These values must exactly match the values in the Sage License Manager, which are displayed on this screen.";
        public const string MSG_LICENSE_ABOUT_TO_EXPIRE = "Your license for {0} is going to expire in {1} days. Do you want to enter a new license.";
        public const string MSG_LICENSE_EXPIRED = "Your license for {0} has expired. Do you want to enter a new license.";
        public const string MSG_LICENSE_EXPIRES_IN_ONE_DAY = "Your license for {0} is going to expire in {1} day. Do you want to enter a new license.";
        public const string MSG_LICENSE_EXPIRES_TODAY = "Your license for {0} is going to expire today. Do you want to enter a new license.";
        public const string MSG_LICENSE_KEY_EXPIRED = "The license for {0} has expired.";
        public const string MSG_LICENSE_KEY_FOR_ANOTHER_PRODUCT = "The license you have entered is for another LansaTra product. You must enter a license for {0}.";
        public const string URL_LANSATRA = "https://www.lansatra.example";

        /// <summary>
        /// Supplied by the caller and changed in place by btnOK_Click, so the caller reads the
        /// accepted values from its own instance.
        /// </summary>
        internal LicenseData _LicenseData;
        private string _LatestFeaturesUrl;
        private IContainer components;
        private TextBox txtActivationCode;
        private Label lblActivationCode;
        private Button btnOK;
        private Button btnCancel;
        private DateTimePicker dateExpiry;
        private Label lblExpires;
        private Button btnPurchase;
        private GroupBox groupBox1;
        private Label label1;
        private GroupBox groProduct;
        private Label lblSystemManagerVersion;
        private TextBox txtSystemManagerVersion;
        private Label lblClientID;
        private Label lblCompany;
        private TextBox txtClientID;
        private TextBox txtCompany;
        private Label lblCopyright;
        private LinkLabel linkCompany;
        private LinkLabel linkLatestFeatures;
        private Label lblBuildNumber;
        private PictureBox pictureBox1;
        private Label lblLicensee;
        private TextBox txtLicensee;
        private Label lblLicClientID;
        private TextBox txtLicClientID;

        #region License Data Helper Class

        /// <summary>
        /// Holds one license key plus the set of product codes it may belong to. Activated checks
        /// the checksum and Expired checks the date, and both use the date fixed at construction.
        /// </summary>
        public class LicenseData
        {
            // Private Constants

            private const long TEN_TO_16 = 10000000000000000;
            private const long TEN_TO_15 = 1000000000000000;
            private const long TEN_TO_8 = 100000000;
            private const long SEVEN = 9369319;
            private const long SIXTEEN = 1678540739916801;

            // Public Constants

            public const int PRODUCT_CODE_OFFSET = 0;
            public const int PRODUCT_CODE_LENGTH = 6;

            public const int SERIAL_NUMBER_OFFSET = 6;
            public const int SERIAL_NUMBER_LENGTH = 6;

            public const int EXPIRY_DATE_OFFSET = 12;
            public const int EXPIRY_DATE_LENGTH = 8;

            public const int UNLOCKING_CODE_OFFSET = 20;
            public const int UNLOCKING_CODE_LENGTH = 32;

            private const int LICENSE_KEY_LENGTH = 52;

            private string _sActivationCode;
            /// <summary>
            /// Set to midnight once in the constructor, so an instance kept past midnight still
            /// measures expiry against the earlier day.
            /// </summary>
            private DateTime _today;
            /// <summary>
            /// Used as a set: key and value are the same code.
            /// </summary>
            private readonly Dictionary<string, string> _dProductCodes = new Dictionary<string, string>();

            public LicenseData()
            {
                _today = CurrentDateTime();
                _sActivationCode = string.Empty;
            }

            public LicenseData(string ProductCode)
                : this()
            {
                AddProductCode(ProductCode);
            }

            public void AddProductCode(string sProductCode)
            {
                // Blank codes and repeats are skipped, so Add never throws on a duplicate.
                if (!String.IsNullOrWhiteSpace(sProductCode) && !_dProductCodes.ContainsKey(sProductCode))
                    _dProductCodes.Add(sProductCode, sProductCode);
            }

            public bool Activated()
            {
                string clientID, licensee;
                
                var accpacConfig = AccpacAPI.AccpacConfig.GetInstance();
                // An installed configuration always wins, and a blank name or ID there fails
                // activation whatever key was entered.
                if (accpacConfig.IsInstalled)
                {
                    if (String.IsNullOrWhiteSpace(accpacConfig.ClientID) || (String.IsNullOrWhiteSpace(accpacConfig.ClientName)))
                        return false;
                    clientID = accpacConfig.ClientID;
                    licensee = accpacConfig.ClientName;
                }
                else
                {
                    clientID = ClientID;
                    licensee = Licensee;
                }
                // Each part is null when the key is too short for its Substring. The unlocking
                // code needs all 52 characters, and characters past 52 are ignored.
                if ((ProductCode == null) || (SerialNumber == null) || (ExpiryDate == null) || (UnlockingCode == null))
                    return false;

                if (LicenseKey.Length == 0)
                    return false;

                if (!_dProductCodes.ContainsKey(ProductCode))
                    return false;

                // HashItLong interleaves the 16 hash digits with 16 salt digits, and DeSalinate
                // keeps the even positions, so the salt drops out. The comparison is the hash of
                // name+product+serial+expiry against characters 0, 2, 4 … 30 of the unlocking
                // code.
                string sCheckSum = DeSalinate(HashItLong(clientID + licensee, ProductCode, SerialNumber, ExpiryDate));
                string sUnluckingCode = DeSalinate(UnlockingCode);
                return sCheckSum.Equals(sUnluckingCode);
            }

            /// <summary>
            /// The boundary differs by sign. With iDays 0 the expiry day itself still counts as
            /// valid and only the day after is expired. With iDays 3 this returns true from three
            /// days before the expiry day. A null ExpiryDate compares lower than any string, so it
            /// counts as expired.
            /// </summary>
            public bool Expired(int iDays = 0)
            {
                if (iDays <= 0)
                {
                    return (_today.AddDays(iDays).ToString(ACCPAC_DATE_FORMAT).CompareTo(ExpiryDate) > 0);
                }
                return (_today.AddDays(iDays).ToString(ACCPAC_DATE_FORMAT).CompareTo(ExpiryDate) >= 0);
            }

            public bool Expired(int iDays, out int iDaysToExpire)
            {
                // Whole days from today to DateExpired, floored at 0. An unparsable expiry gives
                // DateExpired == _today, so the count is 0.
                TimeSpan timeSpan = DateExpired - _today;
                iDaysToExpire = (timeSpan.Days > 0 ? timeSpan.Days : 0);
                return Expired(iDays);
            }

            public DateTime DateExpired
            {
                get
                {
                    try
                    {
                        // A null or non-date expiry throws here and falls back to today.
                        return DateTime.ParseExact(ExpiryDate, ACCPAC_DATE_FORMAT, CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return _today;
                    }
                }
            }

            public string Licensee
            {
                get;
                set;
            }

            public string ClientID
            {
                get;
                set;
            }

            public string ProductCode
            {
                get
                {
                    try
                    {
                        // The literal 0 and 6 match PRODUCT_CODE_OFFSET and PRODUCT_CODE_LENGTH,
                        // so they must change together if the layout changes.
                        return (LicenseKey.Substring(0, 6));
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public string SerialNumber
            {
                get
                {
                    try
                    {
                        return (LicenseKey.Substring(6, 6));
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            private string ExpiryDate
            {
                get
                {
                    try
                    {
                        return (LicenseKey.Substring(EXPIRY_DATE_OFFSET, EXPIRY_DATE_LENGTH));
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            private string UnlockingCode
            {
                get
                {
                    try
                    {
                        return (LicenseKey.Substring(UNLOCKING_CODE_OFFSET, UNLOCKING_CODE_LENGTH));
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            public string LicenseKey
            {
                set
                {
                    // Dashes are stripped, so a formatted key and a plain key store the same
                    // value. A null value throws on Replace.
                    _sActivationCode = value.Replace("-", "");
                }
                get
                {
                    return _sActivationCode;
                }
            }

            public string FormattedLicenseKey
            {
                get
                {
                    // Rebuilds the 6-6-8-32 dashed form from the stored parts. It is empty for
                    // short keys, and characters past 52 are dropped.
                    return (LicenseKey.Length < LICENSE_KEY_LENGTH ? string.Empty : String.Format("{0}-{1}-{2}-{3}", ProductCode, SerialNumber, ExpiryDate, UnlockingCode));
                }
            }

            private static string GetHash(string s)
            {
                // The start value is at least 10^15. Each step multiplies by 8 through the shift,
                // adds the character code, then subtracts 10^15 until the value is below 10^16.
                // The result therefore always has exactly 16 digits, which HashItLong relies on
                // when it pairs each digit with a salt digit. The value never gets near the long
                // range.
                long iValue = SIXTEEN;
                foreach (char c in s.ToCharArray())
                {
                    long ic = (long)c;

                    // strong checksum calculation for .Net generated serial numbers
                    iValue <<= 3;
                    iValue += ic;
                    while (iValue >= TEN_TO_16)
                        iValue -= TEN_TO_15;
                }
                return Convert.ToString(iValue);
            }

            private static string GetSalt()
            {
                // Changes with the clock, but the result always has 16 digits. Activated never
                // depends on its value because DeSalinate removes it.
                return Convert.ToString((DateTime.Now.Ticks % TEN_TO_8) * SEVEN + SIXTEEN); // 16-digit salt
            }

            private static string DeSalinate(string s)
            {
                char[] salinated = s.ToCharArray();
                string result = string.Empty;
                // Keeps characters 0, 2, 4 …, for example "1a2b" becomes "12". An odd-length input
                // keeps its last character.
                for (int i = 0; i < salinated.Length; i = i + 2)
                    result = result + salinated[i];
                return result;
            }

            private static string HashItLong(string sName, string sItem, string sSerial, string sExpiry)
            {
                char[] chars = GetHash(sName + sItem + sSerial + sExpiry).ToCharArray();
                char[] salt = GetSalt().ToCharArray();

                string result = string.Empty;

                // Loops over the hash length and indexes salt with the same i, so both must have
                // 16 characters. The 32-character result matches UNLOCKING_CODE_LENGTH.
                for (int i = 0; i < chars.Length; i++)
                {
                    result = result + chars[i];
                    result = result + salt[i];
                }
                return result;
            }
        }
        #endregion 

        public License()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the product details and licensee fields, then shows the current key and its
        /// expiry.
        /// </summary>
        public License(LicenseData licenseData, string LatestFeaturesUrl)
        {
            InitializeComponent();
            _LicenseData = licenseData;
            _LatestFeaturesUrl = LatestFeaturesUrl;

            groProduct.Text = Helper.AssemblyProduct;
            lblBuildNumber.Text = Helper.BuildNumber;
            linkLatestFeatures.Text = String.Format("The Latest {0} Features", Helper.AssemblyTitle);
            lblCopyright.Text = Helper.AssemblyCopyright;

            var accpacConfig = AccpacAPI.AccpacConfig.GetInstance();
            // With an installed system, the licensee fields copy the system's values and are made
            // read-only. Their background is matched to the other read-only boxes and they are
            // skipped by Tab.
            if (accpacConfig.IsInstalled)
            {
                txtSystemManagerVersion.Text = accpacConfig.GetVersionString("ENG");
                txtCompany.Text = accpacConfig.ClientName;
                txtClientID.Text = accpacConfig.ClientID;
                txtLicensee.Text = txtCompany.Text;
                txtLicClientID.Text = txtClientID.Text;
                txtLicensee.ReadOnly = true;
                txtLicensee.BackColor = txtClientID.BackColor;
                txtLicensee.TabStop = false;
                txtLicClientID.ReadOnly = true;
                txtLicClientID.BackColor = txtClientID.BackColor;
                txtLicClientID.TabStop = false;
            }
            else
            {
                txtSystemManagerVersion.Text = string.Empty;
                txtCompany.Text = string.Empty;
                txtClientID.Text = string.Empty;
                txtLicensee.Text = _LicenseData.Licensee;
                txtLicClientID.Text = _LicenseData.ClientID;
                // Both branches copy from txtCompany and txtClientID, which were just cleared, so
                // they leave those licensee fields empty.
                if (string.IsNullOrWhiteSpace(txtLicensee.Text) && string.IsNullOrWhiteSpace(txtLicClientID.Text))
                {
                    txtLicensee.Text = txtCompany.Text;
                    txtLicClientID.Text = txtClientID.Text;
                }
                else if (!string.IsNullOrWhiteSpace(txtLicensee.Text) && string.IsNullOrWhiteSpace(txtLicClientID.Text))
                {
                    txtLicClientID.Text = txtClientID.Text;
                }
            }
            // Setting the text fires txtActivationCode_TextChanged, which sets dateExpiry itself.
            // The next line then replaces that with DateExpired, which falls back to today rather
            // than the current time.
            txtActivationCode.Text = _LicenseData.FormattedLicenseKey;
            dateExpiry.Value = _LicenseData.DateExpired;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The old values are saved first because Activated and Expired read only from
            // _LicenseData, so the new values must be written in before checking.
            string sCurrentLicensee = _LicenseData.Licensee;
            string sCurrentClientID = _LicenseData.ClientID;
            string sCurrentLicenceKey = _LicenseData.LicenseKey;

            _LicenseData.Licensee = txtLicensee.Text.Trim();
            _LicenseData.ClientID = txtLicClientID.Text.Trim();
            _LicenseData.LicenseKey = txtActivationCode.Text.Trim();
            
            if (!_LicenseData.Activated())
            {
                // A fresh instance that accepts only the key's own product code. If the key
                // activates there, it is genuine but for a different product, which picks the
                // message.
                var testLicenseData = new LicenseData(_LicenseData.ProductCode);
                testLicenseData.Licensee = _LicenseData.Licensee;
                testLicenseData.ClientID = _LicenseData.ClientID;
                testLicenseData.LicenseKey = _LicenseData.LicenseKey;
                MessageBox.Show(testLicenseData.Activated() ? String.Format(MSG_LICENSE_KEY_FOR_ANOTHER_PRODUCT, Helper.AssemblyProduct) : String.Format(MSG_INVALID_LICENSE_KEY, Helper.AssemblyProduct), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Rejected input is undone so the caller's instance keeps its last accepted
                // license.
                _LicenseData.Licensee = sCurrentLicensee;
                _LicenseData.ClientID = sCurrentClientID;
                _LicenseData.LicenseKey = sCurrentLicenceKey;
                return;
            }

            // Passes 0, so a key is still accepted on its expiry day.
            if (_LicenseData.Expired(0))
            {
                MessageBox.Show(String.Format(MSG_LICENSE_KEY_EXPIRED, Helper.AssemblyProduct), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _LicenseData.Licensee = sCurrentLicensee;
                _LicenseData.ClientID = sCurrentClientID;
                _LicenseData.LicenseKey = sCurrentLicenceKey;
                return;
            }

            // Closing with OK is the only path that leaves the new values in _LicenseData.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            Process.Start(URL_LANSATRA);
        }

        private void License_Load(object sender, EventArgs e)
        {
            Text = String.Format("{0} License Information", Helper.AssemblyProduct);
        }

        private void txtActivationCode_TextChanged(object sender, EventArgs e)
        {
            // Previews the expiry date while the user types by reading characters 12–19 after
            // removing dashes. Short or non-date text falls back to the current time.
            try
            {
                string s = txtActivationCode.Text.Replace("-", "").Substring(12, 8);
                dateExpiry.Value = DateTime.ParseExact(s, ACCPAC_DATE_FORMAT, CultureInfo.InvariantCulture);
            }
            catch
            {
                dateExpiry.Value = DateTime.Now;
            }
        }

        private void txtActivationCode_Validating(object sender, CancelEventArgs e)
        {
            // Trims spaces when focus leaves. The dashes stay until LicenseKey is set.
            txtActivationCode.Text = txtActivationCode.Text.Trim();
        }

        private static DateTime CurrentDateTime()
        {
            // Today at midnight, so subtracting it from a parsed yyyyMMdd date gives whole days.
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
        }

        private void linkLatestFeatures_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(_LatestFeaturesUrl);
        }

        private void linkCompany_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(URL_LANSATRA);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and attaches the handlers above. AcceptButton and
        /// CancelButton make Enter and Esc act as OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(License));
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.lblActivationCode = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dateExpiry = new System.Windows.Forms.DateTimePicker();
            this.lblExpires = new System.Windows.Forms.Label();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groProduct = new System.Windows.Forms.GroupBox();
            this.lblSystemManagerVersion = new System.Windows.Forms.Label();
            this.txtSystemManagerVersion = new System.Windows.Forms.TextBox();
            this.lblClientID = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtClientID = new System.Windows.Forms.TextBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.linkCompany = new System.Windows.Forms.LinkLabel();
            this.linkLatestFeatures = new System.Windows.Forms.LinkLabel();
            this.lblBuildNumber = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblLicensee = new System.Windows.Forms.Label();
            this.txtLicensee = new System.Windows.Forms.TextBox();
            this.lblLicClientID = new System.Windows.Forms.Label();
            this.txtLicClientID = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtActivationCode.Location = new System.Drawing.Point(85, 298);
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(652, 20);
            this.txtActivationCode.TabIndex = 7;
            this.txtActivationCode.TextChanged += new System.EventHandler(this.txtActivationCode_TextChanged);
            this.txtActivationCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtActivationCode_Validating);
            // 
            // lblActivationCode
            // 
            this.lblActivationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblActivationCode.AutoSize = true;
            this.lblActivationCode.Location = new System.Drawing.Point(3, 301);
            this.lblActivationCode.Name = "lblActivationCode";
            this.lblActivationCode.Size = new System.Drawing.Size(44, 13);
            this.lblActivationCode.TabIndex = 6;
            this.lblActivationCode.Text = "License";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(102, 359);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 22);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(645, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 21);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dateExpiry
            // 
            this.dateExpiry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dateExpiry.Enabled = false;
            this.dateExpiry.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateExpiry.Location = new System.Drawing.Point(85, 323);
            this.dateExpiry.Name = "dateExpiry";
            this.dateExpiry.Size = new System.Drawing.Size(85, 20);
            this.dateExpiry.TabIndex = 9;
            // 
            // lblExpires
            // 
            this.lblExpires.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExpires.AutoSize = true;
            this.lblExpires.Location = new System.Drawing.Point(3, 327);
            this.lblExpires.Name = "lblExpires";
            this.lblExpires.Size = new System.Drawing.Size(61, 13);
            this.lblExpires.TabIndex = 8;
            this.lblExpires.Text = "Expiry Date";
            // 
            // btnPurchase
            // 
            this.btnPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPurchase.Location = new System.Drawing.Point(3, 359);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(90, 22);
            this.btnPurchase.TabIndex = 10;
            this.btnPurchase.Text = "Purchase";
            this.btnPurchase.UseVisualStyleBackColor = true;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(734, 52);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(717, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "This product is licensed solely for use by employees of the licensee operating out" +
    " of a single business location. Unauthorized use is subject to civil and crimina" +
    "l prosecution in many jurisdictions.";
            // 
            // groProduct
            // 
            this.groProduct.Controls.Add(this.lblSystemManagerVersion);
            this.groProduct.Controls.Add(this.txtSystemManagerVersion);
            this.groProduct.Controls.Add(this.lblClientID);
            this.groProduct.Controls.Add(this.lblCompany);
            this.groProduct.Controls.Add(this.txtClientID);
            this.groProduct.Controls.Add(this.txtCompany);
            this.groProduct.Controls.Add(this.lblCopyright);
            this.groProduct.Controls.Add(this.linkCompany);
            this.groProduct.Controls.Add(this.linkLatestFeatures);
            this.groProduct.Controls.Add(this.lblBuildNumber);
            this.groProduct.Controls.Add(this.pictureBox1);
            this.groProduct.Location = new System.Drawing.Point(3, 60);
            this.groProduct.Name = "groProduct";
            this.groProduct.Size = new System.Drawing.Size(734, 179);
            this.groProduct.TabIndex = 1;
            this.groProduct.TabStop = false;
            this.groProduct.Text = "xProduct";
            // 
            // lblSystemManagerVersion
            // 
            this.lblSystemManagerVersion.AutoSize = true;
            this.lblSystemManagerVersion.Location = new System.Drawing.Point(125, 104);
            this.lblSystemManagerVersion.Name = "lblSystemManagerVersion";
            this.lblSystemManagerVersion.Size = new System.Drawing.Size(124, 13);
            this.lblSystemManagerVersion.TabIndex = 4;
            this.lblSystemManagerVersion.Text = "System Manager Version";
            // 
            // txtSystemManagerVersion
            // 
            this.txtSystemManagerVersion.BackColor = System.Drawing.SystemColors.Control;
            this.txtSystemManagerVersion.Location = new System.Drawing.Point(255, 101);
            this.txtSystemManagerVersion.MaxLength = 60;
            this.txtSystemManagerVersion.Name = "txtSystemManagerVersion";
            this.txtSystemManagerVersion.ReadOnly = true;
            this.txtSystemManagerVersion.Size = new System.Drawing.Size(471, 20);
            this.txtSystemManagerVersion.TabIndex = 5;
            this.txtSystemManagerVersion.TabStop = false;
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.Location = new System.Drawing.Point(125, 155);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(47, 13);
            this.lblClientID.TabIndex = 8;
            this.lblClientID.Text = "Client ID";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(125, 129);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(51, 13);
            this.lblCompany.TabIndex = 6;
            this.lblCompany.Text = "Company";
            // 
            // txtClientID
            // 
            this.txtClientID.BackColor = System.Drawing.SystemColors.Control;
            this.txtClientID.Location = new System.Drawing.Point(255, 152);
            this.txtClientID.MaxLength = 60;
            this.txtClientID.Name = "txtClientID";
            this.txtClientID.ReadOnly = true;
            this.txtClientID.Size = new System.Drawing.Size(471, 20);
            this.txtClientID.TabIndex = 9;
            this.txtClientID.TabStop = false;
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.SystemColors.Control;
            this.txtCompany.Location = new System.Drawing.Point(255, 126);
            this.txtCompany.MaxLength = 60;
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(471, 20);
            this.txtCompany.TabIndex = 7;
            this.txtCompany.TabStop = false;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(125, 82);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(243, 13);
            this.lblCopyright.TabIndex = 3;
            this.lblCopyright.Text = "x© LansaTra Software Inc.";
            // 
            // linkCompany
            // 
            this.linkCompany.AutoSize = true;
            this.linkCompany.Location = new System.Drawing.Point(125, 60);
            this.linkCompany.Name = "linkCompany";
            this.linkCompany.Size = new System.Drawing.Size(100, 13);
            this.linkCompany.TabIndex = 2;
            this.linkCompany.TabStop = true;
            this.linkCompany.Text = "LansaTra Home Page";
            this.linkCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCompany_LinkClicked);
            // 
            // linkLatestFeatures
            // 
            this.linkLatestFeatures.AutoSize = true;
            this.linkLatestFeatures.Location = new System.Drawing.Point(125, 38);
            this.linkLatestFeatures.Name = "linkLatestFeatures";
            this.linkLatestFeatures.Size = new System.Drawing.Size(85, 13);
            this.linkLatestFeatures.TabIndex = 1;
            this.linkLatestFeatures.TabStop = true;
            this.linkLatestFeatures.Text = "xLatest Features";
            this.linkLatestFeatures.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLatestFeatures_LinkClicked);
            // 
            // lblBuildNumber
            // 
            this.lblBuildNumber.AutoSize = true;
            this.lblBuildNumber.Location = new System.Drawing.Point(125, 19);
            this.lblBuildNumber.Name = "lblBuildNumber";
            this.lblBuildNumber.Size = new System.Drawing.Size(35, 13);
            this.lblBuildNumber.TabIndex = 0;
            this.lblBuildNumber.Text = "xBuild";
            this.lblBuildNumber.UseMnemonic = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(113, 113);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lblLicensee
            // 
            this.lblLicensee.AutoSize = true;
            this.lblLicensee.Location = new System.Drawing.Point(3, 248);
            this.lblLicensee.Name = "lblLicensee";
            this.lblLicensee.Size = new System.Drawing.Size(50, 13);
            this.lblLicensee.TabIndex = 2;
            this.lblLicensee.Text = "Licensee";
            // 
            // txtLicensee
            // 
            this.txtLicensee.Location = new System.Drawing.Point(85, 245);
            this.txtLicensee.MaxLength = 60;
            this.txtLicensee.Name = "txtLicensee";
            this.txtLicensee.Size = new System.Drawing.Size(652, 20);
            this.txtLicensee.TabIndex = 3;
            // 
            // lblLicClientID
            // 
            this.lblLicClientID.AutoSize = true;
            this.lblLicClientID.Location = new System.Drawing.Point(3, 274);
            this.lblLicClientID.Name = "lblLicClientID";
            this.lblLicClientID.Size = new System.Drawing.Size(64, 13);
            this.lblLicClientID.TabIndex = 4;
            this.lblLicClientID.Text = "Licensee ID";
            // 
            // txtLicClientID
            // 
            this.txtLicClientID.BackColor = System.Drawing.SystemColors.Window;
            this.txtLicClientID.Location = new System.Drawing.Point(85, 271);
            this.txtLicClientID.MaxLength = 60;
            this.txtLicClientID.Name = "txtLicClientID";
            this.txtLicClientID.Size = new System.Drawing.Size(652, 20);
            this.txtLicClientID.TabIndex = 5;
            // 
            // License
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(745, 390);
            this.Controls.Add(this.txtLicClientID);
            this.Controls.Add(this.lblLicClientID);
            this.Controls.Add(this.lblLicensee);
            this.Controls.Add(this.txtLicensee);
            this.Controls.Add(this.groProduct);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPurchase);
            this.Controls.Add(this.lblExpires);
            this.Controls.Add(this.dateExpiry);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblActivationCode);
            this.Controls.Add(this.txtActivationCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "License";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LansaTra License Information";
            this.Load += new System.EventHandler(this.License_Load);
            this.groupBox1.ResumeLayout(false);
            this.groProduct.ResumeLayout(false);
            this.groProduct.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
