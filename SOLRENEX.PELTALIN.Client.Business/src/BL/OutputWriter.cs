/*
 * Writes an output data table to a delimited text file, gzip-compressed or plain depending on
 * configuration, and returns the generated file name. WriteOutputFile picks the name, resolves its
 * path through the locator from the StructureMap container, then writes a header row of column
 * names followed by one line per table row. Every line goes through WriteOutput, which applies the
 * instance's delimiter and optional quoting. Delimiter and quoting defaults come from appSettings
 * when each writer is constructed, while the compression switch is re-read from appSettings on
 * every access.
 */
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using StructureMap;
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class OutputWriter : StreamWriter
    {
        /// <summary>
        /// Read once per instance; if the key is absent, string.Join treats the null separator as
        /// empty, so fields are written with nothing between them.
        /// </summary>
        private string _delimiter = ConfigurationManager.AppSettings["Delimiter"];
        /// <summary>
        /// bool.Parse throws on a missing or non-boolean value, so constructing any OutputWriter
        /// requires EncloseInQuotes to be set to true or false.
        /// </summary>
        private bool _encloseInQuotes = bool.Parse(ConfigurationManager.AppSettings["EncloseInQuotes"]);
        /// <summary>
        /// Re-read from appSettings on every access; a missing or unparsable UseCompression value
        /// yields false instead of throwing.
        /// </summary>
        public static bool UseFileCompression
        {
            get
            {
                var compressionValue = false;

                try
                {
                    compressionValue = bool.Parse(ConfigurationManager.AppSettings["UseCompression"]);
                }
                catch
                {
                    compressionValue = false;
                }

                return compressionValue;
            }
        }

        public string Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = value; }
        }

        public bool WrapInQuotes
        {
            get { return _encloseInQuotes; }
            set { _encloseInQuotes = value; }
        }

        /// <summary>
        /// Writes into a caller's stream, such as the GZipStream or FileStream that WriteOutputFile
        /// opens.
        /// </summary>
        public OutputWriter(Stream stream) : base(stream) { }

        public OutputWriter(string filename) : base(filename) { }

        /// <summary>
        /// Joins the line's fields with Delimiter and writes them as one line. With "," and quoting
        /// on, fields a and b become "a","b". Quoting edits the array returned by LineArray in
        /// place before the join.
        /// </summary>
        public void WriteOutput(OutputLine outputLine)
        {
            var line = outputLine.LineArray;

            if (WrapInQuotes)
            {
                for (var i = 0; i < line.Length; i++)
                {
                    line[i] = "\"" + line[i] + "\"";
                }
            }

            this.WriteLine(string.Join(Delimiter, line));
        }

        /// <summary>
        /// Returns only the file name, not the full path, so callers must go through the same
        /// locator to find the file.
        /// </summary>
        public static string WriteOutputFile(QBDataSet.OutputDataTable outputTable)
        {
            var outputFileName = GenerateOutputFileName();
            var useFileCompression = UseFileCompression;
            var fileLocator = ObjectFactory.GetInstance<IFileStorageLocater>();
            var outputPath = fileLocator.GetFilePath(outputFileName);

            // Append opens an existing file or creates a new one; since the name carries a fresh
            // GUID, this normally creates one.
            using (var fileStream = new FileStream(outputPath, FileMode.Append, FileAccess.Write))
            {
                if (useFileCompression)
                {
                    // The gzip trailer is written only when this stream is disposed, which happens
                    // when the writer closes it, so the file is complete only after these using
                    // blocks end.
                    using (var zipStream = new GZipStream(fileStream, CompressionMode.Compress))
                    {
                        using (var writer = new OutputWriter(zipStream))
                        {
                            WriteHeaderRow(writer, outputTable);
                            WriteItemRow(writer, outputTable);
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
                else
                {
                    using (var writer = new OutputWriter(fileStream))
                    {
                        WriteHeaderRow(writer, outputTable);
                        WriteItemRow(writer, outputTable);
                        writer.Flush();
                        writer.Close();
                    }
                }

                fileStream.Close();
            }
            return outputFileName;
        }

        /// <summary>
        /// Writes the table's column names in a fixed order as the first line; any exception here
        /// is caught and discarded, so the item rows are still written after it.
        /// </summary>
        public static void WriteHeaderRow(OutputWriter writer, QBDataSet.OutputDataTable outputTable)
        {
            try
            {
                writer.WriteOutput(new OutputLine(new string[] {
                        outputTable.SequenceColumn.ColumnName,
                        outputTable.CompanyNameColumn.ColumnName,
                        outputTable.DateColumn.ColumnName,
                        outputTable.ClassColumn.ColumnName,
                        outputTable.MemoColumn.ColumnName,
                        outputTable.AmountColumn.ColumnName,
                        outputTable.RefNumberColumn.ColumnName,
                        outputTable.NameColumn.ColumnName,
                        outputTable.SourceNameColumn.ColumnName,
                        outputTable.ModifiedTimeColumn.ColumnName,
                        outputTable.TxnNumberColumn.ColumnName,
                        outputTable.TxnIDColumn.ColumnName,
                        outputTable.TxnTypeColumn.ColumnName,
                        outputTable.AccountNumberColumn.ColumnName,
                        outputTable.AccountTypeColumn.ColumnName,
                        outputTable.ListIDColumn.ColumnName,
                        outputTable.SublevelColumn.ColumnName,
                        outputTable.AccountFullNameColumn.ColumnName,
                        outputTable.RollupAccountNumberColumn.ColumnName,
                        outputTable.RollupAccountTypeColumn.ColumnName,
                        outputTable.RollupSublevelColumn.ColumnName,
                        outputTable.IsBackpostColumn.ColumnName,
                        outputTable.CurrencyColumn.ColumnName,
                        outputTable.ExchangeRateColumn.ColumnName,
                        outputTable.ItemColumn.ColumnName,
                        outputTable.ItemTypeColumn.ColumnName
                    }));
            }
            catch { }
        }

        /// <summary>
        /// A failure partway is thrown on, so a file with only the rows written so far is never
        /// taken for complete.
        /// </summary>
        public static void WriteItemRow(OutputWriter writer, QBDataSet.OutputDataTable outputTable)
        {
            try
            {
                EnvironmentStorageLogger.Instance.Info("WriteOutput starts");

                // Each row is turned into an OutputLine and written in table order.
                foreach (QBDataSet.OutputRow row in outputTable.Rows)
                    writer.WriteOutput(new OutputLine(row));
            }
            catch { throw; }
        }

        /// <summary>
        /// The suffix follows the current compression setting, for example a new GUID followed by
        /// "_output.csv.gz" when compression is on.
        /// </summary>
        public static string GenerateOutputFileName()
        {
            string fileNameSuffix = UseFileCompression ? "_output.csv.gz" : "_output.csv";

            return Guid.NewGuid().ToString() + fileNameSuffix;
        }
    }
}
