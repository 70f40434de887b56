/*
 * Retrieves the list of data files from the service's GetDataFileInfo call, wrapped in
 * PerformRetryAction, and exposes it as DataFiles. A failure is published and leaves DataFiles as
 * it was. The run still closes with the complete status, or the cancel status when CancelProcess
 * is set.
 */
using System;
using System.Collections.Generic;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo;
using SOLRENEX.PELTALIN.Resources;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class PopulateWorkflowInfoDataBackgroundProcess : BackgroundProcessBase
    {
        public PopulateWorkflowInfoDataBackgroundProcess() { }

        protected override void WorkerFunction()
        {
            string status;

            try
            {
                UpdateStatus(CommonStrings.PopulateWorkflowInfoDataBackgroundProcess_Start, false, false);

                DataFiles = ClientServiceProxy.PerformRetryAction(ClientServiceProxy.GetDataFileInfo);
            }
            catch (Exception exception)
            {

                PublishException(exception);
                UpdateStatus(CommonStrings.PopulateWorkflowInfoDataBackgroundProcess_Failure, false, false);
            }

            status = CommonStrings.PopulateWorkflowInfoDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.PopulateWorkflowInfoDataBackgroundProcess_Cancel;

            UpdateStatus(status, false, true);
        }

        public List<DataFile> DataFiles { get; set; }
    }
}
