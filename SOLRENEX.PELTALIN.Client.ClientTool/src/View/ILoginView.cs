/*
 * View contract for a login screen, linked to its presenter through a write-only property; it
 * exposes the entered credentials and lets the presenter fill fields, show messages, lock input,
 * display the view and close it.
 */
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;

namespace SOLRENEX.PELTALIN.Client.ClientTool.View
{
    public interface ILoginView
    {
        ILoginPresenter Presenter { set; }

        string Username { get; }

        string Password { get; }

        string EmailAddress { get; }

        void PopulateCredentials(string username, string emailAddress);

        void ShowMessage(string message, bool isError);

        void Display();

        void Lock(bool lockView);

        void CloseView();
    }
}//namespace
