/*
 * Builds the list of QuickBooks files a user can pick from. The list starts with two fixed
 * entries, followed by one entry per company name and path pair parsed from the QBInfo text.
 * WorkerFunction calls PopulateAvailableQbFiles, which uses ParseQuotedRow to split QBInfo into
 * quoted fields. QbFiles is replaced with a new list on every run.
 */
using System;
using System.Collections.Generic;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Resources;
using System.Text.RegularExpressions;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class PopulateAvailableQbFilesDataBackgroundProcess : BackgroundProcessBase
    {
        #region Constructors (1) 

        public PopulateAvailableQbFilesDataBackgroundProcess() { }

        #endregion Constructors 

        #region Properties (2) 

        // Public Properties (2) 

        public List<QbFileInfo> QbFiles { get; set; }

        public string QBInfo { get; set; }
        #endregion Properties 

        #region Methods (4) 

        // Protected Methods (2) 

        protected void PopulateAvailableQbFiles()
        {
            QbFiles = new List<QbFileInfo>();

            // Add 0 index null file and Current open file
            QbFiles.Add(new QbFileInfo {CompanyName = StatusMessageStrings.SelectQuickBooksFile, QbFilePath = "0" });
            // The first two entries are fixed: a prompt whose path is "0", and the currently open
            // file, whose path is empty.
            QbFiles.Add(new QbFileInfo {CompanyName = StatusMessageStrings.CurrentlyOpenQuickBooksFile, QbFilePath = string.Empty});


            // A null or empty QBInfo yields no fields, which leaves only the two fixed entries.
            List<string> qbFilePathsRow = ParseQuotedRow(QBInfo);

            //each company name is followed by its file path
            for(int i = 0; i < qbFilePathsRow.Count; i++)
            {
                QbFiles.Add(new QbFileInfo
                                {
                                    CompanyName = qbFilePathsRow[i],
                                    QbFilePath = qbFilePathsRow[i + 1]
                                });
                // The second increment skips the path just used, so fields 0 and 1 form the first
                // pair and 2 and 3 the next. With an odd field count the final lookup of i + 1
                // throws; WorkerFunction catches it, and QbFiles keeps the pairs already added.
                i++;
            }
            
        }

        protected override void WorkerFunction()
        {

            string status;

            try
            {
                UpdateStatus(CommonStrings.PopulateAvailableQbFilesDataBackgroundProcess_Start, false, false);

                PopulateAvailableQbFiles();
            }
            catch (Exception exception)
            {
                PublishException(exception);
                UpdateStatus(CommonStrings.PopulateAvailableQbFilesDataBackgroundProcess_Failure, false, false);
            }

            status = CommonStrings.PopulateAvailableQbFilesDataBackgroundProcess_Complete;
            if (CancelProcess) status = CommonStrings.PopulateAvailableQbFilesDataBackgroundProcess_Cancel;

            UpdateStatus(status, false, true);
        }
        #region Private Methods (2)

        /// <summary>
        /// Each match is a quote, then a run of characters that does not start a quote-comma-quote
        /// sequence, then a closing quote. For "North, East","C:\f.qbw" the two quoted fields
        /// match, the comma inside the first stays in it, and Trim removes the quotes.
        /// </summary>
        private static List<string> ParseQuotedRow(string text)
        {
            List<string> row = new List<string>();
            if (!string.IsNullOrEmpty(text))
            {
                //Pattern for capturing text in quotes which can also have commas within
                const string pattern = "\"((?!\",\").)*\"";

                //A collection of text sections that matched the pattern
                var mc = Regex.Matches(text, pattern);

                for (int i = 0; i < mc.Count; i++)
                {
                    //Getting the text that matched the regular expression
                    Match m = mc[i];

                    if (m.Success)
                    {
                        //Store the string value in row array after trimming the quotes out
                        row.Add(m.Value.Trim('"'));
                    }
                }

            }
            return row;
        }

        #endregion Private Methods
        #endregion Methods 
    }
}
