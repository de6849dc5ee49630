using System;
using System.Runtime.Serialization;

namespace SytaNor.Sms.Tools.Exceptions {
	/// <summary>
	/// Base of the module's own exceptions. It is an ApplicationException, since callers catch that
	/// type to show an error to the user instead of reporting a failure.
	/// </summary>
	[Serializable]
	public class CGMException : ApplicationException {
		public CGMException(String message) : base(message) { }
		public CGMException(String message, Exception innerException) : base(message, innerException) { }
		protected CGMException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
