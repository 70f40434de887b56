using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Resources;
using System.Deployment.Application;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using System.Drawing;

namespace SOLRENEX.PELTALIN.Client.ClientTool
{
    /// <summary>
    /// This is a fixed dialog showing the version, the compression and logging states, and a link
    /// to the current log file.
    /// </summary>
    public class AboutForm : Form
    {
        #region Fields

        private bool _debugMode;
        private string _version = string.Empty;
        private string _logFile = string.Empty;
        private string _compression = string.Empty;
        private string _logging = string.Empty;
        private Button btnClose;
        private Label lblAppName;
        private Label lblVersionNumber;
        private LinkLabel lnkLogFile;
        private Label lblCompression;
        private Label lblLogging;
        private Label lblDebugMode;
        private IContainer components = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of the AboutForm.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
            // Relabelling has to run after InitializeComponent, because it overwrites the text
            // that the designer resources set.
            UpdateLocale();

            if (ConfigurationManager.AppSettings["IsTestClient"].ToLower() == "true")
            {
                this.Text = CommonStrings.TestClientName;
                // The orange background makes a test client visibly different from a normal one.
                this.BackColor = ColorTranslator.FromHtml("#E28C05");
            }
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            EnvironmentStorageLogger.Instance.Info("ABOUT: Opening About form.");
            _version = GetApplicationVersion();
            _logFile = EnvironmentStorageLogger.Instance.FilePath;
            // The status words come from the localized tables, so they follow the culture that
            // UpdateLocale set.
            _compression = OutputWriter.UseFileCompression ? StatusMessageStrings.Enabled : StatusMessageStrings.Disabled;
            _logging = EnvironmentStorageLogger.LoggingEnabled ? StatusMessageStrings.Enabled : StatusMessageStrings.Disabled;
#if DEBUG
            _debugMode = true;
#endif

            bool testClient;
            if (bool.TryParse(ConfigurationManager.AppSettings["IsTestClient"], out testClient) && testClient)
            {
                // The test prefix is added only when the setting parses as a boolean and is true.
                // For example, "True" shows the prefix, while "yes" shows the plain version.
                lblVersionNumber.Text = CommonStrings.TestClient_Version + _version;
            }
            else
            {
                lblVersionNumber.Text = _version;
            }
            lblCompression.Text = StatusMessageStrings.Compression + " " + _compression;
            lblLogging.Text = StatusMessageStrings.Logging + " " + _logging;
            // The link is shown only when the log file exists at load time, so it is never offered
            // for a path that is not there yet.
            lnkLogFile.Visible = File.Exists(_logFile);
            lblDebugMode.Visible = _debugMode;
        }

        #endregion
        #region "Event Handlers"

        /// <summary>
        ///  Closes the form and disposes of all resources.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            EnvironmentStorageLogger.Instance.Info("ABOUT: Closing About form.");
            Close();
        }
        /// <summary>
        /// Gets the path of the current log file, and attempts to open it in the OS's default text application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkLogFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            EnvironmentStorageLogger.Instance.Info("ABOUT: Opening log file.");
            // This hands the path to the shell, which opens it with whatever program is associated
            // with the file type.
            Process.Start(_logFile);
        }
        #endregion
        /// <summary>
        /// Builds the text for the version info.
        /// Taken from MSDN System.Deployment namespace. http://msdn2.microsoft.com/en-us/library/ms144199.aspx
        /// </summary>
        /// <returns></returns>
        #region Methods
        public string GetApplicationVersion()
        {
            string currentVersion = string.Empty;
            // A network-deployed install reports its deployment version, while any other install
            // falls back to the version of the executing assembly.
            if (ApplicationDeployment.IsNetworkDeployed)
                currentVersion = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            else
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                if (assembly != null)
                {
                    currentVersion = assembly.GetName().Version.ToString();
                }
            }
            // This returns an empty string when neither source yields a version.
            return currentVersion;
        }

        private void UpdateLocale()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            var resources = new ComponentResourceManager(typeof(AboutForm));
            foreach (Control c in this.Controls)
            {
                // Resources are matched by each control's Name, so renaming a control in the
                // designer means renaming its resource keys too.
                resources.ApplyResources(c, c.Name, culture);
            }
            // These string tables are set to the same culture so the status, common and error
            // texts match the relabelled controls.
            SOLRENEX.PELTALIN.Resources.CommonStrings.Culture = culture;
            SOLRENEX.PELTALIN.Resources.ErrorCodeStrings.Culture = culture;
            SOLRENEX.PELTALIN.Resources.StatusMessageStrings.Culture = culture;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            this.btnClose = new System.Windows.Forms.Button();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblVersionNumber = new System.Windows.Forms.Label();
            this.lnkLogFile = new System.Windows.Forms.LinkLabel();
            this.lblCompression = new System.Windows.Forms.Label();
            this.lblLogging = new System.Windows.Forms.Label();
            this.lblDebugMode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblAppName
            // 
            resources.ApplyResources(this.lblAppName, "lblAppName");
            this.lblAppName.Name = "lblAppName";
            // 
            // lblVersionNumber
            // 
            resources.ApplyResources(this.lblVersionNumber, "lblVersionNumber");
            this.lblVersionNumber.Name = "lblVersionNumber";
            // 
            // lnkLogFile
            // 
            resources.ApplyResources(this.lnkLogFile, "lnkLogFile");
            this.lnkLogFile.Name = "lnkLogFile";
            this.lnkLogFile.TabStop = true;
            this.lnkLogFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLogFile_LinkClicked);
            // 
            // lblCompression
            // 
            resources.ApplyResources(this.lblCompression, "lblCompression");
            this.lblCompression.Name = "lblCompression";
            // 
            // lblLogging
            // 
            resources.ApplyResources(this.lblLogging, "lblLogging");
            this.lblLogging.Name = "lblLogging";
            // 
            // lblDebugMode
            // 
            resources.ApplyResources(this.lblDebugMode, "lblDebugMode");
            this.lblDebugMode.Name = "lblDebugMode";
            // 
            // AboutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDebugMode);
            this.Controls.Add(this.lblLogging);
            this.Controls.Add(this.lblCompression);
            this.Controls.Add(this.lnkLogFile);
            this.Controls.Add(this.lblVersionNumber);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
