/*
 * Runs the extraction background processes end to end against an XML copy of a sample company
 * file, named to them through the QB_OPEN_COMPANY_FILE variable, and checks the CSV files, dataset
 * rows and recorded calls they leave. Each process is started and joined, and it reports failure
 * through its Exception property rather than by throwing. Extract keeps the order they need: the
 * open file's info is read first, and its highest qbXML version is passed to extraction. Tests
 * edit their own temp copy of the company file before extracting, and ReadCsv turns the written
 * files into rows keyed by header.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SOLRENEX.PELTALIN.Client.Business;
using SOLRENEX.PELTALIN.Client.Business.BL;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using SOLRENEX.PELTALIN.Client.ClientTool;
using StructureMap;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    public class ExtractionTests
    {
        /// <summary>
        /// Every extraction covers November 2026, the month whose dates the assertions use.
        /// </summary>
        private static readonly DateTime PeriodStart = new DateTime(2026, 11, 1);
        private static readonly DateTime PeriodEnd = new DateTime(2026, 11, 30);

        public ExtractionTests()
        {
            // xUnit builds a new instance for each test, so every test starts configured, signed
            // in and pointed at its own fresh copy of the sample file.
            Program.Configure();
            Environment.SetEnvironmentVariable("QB_OPEN_COMPANY_FILE", SampleCompanyFile());
            TestEnvironment.SignIn();
        }

        /// <summary>
        /// The sample company file, with the dates that the code compares with today (the item
        /// receipt of this month and the purchase order of this month) moved into this month.
        /// </summary>
        internal static string SampleCompanyFile(string productName = "QuickBooks Desktop Enterprise")
        {
            // For a run on 2027-03-15 both dates become 2027-03-01, which keeps those records
            // within the current month.
            var thisMonth = DateTime.Today.ToString("yyyy-MM") + "-01";
            var text = File.ReadAllText(Path.Combine(TestEnvironment.Root, "stubs", "SampleCompany.qbw.xml"))
                .Replace("2026-12-03", thisMonth).Replace("2026-12-08", thisMonth)
                .Replace("QuickBooks Desktop Enterprise", productName);
            // A new GUID-named file is written each time, so one test's edits never reach another.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".qbw.xml");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void OpenFileInfoGivesCompanyPathAndHighestQbXmlVersion()
        {
            var info = new RetrieveInfoForOpenQbFileDataBackgroundProcess();
            info.Start();
            info.Join();

            Assert.Null(info.Exception);
            Assert.Equal("Maple Ridge Outfitters, Inc.", info.QbFileInfo.CompanyName);
            Assert.Equal(Environment.GetEnvironmentVariable("QB_OPEN_COMPANY_FILE"), info.QbFileInfo.QbFilePath);
            Assert.Equal("QuickBooks Desktop Enterprise", info.QbProductInfo.ProductName);
            Assert.Equal("13.0", info.QbProductInfo.MaxSupportedQBXMLVersion);
        }

        /// <summary>Runs the action on a machine whose numbers have decimal commas.</summary>
        internal static T OnACommaMachine<T>(Func<T> action)
        {
            var machine = CultureInfo.DefaultThreadCurrentCulture;
            // The default culture applies to worker threads started inside the action, so the
            // processes read numbers under de-DE, where "0.93" parsed by culture would mean 93;
            // finally restores the old default even if the action throws.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try { return action(); }
            finally { CultureInfo.DefaultThreadCurrentCulture = machine; }
        }

        [Fact]
        public void ExtractionWritesTheFilesAndRecordsRatesAndBillEntriesInAnyChosenLanguage()
        {
            // Counts the lines already recorded, so that only this test's lines are checked at the
            // end.
            var record = File.Exists(TestEnvironment.RecordFile) ? File.ReadAllLines(TestEnvironment.RecordFile).Length : 0;
            // Six currencies, and a transfer with two lines of the same item and quantity.
            var companyFile = Environment.GetEnvironmentVariable("QB_OPEN_COMPANY_FILE");
            var currency = "<CurrencyRet><ListID>8000002{0}-1700000000</ListID><Name>{1}</Name><IsActive>true</IsActive><CurrencyCode>{1}</CurrencyCode><ExchangeRate>{2}</ExchangeRate><AsOfDate>2026-11-30</AsOfDate></CurrencyRet>";
            // With index 0, "EUR|0.93" becomes ListID 80000022-1700000000, with name and code EUR
            // and rate 0.93; JPY gets 80000025.
            var currencies = string.Concat(new[] { "EUR|0.93", "GBP|0.79", "MXN|18.2", "JPY|151" }.Select((c, i) => string.Format(currency, i + 2, c.Split('|')[0], c.Split('|')[1])));
            var transferLine = "<TransferInventoryLineRet><TxnLineID>2B8-L1</TxnLineID><ItemRef><ListID>80000030-1700000000</ListID><FullName>Trail Boots</FullName></ItemRef><QuantityTransferred>5</QuantityTransferred></TransferInventoryLineRet>";
            // The new currencies go right after the one rated 0.715, and the transfer line is
            // repeated with line id 2B8-L2.
            File.WriteAllText(companyFile, File.ReadAllText(companyFile).Replace("<ExchangeRate>0.715</ExchangeRate><AsOfDate>2026-11-30</AsOfDate></CurrencyRet>", "<ExchangeRate>0.715</ExchangeRate><AsOfDate>2026-11-30</AsOfDate></CurrencyRet>" + currencies)
                .Replace(transferLine, transferLine + transferLine.Replace("2B8-L1", "2B8-L2")));
            ExtractQuickbooksDataBackgroundProcess extract;
            using (var login = TestEnvironment.ShowLogin())
            {
                // QuickBooks' numbers are read alike whatever language the user chose, on any machine.
                TestEnvironment.ChooseLanguage(login, "es-ES");
                // Spanish is chosen for the interface and de-DE for number formats during
                // extraction; English is chosen again afterwards.
                extract = OnACommaMachine(() => Extract(companyFile));
                TestEnvironment.ChooseLanguage(login, "en-US");
            }
            Assert.Null(extract.Exception);

            var output = ReadCsv(extract.OutputFile);
            Assert.Equal(29, output.Count);
            Assert.All(output, r => Assert.NotEqual(0m, decimal.Parse(r["Amount"])));
            Assert.DoesNotContain(output, r => r["AccountNumber"] == "4900" || r["AccountNumber"] == "2500");
            // Exactly two rows are marked as backposts, 200.00 and then its negation.
            Assert.Equal(new[] { "200.00", "-200.00" }, output.Where(r => r["IsBackpost"] == "True").Select(r => r["Amount"]));
            // ModifiedTime is written as M/d/yyyy with a 24-hour time, even though extraction ran
            // under es-ES and de-DE.
            Assert.Equal("11/20/2026 15:20:00", output.First(r => r["RefNumber"] == "2000")["ModifiedTime"]);
            var cadInvoice = output.Where(r => r["RefNumber"] == "1002" && r["TxnType"] == "Invoice").ToList();
            // Leaving out two accounts, the CAD invoice 1002 must give exactly 440 and then -440.
            Assert.Equal(new[] { "440", "-440" }, cadInvoice.Where(r => r["AccountNumber"] != "5300001" && r["AccountNumber"] != "1401000").Select(r => r["Amount"]));

            var inventory = ReadCsv(extract.InventoryOutputFile);
            var boots = inventory.Where(r => r["RefNumber"] == "1001" && r["Item"] == "Trail Boots").ToList();
            Assert.Equal(3, boots.Count);
            Assert.All(boots, r => Assert.Equal("Main Warehouse", r["InventorySite"]));
            Assert.All(boots, r => Assert.Equal("JD", r["Rep"]));
            Assert.Contains("Store Number", boots[0]["CustomFields"]);
            // Only two transfer rows are written, Main Warehouse then Ottawa Store, although the
            // transfer now has two lines.
            Assert.Equal(new[] { "Main Warehouse", "Ottawa Store" }, inventory.Where(r => r["TxnType"] == "Inventory Transfer").Select(r => r["InventorySite"]));
            // In the dataset, though, each of the two lines appears twice, so the identical lines
            // are kept apart rather than merged.
            Assert.Equal(new[] { "2B8-L1", "2B8-L1", "2B8-L2", "2B8-L2" }, extract.DataSet.TxnDetailLineItem.Where(r => (string)r["TxnID"] == "2B8-1764330000").Select(r => (string)r["TxnLineID"]));

            var commitments = ReadCsv(extract.CommitmentOutputFile);
            var ordered = commitments.Single(r => r["PONumber"] == "PO-3001" && r["Item"] == "Trail Boots");
            // An order for 20 with 12 received leaves 8 back-ordered.
            Assert.Equal(new[] { "20", "12", "8", "Retail:101", "320.00", "USD" }, new[] { ordered["Quantity"], ordered["QuantityReceived"], ordered["QuantityBackOrdered"], ordered["Class"], ordered["TransactionAmount"], ordered["TransactionCurrency"] });
            Assert.Equal(2, commitments.Count(r => r["PONumber"] == "PO-3002"));
            Assert.DoesNotContain(commitments, r => r["PONumber"] == "PO-3003");
            // Only one commitment row may carry an item receipt date.
            var received = commitments.Single(r => r["IRDate"] != "");
            Assert.Equal(new[] { "2026-11-18", "12", "480.00" }, new[] { received["PODate"], received["QuantityReceived"], received["TransactionAmount"] });

            var recorded = File.ReadAllLines(TestEnvironment.RecordFile).Skip(record).ToList();
            // The rates are recorded in currency order: USD at 1, then the sample's CAD and the
            // four added above.
            Assert.Contains(recorded, l => l.Contains("RecordCurrencyValues") && l.Contains("fromCodes=USD|CAD|EUR|GBP|MXN|JPY") && l.Contains("sellRates=1|0.715|0.93|0.79|18.2|151"));
            Assert.Contains(recorded, l => l.Contains("RecordBillTypeEntries") && l.Contains("5361000"));
        }

        [Fact]
        public void AccountsBelowTheAllowedSublevelRollUpOutsideEnterpriseAndAccountsWithoutANumberAreFoundByName()
        {
            // Two top-level accounts without a number, which the reports name by their names alone.
            var pro = SampleCompanyFile("QuickBooks Desktop Pro");
            File.WriteAllText(pro, File.ReadAllText(pro).Replace("<AccountNumber>1200</AccountNumber>", "").Replace("<AccountNumber>2000</AccountNumber>", "")
                .Replace("1200 · Accounts Receivable", "Accounts Receivable").Replace("2000 · Accounts Payable", "Accounts Payable"));
            Environment.SetEnvironmentVariable("QB_OPEN_COMPANY_FILE", pro);
            var output = Extract(pro).DataSet.Output;

            // Account 4200110 sits below the allowed sublevel, so it rolls up to 4200 at sublevel
            // 1, while 6000 rolls up to itself.
            var online = output.First(r => r.AccountNumber == "4200110");
            Assert.Equal("4200", online.RollupAccountNumber);
            Assert.Equal("1", online.RollupSublevel);
            var top = output.First(r => r.AccountNumber == "6000");
            Assert.Equal("6000", top.RollupAccountNumber);
            // An account without a number shows its name in AccountNumber and still gets its type.
            Assert.Equal("AccountsReceivable", output.First(r => r.AccountNumber == "Accounts Receivable").AccountType);
            Assert.Equal("AccountsPayable", output.First(r => r.AccountNumber == "Accounts Payable").AccountType);
        }

        [Fact]
        public void BeforeQbXml13OnlyTheTransactionFileIsWrittenOnAnyMachine()
        {
            var file = SampleCompanyFile();
            // Without the 13.0 entry the highest supported version read is 12.0.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<SupportedQBXMLVersion>13.0</SupportedQBXMLVersion>", ""));
            Environment.SetEnvironmentVariable("QB_OPEN_COMPANY_FILE", file);
            var extract = OnACommaMachine(() => Extract(file));

            Assert.Null(extract.Exception);
            Assert.Equal("12.0", extract.QbXMLVersion);
            Assert.NotNull(extract.OutputFile);
            Assert.Null(extract.InventoryOutputFile);
            Assert.Null(extract.CommitmentOutputFile);
        }

        [Fact]
        public void CompanyFileListComesFromQuotedNamePathPairs()
        {
            // Names and paths alternate, and the comma inside "Company B, Inc." stays in its
            // quoted name. The list starts with two entries whose paths are "0" and "", then the
            // pairs follow in order, so Company B is at index 3.
            var files = new PopulateAvailableQbFilesDataBackgroundProcess { QBInfo = "\"Company A\",\"/qb/a.qbw\",\"Company B, Inc.\",\"/qb/b.qbw\"" };
            files.Start();
            files.Join();
            Assert.Equal(new[] { "0", "", "/qb/a.qbw", "/qb/b.qbw" }, files.QbFiles.Select(f => f.QbFilePath));
            Assert.Equal("Company B, Inc.", files.QbFiles[3].CompanyName);

            // Three values leave a name without a path, which ends in an
            // ArgumentOutOfRangeException that is recorded rather than thrown.
            var odd = new PopulateAvailableQbFilesDataBackgroundProcess { QBInfo = "\"Company A\",\"/qb/a.qbw\",\"Company B\"" };
            odd.Start();
            odd.Join();
            Assert.IsType<ArgumentOutOfRangeException>(odd.Exception);
        }

        [Theory]
        [InlineData("true", true)]
        [InlineData("false", false)]
        public void OutputFileIsGzipCompressedWhenTheSettingSaysSo(string setting, bool compressed)
        {
            using (TestEnvironment.Settings("UseCompression", setting))
            {
                var output = new QBDataSet().Output;
                // One invoice row is enough, since only the file's form is checked.
                output.AddOutputRow("Company", "2026-11-05", "101", "", "10.00", "1", "", "", "", "1", "T1", "Invoice", "4000", "Income", "L1", "0", "", "4000 · Sales", "4000", "Income", "0", false, "", "", "", "");
                // WriteOutputFile returns a name that the registered IFileStorageLocater turns
                // into a path.
                var file = OutputWriter.WriteOutputFile(output);
                using (var stream = File.OpenRead(ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(file)))
                {
                    // Compressed output both begins with the gzip signature and is named .csv.gz;
                    // uncompressed output has neither.
                    Assert.Equal(compressed, stream.HasGZipSignature());
                    Assert.Equal(compressed, file.EndsWith(".csv.gz"));
                }
            }
        }

        private static ExtractQuickbooksDataBackgroundProcess Extract(string qbFile)
        {
            // The open file's info must be read first, since its highest qbXML version is what
            // extraction is told to use.
            var info = new RetrieveInfoForOpenQbFileDataBackgroundProcess();
            info.Start();
            info.Join();
            var extract = new ExtractQuickbooksDataBackgroundProcess
            {
                QbFile = qbFile,
                PeriodStartDate = PeriodStart,
                PeriodEndDate = PeriodEnd,
                LastModifiedTransactionDate = new DateTime(2026, 10, 31),
                QbXMLVersion = info.QbProductInfo.MaxSupportedQBXMLVersion
            };
            extract.Start();
            extract.Join();
            return extract;
        }

        /// <summary>Reads a written file of quoted, comma-separated values into rows by header name.</summary>
        internal static List<Dictionary<string, string>> ReadCsv(string fileName)
        {
            var lines = File.ReadAllLines(ObjectFactory.GetInstance<IFileStorageLocater>().GetFilePath(fileName));
            // Drops the first and last quote and splits on the "," between fields, so the line
            // "a","b" gives a and b.
            Func<string, string[]> split = l => l.Substring(1, l.Length - 2).Split(new[] { "\",\"" }, StringSplitOptions.None);
            var header = split(lines[0]);
            // Each data line is zipped with the header into a dictionary, and values past the last
            // header are dropped.
            return lines.Skip(1).Select(l => header.Zip(split(l), (h, v) => new { h, v }).ToDictionary(x => x.h, x => x.v)).ToList();
        }
    }
}
