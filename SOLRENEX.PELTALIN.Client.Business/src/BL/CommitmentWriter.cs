/*
 * Writes a commitment data table to a delimited text file under a new GUID-based name, in the
 * folder given by the registered IFileStorageLocater. WriteCommitmentFile opens the file and wraps
 * it in a GZipStream when UseCompression is true. It then hands one CommitmentWriter to
 * WriteHeaderRow and then to WriteItemRow. Each row becomes a CommitmentLine, which WriteOutput
 * joins using the Delimiter and WrapInQuotes values that each writer reads from app settings.
 */
using System.Configuration;
using System.IO;
using System.IO.Compression;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using StructureMap;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class CommitmentWriter : StreamWriter
    {
        #region Properties
        /// <summary>
        /// Read from configuration on every access; a missing or unparsable UseCompression value
        /// gives false instead of throwing.
        /// </summary>
        public static bool UseFileCompression
        {
            get
            {
                var useCompression = false;
                try {
                    useCompression = bool.Parse(ConfigurationManager.AppSettings["UseCompression"]);
                }
                catch {
                    useCompression = false;
                }

                return useCompression;
            }
        }
        /// <summary>
        /// Taken from the Delimiter setting when each writer is built; string.Join treats a null
        /// separator as empty, so without the setting the fields run together.
        /// </summary>
        private string _delimiter = (ConfigurationManager.AppSettings["Delimiter"]);
        public string Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = value; }
        }
        /// <summary>
        /// Parsed when each writer is constructed, so EncloseInQuotes must read true or false (case
        /// ignored), otherwise construction throws.
        /// </summary>
        private bool _encloseInQuotes = bool.Parse(ConfigurationManager.AppSettings["EncloseInQuotes"]);
        public bool WrapInQuotes
        {
            get { return _encloseInQuotes; }
            set { _encloseInQuotes = value;}
        }
        #endregion

        #region Constructors
        public CommitmentWriter(Stream stream)
            : base(stream)
        {
        }

        public CommitmentWriter(string filename)
            : base(filename)
        {
        }
        #endregion

        /// <summary>
        /// Writes commitment output line containing specified array of values.
        /// </summary>
        /// <param name="commitmentLine"></param>
        public void WriteOutput(CommitmentLine commitmentLine)
        {
            // The quotes below are written into the line's own array, so this call changes the
            // CommitmentLine that was passed in.
            var lineAsArray = commitmentLine.LineArray;

            //test to see if we need to wrap in quotes
            if (WrapInQuotes)
            {
                for (var i = 0; i < lineAsArray.Length; i++)
                {
                    // With delimiter ',' the fields A and B come out as "A","B".
                    lineAsArray[i] = "\"" + lineAsArray[i] + "\"";
                }
            }

            WriteLine(string.Join(Delimiter, lineAsArray));
        }


        public static string WriteCommitmentFile(QBDataSet.CommitmentOutputDataTable commitmentTable)
        {
            // Generate unique file name
            var outputFileName = GenerateOutputFileName();

            // GenerateOutputFileName reads the same setting, so a .gz name goes with compressed
            // content.
            var compress = UseFileCompression;

            var fileLocator = ObjectFactory.GetInstance<IFileStorageLocater>();
            var fullPath = fileLocator.GetFilePath(outputFileName);
           
            // Append mode creates the file when it is absent; with a fresh GUID name this starts a
            // new file.
            using (var fileStream = new FileStream(fullPath, FileMode.Append, FileAccess.Write))
            {
                if (compress)
                {
                    using (var zipStream = new GZipStream(fileStream, CompressionMode.Compress))
                    {
                        using (var writer = new CommitmentWriter(zipStream))
                        {
                            WriteHeaderRow(writer, commitmentTable);
                            WriteItemRow(writer, commitmentTable);
                            writer.Flush();
                            // Closing the writer also closes the GZip stream and the file beneath
                            // it, which writes the gzip trailer before the outer usings end.
                            writer.Close();
                        }
                    }
                }
                else
                {
                    using (var writer = new CommitmentWriter(fileStream))
                    {
                        WriteHeaderRow(writer, commitmentTable);
                        WriteItemRow(writer, commitmentTable);
                        writer.Flush();
                        writer.Close();
                    }
                }

                fileStream.Close();
            }

             // Only the bare file name is returned, not the full path.
             return outputFileName;
        }

        public static void WriteHeaderRow(CommitmentWriter writer, QBDataSet.CommitmentOutputDataTable commitmentTable)
        {
            // A header failure is logged and swallowed, so the item rows are still written and the
            // file then lacks its header line.
            try
            {
                //Start Off by writing the headers
                writer.WriteOutput(new CommitmentLine(new string[]
                    {
                        commitmentTable.CompanyNumberColumn.ColumnName, 
                        commitmentTable.PODateColumn.ColumnName,
                        commitmentTable.PONumberColumn.ColumnName,
                        commitmentTable.AccountingUnitColumn.ColumnName,
                        commitmentTable.IRDateColumn.ColumnName,
                        commitmentTable.IRNumberColumn.ColumnName,
                        commitmentTable.VendorColumn.ColumnName,        
                        commitmentTable.POMemoColumn.ColumnName,
                        commitmentTable.PODueDateColumn.ColumnName,
                        commitmentTable.PODeliveryDateColumn.ColumnName,                    
                        commitmentTable.QuantityColumn.ColumnName,
                        commitmentTable.QuantityReceivedColumn.ColumnName, 
                        commitmentTable.QuantityBackOrderedColumn.ColumnName,
                        commitmentTable.POFullAmountColumn.ColumnName, 
                        commitmentTable.ItemColumn.ColumnName,
                        commitmentTable.ItemDescriptionColumn.ColumnName,
                        commitmentTable.ItemTypeColumn.ColumnName, 
                        commitmentTable.ClassColumn.ColumnName,
                        commitmentTable.TransactionAmountColumn.ColumnName,
                        commitmentTable.ExchangeRateColumn.ColumnName,
                        commitmentTable.AccountColumn.ColumnName,
                        commitmentTable.IncomeAccountColumn.ColumnName,
                        commitmentTable.TransactionCurrencyColumn.ColumnName,
                    }));
            }
            catch (System.Exception e)
            {
                EnvironmentStorageLogger.Instance.Info(string.Format("Error in WriteHeaderRow - writeoutput method call. Error description {0}", e.Message));
            }
        }

        public static void WriteItemRow(CommitmentWriter writer, QBDataSet.CommitmentOutputDataTable commitmentTable)
        {
            try
            {
                //Now write the rows
                foreach (var row in commitmentTable.Rows)
                {
                    // Each row is cast to the typed commitment row, whose constructor puts the
                    // fields in header order.
                    writer.WriteOutput(new CommitmentLine((QBDataSet.CommitmentOutputRow)row));
                }
            }
            catch(System.Exception e)
            {
                // A failed row fails the whole file, so a partial file is never taken for complete.
                EnvironmentStorageLogger.Instance.Info(string.Format("Error in WriteItemRow - writeoutput method call. Error description {0}", e.Message));
                throw;
            }
        }

        /// <summary>
        /// Example: with UseCompression true the name looks like &lt;guid&gt;-commitment.csv.gz,
        /// otherwise &lt;guid&gt;-commitment.csv.
        /// </summary>
        public static string GenerateOutputFileName()
        {
            string extension = (UseFileCompression) ? "-commitment.csv.gz" : "-commitment.csv";

            return System.Guid.NewGuid().ToString() + extension;
        }
    }
}
