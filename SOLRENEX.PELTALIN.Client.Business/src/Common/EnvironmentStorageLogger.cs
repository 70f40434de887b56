/*
 * Appends timestamped, level-tagged lines to peltalin.log in the folder given by the registered
 * IFileStorageLocater. The enabled flag and the shared instance are static. Constructing a logger
 * reads LoggingEnabled from the settings, and until then logging stays off. Info, Warning and
 * Error add a padded tag and pass the message to Log, which opens, appends to and closes the file
 * on every call under one process-wide lock.
 */
using System;
using System.Configuration;
using System.IO;
using StructureMap;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class EnvironmentStorageLogger
    {
        private static bool _loggingEnabled = false;
        private static string _logFile = "peltalin.log";

        private static object _fileLock = new object();
        private static object _instanceLock = new object();

        private static EnvironmentStorageLogger _instance;
        public static EnvironmentStorageLogger Instance
        {
            get { return _instance; }
            // Instance is null until a caller assigns one; the lock covers only this assignment,
            // not reads.
            set
            {
                lock (_instanceLock)
                {
                    _instance = value;
                }
            }
        }

        public EnvironmentStorageLogger()
        {
            // Sets the static flag for every logger; a missing or invalid LoggingEnabled setting
            // makes this constructor throw.
            _loggingEnabled = Boolean.Parse(ConfigurationManager.AppSettings["LoggingEnabled"]);
        }

        public static bool LoggingEnabled
        {
            get { return _loggingEnabled; }
        }

        public static string LogFileName
        {
            get { return _logFile; }
        }



        public string FilePath
        {
            get
            {
                var fileLocator = ObjectFactory.GetInstance<IFileStorageLocater>();
                return fileLocator.GetFilePath(_logFile);
            }
        }

        public void Info(string message)
        {
            // The tags are padded to the same width so that the messages line up.
            Log("INFO    -- " + message);
        }

        public void Warning(string message)
        {
            Log("WARNING -- " + message);
        }

        public void Error(string message)
        {
            Log("ERROR   -- " + message);
        }

        private void Log(string message)
        {
            if (_loggingEnabled)
            {
                // The static lock serializes writes from every thread and instance in this
                // process.
                lock (_fileLock)
                {
                    var fileLocator = ObjectFactory.GetInstance<IFileStorageLocater>();
                    var fileName = fileLocator.GetFilePath(_logFile);
                    
                    using (var fileStream = new FileStream(fileName, FileMode.Append, FileAccess.Write))
                    {
                        using (var sw = new StreamWriter(fileStream))
                        {
                            sw.WriteLine(DateTime.Now.ToString() + "  " + message);
                            
                        }
                        fileStream.Close();
                    }
                }
            }
        }
    }
}
