using System;
using System.IO;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    /// <summary>
    /// Resolves files under APPLICATION_DIRECTORY inside a Windows special folder such as AppData,
    /// creating that directory when it is missing.
    /// </summary>
    public class EnvironmentFileLocater : BaseFileLocater
    {
        public EnvironmentFileLocater(Environment.SpecialFolder specialFolder)
            : base(specialFolder) { }

        public override string GetFolderPath()
        {
            // need to handle file locations per user per platform:
            var specialFolderPath = Environment.GetFolderPath(_specialFolderEnum);

            // Create the application specialFolder if it doesn't already exist.
            String path = Path.Combine(specialFolderPath, APPLICATION_DIRECTORY);

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }

        /// <summary>
        /// Creates the directory but not the file. Because it uses Path.Combine, a rooted fileName
        /// replaces the folder part of the path entirely.
        /// </summary>
        public override string GetFilePath(string fileName)
        {
            var specialFolderPath = Environment.GetFolderPath(_specialFolderEnum);

            // Create the application specialFolder if it doesn't already exist.
            String path = Path.Combine(specialFolderPath, APPLICATION_DIRECTORY);

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            
            return Path.Combine(path, fileName);
        }

        /// <summary>
        /// Deleting a file that does not exist does nothing. The directory is still created as a
        /// side effect.
        /// </summary>
        public override void DeleteFile(string fileName)
        {
            var specialFolderPath = Environment.GetFolderPath(_specialFolderEnum);

            // Create the application specialFolder if it doesn't already exist.
            string path = Path.Combine(specialFolderPath, APPLICATION_DIRECTORY);

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            string filePath = Path.Combine(path, fileName);
            
            if (File.Exists(filePath))
                File.Delete(filePath);
        }
    }
}
