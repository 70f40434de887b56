/*
 * Gives one shared instance, created lazily under a lock, and a static table of four supported
 * languages keyed by display name with culture codes as values.
 */
using System.Collections.Generic;
using System.Globalization;

namespace SOLRENEX.PELTALIN.Resources
{
    public class LocalizationHelper
    {
        /// <summary>
        /// Lock object that guards the first creation of _instance.
        /// </summary>
        private static object _synch = new object();

        private static LocalizationHelper _instance;
        
        /// <summary>
        /// Private so callers can only get an object through Instance.
        /// </summary>
        private LocalizationHelper() { }
        
        public static LocalizationHelper Instance
        {
            get
            {
                //Thread safe singleton instance created
                lock (_synch)
                {
                    // The null check runs inside the lock, so concurrent first callers create only
                    // one instance.
                    if (_instance == null)
                    {
                        _instance = new LocalizationHelper();
                    }
                }
                return _instance;
            }
        }

        public static Dictionary<string, string> GetSupportedLanguages()
        {
            // A new dictionary is built on each call, so callers may change it without affecting
            // later calls.
            return new Dictionary<string, string>
                                {
                                    {CultureInfo.GetCultureInfo("en-US").DisplayName, "en-US"},
                                    {CultureInfo.GetCultureInfo("es-ES").DisplayName, "es-ES"},
                                    {CultureInfo.GetCultureInfo("fr-FR").DisplayName, "fr-FR"},
                                    {CultureInfo.GetCultureInfo("pt-PT").DisplayName, "pt-PT"}
                                };
        }

    }
}
