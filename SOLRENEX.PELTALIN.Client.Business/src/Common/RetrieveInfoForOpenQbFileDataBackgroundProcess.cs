/*
 * Reads the company and file name of the QuickBooks file that is currently open, along with its
 * product information, through QbRequest, and stores them in QbFileInfo and QbProductInfo.
 */
using System;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Resources;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class RetrieveInfoForOpenQbFileDataBackgroundProcess: BackgroundProcessBase
    {
        public RetrieveInfoForOpenQbFileDataBackgroundProcess():base()
        {
            
        }

        public QbFileInfo QbFileInfo { get; set; }
        public QbProductInfo QbProductInfo { get; set; }

        protected void RetrieveInfoForOpenQbFileData()
        {
            QbFileInfo = new QbFileInfo();
            // This result replaces the instance created above; if this call throws, QbFileInfo is
            // left as that fresh empty object and QbProductInfo keeps its earlier value.
            QbFileInfo = QbRequest.GetCurrentCompanyAndFileName();

            QbProductInfo = new QbProductInfo();
            QbProductInfo = QbRequest.GetCurrentProductInfo();
        }

        protected override void WorkerFunction()
        {

            string status;

            try
            {
                UpdateStatus(CommonStrings.RetrieveInfoForOpenQbFileDataBackgroundProcess_Start, false, false);
                RetrieveInfoForOpenQbFileData();
            }
            catch (Exception exception)
            {
                PublishException(exception);
                UpdateStatus(CommonStrings.RetrieveInfoForOpenQbFileDataBackgroundProcess_Failure, false, false);
            }

            status = CommonStrings.RetrieveInfoForOpenQbFileDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.RetrieveInfoForOpenQbFileDataBackgroundProcess_Cancel;

            UpdateStatus(status, false, true);
        }
    }
}
