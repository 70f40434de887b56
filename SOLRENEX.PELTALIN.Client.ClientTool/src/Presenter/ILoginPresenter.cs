/*
 * Presenter contract for a login screen: authenticating, cancelling, loading stored credentials
 * and validating input, with each validator reporting its message through an out parameter.
 */
namespace SOLRENEX.PELTALIN.Client.ClientTool.Presenter
{
    public interface ILoginPresenter
    {
        void AuthenticateUser();

        void CancelLogin();

        void RetrieveStoredCredentials();

        bool LoginUser();

        bool ValidateEmailAddress(string emailAddress, out string message);

        bool ValidateUserName(string userName, out string errorMessage);

        bool ValidatePassword(string password, out string errorMessage);
    }
}//namespace
