/*
 * Writes an inventory data table to a delimited file named <guid>-inventory.csv, or .csv.gz when
 * UseCompression is true, in the folder from the registered IFileStorageLocater.
 * WriteInventoryFile picks the stream and then drives WriteHeaderRow followed by WriteItemRow on
 * one InventoryWriter. Each row becomes an InventoryLine, which WriteOutput joins with the
 * configured delimiter and optional quotes.
 */
using System.Configuration;
using System.IO;
using System.IO.Compression;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using StructureMap;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class InventoryWriter : StreamWriter
    {
        #region Properties
        /// <summary>
        /// Re-read on each access; a missing or unparsable setting yields false.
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
        /// Read from the Delimiter setting per writer; a null value joins the fields with nothing
        /// between them.
        /// </summary>
        private string _delimiter = (ConfigurationManager.AppSettings["Delimiter"]);
        public string Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = value; }
        }
        /// <summary>
        /// EncloseInQuotes must parse as a boolean, otherwise creating a writer throws.
        /// </summary>
        private bool _encloseInQuotes = bool.Parse(ConfigurationManager.AppSettings["EncloseInQuotes"]);
        public bool WrapInQuotes
        {
            get { return _encloseInQuotes; }
            set { _encloseInQuotes = value;}
        }
        #endregion

        #region Constructors
        public InventoryWriter(Stream stream)
            : base(stream)
        {
        }

        public InventoryWriter(string filename)
            : base(filename)
        {
        }
        #endregion

        /// <summary>
        /// Writes inventory output line containing specified array of values.
        /// </summary>
        /// <param name="inventoryLine"></param>
        public void WriteOutput(InventoryLine inventoryLine)
        {
            // Quoting below rewrites the InventoryLine's own array, not a copy.
            var lineAsArray = inventoryLine.LineArray;

            //test to see if we need to wrap in quotes
            if (WrapInQuotes)
            {
                for (var i = 0; i < lineAsArray.Length; i++)
                {
                    // With delimiter ';' the fields X and Y become "X";"Y".
                    lineAsArray[i] = "\"" + lineAsArray[i] + "\"";
                }
            }

            WriteLine(string.Join(Delimiter, lineAsArray));
        }


        public static string WriteInventoryFile(QBDataSet.InventoryOutputDataTable inventoryTable)
        {
            // Generate unique file name
            var outputFileName = GenerateOutputFileName();

            // Same setting that chose the extension in GenerateOutputFileName, so the name and
            // content agree.
            var compress = UseFileCompression;

            var fileLocator = ObjectFactory.GetInstance<IFileStorageLocater>();
            var fullPath = fileLocator.GetFilePath(outputFileName);
           
            // Append creates the file if it is missing; a fresh GUID name gives a new file.
            using (var fileStream = new FileStream(fullPath, FileMode.Append, FileAccess.Write))
            {
                if (compress)
                {
                    using (var zipStream = new GZipStream(fileStream, CompressionMode.Compress))
                    {
                        using (var writer = new InventoryWriter(zipStream))
                        {
                            WriteHeaderRow(writer, inventoryTable);
                            WriteItemRow(writer, inventoryTable);
                            writer.Flush();
                            // Closing the writer closes the GZip stream and file under it, so the
                            // compressed data is complete before the usings unwind.
                            writer.Close();
                        }
                    }
                }
                else
                {
                    using (var writer = new InventoryWriter(fileStream))
                    {
                        WriteHeaderRow(writer, inventoryTable);
                        WriteItemRow(writer, inventoryTable);
                        writer.Flush();
                        writer.Close();
                    }
                }

                fileStream.Close();
            }

             // Returns the file name only; the full path is not returned.
             return outputFileName;
        }

        public static void WriteHeaderRow(InventoryWriter writer, QBDataSet.InventoryOutputDataTable inventoryTable)
        {
            // Any header failure is swallowed without logging, and the rows are then written
            // without a header line.
            try
            {
                //Start Off by writing the headers
                writer.WriteOutput(new InventoryLine(new[]
                    {
                        inventoryTable.TxnIDColumn.ColumnName,
                        inventoryTable.AccountColumn.ColumnName,
                        inventoryTable.TxnNumberColumn.ColumnName,
                        inventoryTable.TxnTypeColumn.ColumnName, 
                        inventoryTable.InventorySiteColumn.ColumnName, 
                        inventoryTable.DateColumn.ColumnName,
                        inventoryTable.RefNumberColumn.ColumnName,
                        inventoryTable.RepColumn.ColumnName,
                        inventoryTable.NameColumn.ColumnName,
                        inventoryTable.ItemColumn.ColumnName, 
                        inventoryTable.ItemDescColumn.ColumnName, 
                        inventoryTable.CustomFieldsColumn.ColumnName,
                        inventoryTable.ClassColumn.ColumnName,
                        inventoryTable.QuantityColumn.ColumnName, 
                        inventoryTable.AmountColumn.ColumnName,
                        inventoryTable.TransactionCurrencyColumn.ColumnName, 
                        inventoryTable.CompanyColumn.ColumnName,


                    }));
            }
            catch
            {}
        }

        public static void WriteItemRow(InventoryWriter writer, QBDataSet.InventoryOutputDataTable inventoryTable)
        {
            try
            {
                //Now write the rows
                foreach (var row in inventoryTable.Rows)
                {
                    // The cast to the typed inventory row lets the InventoryLine constructor fix
                    // the field order.
                    writer.WriteOutput(new InventoryLine((QBDataSet.InventoryOutputRow)row));
                }
            }
            catch
            {
                // A failed row fails the whole file, so a partial file is never taken for complete.
                throw;
            }
        }

        /// <summary>
        /// Example: with UseCompression false this gives &lt;guid&gt;-inventory.csv.
        /// </summary>
        public static string GenerateOutputFileName()
        {
            string extension = (UseFileCompression) ? "-inventory.csv.gz" : "-inventory.csv";

            return System.Guid.NewGuid().ToString() + extension;
        }
    }
}
