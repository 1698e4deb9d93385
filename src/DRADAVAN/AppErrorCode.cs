/*
 * Defines the result codes that the library's commands return, and turns each code into a message
 * for the user. A caller gets an AppErrorCode back from a command and passes it to
 * APP.AppErrorCode_Message when it needs text to show.
 */
namespace DRADAVAN
{
    //****************************************************************************************************
    // AppErrorCode: the result of the library's commands
    //****************************************************************************************************
    public enum AppErrorCode
    {
        /// <summary>
        /// APP_OK is the first member, so its value is 0, which is the enum's default; an
        /// AppErrorCode field that was never set therefore reads as success.
        /// </summary>
        APP_OK,
        APP_Error,
        APP_Error_Exception,
        APP_Error_NoDocument,
        APP_Error_NoFilename,
        APP_Error_NoURL,
        APP_Error_NoSearchKey_QRZ,
        APP_Error_NoUserID_QRZ,
        APP_Error_NoPassword_QRZ,
        APP_Error_NoSessionKey_QRZ,
        APP_Error_CallsignNotFound_QRZ
    }

    public static class APP
    {
        //****************************************************************************************************
        // AppErrorCode_Message
        //****************************************************************************************************
        public static string AppErrorCode_Message(AppErrorCode theAppErrorCode)
        {
            // Each member has its own text here. A member with no case would fall to the default
            // and give its own name. An int cast to the enum that names no member gives its
            // digits, so (AppErrorCode)99 gives "99".
            switch (theAppErrorCode)
            {
                case AppErrorCode.APP_OK:                         return "No Error";
                case AppErrorCode.APP_Error:                      return "Error";
                case AppErrorCode.APP_Error_Exception:            return "An Exception Occurred";
                case AppErrorCode.APP_Error_NoDocument:           return "No Document Available";
                case AppErrorCode.APP_Error_NoFilename:           return "No Filename Selected";
                case AppErrorCode.APP_Error_NoURL:                return "No URL Given";
                case AppErrorCode.APP_Error_NoSearchKey_QRZ:      return "No Callsign Given for the QRZ.com Query";
                case AppErrorCode.APP_Error_NoUserID_QRZ:         return "No QRZ.com UserID Configured";
                case AppErrorCode.APP_Error_NoPassword_QRZ:       return "No QRZ.com Password Configured";
                case AppErrorCode.APP_Error_NoSessionKey_QRZ:     return "No QRZ.com Session Key: Check the QRZ Login";
                case AppErrorCode.APP_Error_CallsignNotFound_QRZ: return "Callsign Not Found on QRZ.com";
                default:                                          return theAppErrorCode.ToString();
            }
        }
    }
}
