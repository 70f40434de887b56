// Plain stand-in for the central PELTALIN server and for its sign-in service: users come from the
// data file, and the user who last passes ValidateUser is taken as the caller of later operations
// (the binding carries no credentials). Password changes are kept in memory only.
namespace Stubs.Server
{
    using System;
    using System.ServiceModel;

    public class MembershipService : IMembershipService
    {
        public bool ValidateUser(string password, string userName)
        {
            var user = ServerData.FindUser(userName);
            var valid = user != null && user.Password == password;
            if (valid)
                ServerData.LastUser = user;
            Console.WriteLine("ValidateUser {0}: {1}", userName, valid);
            return valid;
        }

        public bool ChangePassword(string oldPassword, string userName, string newPassword)
        {
            var user = ServerData.FindUser(userName);
            if (user == null || user.Password != oldPassword || string.IsNullOrEmpty(newPassword))
                return false;
            user.Password = newPassword;
            Console.WriteLine("ChangePassword {0}", userName);
            return true;
        }

        /// <summary>
        /// A wrong user or answer faults rather than returning null: the client stores whatever
        /// comes back as the cached password, while a fault leaves it as it was.
        /// </summary>
        public string ResetPassword(string userName, string answer)
        {
            var user = ServerData.FindUser(userName);
            if (user == null || answer == null || !string.Equals(user.Answer, answer.Trim(), StringComparison.OrdinalIgnoreCase))
                throw new FaultException("The user name or the answer is wrong.");
            user.Password = "Reset-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Console.WriteLine("ResetPassword {0}", userName);
            return user.Password;
        }
    }
}
