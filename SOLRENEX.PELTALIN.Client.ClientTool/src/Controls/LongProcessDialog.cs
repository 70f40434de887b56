/*
 * Runs a BackgroundProcessBase while the form is open and shows its progress and status messages.
 * OnLoad applies the UI culture and then calls StartProcess, which attaches four handlers to the
 * process and starts it. Those handlers use Invoke to move each event onto the form's thread
 * before any control is touched. The private Running flag sets the button caption and controls
 * closing: while it is true, the button and the window's close box ask the process to stop instead
 * of closing the form. Handlers are detached again before each path that closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using SOLRENEX.PELTALIN.Client.Business;
using SOLRENEX.PELTALIN.Client.Business.Common;

namespace SOLRENEX.PELTALIN.Client.ClientTool.Controls
{
	/// <summary>
	/// Summary description for LongProcessDialog.
	/// </summary>
	public class LongProcessDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// When true, the completion handler moves a close onto the UI thread, with DialogResult
		/// OK, or Cancel if the process reports it was cancelled; the Closing handler sets it after
		/// the user agrees to cancel.
		/// </summary>
		private bool _exitWhenDone;
		/// <summary>
		/// Backing field for Running; write it through the property so the button caption and the
		/// bar's visibility follow.
		/// </summary>
		private bool _running;
		private bool _showPercentage;
		/// <summary>
		/// True by default, so any exception the process reports aborts the dialog unless a caller
		/// turns this off.
		/// </summary>
		private bool _shutdownOnException = true;
		/// <summary>
		/// Must be set before the form loads, because StartProcess throws InvalidOperationException
		/// when it is null.
		/// </summary>
		private BackgroundProcessBase _backgroundProcess;

		#region Designer Controls
		protected PercentageProgress progressBar;
		protected System.Windows.Forms.Button btnClose;
		protected System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.Label lblMessage;
		#endregion

		#region Public Properties
		public string Title
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		public BackgroundProcessBase BackgroundProcess 
		{
			get
			{
				return _backgroundProcess;
			}
			set
			{
				_backgroundProcess = value;
			}
		}
		public bool ShowPercentage
		{
			get
			{
				return _showPercentage;
			}
			set
			{
				_showPercentage = value;
			}
		}
		public bool ExitWhenDone
		{
			get
			{
				return _exitWhenDone;
			}
			set
			{
				_exitWhenDone = value;
			}
		}

		/// <summary>
		/// Has an effect only when ShutdownOnException is false; then true leaves Running and the
		/// display as they are after an exception.
		/// </summary>
		public bool ContinueProcessingOnException { get; set; }
        public bool ShutdownOnException { get => _shutdownOnException; set => _shutdownOnException = value; }
        #endregion
        
        private System.ComponentModel.Container components = null;

		public LongProcessDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Sets the caption to "&Close" and hides the bar, replacing whatever caption the
			// resources applied, until StartProcess sets Running.
			Running = false;
		}


		#region Public Members

		~LongProcessDialog()
		{
			Dispose(false);
		}

		/// <summary>
		/// The designer container is disposed only on explicit disposal, not from the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongProcessDialog));
			this.progressBar = new PercentageProgress();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.ShowPercentage = false;
			this.progressBar.StatusMessage = "";
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.lblMessage);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// LongProcessDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LongProcessDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.LongProcessDialog_Closing);
			this.Load += new System.EventHandler(this.LongProcessDialog_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Protected, Private, and Internal Members
		/// <summary>
		/// base.OnLoad raises Load first, which copies ShowPercentage to the bar, so the bar is
		/// configured before the process can report anything.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			UpdateLocale();

			StartProcess();
		}
		/// <summary>
		/// Handlers are attached before Start so that events the process raises straight away are
		/// not missed; each call adds another set of handlers.
		/// </summary>
		public void StartProcess()
		{
			if(_backgroundProcess == null)
			{
				throw new System.InvalidOperationException("Background Process is null");
			}

			// The cursor stays AppStarting until a status update with complete set, or
			// ResetStatus, restores the default.
			this.Cursor = Cursors.AppStarting;

			_backgroundProcess.ProgressUpdate	+= new ProgressUpdateEventHandler(_backgroundProcess_ProgressUpdate);
			_backgroundProcess.StatusUpdate		+= new StatusUpdateEventHandler(_backgroundProcess_StatusUpdate);
			_backgroundProcess.ExceptionOccurred+= new ExceptionHandler(_backgroundProcess_ExceptionOccurred);
			_backgroundProcess.ProcessCompleted += new EventHandler(_backgroundProcess_ProcessCompleted);
			
			// Running is set before the start, so a process that fails at once clears it for good.
			Running = true;

			_backgroundProcess.Start();
		}
		/// <summary>
		/// While running, the button acts as Cancel: Stop only asks the process to stop, and the
		/// form stays open until a completion status or an exception clears Running.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			if(Running)
			{
				_backgroundProcess.Stop();
			}
			else
			{
				_backgroundProcess.ProgressUpdate			-= new ProgressUpdateEventHandler(_backgroundProcess_ProgressUpdate);
				_backgroundProcess.StatusUpdate				-= new StatusUpdateEventHandler(_backgroundProcess_StatusUpdate);
				_backgroundProcess.ExceptionOccurred		-= new ExceptionHandler(_backgroundProcess_ExceptionOccurred);
				_backgroundProcess.ProcessCompleted			-= new EventHandler(_backgroundProcess_ProcessCompleted);
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}
        /// <summary>
        /// Invoke runs UpdateProgress on the form's thread and blocks the raising thread until it
        /// returns.
        /// </summary>
        private void _backgroundProcess_ProgressUpdate(int minimum, int maximum, int current, string status)
        {
            Invoke(new ProgressUpdateEventHandler(UpdateProgress),
                new object[] { minimum, maximum, current, status });
        }
		private void _backgroundProcess_StatusUpdate(string status, bool showProgress, bool complete)
		{
            Invoke(new StatusUpdateEventHandler(UpdateStatus),
                new object[] { status, showProgress, complete });
		}
		/// <summary>
		/// With ShutdownOnException true, Running is cleared and the dialog aborts. With both flags
		/// false, Running is cleared and the status shows an error message with the bar hidden.
		/// With only ContinueProcessingOnException true, nothing changes.
		/// </summary>
		private void _backgroundProcess_ExceptionOccurred(Exception ex)
		{
            if (!ContinueProcessingOnException || _shutdownOnException)
            {
                Running = false;
            }

            if (_shutdownOnException)
            {
                // The check lets this handler work whether the process raises the event on the UI
                // thread or on another thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new EmptyFunctionDelegate(AbortDialog));
                }
                else
                {
                    AbortDialog();
                }
            }
		    else 
            {
                if (!ContinueProcessingOnException)
                {
                    Invoke(new ResetStatusEventHandler(ResetStatus),
                        new object[] { "An exception has occurred.", false });
                }
            }
		}
		/// <summary>
		/// Handlers are detached first so that no later event from the process reaches this form.
		/// </summary>
		private void _backgroundProcess_ProcessCompleted(object sender, EventArgs e)
		{
			_backgroundProcess.ProgressUpdate			-= new ProgressUpdateEventHandler(_backgroundProcess_ProgressUpdate);
			_backgroundProcess.StatusUpdate				-= new StatusUpdateEventHandler(_backgroundProcess_StatusUpdate);
			_backgroundProcess.ExceptionOccurred		-= new ExceptionHandler(_backgroundProcess_ExceptionOccurred);
			_backgroundProcess.ProcessCompleted			-= new EventHandler(_backgroundProcess_ProcessCompleted);

			if(ExitWhenDone)
			{
				if(this.InvokeRequired)
				{
					this.Invoke(new EmptyFunctionDelegate(delegate
					{
						// Callers of ShowDialog can use this result to tell a cancelled run from a
						// finished one.
						DialogResult = _backgroundProcess.ProcessCancelled ? DialogResult.Cancel : DialogResult.OK;
						_backgroundProcess.ProgressUpdate			-= new ProgressUpdateEventHandler(_backgroundProcess_ProgressUpdate);
						_backgroundProcess.StatusUpdate				-= new StatusUpdateEventHandler(_backgroundProcess_StatusUpdate);
						_backgroundProcess.ExceptionOccurred		-= new ExceptionHandler(_backgroundProcess_ExceptionOccurred);
						_backgroundProcess.ProcessCompleted			-= new EventHandler(_backgroundProcess_ProcessCompleted);
						Close();
					} ));
				}
			}
		}
        private delegate void ResetStatusEventHandler(string status, bool showProgress);
        /// <summary>
        /// Must run on the form's thread. The exception handler has already cleared Running, so the
        /// Closing handler does not block this close.
        /// </summary>
        private void AbortDialog()
        {
            _backgroundProcess.ProgressUpdate -= new ProgressUpdateEventHandler(_backgroundProcess_ProgressUpdate);
            _backgroundProcess.StatusUpdate -= new StatusUpdateEventHandler(_backgroundProcess_StatusUpdate);
            _backgroundProcess.ExceptionOccurred -= new ExceptionHandler(_backgroundProcess_ExceptionOccurred);
            _backgroundProcess.ProcessCompleted -= new EventHandler(_backgroundProcess_ProcessCompleted);
            DialogResult = DialogResult.Abort;
            Close();
        }
        private delegate void EmptyFunctionDelegate();
		
		/// <summary>
		/// Minimum is set before Maximum and Value so the bar's clamping accepts the new range.
		/// Example: the bar is at 0..100 with value 50, and the update is 200, 300, 250.
		/// Minimum=200 raises max to 200 and the value to 200, then Maximum=300, then Value=250. A
		/// current outside the range makes Value throw ArgumentException.
		/// </summary>
		private void UpdateProgress(int minimum, int maximum, int current, string status)
		{
			progressBar.Minimum = minimum;
			progressBar.Maximum = maximum;
			progressBar.Value = current;
			progressBar.StatusMessage = status;
		}
        /// <summary>
        /// When complete is true, clearing Running hides the bar through RunningChanged, whatever
        /// showProgress asked for.
        /// </summary>
        private void UpdateStatus(string status, bool showProgress, bool complete)
        {
            this.progressBar.Visible = showProgress;
            this.lblMessage.Text = status;

            if (complete)
            {
                this.Cursor = Cursors.Default;
                this.progressBar.Value = this.progressBar.Minimum;
                Running = false;
            }
        }

        /// <summary>
        /// Unlike a completion status, this leaves Running alone; the exception handler clears it
        /// beforehand.
        /// </summary>
        private void ResetStatus(string status, bool showProgress)
        {
            this.Cursor = Cursors.Default;
            this.progressBar.Value = this.progressBar.Minimum;
            this.progressBar.Visible = showProgress;
            this.lblMessage.Text = status;
        }

		private void LongProcessDialog_Load(object sender, System.EventArgs e)
		{
			progressBar.ShowPercentage = _showPercentage;
		}
		/// <summary>
		/// While running, the close is always cancelled. Answering Yes requests Stop and sets
		/// ExitWhenDone, so the form closes later, once the process reports completion.
		/// </summary>
		private void LongProcessDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(Running)
			{
				if(MessageBox.Show(this,"The process is currently running.  Do you want to cancel it and exit?","Cancel And Exit?",MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					_backgroundProcess.Stop();
					ExitWhenDone = true;
				}
				
				e.Cancel = true;
			}	
		}
		/// <summary>
		/// The setter runs on the UI thread and in process event handlers, so RunningChanged is
		/// moved onto the form's thread when needed.
		/// </summary>
		private bool Running
		{
			get
			{
				return _running;
			}
			set
			{
				_running = value;
                if (this.InvokeRequired)
                {
                    this.Invoke(new EmptyFunctionDelegate(RunningChanged));
                }
                else 
                {
                    RunningChanged();
                }
			}
		}
		private void RunningChanged()
		{
			if(_running)
			{
				btnClose.Text = "&Cancel";
			}
			else
			{
				btnClose.Text = "&Close";
				progressBar.Visible = false;
			}
		}
		/// <summary>
		/// Resources come from the MainForm resource set, keyed by each control's Name in the
		/// current UI culture. Only the form's direct children are visited. The Culture assignments
		/// go through the class names, so they affect every later lookup through those string
		/// classes.
		/// </summary>
		private void UpdateLocale()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SOLRENEX.PELTALIN.Client.ClientTool.MainForm));

			foreach(System.Windows.Forms.Control c in this.Controls)
			{
				resources.ApplyResources(c, c.Name, culture );
			}

			SOLRENEX.PELTALIN.Resources.CommonStrings.Culture      = culture;
			SOLRENEX.PELTALIN.Resources.ErrorCodeStrings.Culture   = culture;
			SOLRENEX.PELTALIN.Resources.StatusMessageStrings.Culture    = culture;
		}
        #endregion
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
