/*
 * Looks up the name, description and type text for an error code in the ErrorCodeStrings resources
 * and returns them together as an ErrorMessage.
 */
using SOLRENEX.PELTALIN.Resources;
using System.Resources;
using System.Reflection;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
	public class ErrorResourceManager
	{
        private ResourceManager _resManager;
        private string _errorTypePrefix = "ErrorType_";
        private string _errorNamePrefix = "ErrorName_";
        private string _errorDescriptionPrefix = "ErrorDescription_";

        public ErrorResourceManager()
        {
            Assembly resourceAssembly = Assembly.GetAssembly(typeof(ErrorCodeStrings));
			// The base name must match the embedded resource's full name; the assembly is found
			// through the ErrorCodeStrings type.
			_resManager = new ResourceManager("SOLRENEX.PELTALIN.Resources.ErrorCodeStrings", resourceAssembly);
		}

        public ErrorMessage GetErrorMessageFromErrorCode(string errorCode)
        {
            // Example: code 17 gives the keys ErrorType_17, ErrorName_17 and ErrorDescription_17;
            // GetString uses the current UI culture and returns null for a key that is absent.
            string errorTypeKey = _errorTypePrefix + errorCode;
            string errorNameKey = _errorNamePrefix + errorCode;
            string errorDescriptionKey = _errorDescriptionPrefix + errorCode;

            return new ErrorMessage
            {
                Name = _resManager.GetString(errorNameKey),
                Description = _resManager.GetString(errorDescriptionKey),
                Type = _resManager.GetString(errorTypeKey)
            };
        }
	}
}
