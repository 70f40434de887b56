using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.Membership
{
    /// <summary>
    /// SAMPLE USAGE
    /// var validationResult = string.Empty;
    /// using (var membershipClient = new MembershipServiceClient("MembershipServicePort"))
    ///{
    ///  var result = await membershipClient.ValidateUserAsync(password, username);
    ///  validationResult = result ? "true" : "false";
    ///</summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class MembershipServiceClient : ClientBase<IMembershipService>, IMembershipService
    {

        public MembershipServiceClient()
        {
        }

        public MembershipServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public MembershipServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MembershipServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MembershipServiceClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }
        
        public bool ValidateUser(string password, string userName)
        {
            return Channel.ValidateUser(password, userName);
        }

        public Task<bool> ValidateUserAsync(string password, string userName)
        {
            return Channel.ValidateUserAsync(password, userName);
        }
        
        public bool ChangePassword(string oldPassword, string userName, string newPassword)
        {
            return Channel.ChangePassword(oldPassword, userName, newPassword);
        }

        public Task<bool> ChangePasswordAsync(string oldPassword, string userName, string newPassword)
        {
            return Channel.ChangePasswordAsync(oldPassword, userName, newPassword);
        }
        
        public string ResetPassword(string userName, string answer)
        {
            return Channel.ResetPassword(userName, answer);
        }

        public Task<string> ResetPasswordAsync(string userName, string answer)
        {
            return Channel.ResetPasswordAsync(userName, answer);
        }
    }
}
