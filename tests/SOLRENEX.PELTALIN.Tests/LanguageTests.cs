/*
 * Shows the login window with its presenter and switches the language through four cultures,
 * ending with en-US so later tests see English. After each switch it checks the user-name label
 * and the presenter's empty-password message in that language.
 */
using System.Windows.Forms;
using SOLRENEX.PELTALIN.Client.Business.Common;
using SOLRENEX.PELTALIN.Client.ClientTool;
using SOLRENEX.PELTALIN.Client.ClientTool.Presenter;
using Xunit;

namespace SOLRENEX.PELTALIN.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void ChoosingALanguageRelabelsTheLoginWindowAndItsMessages()
        {
            Program.Configure();
            using (var form = new LoginForm())
            {
                var presenter = new LoginPresenter(form, new CredentialProvider());
                form.Show();
                Application.DoEvents();
                var label = TestEnvironment.Field<Label>(form, "lblUsername");
                string message;

                foreach (var expected in new[]
                {
                    new[] { "es-ES", "Usuario:", "Se requiere una contraseña." },
                    new[] { "fr-FR", "Utilisateur :", "Un mot de passe est requis." },
                    new[] { "pt-PT", "Utilizador:", "É necessária uma palavra-passe." },
                    new[] { "en-US", "User name:", "A password is required." }
                })
                {
                    TestEnvironment.ChooseLanguage(form, expected[0]);
                    Assert.Equal(expected[1], label.Text);
                    // An empty password fails validation, and the message comes back in the chosen
                    // language.
                    presenter.ValidatePassword("", out message);
                    Assert.Equal(expected[2], message);
                }
            }
        }
    }
}
