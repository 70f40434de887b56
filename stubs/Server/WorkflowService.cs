// Plain stand-in for the central PELTALIN server: the workflow service, standing in for the server's
// validation and commit. StartFDCWorkflow records the submission in ServerData.DataFiles (which
// DataFileInfoService.GetDataFileInfo returns), reads the uploaded output file from the storage account
// of App.config with the account's own credentials, and validates it synchronously by the two rules the
// client itself applies (QbRequest.TransactionOutput.cs): each backposted row (IsBackpost true) is a Warning, code 07,
// tied to the row's Sequence; Amounts that don't sum to zero are one Error, code 09, with sequence 0.
// It writes the validation report next to the uploaded blob, in the quoted-CSV layout that the client's
// PopulateProcessDetailsDataBackgroundProcess reads, and hands out a read SAS URI for it. Nothing is
// mapped or committed anywhere: "commit" is only a status (CompletedNoCommit instead when the client asks
// for no commit). Read and validation faults show only in the status; the client gets no fault.
namespace Stubs.Server
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Blob;

    public class WorkflowService : IFFIWorkflowV1
    {
        /// <summary>
        /// The report's columns. The client reads them by index: 0 ErrorType, 1 SequenceNumber,
        /// 2 ErrorCode, 3 TxnType, 4 TxnNumber, 5 Date (yyyy-MM-dd), 6 RefNumber, 7 Name, 8 Memo,
        /// 10 Currency, 12 ExchangeRate, 13 AccountFullName, 14 AccountNumber, 15 Class, 19 Amount,
        /// and needs at least 27 fields. The stand-in leaves the server-side mapping columns empty.
        /// </summary>
        private static readonly string[] ReportHeader =
        {
            "ErrorType", "SequenceNumber", "ErrorCode", "TxnType", "TxnNumber", "Date", "RefNumber", "Name", "Memo",
            "HomeCurrency", "Currency", "Item", "ExchangeRate", "AccountFullName", "AccountNumber", "Class", "Product",
            "Affiliate", "FutureArea", "Amount", "HomeAmount", "TxnID", "ModifiedTime", "SourceName", "IsBackpost",
            "BaseTransactionType", "BaseSequenceNumber"
        };

        private static int _lastId;
        private static readonly HashSet<int> NoCommit = new HashSet<int>();

        public void StartFDCWorkflow(int platformID, DateTime periodStartDateTime, DateTime periodEndDateTime, string companyName, string emailAddress, Uri dataFileUri, bool shouldCommitToLawson, string filePathOnClient, string clientCulture)
        {
            var now = DateTime.Now;
            var id = Interlocked.Increment(ref _lastId);
            var user = ServerData.LastUser;
            var period = ServerData.PeriodsOf(companyName).FirstOrDefault(p => p.StartDateTime == periodStartDateTime.Date && p.EndDateTime == periodEndDateTime.Date)
                ?? new ReportingPeriod { StartDateTime = periodStartDateTime, EndDateTime = periodEndDateTime };
            var file = new DataFile
            {
                ID = id,
                FileName = LastSegment(filePathOnClient) ?? LastSegment(dataFileUri == null ? null : dataFileUri.AbsolutePath),
                FilePathOnClient = filePathOnClient,
                Location = dataFileUri,
                Platform = user != null && user.Platform.PlatformID == platformID ? user.Platform : new Platform { PlatformID = platformID },
                ReportingPeriod = period
            };
            // The client sends Workflow.WorkflowId back as the data file id, so both are the same number.
            file.Workflow = new WorkflowInfo
            {
                WorkflowId = id,
                CorrelationToken = Guid.NewGuid().ToString(),
                CreatedDateTime = now,
                LastModifiedDateTime = now,
                ParentDataFile = file,
                Status = WorkflowStatus.DownloadingDataFile
            };
            lock (ServerData.DataFiles)
            {
                ServerData.DataFiles.Add(file);
                if (!shouldCommitToLawson)
                    NoCommit.Add(id);
            }
            Console.WriteLine("StartFDCWorkflow {0}: {1} {2:yyyy-MM-dd}..{3:yyyy-MM-dd} {4}", id, companyName, periodStartDateTime, periodEndDateTime, dataFileUri);

            // Faults end up in the status only (as the server's own workflow would report them); the
            // client is not sent a fault, so its retries don't record the submission again.
            CloudBlockBlob source;
            MemoryStream data;
            try
            {
                var account = CloudStorageAccount.Parse(ServerData.Setting("StorageConnectionString"));
                source = BlobOf(account, dataFileUri);
                data = new MemoryStream();
                source.DownloadToStream(data);
            }
            catch (Exception e)
            {
                SetStatus(file, WorkflowStatus.TerminatedFromDownloadFault);
                Console.WriteLine("StartFDCWorkflow {0}: cannot read {1}: {2}", id, dataFileUri, e.Message);
                return;
            }

            try
            {
                SetStatus(file, WorkflowStatus.Validating);
                var rows = ReadOutputFile(data);
                file.Currency = rows.Select(r => r["Currency"]).Where(c => c.Length > 0).GroupBy(c => c)
                    .OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
                file.LatestModifiedTransactionDateTime = rows.Select(r => ParseModifiedTime(r["ModifiedTime"])).DefaultIfEmpty(DateTime.MinValue).Max();

                var report = new StringBuilder(Line(ReportHeader));
                var warnings = 0;
                foreach (var row in rows.Where(r => bool.TryParse(r["IsBackpost"], out var backpost) && backpost))
                {
                    report.Append(Finding("Warning", row["Sequence"], "07", row));
                    warnings++;
                }
                var total = rows.Sum(r => ParseAmount(r["Amount"]));
                var errors = total != 0 ? 1 : 0;
                if (errors > 0)
                    report.Append(Finding("Error", "0", "09", new Dictionary<string, string> { { "Amount", total.ToString(CultureInfo.InvariantCulture) } }));

                var reportBlob = source.Container.GetBlockBlobReference(source.Name + "-validation.csv");
                reportBlob.Properties.ContentType = "text/csv";
                reportBlob.UploadText(report.ToString(), new UTF8Encoding(false));
                file.ValidationReportUri = new Uri(reportBlob.Uri.AbsoluteUri + reportBlob.GetSharedAccessSignature(new SharedAccessBlobPolicy
                {
                    Permissions = SharedAccessBlobPermissions.Read,
                    SharedAccessStartTime = DateTimeOffset.UtcNow.AddMinutes(-5),
                    SharedAccessExpiryTime = DateTimeOffset.UtcNow.AddHours(int.Parse(ServerData.Setting("ReportUriValidHours"), CultureInfo.InvariantCulture))
                }));

                SetStatus(file, errors > 0 ? WorkflowStatus.CompletedFailureValidationErrors
                    : warnings > 0 ? WorkflowStatus.PendingUserApprovalForValidationWarnings
                    : CommitStatus(id));
                Console.WriteLine("StartFDCWorkflow {0}: {1} rows, {2} warnings, {3} errors (total {4}): {5}", id, rows.Count, warnings, errors, total, file.Workflow.Status);
            }
            catch (Exception e)
            {
                SetStatus(file, WorkflowStatus.TerminatedFromValidationFault);
                Console.WriteLine("StartFDCWorkflow {0}: {1}", id, e);
            }
        }

        /// <summary>
        /// One-way: the client sees no fault, so an unknown id, a wrong token or a submission that is
        /// not pending is only reported on the stand-in's console.
        /// </summary>
        public void ContinueWorkflowWithWarnings(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken)
        {
            lock (ServerData.DataFiles)
            {
                var file = ServerData.DataFiles.FirstOrDefault(f => f.ID == dataFileID && f.Workflow.CorrelationToken == dataFileCorrelationToken);
                if (file == null || file.Workflow.Status != WorkflowStatus.PendingUserApprovalForValidationWarnings)
                {
                    Console.WriteLine("ContinueWorkflowWithWarnings {0}: no pending submission with that id and correlation token", dataFileID);
                    return;
                }
                SetStatus(file, IgnoreValidationWarnings ? CommitStatus(dataFileID) : WorkflowStatus.CompletedFailureUserRejectedValidationWarnings);
                Console.WriteLine("ContinueWorkflowWithWarnings {0}: {1}", dataFileID, file.Workflow.Status);
            }
        }

        private static string LastSegment(string path)
        {
            var name = (path ?? "").Split('\\', '/').Last();
            return name.Length > 0 ? name : null;
        }

        private static WorkflowStatus CommitStatus(int id)
        {
            lock (ServerData.DataFiles)
            {
                return NoCommit.Contains(id) ? WorkflowStatus.CompletedNoCommit : WorkflowStatus.CompletedSuccessWithCommit;
            }
        }

        private static void SetStatus(DataFile file, WorkflowStatus status)
        {
            file.Workflow.Status = status;
            file.Workflow.LastModifiedDateTime = DateTime.Now;
        }

        /// <summary>
        /// The blob of an upload URI the stand-in handed out (its query, the SAS, is ignored), taken by
        /// container and blob name in the account of App.config.
        /// </summary>
        private static CloudBlockBlob BlobOf(CloudStorageAccount account, Uri uri)
        {
            var endpoint = account.BlobEndpoint.AbsoluteUri.TrimEnd('/') + "/";
            var bare = uri == null ? "" : uri.GetLeftPart(UriPartial.Path);
            if (!bare.StartsWith(endpoint, StringComparison.OrdinalIgnoreCase) || bare.IndexOf('/', endpoint.Length) < 0)
                throw new InvalidDataException("not a blob of " + endpoint + ": " + uri);
            var path = Uri.UnescapeDataString(bare.Substring(endpoint.Length));
            var slash = path.IndexOf('/');
            return account.CreateCloudBlobClient().GetContainerReference(path.Substring(0, slash)).GetBlockBlobReference(path.Substring(slash + 1));
        }

        /// <summary>
        /// The client's output file (OutputWriter.cs): gzip'd or not, a header line, then one line per
        /// row. Values are enclosed in double quotes or not (seen per line), and are not escaped; the
        /// delimiter is what follows the first header name. Each row maps header name to value ("" if missing).
        /// </summary>
        private static List<Dictionary<string, string>> ReadOutputFile(MemoryStream data)
        {
            data.Position = 0;
            var gzip = data.Length >= 2 && data.GetBuffer()[0] == 0x1F && data.GetBuffer()[1] == 0x8B;
            using (var reader = new StreamReader(gzip ? (Stream)new GZipStream(data, CompressionMode.Decompress) : data))
            {
                var header = reader.ReadLine() ?? "";
                var quoted = header.StartsWith("\"");
                var start = quoted ? header.IndexOf('"', 1) + 1 : 0;
                while (!quoted && start < header.Length && char.IsLetterOrDigit(header[start]))
                    start++;
                var end = start;
                while (end < header.Length && (quoted ? header[end] != '"' : !char.IsLetterOrDigit(header[end])))
                    end++;
                var delimiter = end > start ? header.Substring(start, end - start) : ",";
                var names = Split(header, delimiter);
                var missing = new[] { "Sequence", "Amount", "IsBackpost" }.Where(n => !names.Contains(n)).ToArray();
                if (missing.Length > 0)
                    throw new InvalidDataException("the output file's header lacks " + string.Join(", ", missing));

                var rows = new List<Dictionary<string, string>>();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0)
                        continue;
                    var values = Split(line, delimiter);
                    var row = new Dictionary<string, string> { { "Currency", "" }, { "ModifiedTime", "" } };
                    for (var i = 0; i < names.Length; i++)
                        row[names[i]] = i < values.Length ? values[i] : "";
                    rows.Add(row);
                }
                return rows;
            }
        }

        /// <summary>A line's values: split at delimiter, or, for a line in quotes, at quote-delimiter-quote.</summary>
        private static string[] Split(string line, string delimiter)
        {
            line = line.Trim();
            if (line.Length < 2 || !line.StartsWith("\"") || !line.EndsWith("\""))
                return line.Split(new[] { delimiter }, StringSplitOptions.None);
            return line.Substring(1, line.Length - 2).Split(new[] { "\"" + delimiter + "\"" }, StringSplitOptions.None);
        }

        /// <summary>One report line for an output row (or, for the report-level 09, just its Amount).</summary>
        private static string Finding(string errorType, string sequence, string errorCode, Dictionary<string, string> row)
        {
            Func<string, string> v = name => row.TryGetValue(name, out var value) ? value : "";
            return Line(new[]
            {
                errorType, sequence, errorCode, v("TxnType"), v("TxnNumber"), ReportDate(v("Date")), v("RefNumber"), v("Name"), v("Memo"),
                "", v("Currency"), v("Item"), v("ExchangeRate"), v("AccountFullName"), v("AccountNumber"), v("Class"), "",
                "", "", v("Amount"), "", v("TxnID"), v("ModifiedTime"), v("SourceName"), v("IsBackpost"),
                "", ""
            });
        }

        /// <summary>
        /// Every value in double quotes, joined by ','. The client's reader takes "," as the field
        /// boundary and trims quotes, so quotes inside values become apostrophes.
        /// </summary>
        private static string Line(IEnumerable<string> values)
        {
            return string.Join(",", values.Select(v => "\"" + (v ?? "").Replace('"', '\'') + "\"")) + "\r\n";
        }

        private static string ReportDate(string text)
        {
            return DateTime.TryParseExact(text, new[] { "yyyy-MM-dd", "MM/dd/yyyy", "M/d/yyyy", "MM/dd/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : text;
        }

        /// <summary>
        /// The client writes ModifiedTime as "MM/dd/yyyy HH:mm:ss" (QbRequest.ParseDateTimeFromModifiedTime).
        /// </summary>
        private static DateTime ParseModifiedTime(string text)
        {
            return DateTime.TryParseExact(text, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time)
                ? time : DateTime.MinValue;
        }

        private static decimal ParseAmount(string text)
        {
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) ? amount : 0m;
        }
    }
}
