using System;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    /// <summary>
    /// A period for which a company's data can be submitted.
    /// </summary>
    public class ReportingPeriod
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public bool SelfAdministeredUploadSchedule { get; set; }

        public bool FirstUpload { get; set; }

        /// <summary>
        /// The period as shown to the user, in the current culture's short date format.
        /// </summary>
        public string DisplayText
        {
            get { return string.Format("{0} - {1}", StartDate.ToShortDateString(), EndDate.ToShortDateString()); }
        }
    }
}
