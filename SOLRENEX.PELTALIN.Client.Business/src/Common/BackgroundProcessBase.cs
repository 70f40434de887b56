/*
 * Runs a subclass's WorkerFunction on a thread-pool thread through delegate BeginInvoke, and
 * reports status, progress, exceptions and completion through events raised on that thread. Start
 * resets both wait events and marks the process running. The worker then raises ProcessStarted,
 * runs WorkerFunction and publishes any exception it throws. WorkerCompleted clears running,
 * signals workerExited and raises ProcessCompleted. Stop only sets stopEvent, so WorkerFunction
 * must poll CancelProcess to end early.
 */
namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    using System;
    using System.Threading;

    public abstract class BackgroundProcessBase
    {
        private AsyncCallback completionCallback;

        private bool running;

        private IAsyncResult processingResult;

        private WorkerDelegate worker;

        public event StatusUpdateEventHandler StatusUpdate;

        public event ProgressUpdateEventHandler ProgressUpdate;

        public event ExceptionHandler ExceptionOccurred;

        public event EventHandler ProcessStarted;

        public event EventHandler ProcessCompleted;

        public bool ProcessComplete
        {
            get
            {
                // Before the first Start this also reads true, since running is false and
                // stopEvent is unset.
                return !this.running && !this.CancelProcess;
            }
        }

        public bool ProcessCancelled
        {
            get
            {
                return !this.running && this.CancelProcess;
            }
        }

        public bool ProcessRunning
        {
            get
            {
                return this.running;
            }
        }

        public Exception Exception { get; set; }

        public bool ExceptionOccurredInProcess
        {
            get
            {
                return this.Exception != null;
            }
        }

        #region Private And Protected Members

        private ManualResetEvent stopEvent = new ManualResetEvent(false);
        private ManualResetEvent workerExited = new ManualResetEvent(false);

        protected bool CancelProcess
        {
            get
            {
                // Each read blocks for up to 10 ms while stopEvent is unset, so polling it often
                // slows the worker; it stays true until the next Start resets it.
                return this.stopEvent.WaitOne(10, false);
            }
        }

        public BackgroundProcessBase()
        {
            this.worker = new WorkerDelegate(this.WorkerFunctionBackground);
        }

        #endregion // Private And Protected Members

        #region Public Methods

        public virtual void Start()
        {
            if (this.worker == null)
            {
                throw new InvalidOperationException("You must set Work to be done before Running");
            }

            // Resetting both events lets the same instance run again after a Stop or a finished
            // run.
            this.stopEvent.Reset();
            this.workerExited.Reset();

            this.running = true;
            this.completionCallback = new AsyncCallback(WorkerCompleted);

            // WorkerCompleted runs on the worker's thread once WorkerFunctionBackground has
            // returned.
            this.processingResult = this.worker.BeginInvoke(this.completionCallback, null);
        }

        public virtual void Stop()
        {
            this.stopEvent.Set();
        }

        public void Join()
        {
            // Join returns at once if WorkerCompleted has already cleared running. The async
            // handle may be signalled before WorkerCompleted has run, so workerExited is awaited
            // as well.
            if (this.running && this.processingResult != null)
            {
                this.processingResult.AsyncWaitHandle.WaitOne();
                this.processingResult = null;
                this.workerExited.WaitOne();
            }
        }

        #endregion // Public Methods

        #region Protected Methods

        protected void UpdateProgress(int minimum, int? maximum, int current, string status = "")
        {
            // A maximum of null or -1 means an open-ended range, so UpdateProgress(0, null, 5)
            // reaches handlers as (0, -1, 5), while (0, 10, 11) throws.
            if ((maximum != null) && (maximum != -1) && (current > maximum))
            {
                throw new ArgumentOutOfRangeException("current", "Current position can not be greater than the maximum position.");
            }

            if (current < minimum)
            {
                throw new ArgumentOutOfRangeException("current", "Current position can not be less than the minimum position.");
            }

            if (this.ProgressUpdate != null)
            {
                if ((maximum == null) || (maximum == -1))
                {
                    this.ProgressUpdate(minimum, -1, current, status);
                }
                else
                {
                    this.ProgressUpdate(minimum, maximum.Value, current, status);
                }
            }
        }

        protected void UpdateStatus(string message, bool showProgress = true, bool done = false)
        {
            if (this.StatusUpdate != null)
            {
                this.StatusUpdate(message, showProgress, done);
            }
        }

        protected void PublishException(Exception ex)
        {
            // The virtual hook runs first, so Exception is stored and logged before any subscriber
            // sees it.
            this.OnExceptionOccurred(ex);
            if (this.ExceptionOccurred != null)
            {
                this.ExceptionOccurred(ex);
            }
        }

        protected virtual void OnExceptionOccurred(Exception ex)
        {
            this.Exception = ex;
            EnvironmentStorageLogger.Instance.Error(string.Format("Error Message: {0}", ex.Message));
            EnvironmentStorageLogger.Instance.Error(string.Format("Error StackTrace: {0}", ex.StackTrace));
        }

        protected virtual void OnProcessCompleted()
        {
        }

        #endregion // Protected Methods

        #region Private Methods

        private delegate void WorkerDelegate();

        private void WorkerFunctionBackground()
        {
            try
            {
                if (this.ProcessStarted != null)
                    this.ProcessStarted(this, null);

                this.WorkerFunction();
            }
            catch (Exception ex)
            {
                // Exceptions from ProcessStarted handlers or WorkerFunction stop here, so
                // EndInvoke in WorkerCompleted does not rethrow them.
                this.PublishException(ex);
            }
        }

        private void WorkerCompleted(IAsyncResult ar)
        {
            this.worker.EndInvoke(ar);

            // running is cleared before workerExited is set and before ProcessCompleted fires, so
            // handlers see ProcessComplete or ProcessCancelled as true.
            this.running = false;

            this.workerExited.Set();

            this.OnProcessCompleted();

            if (this.ProcessCompleted != null)
            {
                this.ProcessCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Implementations should poll CancelProcess to honour Stop, and may call UpdateProgress,
        /// UpdateStatus and PublishException.
        /// </summary>
        protected abstract void WorkerFunction();

        #endregion // Private Methods
    }
}
