/*
 * Fetches the reporting periods for CompanyName from the service, with PerformRetryAction wrapping
 * the call, and stores them in ReportingPeriods. A failure is published and reported, and
 * ReportingPeriods keeps its earlier value. The final status is the complete message, or the
 * cancel message when CancelProcess is set, whether or not the call failed.
 */
using System;
using System.Collections.Generic;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Resources;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class PopulateAvailableReportingPeriodsDataBackgroundProcess : BackgroundProcessBase
    {
        #region Constructors (1) 

        public PopulateAvailableReportingPeriodsDataBackgroundProcess() { }

        #endregion Constructors 

        #region Properties (2) 

        // Public Properties (2) 

        public string CompanyName { get; set; }

        public List<ReportingPeriod> ReportingPeriods { get; set; }
        #endregion Properties 

        #region Methods (3) 

        // Protected Methods (1) 

        protected override void WorkerFunction()
        {

            string status;

            try
            {
                UpdateStatus(CommonStrings.PopulateAvailableReportingPeriodsDataBackgroundProcess_Start, false, false);
               
                // ReportingPeriods is assigned only when the call returns; nothing is cleared
                // before it.
                ReportingPeriods = ClientServiceProxy.PerformRetryAction(ClientServiceProxy.RetrieveReportingPeriods,CompanyName);
            }
            catch (Exception exception)
            {
                PublishException(exception);
                UpdateStatus(CommonStrings.PopulateAvailableReportingPeriodsDataBackgroundProcess_Failure, false, false);
            }

            status = CommonStrings.PopulateAvailableReportingPeriodsDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.PopulateAvailableReportingPeriodsDataBackgroundProcess_Cancel;

            UpdateStatus(status, false, true);
        }
        #endregion Methods 
    }
}
