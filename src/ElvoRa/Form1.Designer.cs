namespace ElvoRa
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.lblLogFileFolder = new System.Windows.Forms.Label();
            this.btnExportFolder = new System.Windows.Forms.Button();
            this.txtLogFileFolder = new System.Windows.Forms.TextBox();
            this.groupSageSettings = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.btnSignOnTest = new System.Windows.Forms.Button();
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblSettingsFile = new System.Windows.Forms.Label();
            this.btnSettingsFile = new System.Windows.Forms.Button();
            this.txtSettingsFile = new System.Windows.Forms.TextBox();
            this.cboLogLevel = new System.Windows.Forms.ComboBox();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.btnPrint = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LicenseInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LansaTraSoftwareIncHomePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForProductUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnProcess = new System.Windows.Forms.Button();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.TabConfig = new System.Windows.Forms.TabControl();
            this.tabCompanies = new System.Windows.Forms.TabPage();
            this.chkAllDBs = new System.Windows.Forms.CheckBox();
            this.btnSourceSignonTest = new System.Windows.Forms.Button();
            this.dgCompanies = new System.Windows.Forms.DataGridView();
            this.colCompanyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colApplication = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRevaluationCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tabemail = new System.Windows.Forms.TabPage();
            this.lblDelayRange = new System.Windows.Forms.Label();
            this.lblMaxDelayRange = new System.Windows.Forms.Label();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.txtMaxDelay = new System.Windows.Forms.TextBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.lblMaxDelay = new System.Windows.Forms.Label();
            this.chkSendMailTo = new System.Windows.Forms.CheckBox();
            this.gpbEmail = new System.Windows.Forms.GroupBox();
            this.chkOnlySendEmailIfErrorsOrWarningsDetected = new System.Windows.Forms.CheckBox();
            this.txtMailSubject = new System.Windows.Forms.TextBox();
            this.lblMailSubject = new System.Windows.Forms.Label();
            this.btnDefaultEmail = new System.Windows.Forms.Button();
            this.lblSMTPPassword = new System.Windows.Forms.Label();
            this.txtSMTPPassword = new System.Windows.Forms.TextBox();
            this.txtSMTPAccountName = new System.Windows.Forms.TextBox();
            this.lblSMTPAccountName = new System.Windows.Forms.Label();
            this.chkEnableSSL = new System.Windows.Forms.CheckBox();
            this.btnMailTest = new System.Windows.Forms.Button();
            this.txtSmtpPort = new System.Windows.Forms.TextBox();
            this.txtMailTo = new System.Windows.Forms.TextBox();
            this.txtMailFrom = new System.Windows.Forms.TextBox();
            this.txtSmtpServer = new System.Windows.Forms.TextBox();
            this.lblSmtpPort = new System.Windows.Forms.Label();
            this.lblMailFrom = new System.Windows.Forms.Label();
            this.lblMailTo = new System.Windows.Forms.Label();
            this.lblSmtpServer = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnLogFiles = new System.Windows.Forms.Button();
            this.btnStartTaskScheduler = new System.Windows.Forms.Button();
            this.btnCreateScheduledTask = new System.Windows.Forms.Button();
            this.tabSettings.SuspendLayout();
            this.groupSageSettings.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.MenuStrip1.SuspendLayout();
            this.TabConfig.SuspendLayout();
            this.tabCompanies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCompanies)).BeginInit();
            this.Tabemail.SuspendLayout();
            this.gpbEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.lblLogFileFolder);
            this.tabSettings.Controls.Add(this.btnExportFolder);
            this.tabSettings.Controls.Add(this.txtLogFileFolder);
            this.tabSettings.Controls.Add(this.groupSageSettings);
            this.tabSettings.Controls.Add(this.txtTaskName);
            this.tabSettings.Controls.Add(this.lblTaskName);
            this.tabSettings.Controls.Add(this.btnSave);
            this.tabSettings.Controls.Add(this.lblSettingsFile);
            this.tabSettings.Controls.Add(this.btnSettingsFile);
            this.tabSettings.Controls.Add(this.txtSettingsFile);
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(768, 379);
            this.tabSettings.TabIndex = 8;
            this.tabSettings.Text = "Settings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // lblLogFileFolder
            // 
            this.lblLogFileFolder.AutoSize = true;
            this.lblLogFileFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFileFolder.Location = new System.Drawing.Point(9, 310);
            this.lblLogFileFolder.Name = "lblLogFileFolder";
            this.lblLogFileFolder.Size = new System.Drawing.Size(98, 16);
            this.lblLogFileFolder.TabIndex = 7;
            this.lblLogFileFolder.Text = "Log File Folder";
            // 
            // btnExportFolder
            // 
            this.btnExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportFolder.Location = new System.Drawing.Point(677, 306);
            this.btnExportFolder.Name = "btnExportFolder";
            this.btnExportFolder.Size = new System.Drawing.Size(87, 23);
            this.btnExportFolder.TabIndex = 9;
            this.btnExportFolder.Text = "Browse...";
            this.btnExportFolder.UseVisualStyleBackColor = true;
            this.btnExportFolder.Click += new System.EventHandler(this.btnExportFolder_Click);
            // 
            // txtLogFileFolder
            // 
            this.txtLogFileFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogFileFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLogFileFolder.Location = new System.Drawing.Point(134, 307);
            this.txtLogFileFolder.Name = "txtLogFileFolder";
            this.txtLogFileFolder.Size = new System.Drawing.Size(537, 22);
            this.txtLogFileFolder.TabIndex = 8;
            // 
            // groupSageSettings
            // 
            this.groupSageSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSageSettings.Controls.Add(this.txtPassword);
            this.groupSageSettings.Controls.Add(this.txtUserID);
            this.groupSageSettings.Controls.Add(this.lbPassword);
            this.groupSageSettings.Controls.Add(this.lblUserID);
            this.groupSageSettings.Controls.Add(this.btnSignOnTest);
            this.groupSageSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupSageSettings.Location = new System.Drawing.Point(7, 102);
            this.groupSageSettings.Name = "groupSageSettings";
            this.groupSageSettings.Size = new System.Drawing.Size(757, 179);
            this.groupSageSettings.TabIndex = 6;
            this.groupSageSettings.TabStop = false;
            this.groupSageSettings.Text = "Sage 300 Settings";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(127, 49);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(146, 22);
            this.txtPassword.TabIndex = 6;
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(127, 21);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(146, 22);
            this.txtUserID.TabIndex = 4;
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new System.Drawing.Point(8, 52);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(68, 16);
            this.lbPassword.TabIndex = 5;
            this.lbPassword.Text = "Password";
            this.lbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.Location = new System.Drawing.Point(8, 24);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(53, 16);
            this.lblUserID.TabIndex = 3;
            this.lblUserID.Text = "User ID";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSignOnTest
            // 
            this.btnSignOnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignOnTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSignOnTest.Location = new System.Drawing.Point(604, 21);
            this.btnSignOnTest.Name = "btnSignOnTest";
            this.btnSignOnTest.Size = new System.Drawing.Size(154, 23);
            this.btnSignOnTest.TabIndex = 2;
            this.btnSignOnTest.Text = "Test Sage 300 Sign-on";
            this.btnSignOnTest.UseVisualStyleBackColor = true;
            this.btnSignOnTest.Click += new System.EventHandler(this.btnSignOnTest_Click);
            // 
            // txtTaskName
            // 
            this.txtTaskName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaskName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTaskName.Location = new System.Drawing.Point(134, 65);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(537, 22);
            this.txtTaskName.TabIndex = 5;
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaskName.Location = new System.Drawing.Point(4, 68);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(79, 16);
            this.lblTaskName.TabIndex = 4;
            this.lblTaskName.Text = "Task Name";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(677, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save...";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblSettingsFile
            // 
            this.lblSettingsFile.AutoSize = true;
            this.lblSettingsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingsFile.Location = new System.Drawing.Point(4, 10);
            this.lblSettingsFile.Name = "lblSettingsFile";
            this.lblSettingsFile.Size = new System.Drawing.Size(81, 16);
            this.lblSettingsFile.TabIndex = 0;
            this.lblSettingsFile.Text = "Settings File";
            // 
            // btnSettingsFile
            // 
            this.btnSettingsFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettingsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSettingsFile.Location = new System.Drawing.Point(678, 7);
            this.btnSettingsFile.Name = "btnSettingsFile";
            this.btnSettingsFile.Size = new System.Drawing.Size(87, 23);
            this.btnSettingsFile.TabIndex = 2;
            this.btnSettingsFile.Text = "Open...";
            this.btnSettingsFile.UseVisualStyleBackColor = true;
            this.btnSettingsFile.Click += new System.EventHandler(this.btnSettingsFile_Click);
            // 
            // txtSettingsFile
            // 
            this.txtSettingsFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSettingsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSettingsFile.Location = new System.Drawing.Point(134, 7);
            this.txtSettingsFile.Name = "txtSettingsFile";
            this.txtSettingsFile.Size = new System.Drawing.Size(537, 22);
            this.txtSettingsFile.TabIndex = 1;
            // 
            // cboLogLevel
            // 
            this.cboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboLogLevel.FormattingEnabled = true;
            this.cboLogLevel.Location = new System.Drawing.Point(80, 6);
            this.cboLogLevel.Name = "cboLogLevel";
            this.cboLogLevel.Size = new System.Drawing.Size(88, 24);
            this.cboLogLevel.TabIndex = 1;
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogLevel.Location = new System.Drawing.Point(4, 9);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(67, 16);
            this.lblLogLevel.TabIndex = 0;
            this.lblLogLevel.Text = "Log Level";
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.btnPrint);
            this.tabLog.Controls.Add(this.cboLogLevel);
            this.tabLog.Controls.Add(this.lblLogLevel);
            this.tabLog.Controls.Add(this.txtLog);
            this.tabLog.Location = new System.Drawing.Point(4, 22);
            this.tabLog.Name = "tabLog";
            this.tabLog.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabLog.Size = new System.Drawing.Size(768, 379);
            this.tabLog.TabIndex = 7;
            this.tabLog.Text = "Log";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(684, 350);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(78, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(4, 36);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(758, 308);
            this.txtLog.TabIndex = 2;
            this.txtLog.WordWrap = false;
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.MenuStrip1.Size = new System.Drawing.Size(802, 24);
            this.MenuStrip1.TabIndex = 0;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 22);
            this.FileToolStripMenuItem.Text = "File";
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            this.CloseToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.CloseToolStripMenuItem.Text = "Close";
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserGuideToolStripMenuItem,
            this.LicenseInformationToolStripMenuItem,
            this.toolStripSeparator1,
            this.LansaTraSoftwareIncHomePageToolStripMenuItem,
            this.AboutToolStripMenuItem,
            this.checkForProductUpdatesToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.HelpToolStripMenuItem.Text = "&Help";
            // 
            // UserGuideToolStripMenuItem
            // 
            this.UserGuideToolStripMenuItem.Name = "UserGuideToolStripMenuItem";
            this.UserGuideToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.UserGuideToolStripMenuItem.Text = "User Guide";
            this.UserGuideToolStripMenuItem.Click += new System.EventHandler(this.UserGuideToolStripMenuItem_Click);
            // 
            // LicenseInformationToolStripMenuItem
            // 
            this.LicenseInformationToolStripMenuItem.Name = "LicenseInformationToolStripMenuItem";
            this.LicenseInformationToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.LicenseInformationToolStripMenuItem.Text = "License Information...";
            this.LicenseInformationToolStripMenuItem.Click += new System.EventHandler(this.LicenseInformationToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // LansaTraSoftwareIncHomePageToolStripMenuItem
            // 
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Name = "LansaTraSoftwareIncHomePageToolStripMenuItem";
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Text = "LansaTra Home Page";
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Click += new System.EventHandler(this.LansaTraSoftwareIncHomePageToolStripMenuItem_Click);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.AboutToolStripMenuItem.Text = "&About...";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // checkForProductUpdatesToolStripMenuItem
            // 
            this.checkForProductUpdatesToolStripMenuItem.Name = "checkForProductUpdatesToolStripMenuItem";
            this.checkForProductUpdatesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.checkForProductUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForProductUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForProductUpdatesToolStripMenuItem_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProcess.Location = new System.Drawing.Point(12, 448);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(78, 23);
            this.btnProcess.TabIndex = 2;
            this.btnProcess.Text = "Revalue";
            this.btnProcess.UseVisualStyleBackColor = true;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.DefaultExt = "xml";
            this.SaveFileDialog1.Filter = "XML files|*.xml|All files|*.*";
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.DefaultExt = "xml";
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            this.OpenFileDialog1.Filter = "XML files|*.xml|All files|*.*";
            // 
            // TabConfig
            // 
            this.TabConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TabConfig.Controls.Add(this.tabSettings);
            this.TabConfig.Controls.Add(this.tabCompanies);
            this.TabConfig.Controls.Add(this.Tabemail);
            this.TabConfig.Controls.Add(this.tabLog);
            this.TabConfig.Location = new System.Drawing.Point(12, 37);
            this.TabConfig.Name = "TabConfig";
            this.TabConfig.SelectedIndex = 0;
            this.TabConfig.Size = new System.Drawing.Size(776, 405);
            this.TabConfig.TabIndex = 1;
            // 
            // tabCompanies
            // 
            this.tabCompanies.Controls.Add(this.chkAllDBs);
            this.tabCompanies.Controls.Add(this.btnSourceSignonTest);
            this.tabCompanies.Controls.Add(this.dgCompanies);
            this.tabCompanies.Location = new System.Drawing.Point(4, 22);
            this.tabCompanies.Name = "tabCompanies";
            this.tabCompanies.Size = new System.Drawing.Size(768, 379);
            this.tabCompanies.TabIndex = 9;
            this.tabCompanies.Text = "Companies";
            this.tabCompanies.UseVisualStyleBackColor = true;
            // 
            // chkAllDBs
            // 
            this.chkAllDBs.AutoSize = true;
            this.chkAllDBs.Location = new System.Drawing.Point(595, 333);
            this.chkAllDBs.Name = "chkAllDBs";
            this.chkAllDBs.Size = new System.Drawing.Size(15, 14);
            this.chkAllDBs.TabIndex = 1;
            this.chkAllDBs.TabStop = false;
            this.chkAllDBs.Tag = "";
            this.chkAllDBs.UseVisualStyleBackColor = true;
            this.chkAllDBs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chkAllDBs_KeyUp);
            this.chkAllDBs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chkAllDBs_MouseClick);
            // 
            // btnSourceSignonTest
            // 
            this.btnSourceSignonTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSourceSignonTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSourceSignonTest.Location = new System.Drawing.Point(684, 353);
            this.btnSourceSignonTest.Name = "btnSourceSignonTest";
            this.btnSourceSignonTest.Size = new System.Drawing.Size(81, 23);
            this.btnSourceSignonTest.TabIndex = 2;
            this.btnSourceSignonTest.Text = "Test Sign-on";
            this.btnSourceSignonTest.UseVisualStyleBackColor = true;
            this.btnSourceSignonTest.Click += new System.EventHandler(this.btnSourceSignonTest_Click);
            // 
            // dgCompanies
            // 
            this.dgCompanies.AllowDrop = true;
            this.dgCompanies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgCompanies.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgCompanies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCompanies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompanyID,
            this.colCompanyName,
            this.colApplication,
            this.colRevaluationCode,
            this.colEnabled});
            this.dgCompanies.Location = new System.Drawing.Point(4, 7);
            this.dgCompanies.MultiSelect = false;
            this.dgCompanies.Name = "dgCompanies";
            this.dgCompanies.RowHeadersWidth = 62;
            this.dgCompanies.Size = new System.Drawing.Size(759, 340);
            this.dgCompanies.TabIndex = 0;
            this.dgCompanies.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgCompanies_CellBeginEdit);
            this.dgCompanies.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgCompanies_CellEnter);
            this.dgCompanies.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgCompanies_CellFormatting);
            this.dgCompanies.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgCompanies_CellPainting);
            this.dgCompanies.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgCompanies_CellValidating);
            this.dgCompanies.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgCompanies_CellValueChanged);
            this.dgCompanies.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgCompanies_CurrentCellDirtyStateChanged);
            this.dgCompanies.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgCompanies_DataError);
            // 
            // colCompanyID
            // 
            this.colCompanyID.DataPropertyName = "CompanyID";
            this.colCompanyID.HeaderText = "Company ID";
            this.colCompanyID.MinimumWidth = 8;
            this.colCompanyID.Name = "colCompanyID";
            this.colCompanyID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCompanyID.Width = 128;
            // 
            // colCompanyName
            // 
            this.colCompanyName.DataPropertyName = "CompanyName";
            this.colCompanyName.HeaderText = "Company Name";
            this.colCompanyName.MinimumWidth = 8;
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.ReadOnly = true;
            this.colCompanyName.Width = 265;
            // 
            // colApplication
            // 
            this.colApplication.DataPropertyName = "ApplicationName";
            this.colApplication.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.colApplication.HeaderText = "Application";
            this.colApplication.Items.AddRange(new object[] {
            "Accounts Payable",
            "Accounts Receivable",
            "General Ledger"});
            this.colApplication.MinimumWidth = 8;
            this.colApplication.Name = "colApplication";
            this.colApplication.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colApplication.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colApplication.Width = 130;
            // 
            // colRevaluationCode
            // 
            this.colRevaluationCode.DataPropertyName = "RevaluationCode";
            this.colRevaluationCode.HeaderText = "Revaluation Code";
            this.colRevaluationCode.MinimumWidth = 8;
            this.colRevaluationCode.Name = "colRevaluationCode";
            this.colRevaluationCode.Width = 120;
            // 
            // colEnabled
            // 
            this.colEnabled.DataPropertyName = "Enabled";
            this.colEnabled.HeaderText = "Enabled";
            this.colEnabled.MinimumWidth = 8;
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Width = 50;
            // 
            // Tabemail
            // 
            this.Tabemail.Controls.Add(this.lblDelayRange);
            this.Tabemail.Controls.Add(this.lblMaxDelayRange);
            this.Tabemail.Controls.Add(this.txtDelay);
            this.Tabemail.Controls.Add(this.txtMaxDelay);
            this.Tabemail.Controls.Add(this.lblDelay);
            this.Tabemail.Controls.Add(this.lblMaxDelay);
            this.Tabemail.Controls.Add(this.chkSendMailTo);
            this.Tabemail.Controls.Add(this.gpbEmail);
            this.Tabemail.Location = new System.Drawing.Point(4, 22);
            this.Tabemail.Name = "Tabemail";
            this.Tabemail.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Tabemail.Size = new System.Drawing.Size(768, 379);
            this.Tabemail.TabIndex = 11;
            this.Tabemail.Text = "Email Notification";
            this.Tabemail.UseVisualStyleBackColor = true;
            // 
            // lblDelayRange
            // 
            this.lblDelayRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDelayRange.AutoSize = true;
            this.lblDelayRange.Location = new System.Drawing.Point(266, 354);
            this.lblDelayRange.Name = "lblDelayRange";
            this.lblDelayRange.Size = new System.Drawing.Size(80, 13);
            this.lblDelayRange.TabIndex = 7;
            this.lblDelayRange.Text = "(0 - 99 Minutes)";
            // 
            // lblMaxDelayRange
            // 
            this.lblMaxDelayRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMaxDelayRange.AutoSize = true;
            this.lblMaxDelayRange.Location = new System.Drawing.Point(266, 322);
            this.lblMaxDelayRange.Name = "lblMaxDelayRange";
            this.lblMaxDelayRange.Size = new System.Drawing.Size(86, 13);
            this.lblMaxDelayRange.TabIndex = 4;
            this.lblMaxDelayRange.Text = "(0 - 999 Minutes)";
            // 
            // txtDelay
            // 
            this.txtDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDelay.Location = new System.Drawing.Point(205, 350);
            this.txtDelay.MaxLength = 2;
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(55, 20);
            this.txtDelay.TabIndex = 6;
            this.txtDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxDelay_KeyDown);
            this.txtDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxDelay_KeyPress);
            // 
            // txtMaxDelay
            // 
            this.txtMaxDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtMaxDelay.Location = new System.Drawing.Point(205, 319);
            this.txtMaxDelay.MaxLength = 3;
            this.txtMaxDelay.Name = "txtMaxDelay";
            this.txtMaxDelay.Size = new System.Drawing.Size(55, 20);
            this.txtMaxDelay.TabIndex = 3;
            this.txtMaxDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDelay_KeyDown);
            this.txtMaxDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelay_KeyPress);
            // 
            // lblDelay
            // 
            this.lblDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDelay.AutoSize = true;
            this.lblDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDelay.Location = new System.Drawing.Point(1, 355);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(189, 16);
            this.lblDelay.TabIndex = 5;
            this.lblDelay.Text = "Delay Between Retry Attempts";
            // 
            // lblMaxDelay
            // 
            this.lblMaxDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMaxDelay.AutoSize = true;
            this.lblMaxDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxDelay.Location = new System.Drawing.Point(1, 322);
            this.lblMaxDelay.Name = "lblMaxDelay";
            this.lblMaxDelay.Size = new System.Drawing.Size(138, 16);
            this.lblMaxDelay.TabIndex = 2;
            this.lblMaxDelay.Text = "Maximum Delay Time";
            // 
            // chkSendMailTo
            // 
            this.chkSendMailTo.AutoSize = true;
            this.chkSendMailTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSendMailTo.Location = new System.Drawing.Point(4, 7);
            this.chkSendMailTo.Name = "chkSendMailTo";
            this.chkSendMailTo.Size = new System.Drawing.Size(130, 20);
            this.chkSendMailTo.TabIndex = 0;
            this.chkSendMailTo.Text = "Email Notification";
            this.chkSendMailTo.UseVisualStyleBackColor = true;
            this.chkSendMailTo.CheckedChanged += new System.EventHandler(this.chkSendMailTo_CheckedChanged);
            // 
            // gpbEmail
            // 
            this.gpbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbEmail.Controls.Add(this.chkOnlySendEmailIfErrorsOrWarningsDetected);
            this.gpbEmail.Controls.Add(this.txtMailSubject);
            this.gpbEmail.Controls.Add(this.lblMailSubject);
            this.gpbEmail.Controls.Add(this.btnDefaultEmail);
            this.gpbEmail.Controls.Add(this.lblSMTPPassword);
            this.gpbEmail.Controls.Add(this.txtSMTPPassword);
            this.gpbEmail.Controls.Add(this.txtSMTPAccountName);
            this.gpbEmail.Controls.Add(this.lblSMTPAccountName);
            this.gpbEmail.Controls.Add(this.chkEnableSSL);
            this.gpbEmail.Controls.Add(this.btnMailTest);
            this.gpbEmail.Controls.Add(this.txtSmtpPort);
            this.gpbEmail.Controls.Add(this.txtMailTo);
            this.gpbEmail.Controls.Add(this.txtMailFrom);
            this.gpbEmail.Controls.Add(this.txtSmtpServer);
            this.gpbEmail.Controls.Add(this.lblSmtpPort);
            this.gpbEmail.Controls.Add(this.lblMailFrom);
            this.gpbEmail.Controls.Add(this.lblMailTo);
            this.gpbEmail.Controls.Add(this.lblSmtpServer);
            this.gpbEmail.Location = new System.Drawing.Point(4, 33);
            this.gpbEmail.Name = "gpbEmail";
            this.gpbEmail.Size = new System.Drawing.Size(759, 280);
            this.gpbEmail.TabIndex = 1;
            this.gpbEmail.TabStop = false;
            // 
            // chkOnlySendEmailIfErrorsOrWarningsDetected
            // 
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.AutoSize = true;
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Location = new System.Drawing.Point(18, 215);
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Name = "chkOnlySendEmailIfErrorsOrWarningsDetected";
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Size = new System.Drawing.Size(382, 20);
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.TabIndex = 15;
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Text = "Only Send Email If Revaluation Errors or Warnings Detected";
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.UseVisualStyleBackColor = true;
            // 
            // txtMailSubject
            // 
            this.txtMailSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMailSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMailSubject.Location = new System.Drawing.Point(142, 181);
            this.txtMailSubject.Name = "txtMailSubject";
            this.txtMailSubject.Size = new System.Drawing.Size(611, 22);
            this.txtMailSubject.TabIndex = 14;
            // 
            // lblMailSubject
            // 
            this.lblMailSubject.AutoSize = true;
            this.lblMailSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMailSubject.Location = new System.Drawing.Point(15, 181);
            this.lblMailSubject.Name = "lblMailSubject";
            this.lblMailSubject.Size = new System.Drawing.Size(53, 16);
            this.lblMailSubject.TabIndex = 13;
            this.lblMailSubject.Text = "Subject";
            // 
            // btnDefaultEmail
            // 
            this.btnDefaultEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefaultEmail.Location = new System.Drawing.Point(18, 250);
            this.btnDefaultEmail.Name = "btnDefaultEmail";
            this.btnDefaultEmail.Size = new System.Drawing.Size(117, 23);
            this.btnDefaultEmail.TabIndex = 16;
            this.btnDefaultEmail.Text = "Reset Email Settings";
            this.btnDefaultEmail.UseVisualStyleBackColor = true;
            this.btnDefaultEmail.Click += new System.EventHandler(this.btnDefaultEmail_Click);
            // 
            // lblSMTPPassword
            // 
            this.lblSMTPPassword.AutoSize = true;
            this.lblSMTPPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMTPPassword.Location = new System.Drawing.Point(15, 100);
            this.lblSMTPPassword.Name = "lblSMTPPassword";
            this.lblSMTPPassword.Size = new System.Drawing.Size(68, 16);
            this.lblSMTPPassword.TabIndex = 7;
            this.lblSMTPPassword.Text = "Password";
            // 
            // txtSMTPPassword
            // 
            this.txtSMTPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMTPPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSMTPPassword.Location = new System.Drawing.Point(142, 97);
            this.txtSMTPPassword.Name = "txtSMTPPassword";
            this.txtSMTPPassword.PasswordChar = '*';
            this.txtSMTPPassword.Size = new System.Drawing.Size(611, 22);
            this.txtSMTPPassword.TabIndex = 8;
            // 
            // txtSMTPAccountName
            // 
            this.txtSMTPAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMTPAccountName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSMTPAccountName.Location = new System.Drawing.Point(142, 71);
            this.txtSMTPAccountName.Name = "txtSMTPAccountName";
            this.txtSMTPAccountName.Size = new System.Drawing.Size(611, 22);
            this.txtSMTPAccountName.TabIndex = 6;
            // 
            // lblSMTPAccountName
            // 
            this.lblSMTPAccountName.AutoSize = true;
            this.lblSMTPAccountName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMTPAccountName.Location = new System.Drawing.Point(15, 74);
            this.lblSMTPAccountName.Name = "lblSMTPAccountName";
            this.lblSMTPAccountName.Size = new System.Drawing.Size(96, 16);
            this.lblSMTPAccountName.TabIndex = 5;
            this.lblSMTPAccountName.Text = "Account Name";
            // 
            // chkEnableSSL
            // 
            this.chkEnableSSL.AutoSize = true;
            this.chkEnableSSL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableSSL.Location = new System.Drawing.Point(18, 44);
            this.chkEnableSSL.Name = "chkEnableSSL";
            this.chkEnableSSL.Size = new System.Drawing.Size(98, 20);
            this.chkEnableSSL.TabIndex = 4;
            this.chkEnableSSL.Text = "Enable SSL";
            this.chkEnableSSL.UseVisualStyleBackColor = true;
            // 
            // btnMailTest
            // 
            this.btnMailTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMailTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMailTest.Location = new System.Drawing.Point(657, 250);
            this.btnMailTest.Name = "btnMailTest";
            this.btnMailTest.Size = new System.Drawing.Size(96, 23);
            this.btnMailTest.TabIndex = 17;
            this.btnMailTest.Text = "Send Test Email";
            this.btnMailTest.UseVisualStyleBackColor = true;
            this.btnMailTest.Click += new System.EventHandler(this.btnMailTest_Click);
            // 
            // txtSmtpPort
            // 
            this.txtSmtpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmtpPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSmtpPort.Location = new System.Drawing.Point(710, 16);
            this.txtSmtpPort.MaxLength = 5;
            this.txtSmtpPort.Name = "txtSmtpPort";
            this.txtSmtpPort.Size = new System.Drawing.Size(43, 22);
            this.txtSmtpPort.TabIndex = 3;
            this.txtSmtpPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSmtpPort_KeyDown);
            this.txtSmtpPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSmtpPort_KeyPress);
            // 
            // txtMailTo
            // 
            this.txtMailTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMailTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMailTo.Location = new System.Drawing.Point(142, 125);
            this.txtMailTo.Name = "txtMailTo";
            this.txtMailTo.Size = new System.Drawing.Size(611, 22);
            this.txtMailTo.TabIndex = 10;
            // 
            // txtMailFrom
            // 
            this.txtMailFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMailFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMailFrom.Location = new System.Drawing.Point(142, 153);
            this.txtMailFrom.Name = "txtMailFrom";
            this.txtMailFrom.Size = new System.Drawing.Size(611, 22);
            this.txtMailFrom.TabIndex = 12;
            // 
            // txtSmtpServer
            // 
            this.txtSmtpServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmtpServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSmtpServer.Location = new System.Drawing.Point(142, 16);
            this.txtSmtpServer.Name = "txtSmtpServer";
            this.txtSmtpServer.Size = new System.Drawing.Size(424, 22);
            this.txtSmtpServer.TabIndex = 1;
            // 
            // lblSmtpPort
            // 
            this.lblSmtpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSmtpPort.AutoSize = true;
            this.lblSmtpPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSmtpPort.Location = new System.Drawing.Point(572, 19);
            this.lblSmtpPort.Name = "lblSmtpPort";
            this.lblSmtpPort.Size = new System.Drawing.Size(132, 16);
            this.lblSmtpPort.TabIndex = 2;
            this.lblSmtpPort.Text = "Port Number (SMTP)";
            // 
            // lblMailFrom
            // 
            this.lblMailFrom.AutoSize = true;
            this.lblMailFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMailFrom.Location = new System.Drawing.Point(15, 153);
            this.lblMailFrom.Name = "lblMailFrom";
            this.lblMailFrom.Size = new System.Drawing.Size(67, 16);
            this.lblMailFrom.TabIndex = 11;
            this.lblMailFrom.Text = "Mail From";
            // 
            // lblMailTo
            // 
            this.lblMailTo.AutoSize = true;
            this.lblMailTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMailTo.Location = new System.Drawing.Point(15, 127);
            this.lblMailTo.Name = "lblMailTo";
            this.lblMailTo.Size = new System.Drawing.Size(56, 16);
            this.lblMailTo.TabIndex = 9;
            this.lblMailTo.Text = "Mail To ";
            // 
            // lblSmtpServer
            // 
            this.lblSmtpServer.AutoSize = true;
            this.lblSmtpServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSmtpServer.Location = new System.Drawing.Point(15, 19);
            this.lblSmtpServer.Name = "lblSmtpServer";
            this.lblSmtpServer.Size = new System.Drawing.Size(125, 16);
            this.lblSmtpServer.TabIndex = 0;
            this.lblSmtpServer.Text = "Mail Server (SMTP)";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(710, 448);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(96, 448);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLogFiles
            // 
            this.btnLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogFiles.Location = new System.Drawing.Point(96, 448);
            this.btnLogFiles.Name = "btnLogFiles";
            this.btnLogFiles.Size = new System.Drawing.Size(78, 23);
            this.btnLogFiles.TabIndex = 3;
            this.btnLogFiles.Text = "&Log Files";
            this.btnLogFiles.UseVisualStyleBackColor = true;
            this.btnLogFiles.Click += new System.EventHandler(this.btnLogFiles_Click);
            // 
            // btnStartTaskScheduler
            // 
            this.btnStartTaskScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStartTaskScheduler.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartTaskScheduler.Location = new System.Drawing.Point(346, 448);
            this.btnStartTaskScheduler.Name = "btnStartTaskScheduler";
            this.btnStartTaskScheduler.Size = new System.Drawing.Size(160, 23);
            this.btnStartTaskScheduler.TabIndex = 5;
            this.btnStartTaskScheduler.Text = "S&tart Task Scheduler";
            this.btnStartTaskScheduler.UseVisualStyleBackColor = true;
            this.btnStartTaskScheduler.Click += new System.EventHandler(this.btnStartTaskScheduler_Click);
            // 
            // btnCreateScheduledTask
            // 
            this.btnCreateScheduledTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateScheduledTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateScheduledTask.Location = new System.Drawing.Point(180, 448);
            this.btnCreateScheduledTask.Name = "btnCreateScheduledTask";
            this.btnCreateScheduledTask.Size = new System.Drawing.Size(160, 23);
            this.btnCreateScheduledTask.TabIndex = 4;
            this.btnCreateScheduledTask.Text = "C&reate Scheduled Task";
            this.btnCreateScheduledTask.UseVisualStyleBackColor = true;
            this.btnCreateScheduledTask.Click += new System.EventHandler(this.btnCreateScheduledTask_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 476);
            this.Controls.Add(this.btnStartTaskScheduler);
            this.Controls.Add(this.btnCreateScheduledTask);
            this.Controls.Add(this.btnLogFiles);
            this.Controls.Add(this.MenuStrip1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.TabConfig);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.groupSageSettings.ResumeLayout(false);
            this.groupSageSettings.PerformLayout();
            this.tabLog.ResumeLayout(false);
            this.tabLog.PerformLayout();
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.TabConfig.ResumeLayout(false);
            this.tabCompanies.ResumeLayout(false);
            this.tabCompanies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCompanies)).EndInit();
            this.Tabemail.ResumeLayout(false);
            this.Tabemail.PerformLayout();
            this.gpbEmail.ResumeLayout(false);
            this.gpbEmail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.TabPage tabSettings;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Label lblSettingsFile;
        internal System.Windows.Forms.Button btnSettingsFile;
        internal System.Windows.Forms.TextBox txtSettingsFile;
        internal System.Windows.Forms.ComboBox cboLogLevel;
        internal System.Windows.Forms.Label lblLogLevel;
        internal System.Windows.Forms.TabPage tabLog;
        internal System.Windows.Forms.TextBox txtLog;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem CloseToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem UserGuideToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem LicenseInformationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem LansaTraSoftwareIncHomePageToolStripMenuItem;
        internal System.Windows.Forms.Button btnProcess;
        internal System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        internal System.Windows.Forms.TabControl TabConfig;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tabCompanies;
        private System.Windows.Forms.DataGridView dgCompanies;
        internal System.Windows.Forms.TabPage Tabemail;
        internal System.Windows.Forms.CheckBox chkSendMailTo;
        internal System.Windows.Forms.GroupBox gpbEmail;
        internal System.Windows.Forms.TextBox txtMailSubject;
        internal System.Windows.Forms.Label lblMailSubject;
        internal System.Windows.Forms.Button btnDefaultEmail;
        internal System.Windows.Forms.Label lblSMTPPassword;
        internal System.Windows.Forms.TextBox txtSMTPPassword;
        internal System.Windows.Forms.TextBox txtSMTPAccountName;
        internal System.Windows.Forms.Label lblSMTPAccountName;
        internal System.Windows.Forms.CheckBox chkEnableSSL;
        internal System.Windows.Forms.Button btnMailTest;
        internal System.Windows.Forms.TextBox txtSmtpPort;
        internal System.Windows.Forms.TextBox txtMailTo;
        internal System.Windows.Forms.TextBox txtMailFrom;
        internal System.Windows.Forms.TextBox txtSmtpServer;
        internal System.Windows.Forms.Label lblSmtpPort;
        internal System.Windows.Forms.Label lblMailFrom;
        internal System.Windows.Forms.Label lblMailTo;
        internal System.Windows.Forms.Label lblSmtpServer;
        internal System.Windows.Forms.TextBox txtTaskName;
        internal System.Windows.Forms.Label lblTaskName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        internal System.Windows.Forms.Button btnSourceSignonTest;
        internal System.Windows.Forms.Label lblDelayRange;
        internal System.Windows.Forms.Label lblMaxDelayRange;
        internal System.Windows.Forms.TextBox txtDelay;
        internal System.Windows.Forms.TextBox txtMaxDelay;
        internal System.Windows.Forms.Label lblDelay;
        internal System.Windows.Forms.Label lblMaxDelay;
        private System.Windows.Forms.GroupBox groupSageSettings;
        internal System.Windows.Forms.Button btnSignOnTest;
        private System.Windows.Forms.Button btnLogFiles;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.Label lblUserID;
        internal System.Windows.Forms.Label lblLogFileFolder;
        internal System.Windows.Forms.Button btnExportFolder;
        internal System.Windows.Forms.TextBox txtLogFileFolder;
        private System.Windows.Forms.CheckBox chkAllDBs;
        internal System.Windows.Forms.Button btnStartTaskScheduler;
        internal System.Windows.Forms.Button btnCreateScheduledTask;
        private System.Windows.Forms.ToolStripMenuItem checkForProductUpdatesToolStripMenuItem;
        internal System.Windows.Forms.CheckBox chkOnlySendEmailIfErrorsOrWarningsDetected;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colApplication;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevaluationCode;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
    }
}
