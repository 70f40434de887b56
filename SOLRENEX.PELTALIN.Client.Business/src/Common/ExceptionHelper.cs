/*
 * Turns an exception into a user-facing message: a MessageSecurityException gives the
 * communication time-span text, and any other exception, or null, gives null.
 */
using SOLRENEX.PELTALIN.Resources;
using System;
using System.ServiceModel;
using System.ServiceModel.Security;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public static class ExceptionHelper
    {
        public static string GetUserExceptionMessage(Exception ex)
        {
            if (ex is MessageSecurityException)
            {
                return CommonStrings.Communication_PossibleTimeSpanError;
            }
            return null;
        }
    }
}
