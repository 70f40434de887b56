using SOLRENEX.PELTALIN.Resources;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    /// <summary>
    /// Sends a continue or terminate instruction to a running server workflow identified by its
    /// correlation token.
    /// </summary>
    public class WorkflowCommunicationDataBackgroundProcess : BackgroundProcessBase
    {
        #region  Constructors
        public WorkflowCommunicationDataBackgroundProcess()
        {
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// Correlation token of workflow to communicate with.
        /// </summary>
        public string WorkflowCorrelationToken { get; set; }

        /// <summary>
        /// Identifier of QB data file that was the original source of data from which the workflow was initiated
        /// </summary>
        public int DataFileId { get; set; }

        /// <summary>
        /// Instruction to give the workflow to continue or terminate the process of committing data to Lawson.
        /// </summary>
        public WorkFlowInstruction Instruction { get; set; }

        #endregion

        #region BackgroundProcessBase Members
        protected override void WorkerFunction()
        {
            string statusMsg = string.Empty;
            
            //Proceed with actual process
            try
            {
                // Only these two instructions get a start message; any other value sends the
                // update without one.
                if (Instruction == WorkFlowInstruction.IgnoreWarningsAndContinue)
                {
                    UpdateStatus(CommonStrings.WorkflowCommunicationDataBackgroundProcess_StartContinuation, false);
                }
                else if (Instruction == WorkFlowInstruction.Terminate)
                {
                    UpdateStatus(CommonStrings.WorkflowCommunicationDataBackgroundProcess_StartTermination, false);
                }

                ClientServiceProxy.PerformRetryAction(ClientServiceProxy.UpdateWorkflow, DataFileId, Instruction, WorkflowCorrelationToken);
            }
            catch (System.Exception e)
            {
                PublishException(e);
                // The failure is the final message; no completion message follows it.
                UpdateStatus(CommonStrings.WorkflowCommunicationDataBackgroundProcess_Failure, false, true);
                return;
            }

            // For any other instruction statusMsg stays empty.
            if (Instruction == WorkFlowInstruction.IgnoreWarningsAndContinue)
            {
                statusMsg = CommonStrings.WorkflowCommunicationDataBackgroundProcess_ContinuationComplete;
            }
            else if (Instruction == WorkFlowInstruction.Terminate)
            {
                statusMsg = CommonStrings.WorkflowCommunicationDataBackgroundProcess_TerminationComplete;
            }

            // This message is hardcoded and is not taken from CommonStrings, so it is not
            // localized.
            if (CancelProcess)
                statusMsg = "Communication with workflow was canceled prior to completion.";
            
            //Finished
            UpdateStatus(statusMsg, false, true);
        }
        #endregion

    }
}
