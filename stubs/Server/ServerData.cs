// Plain stand-in for the central PELTALIN server: the state the three services share. Users and
// reporting periods come from the data file named in App.config (DataFile); password changes and
// submitted data files live in memory only; Record* calls are appended to the record file (RecordFile).
namespace Stubs.Server
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public class User
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string Answer { get; set; }
        public Platform Platform { get; set; }
    }

    public static class ServerData
    {
        private static readonly object Sync = new object();
        private static Dictionary<string, User> _users;
        private static Dictionary<string, List<ReportingPeriod>> _periods;
        private static string _recordFile;

        /// <summary>
        /// The user who last passed ValidateUser. The binding carries no credentials, so the
        /// stand-in takes this user as the caller of every later operation.
        /// </summary>
        public static User LastUser { get; set; }

        /// <summary>
        /// Submitted data files, newest last: WorkflowService.StartFDCWorkflow adds them,
        /// GetDataFileInfo reads them. Lock on the list.
        /// </summary>
        public static readonly List<DataFile> DataFiles = new List<DataFile>();

        public static void Load()
        {
            var data = XDocument.Load(SettingPath("DataFile"));
            _users = data.Root.Element("users").Elements("user").Select(u => new User
            {
                Name = (string)u.Attribute("name"),
                Password = (string)u.Attribute("password"),
                Email = (string)u.Attribute("email"),
                Answer = (string)u.Attribute("answer"),
                Platform = new Platform { PlatformID = (int)u.Attribute("platformId"), PlatformName = (string)u.Attribute("platformName") }
            }).ToDictionary(u => u.Name, StringComparer.OrdinalIgnoreCase);
            _periods = data.Root.Element("companies").Elements("company").ToDictionary(
                c => (string)c.Attribute("name"),
                c => c.Elements("period").Select(p => new ReportingPeriod
                {
                    StartDateTime = ParseDate((string)p.Attribute("start")),
                    EndDateTime = ParseDate((string)p.Attribute("end")),
                    FirstUpload = (bool?)p.Attribute("firstUpload") ?? false,
                    SelfAdministeredUploadSchedule = (bool?)p.Attribute("selfAdministered") ?? false
                }).ToList(),
                StringComparer.OrdinalIgnoreCase);
            // Earlier submissions, already committed, that the data file lists (e.g. a company's last period).
            foreach (var earlier in data.Root.Elements("submission"))
            {
                var file = new DataFile
                {
                    ID = 1000 + DataFiles.Count,
                    FileName = Path.GetFileName((string)earlier.Attribute("file")),
                    FilePathOnClient = (string)earlier.Attribute("file"),
                    Platform = _users.Values.First(u => u.Platform.PlatformID == (int)earlier.Attribute("platformId")).Platform,
                    ReportingPeriod = new ReportingPeriod { StartDateTime = ParseDate((string)earlier.Attribute("start")), EndDateTime = ParseDate((string)earlier.Attribute("end")) },
                    LatestModifiedTransactionDateTime = ParseDate((string)earlier.Attribute("latestModified"))
                };
                file.Workflow = new WorkflowInfo { WorkflowId = file.ID, CorrelationToken = Guid.NewGuid().ToString(), CreatedDateTime = file.LatestModifiedTransactionDateTime, LastModifiedDateTime = file.LatestModifiedTransactionDateTime, ParentDataFile = file, Status = WorkflowStatus.CompletedSuccessWithCommit };
                DataFiles.Add(file);
            }
            _recordFile = SettingPath("RecordFile");
            Directory.CreateDirectory(Path.GetDirectoryName(_recordFile));
        }

        public static User FindUser(string userName)
        {
            User user;
            return userName != null && _users.TryGetValue(userName, out user) ? user : null;
        }

        public static ReportingPeriod[] PeriodsOf(string companyName)
        {
            List<ReportingPeriod> periods;
            return companyName != null && _periods.TryGetValue(companyName, out periods) ? periods.ToArray() : new ReportingPeriod[0];
        }

        /// <summary>
        /// Appends one line: UTC time, the operation, then name=value fields, all tab-separated.
        /// </summary>
        public static void Record(string operation, params string[] fields)
        {
            var line = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "\t" + operation + "\t" + string.Join("\t", fields) + Environment.NewLine;
            lock (Sync)
            {
                File.AppendAllText(_recordFile, line);
            }
            Console.Write("recorded: " + line);
        }

        /// <summary>
        /// A record field, name=value. An array's items are joined with '|'; tabs, line breaks and
        /// '|' inside values become spaces.
        /// </summary>
        public static string Field(string name, object value)
        {
            var items = value is string || !(value is IEnumerable) ? new[] { value } : ((IEnumerable)value).Cast<object>();
            var texts = items.Select(v => (Convert.ToString(v, CultureInfo.InvariantCulture) ?? "")
                .Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ').Replace('|', ' '));
            return name + "=" + string.Join("|", texts);
        }

        public static string Setting(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value))
                throw new ConfigurationErrorsException("App.config has no appSettings value for " + key);
            return value;
        }

        private static string SettingPath(string key)
        {
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Setting(key)));
        }

        private static DateTime ParseDate(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
    }
}
