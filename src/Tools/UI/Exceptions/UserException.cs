/*
 * A CGMException for errors meant for the user. It carries a help command and a help parameter,
 * which it also writes to and reads from serialization info.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Security.Permissions;
using System.Windows.Forms;
using SytaNor.Sms.Tools.Exceptions;

namespace SytaNor.Sms.Tools.UI.Exceptions {
	[Serializable]
	public class UserException : CGMException {
		public UserException(String message) : base(message) { }
		public UserException(String message, String helpParam) : base(message) {
			this.HelpParam = helpParam;
		}
		public UserException(String message, Exception innerException) : base(message, innerException) { }
		public UserException(String message, Exception innerException, String helpParam) : base(message, innerException) {
			this.HelpParam = helpParam;
		}
		/// <summary>
		/// Reads the HelpCommand and HelpParam keys that GetObjectData writes; renaming a key on
		/// one side breaks deserialization.
		/// </summary>
		protected UserException(SerializationInfo info, StreamingContext context) : base(info, context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			this.HelpCommand = (HelpNavigator)info.GetValue("HelpCommand", typeof(HelpNavigator));
			this.HelpParam = info.GetString("HelpParam");
		}

		/// <summary>
		/// Hidden from IntelliSense and marked obsolete, so callers are steered to the constructors
		/// that take a message.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("You should always specify an error message.")]
		public UserException() : base("Unknown exception occurred") { }

		/// <summary>
		/// When no help command is set, help opens through the associate index.
		/// </summary>
		HelpNavigator helpCommand = HelpNavigator.AssociateIndex;

		[DefaultValue(null)]
		public override String HelpLink {
			get {
				return base.HelpLink;
			}
			set {
				base.HelpLink = value;
			}
		}
		[DefaultValue(HelpNavigator.AssociateIndex)]
		public HelpNavigator HelpCommand {
			get {
				return this.helpCommand;
			}
			set {
				this.helpCommand = value;
			}
		}
		private string helpParam;
		[DefaultValue(null)]
		public string HelpParam {
			get {
				return this.helpParam;
			}
			set {
				this.helpParam = value;
			}
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			base.GetObjectData(info, context);
			// The type is passed explicitly so that a null HelpParam is stored as a string value.
			info.AddValue("HelpCommand", this.HelpCommand, typeof(HelpNavigator));
			info.AddValue("HelpParam", this.HelpParam, typeof(String));
		}
	}
}
