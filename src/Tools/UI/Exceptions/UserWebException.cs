/*
 * A UserException for failed web calls. FromWebException wraps a WebException with a localized
 * message chosen by its status, and Status reads back the wrapped status.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Security.Permissions;
using System.Net;

namespace SytaNor.Sms.Tools.UI.Exceptions {
	[Serializable]
	public class UserWebException : UserException {
		public UserWebException(String message) : base(message) { }
		public UserWebException(String message, String helpParam) : base(message, helpParam) { }
		public UserWebException(String message, Exception innerException) : base(message, innerException) { }
		public UserWebException(String message, Exception innerException, String helpParam) : base(message, innerException,helpParam) { }
		protected UserWebException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public static UserWebException FromWebException(WebException e) {
            // Only a failed name lookup gets the connection message; every other status gets the
            // communication failure message.
            if (e.Status == WebExceptionStatus.NameResolutionFailure) {
                return new UserWebException(Localizer.Exception("ERROR_WEB_CONNECTION"),e);
            } else {
                return new UserWebException(Localizer.Exception("COMMUNICATION_FAILED"),e);
            }
        }

        public WebExceptionStatus Status {
            get {
                WebException w = this.InnerException as WebException;
                if (w != null) {
                    return w.Status;
                }
                // When the direct inner exception is not a WebException, for instance when the
                // exception was built from a message alone, Status reports UnknownError.
                return WebExceptionStatus.UnknownError; 
            }
        }
    }
}
