/*
 * Saves and loads the user name and email as one line of the form "name|email", in a file whose
 * path comes from an IFileStorageLocater resolved through StructureMap's ObjectFactory. The
 * password is not written to the file.
 */
namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    using System;
    using System.IO;
    using StructureMap;
    public class CredentialProvider : ICredentialProvider
    {
        /// <summary>
        /// File name used by the parameterless constructor.
        /// </summary>
        public const String DefaultCredentialStoreFileName = "login.dat";
        readonly string _credentialStorageFileName;

        public CredentialProvider() : this(DefaultCredentialStoreFileName) { }

        /// <summary>
        /// Rejects a null or empty file name at construction, so later path lookups always have a
        /// name to resolve.
        /// </summary>
        public CredentialProvider(string credentialStorageFileName)
        {
            if (String.IsNullOrEmpty(credentialStorageFileName))
                throw new ArgumentNullException();

            _credentialStorageFileName = credentialStorageFileName;
        }

        public void SaveCredentials(string username, string emailAddress)
        {
            // The locator is resolved on every save and load rather than once, so it reflects the
            // container's current registration.
            var storageLocation = ObjectFactory.GetInstance<IFileStorageLocater>();

            var filePath = storageLocation.GetFilePath(_credentialStorageFileName);

            // FileMode.Create replaces any existing file, so only the latest credentials remain.
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(stream))
                {
                    // The '|' separator is not escaped; it is read back at its last place, so a
                    // username may contain it.
                    sw.WriteLine(String.Format("{0}|{1}", username, emailAddress));
                    sw.Flush();
                    sw.Close();
                }
                stream.Close();
            }
        }

        public void RetrieveCredentials(out string username, out string emailAddress)
        {
            // Both outputs start as empty strings, which is what the caller gets when the file is
            // missing or its first line is empty.
            username = String.Empty;
            emailAddress = String.Empty;

            var storageLocation = ObjectFactory.GetInstance<IFileStorageLocater>();

            var filePath = storageLocation.GetFilePath(_credentialStorageFileName);

            if (File.Exists(filePath))
            {
                string credentials;
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // Only the first line is read; any text after it is ignored.
                        credentials = reader.ReadLine();
                        reader.Close();
                    }
                    stream.Close();
                }
                if (!String.IsNullOrEmpty(credentials))
                {
                    // Expects at least one '|'; the last one separates the two, so a line without
                    // one throws ArgumentOutOfRangeException.
                    var separator = credentials.LastIndexOf('|');
                    // For example, in "a|b|cd" the last '|' is at index 3, giving the user name
                    // "a|b" and the email "cd".
                    username = credentials.Substring(0, separator);
                    emailAddress = credentials.Substring(separator + 1);
                }
            }
        }
    }
}
