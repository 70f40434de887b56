using System;
namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    /// <summary>
    /// Base for classes that locate, and delete, local files under a chosen system special folder.
    /// </summary>
    public abstract class BaseFileLocater: IFileStorageLocater
    {
        /// <summary>
        /// Derived locaters can use this as the application folder name beneath the special folder.
        /// </summary>
        protected const string APPLICATION_DIRECTORY = "SOLRENEX.PELTALIN";
        protected Environment.SpecialFolder _specialFolderEnum = Environment.SpecialFolder.Personal;

        // pass the Environment.SpecialFolder.Personal or Environment.SpecialFolder.CommonApplicationData
        public BaseFileLocater(Environment.SpecialFolder specialFolder)
        {
            // Only Personal or CommonApplicationData are expected here; any other value is stored
            // as given without a check.
            _specialFolderEnum = specialFolder;
        }

        #region IFileStorageLocater Member

        // get specific framework's folder directory
        public abstract string GetFolderPath();

        // get folder/directory path for file
        public abstract string GetFilePath(string fileName);

        // delete file from local
        public abstract void DeleteFile(string fileName);

        #endregion
    }
}
