/*
 * Holds the signed-in user's name, password, email and platform in memory in one process-wide
 * instance, which ClientServiceProxy reads before each service call and writes to after platform
 * lookups and password changes.
 */
namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    using Business.BL;
    public class CredentialManager
    {
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        static object _instanceLock = new object();

        #region private members

        private Platform _platform;
        private string _username;
        private string _password;
        private string _emailAddress;

        private static CredentialManager _instance;

        #endregion

        #region public properties

        /// <summary>
        /// Double-checked creation: the outer check skips the lock once the instance exists, and
        /// the inner check stops two threads that both saw null from creating two instances.
        /// </summary>
        public static CredentialManager Instance()
        {
            if(_instance == null)
            {
                lock (_instanceLock)
                {
                    if(_instance == null)
                    {
                        _instance = new CredentialManager();
                    }
                }
            }

            return _instance;
        }

        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Email
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        public Platform Platform
        {
            get { return _platform; }
            set { _platform = value;}
        }

        #endregion
    }
}
