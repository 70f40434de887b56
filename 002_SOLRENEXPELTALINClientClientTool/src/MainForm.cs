using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Resources;

namespace SOLRENEX.PELTALIN.Client.ClientTool
{
    /// <summary>
    /// The program's main window, opened after a sign-in.
    /// </summary>
    public class MainForm : Form
    {
        private IContainer components = null;

        public MainForm()
        {
            InitializeComponent();
            UpdateLocale();
            if (ConfigurationManager.AppSettings["IsTestClient"].ToLower() == "true")
            {
                this.Text = CommonStrings.TestClientName;
                this.BackColor = ColorTranslator.FromHtml("#E28C05");
            }
        }

        /// <summary>
        /// Updates the texts of this window to the CurrentUICulture of the thread.
        /// </summary>
        private void UpdateLocale()
        {
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            var resources = new ComponentResourceManager(typeof(MainForm));
            resources.ApplyResources(this, "$this", uiCulture);
            foreach (Control control in this.Controls)
            {
                resources.ApplyResources(control, control.Name, uiCulture);
            }
            CommonStrings.Culture = uiCulture;
            ErrorCodeStrings.Culture = uiCulture;
            StatusMessageStrings.Culture = uiCulture;
        }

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
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(MainForm));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MainForm";
            this.ResumeLayout(false);
        }
    }
}
