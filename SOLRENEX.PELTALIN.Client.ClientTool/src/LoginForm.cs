/*
 * The login dialog of a WinForms client, acting as the view for a login presenter that receives
 * the form through the Presenter setter and reads what was typed through Username, Password and
 * EmailAddress. Each text box checks its contents with the presenter when it loses focus. The
 * Login button, or Enter in any text box, validates all fields, logs the client version and
 * operating system, and then asks the presenter to authenticate. The presenter drives the form
 * back through ShowMessage, Lock, PopulateCredentials and CloseView, which all run on the form's
 * UI thread. A language combo box re-localises the controls and the shared string tables. Two
 * extra items in the window's system menu open an About box and a help site.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.ClientTool.View;
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;
using System.Reflection;
using System.Configuration;
using SOLRENEX.PELTALIN.Resources;
using StructureMap;
using System.Globalization;
using System.Threading;
using SOLRENEX.PELTALIN.Client.Business.Common;
using System.Management;
using System.Diagnostics;

namespace SOLRENEX.PELTALIN.Client.ClientTool
{
    public class LoginForm : Form, ILoginView
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetSystemMenu", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "AppendMenu", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool AppendMenu(IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "InsertMenu", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool InsertMenu(IntPtr hMenu, int uPosition, int uFlags, int uIDNewItem, string lpNewItem);

        /// <summary>
        /// Set through the Presenter property and used by the validators, the buttons and OnLoad,
        /// so it must be assigned before the form is shown.
        /// </summary>
        private Presenter.ILoginPresenter _presenter;
        /// <summary>
        /// Command ids for the two added system-menu items. WndProc compares the WM_SYSCOMMAND
        /// wParam with them, so each must stay distinct from the other.
        /// </summary>
        private int SYSMENU_LAUNCH_HELP_SITE_ID = 1;
        private int SYSMENU_ABOUT_ID = 2;
        private const int WM_SYSCOMMAND = 0x112;
        private const int MF_STRING = 0x0;
        private const int MF_SEPARATOR = 0x800;
        private System.ComponentModel.IContainer components = null;
        private Label lblUsername;
        private Label lblPassword;
        private Label lblEmailAddress;
        private Button btnLogin;
        private Button btnCancel;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private TextBox txtEmailAddress;
        private ErrorProvider errorProvider;
        private Label lblMessage;
        private ComboBox cmbbxLanguages;
        private Label lblLanguage;

        /// <summary>
        /// Handlers are attached after InitializeComponent because the text boxes do not exist
        /// before it runs.
        /// </summary>
        public LoginForm()
        {
            InitializeComponent();

            txtUsername.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            txtPassword.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            txtEmailAddress.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);

            txtEmailAddress.Validating += txtEmailAddress_Validating;
            txtEmailAddress.Validated += txtEmailAddress_Validated;
            txtPassword.Validating += txtPassword_Validating;
            txtPassword.Validated += txtPassword_Validated;
            txtUsername.Validating += txtUsername_Validating;
            txtUsername.Validated += txtUsername_Validated;

            // Without this, a field that fails validation would keep focus, and the user could not
            // reach Cancel.
            this.btnCancel.CausesValidation = false;

            // The form title and back colour are also set again after every language change,
            // because that handler does not reapply the form's own resources.
            if (ConfigurationManager.AppSettings["IsTestClient"].ToLower() == "true")
            {
                this.Text = Resources.CommonStrings.TestClientName;
                this.BackColor = System.Drawing.ColorTranslator.FromHtml("#E28C05");
            }
        }

        /// <summary>
        /// This function is called when window handler is created. This is the appropriate place to add
        /// new menu items to system menu
        /// </summary>
        /// <param name="e">Parameters that were send with event</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // get handle to the System menu
            IntPtr hMenu = LoginForm.GetSystemMenu(this.Handle, false); // don't revert the action

            // add separator
            LoginForm.AppendMenu(hMenu, MF_SEPARATOR, 0, string.Empty);

            // add new menu item (with some text)
            LoginForm.AppendMenu(hMenu, MF_STRING, SYSMENU_ABOUT_ID, "&About...");

            // add new menu item (with some text)
            LoginForm.AppendMenu(hMenu, MF_STRING, SYSMENU_LAUNCH_HELP_SITE_ID, "&Launch Help Site...");
        }


        // This function is called then window handle processes various messages, including messages send
        // from the menu
        protected override void WndProc(ref Message m)
        {
            // The default processing runs first, so the standard system-menu commands keep
            // working. The added ids are then checked on the same message.
            base.WndProc(ref m);

            // check that message is send from the menu item
            if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == SYSMENU_ABOUT_ID)
            {
                using (var aboutForm = new AboutForm())
                    aboutForm.ShowDialog(this);
            }
            else if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == SYSMENU_LAUNCH_HELP_SITE_ID)
            {
                // Used only when the ApplicationHelpUrl app setting is missing or empty.
                string url = "http://www.help-portal.example/";
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ApplicationHelpUrl"]))
                {
                    url = ConfigurationManager.AppSettings["ApplicationHelpUrl"];
                }
                Process.Start(url);
            }
        }
        /// <summary>
        /// Validating handler. Setting Cancel keeps focus in the field and makes ValidateChildren
        /// return false. The presenter supplies the text shown by the error icon.
        /// </summary>
        private void txtPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message;
            if (!this._presenter.ValidatePassword(this.txtPassword.Text, out message))
            {
                e.Cancel = true;
                this.txtPassword.Select();
                this.errorProvider.SetError(this.txtPassword, message);
            }
        }
        /// <summary>
        /// Runs only after Validating was not cancelled, so it clears any error left from an
        /// earlier failed attempt.
        /// </summary>
        private void txtPassword_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(this.txtPassword, "");
        }
        private void txtUsername_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message;
            if (!this._presenter.ValidateUserName(this.txtUsername.Text, out message))
            {
                e.Cancel = true;
                this.txtUsername.Select();
                this.errorProvider.SetError(this.txtUsername, message);
            }
        }
        private void txtUsername_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(this.txtUsername, string.Empty);
        }

        private void txtEmailAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message;
            if (!this._presenter.ValidateEmailAddress(this.txtEmailAddress.Text, out message))
            {
                e.Cancel = true;
                // Unlike the other two fields, the whole e-mail text is selected, so the user can
                // retype it straight away.
                this.txtEmailAddress.Select(0, this.txtEmailAddress.Text.Length);
                this.errorProvider.SetError(this.txtEmailAddress, message);
            }
        }
        private void txtEmailAddress_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(this.txtEmailAddress, string.Empty);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Raises Validating on every enabled child control. Login goes ahead only if none of
            // them cancels.
            if (this.ValidateChildren(ValidationConstraints.Enabled))
            {
                string osName = string.Empty;
                string bitness = string.Empty;
                try
                {
                    try
                    {
                        // Only the Caption of the first result is read. The loop breaks after it.
                        using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                        using (var results = searcher.Get())
                        foreach (var os in results)
                        {
                            osName = os["Caption"].ToString();
                            break;
                        }
                        // Reports "64 bit" only when the PROCESSOR_ARCHITEW6432 environment
                        // variable is non-empty. Otherwise it reports "32 bit".
                        bitness = String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")) ? "32 bit" : "64 bit";
                    }
                    catch
                    {
                        // defaulting
                    }
                }
                finally
                {
                    // This is in the finally block, so the log line is always written. If the
                    // management query failed, the OS name and bitness are logged as empty
                    // strings.
                    EnvironmentStorageLogger.Instance.Info(string.Format(@"LOGIN: Authenticating user {0} on PELTALIN client version {1} running on {2} - {3} - {4}.",
                                    txtUsername.Text,
                                    FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion,
                                    Environment.OSVersion, osName, bitness));
                }
                // Reached only when every field is valid. The presenter can read the entered
                // values through the view properties below.
                this._presenter.AuthenticateUser();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._presenter.CancelLogin();
        }

        /// <summary>
        /// Enter is marked as handled so the text box does not process it. The login button is then
        /// clicked, which goes through the same validation as a mouse click.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                btnLogin.PerformClick();
            }
        }

        #region View Implementation

        /// <summary>
        /// Write-only. The presenter assigns itself here, and every event handler that uses
        /// _presenter depends on this being done first.
        /// </summary>
        public Presenter.ILoginPresenter Presenter
        {
            set
            {
                this._presenter = value;
            }

        }
        public string Username
        {
            get
            {
                // The ?? keeps the view contract to non-null strings for the presenter.
                return this.txtUsername.Text ?? string.Empty;
            }
        }

        public string Password
        {
            get
            {
                return this.txtPassword.Text ?? string.Empty;
            }
        }
        public string EmailAddress
        {
            get
            {
                return this.txtEmailAddress.Text ?? string.Empty;
            }
        }
        /// <summary>
        /// Invoke runs the delegate on the thread that owns the form's handle and waits for it to
        /// finish. The presenter can therefore call this and the methods below from other threads.
        /// </summary>
        public void PopulateCredentials(string username, string emailAddress)
        {
            this.Invoke((MethodInvoker)delegate
            {
                this.txtUsername.Text = username;
                this.txtEmailAddress.Text = emailAddress;
            });
        }

        /// <summary>
        /// Errors are shown in red and other messages in black, in the one label under the fields.
        /// The label's maximum size of 450x30 limits how much text it shows.
        /// </summary>
        public void ShowMessage(string message, bool isError)
        {
            this.Invoke((MethodInvoker)delegate
            {
                this.lblMessage.ForeColor = isError ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                this.lblMessage.Text = message;
            });
        }
        public void Display()
        {
            // Modal, so it blocks the caller until CloseView or Cancel closes the form.
            this.ShowDialog();
        }
        public void CloseView()
        {
            this.Invoke((MethodInvoker)delegate
            {
                this.Close();
            });
        }

        /// <summary>
        /// Passing true disables both the inputs and both buttons, for example while an
        /// authentication request is running. Passing false enables them again.
        /// </summary>
        public void Lock(bool lockView)
        {
            this.Invoke((MethodInvoker)delegate
                {
                    this.txtUsername.Enabled = !lockView;
                    this.txtPassword.Enabled = !lockView;
                    this.txtEmailAddress.Enabled = !lockView;
                    this.btnLogin.Enabled = !lockView;
                    this.btnCancel.Enabled = !lockView;
                });
        }
        #endregion


        protected override void OnLoad(EventArgs e)
        {
            // The stored credentials are requested before the language list is bound.
            base.OnLoad(e);

            //Load Earlier entered Credentials
            this._presenter.RetrieveStoredCredentials();
            
            var cultureLanguages = LocalizationHelper.GetSupportedLanguages();
            var languages = new List<KeyValuePair<string, string>>();
            foreach (var language in cultureLanguages)
            {
                languages.Add(language);
            }
            // The old DataSource is cleared before Items.Clear, because Items cannot be changed
            // while the list is data-bound.
            this.cmbbxLanguages.DataSource = null;
            this.cmbbxLanguages.Items.Clear();
            this.cmbbxLanguages.DataSource = new BindingSource(languages, null);
            // The key of each pair is shown to the user. The value is the culture name that
            // SelectedIndexChanged passes to CultureInfo.
            this.cmbbxLanguages.DisplayMember = "Key";
            this.cmbbxLanguages.ValueMember = "Value";

            this.cmbbxLanguages.KeyDown += cmbbxLanguages_KeyDown;
        }

        /// <summary>
        /// Every key press in the language list is suppressed, so the typed text cannot change the
        /// selection.
        /// </summary>
        void cmbbxLanguages_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Display PELTALIN form in another language based on which one is chosen from dropdown list
        /// </summary>
        /// <param name="sender">Combo box that contains the languages that the app supports</param>
        /// <param name="e">Event argument containing the selected language code</param>
        private void cmbbxLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item is a key/value pair bound in OnLoad. Its Value must be a culture
            // name that CultureInfo accepts; otherwise a CultureNotFoundException is thrown.
            var selectedLanguage = (KeyValuePair<string, string>)this.cmbbxLanguages.SelectedItem;

            var selectedCulture = new CultureInfo(selectedLanguage.Value);
            Thread.CurrentThread.CurrentCulture = selectedCulture;
            Thread.CurrentThread.CurrentUICulture = selectedCulture;
            // Background processes run on pool threads, and ClientServiceProxy sets the string tables'
            // culture from the calling thread's UI culture, so those threads take the chosen UI culture too.
            CultureInfo.DefaultThreadCurrentUICulture = selectedCulture;

            // Resources are reapplied only to the direct children of the form, looked up by each
            // control's Name. These names must stay equal to the keys used in InitializeComponent.
            var resources = new ComponentResourceManager(typeof(LoginForm));
            foreach (Control ctrl in this.Controls)
            {
                resources.ApplyResources(ctrl, ctrl.Name, selectedCulture);
            }
            // The static string tables are switched as well, so text fetched from them later, such
            // as the test-client title below, uses the chosen culture.
            Resources.CommonStrings.Culture = selectedCulture;
            Resources.ErrorCodeStrings.Culture = selectedCulture;
            Resources.StatusMessageStrings.Culture = selectedCulture;

            if (ConfigurationManager.AppSettings["IsTestClient"].ToLower() == "true")
            {
                this.Text = Resources.CommonStrings.TestClientName;
                this.BackColor = System.Drawing.ColorTranslator.FromHtml("#E28C05");
            }
        }

        /// <summary>
        /// The components container owns the ErrorProvider, so disposing it here releases the
        /// provider together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their localised properties from the LoginForm
        /// resources, using each control's name as the key. The password box masks its input. The
        /// error provider is registered in components so that Dispose can release it. Layout is
        /// suspended while the controls are added, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(LoginForm));
            this.lblUsername = new Label();
            this.lblPassword = new Label();
            this.lblEmailAddress = new Label();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.txtEmailAddress = new TextBox();
            this.errorProvider = new ErrorProvider(this.components);
            this.lblMessage = new Label();
            this.lblLanguage = new Label();
            this.cmbbxLanguages = new ComboBox();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";

            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";

            resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
            this.lblEmailAddress.Name = "lblEmailAddress";

            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);

            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";

            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;

            resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
            this.txtEmailAddress.Name = "txtEmailAddress";

            this.errorProvider.ContainerControl = this;

            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.MaximumSize = new System.Drawing.Size(450, 30);
            this.lblMessage.Name = "lblMessage";

            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";

            this.cmbbxLanguages.FormattingEnabled = true;
            resources.ApplyResources(this.cmbbxLanguages, "cmbbxLanguages");
            this.cmbbxLanguages.Name = "cmbbxLanguages";
            this.cmbbxLanguages.SelectedIndexChanged += new EventHandler(this.cmbbxLanguages_SelectedIndexChanged);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cmbbxLanguages);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.lblEmailAddress);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUsername);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
