/*
 * Calls the service's GetPlatformForUser through PerformRetryAction and stores the result in
 * Platform. On failure the exception is published and Platform keeps its earlier value. The run
 * still ends with the complete status, or the cancel status when CancelProcess is set.
 */
using System;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Resources;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class PopulatePlatformForUserDataBackgroundProcess :BackgroundProcessBase
    {
        public PopulatePlatformForUserDataBackgroundProcess()
        {
        }

        protected override void WorkerFunction()
        {
            string status;

            try
            {
                UpdateStatus(CommonStrings.PopulatePlatformForUserDataBackgroundProcess_Start, false, false);
                
                Platform = ClientServiceProxy.PerformRetryAction(ClientServiceProxy.GetPlatformForUser);
            }
            catch (Exception exception)
            {
                PublishException(exception);
                UpdateStatus(CommonStrings.PopulatePlatformForUserDataBackgroundProcess_Failure, false, false);
            }

            status = CommonStrings.PopulatePlatformForUserDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.PopulatePlatformForUserDataBackgroundProcess_Cancel;

            UpdateStatus(status, false, true);
        }

        public Platform Platform { get; set; }
    }
}
