/*
 * Provides a base Windows Forms form that switches UI culture at runtime, applies a custom
 * percentage scaling to layout and fonts, and saves and restores window bounds and state per user.
 * When the form becomes visible, SetVisibleCore scales it, then OnShowing restores saved
 * preferences, and OnClosed saves them again. Each saved entry goes through a
 * FormPreferencesWrapper under a key that is either CustomPreferencesKey or built from the
 * owner/parent chain. Static ShowError overloads find a UserException in an exception chain,
 * append inner messages and show an error box, with help data when present.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

using SytaNor.Sms.Tools.UI.Exceptions;
using SytaNor.Sms.UI;
using SytaNor.Sms.Tools.Helpers;

namespace SytaNor.Sms.Tools.UI.Common
{
	/// <summary>
	/// Base class for all form instances
	/// </summary>
	public class FormBase : System.Windows.Forms.Form
	{
		/// <summary>
		/// Culture that resources were last applied with; set to the current UI culture by the
		/// constructors.
		/// </summary>
		protected System.Globalization.CultureInfo culture;
		/// <summary>
		/// Resource manager for the concrete derived type, so the derived form's own resources are
		/// applied as well as those of FormBase.
		/// </summary>
		protected System.ComponentModel.ComponentResourceManager resManager;

		[
			Browsable(true),
			Description(
				"Occurs when current UI culture is changed"),
			EditorBrowsable(
				EditorBrowsableState.Advanced),
			Category("Property Changed")
		]
		public event System.EventHandler CultureChanged;

		[
			Browsable(false),
			Description(
				"Current culture of this form"),
			EditorBrowsable(
				EditorBrowsableState.Never),
		]
		public System.Globalization.CultureInfo Culture
		{
			get { return culture; }
			// Setting an equal value does nothing. Otherwise resources from both FormBase and the
			// derived type are applied to the form and, recursively, to every child control, and
			// then CultureChanged is raised.
			set
			{
				if (culture != value)
				{
					culture = value;

					System.ComponentModel.ComponentResourceManager resources =
						new System.ComponentModel.ComponentResourceManager(typeof(FormBase));

					resources.ApplyResources(this, "$this", culture);
					resManager.ApplyResources(this, "$this", culture);
					applyResources(resources, this.Controls);

					OnCultureChanged();

				}
			}
		}

		/// <summary>
		/// Walks the whole control tree depth first, looking up each control's resources by its
		/// Name.
		/// </summary>
		private void applyResources(System.ComponentModel.ComponentResourceManager resources, System.Windows.Forms.Control.ControlCollection ctls)
		{
			foreach (System.Windows.Forms.Control ctl in ctls)
			{
				resManager.ApplyResources(ctl, ctl.Name, culture);
				resources.ApplyResources(ctl, ctl.Name, culture);
				applyResources(resources, ctl.Controls);
			}
		}


		protected void OnCultureChanged()
		{
			if (CultureChanged != null)
				CultureChanged(this, System.EventArgs.Empty);
		}

		private int _currentScalingFactor = 100;
		private float _performedCustomScalingFactor = 1f;

        /// <summary>
        /// InitializeComponent runs after the icon is set and applies the designer resources.
        /// </summary>
        public FormBase()
		{
			resManager = new System.ComponentModel.ComponentResourceManager(this.GetType());
			culture = System.Globalization.CultureInfo.CurrentUICulture;
            Icon = UIHelper.GetDefaultIcon();
			InitializeComponent();
		}

		/// <summary>
		/// Runs the parameterless constructor first, then switches to DPI scaling against a 120x120
		/// baseline. Throws if formScalingFactor is not in 1..1000.
		/// </summary>
		public FormBase(int formScalingFactor)
			: this()
		{
			resManager = new System.ComponentModel.ComponentResourceManager(this.GetType());
			culture = System.Globalization.CultureInfo.CurrentUICulture;

			this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

			CurrentScalingFactor = formScalingFactor;
		}

		private bool _autoPersistBounds = true;
		[DefaultValue(true)]
		public bool AutoPersistBounds
		{
			get { return _autoPersistBounds; }
			set { _autoPersistBounds = value; }
		}

		[DefaultValue(null)]
		public string CustomPreferencesKey { get; set; }

		/// <summary>
		/// Scaling as a percentage, where 100 means unscaled; values outside 1..1000 throw.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CurrentScalingFactor
		{
			get { return _currentScalingFactor; }
			set { if (value <= 0 || value > 1000) throw new ArgumentOutOfRangeException("value", Localizer.Exception("OUT_OF_RANGE", "0", "1000")); _currentScalingFactor = value; }
		}

		/// <summary>
		/// Shows help with a temporary form as the owner. Does nothing if the URL or the topic is
		/// empty, and traces failures instead of throwing them.
		/// </summary>
		protected void ShowHelp(string helpUrl, string helpTopic)
		{
			if (string.IsNullOrEmpty(helpUrl) || string.IsNullOrEmpty(helpTopic))
				return;

			using (Form dummyForm = new Form())
			{
				try
				{
					Help.ShowHelp(dummyForm, helpUrl, HelpNavigator.Topic, helpTopic);
				}
				catch (Exception e)
				{
					TraceHelper.WriteLine(this, "x", "HelpHelper.ShowHelp", e);
				}
			}
		}

		#region Error message boxes
		/// <summary>
		/// Captures the caller's stack trace and passes it on.
		/// </summary>
		public static void ShowError(IWin32Window dlgOwner, Exception e)
		{
			StackTrace sourceStack = new StackTrace(true);
			ShowError(dlgOwner, e, sourceStack);
		}

		public static void ShowError(IWin32Window dlgOwner, Exception e, StackTrace sourceStack)
		{
			UserException ue = GetUserException(e);
			if (ue != null)
				ShowError(dlgOwner, ue.Message, ue.InnerException, ue.HelpLink, ue.HelpCommand, ue.HelpParam);
			else
				ShowError(dlgOwner, e.Message);
		}

		/// <summary>
		/// Follows the InnerException chain and returns the first UserException, or null if there
		/// is none.
		/// </summary>
		public static UserException GetUserException(Exception e)
		{
			if (e == null)
				return null;

			if (e is UserException)
				return (UserException)e;

			return GetUserException(e.InnerException);
		}

		public static void ShowError(IWin32Window dlgOwner, string message,
			string helpFilePath, HelpNavigator helpCommand, string helpParam)
		{
			// Help index keywords are packed through ToAsciiString before they are shown.
			if (helpCommand == HelpNavigator.AssociateIndex)
				helpParam = ToAsciiString(helpParam);

			// With no owner and no form on the calling thread, a temporary form serves as the
			// owner.
			if (dlgOwner == null && !ExistsOpenFormInThisThread())
			{
				using (Form dummyForm = new Form())
				{
					System.Windows.Forms.MessageBox.Show(dummyForm, text: message,
						caption: LocalizerName.ERROR, buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error,
						defaultButton: MessageBoxDefaultButton.Button1, options: 0,
						helpFilePath: helpFilePath, navigator: helpCommand, param: helpParam);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(dlgOwner, text: message,
					caption: LocalizerName.ERROR, buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error,
					defaultButton: MessageBoxDefaultButton.Button1, options: 0,
					helpFilePath: helpFilePath, navigator: helpCommand, param: helpParam);
			}
		}

		/// <summary>
		/// A form whose InvokeRequired is false can be used from the calling thread.
		/// </summary>
		private static bool ExistsOpenFormInThisThread()
		{
			foreach (Form form in Application.OpenForms)
				if (!form.InvokeRequired)
					return true;

			return false;
		}

		public static void ShowError(IWin32Window dlgOwner, string message)
		{
			System.Windows.Forms.MessageBox.Show(dlgOwner, message, LocalizerMessage.ERROR_MESSAGE_CAPTION,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowError(IWin32Window dlgOwner, string message, string helpParam)
		{
			ShowError(dlgOwner, message, null, null, HelpNavigator.AssociateIndex, helpParam);
		}

		public static void ShowError(IWin32Window dlgOwner, string message, Exception innerException,
			string helpFilePath, HelpNavigator helpCommand, string helpParam)
		{
			// Joins the messages of the whole inner chain, e.g. "Save failed" with inner messages
			// "IO" and "Disk full" becomes "Save failed\r\n\r\n(IO - Disk full)".
			string innerMessage = "";
			for (; innerException != null; innerException = innerException.InnerException)
			{
				if (innerMessage != "")
					innerMessage += " - ";

				innerMessage += innerException.Message;
			}

			if (innerMessage != "")
				message = message + "\r\n\r\n(" + innerMessage.TrimEnd('\n', '\r') + ")";

			// The help-aware overload is used only when there is a help file or a help parameter.
			if (helpFilePath != null || helpParam != null)
				ShowError(dlgOwner, message, helpFilePath, helpCommand, helpParam);
			else
				ShowError(dlgOwner, message);
		}

		public static void ShowError(IWin32Window dlgOwner, string message, Exception innerException)
		{
			ShowError(dlgOwner, message, innerException, null, HelpNavigator.AssociateIndex, null);
		}

		/// <summary>
		/// Encodes the text with code page 1250 and packs each byte pair into one char, low byte
		/// first. For example, bytes 0x41,0x42 give char 0x4241. With an odd byte count, the last
		/// char comes from the single byte left over.
		/// </summary>
		private static string ToAsciiString(string unicodeString)
		{
			byte[] bytes = Encoding.GetEncoding(1250).GetBytes(unicodeString);

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < (bytes.Length + 1) / 2; i++)
			{
				int ch = bytes[i * 2];
				if (2 * i + 1 < bytes.Length)
					ch += 256 * bytes[2 * i + 1];

				sb.Append((char)ch);
			}

			return sb.ToString();
		}
		#endregion

		[Obsolete("Override OnShowing instead", true)]
		protected override void SetVisibleCore(bool value)
		{
			// Scaling is skipped in the designer. OnShowing runs before the base call, so restored
			// bounds are in place before the window appears.
			if (value && !this.DesignMode)
				PerformCustomScaling(null);

			if (value)
				OnShowing(EventArgs.Empty);

			base.SetVisibleCore(value);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Selects the first tab-stop control, including nested ones, without wrapping.
			SelectNextControl(this, true, true, true, false);
			base.OnLoad(e);
		}

		public event EventHandler Showing;

		/// <summary>
		/// Restores saved bounds and state outside the designer, then raises Showing.
		/// </summary>
		protected virtual void OnShowing(EventArgs e)
		{
			if (!DesignMode)
				RestoreUserPreferences();

			if (Showing != null)
				Showing(this, e);
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			if (!DesignMode)
				SaveUserPreferences();
		}

		/// <summary>
		/// For null, the form is scaled by the ratio of the new factor to the factor already
		/// applied, so repeated calls don't compound. For example, 150 first gives 1.5, and
		/// changing later to 200 gives 2/1.5 ≈ 1.333. A given control is scaled by the full factor.
		/// </summary>
		public void PerformCustomScaling(Control cntrl)
		{
			float factor = _currentScalingFactor / 100.0f;
			float f = factor;

			if (cntrl == null)
			{
				cntrl = this;
				f = factor / _performedCustomScalingFactor;
			}

			if (Math.Round(f, 4) == 1.0 && cntrl == null)
				return;

			cntrl.Scale(new SizeF(f, f));
			// Control.Scale doesn't change fonts, so fonts are scaled separately.
			ScaleFont(cntrl, f);
			_performedCustomScalingFactor = factor;
		}

		private void ScaleFont(Control cntrl, float factor)
		{
			// Font sizes are captured before any change. A child whose inherited font already
			// changed with its parent then no longer matches its recorded size, so it is skipped
			// and isn't scaled twice.
			HybridDictionary controlTable = new HybridDictionary();
			FillHashtableOfFontSizes(controlTable, cntrl);
			ScaleControlFont(controlTable, cntrl, factor);
		}

		private void FillHashtableOfFontSizes(IDictionary ht, Control ctl)
		{
			ht[ctl] = ctl.Font.Size;
			foreach (Control child in ctl.Controls)
				FillHashtableOfFontSizes(ht, child);
		}

		private void ScaleControlFont(IDictionary ht, Control ctl, float factor)
		{
			if (ht[ctl] != null && ctl.Font.Size == (float)ht[ctl])
				ctl.Font = GetScaledFont(ctl.Font, factor);
			foreach (Control child in ctl.Controls)
				ScaleControlFont(ht, child, factor);
		}

		private Font GetScaledFont(Font fontOrg, float factor)
		{
			return new Font(fontOrg.FontFamily, fontOrg.Size * factor, fontOrg.Style, fontOrg.Unit, fontOrg.GdiCharSet, fontOrg.GdiVerticalFont);
		}

		/// <summary>
		/// A temporary form in DPI mode reports the current system DPI, for example 96x96.
		/// </summary>
		public static Size GetCurrentSystemDpi()
		{
			using (Form dummyForm = new Form())
			{
				dummyForm.AutoScaleMode = AutoScaleMode.Dpi;
				return dummyForm.CurrentAutoScaleDimensions.ToSize();
			}
		}

		/// <summary>
		/// The system DPI times the scaling percentage; for example, 96 at 150% gives 144.
		/// </summary>
		public SizeF GetCombinedDpi()
		{
			SizeF combinedDpi = GetCurrentSystemDpi();
			float factor = _currentScalingFactor / 100.0f;
			combinedDpi.Width *= factor;
			combinedDpi.Height *= factor;
			return combinedDpi;
		}

		protected virtual FormPreferencesWrapper SaveUserPreferences()
		{
			if (!AutoPersistBounds)
				return null;

			return SaveWindowStateSizeAndLocation();
		}

		protected virtual FormPreferencesWrapper RestoreUserPreferences()
		{
			if (!AutoPersistBounds)
				return null;

			return RestoreWindowStateSizeAndLocation();
		}

		/// <summary>
		/// Joins names from this control up through owners (or parents when there is no owner) with
		/// "@", for example "EditForm@MainForm". A type name is used when Name is empty. It stops
		/// at the first ancestor FormBase that has a CustomPreferencesKey and appends that key.
		/// </summary>
		private string CreatePreferencesKey()
		{
			StringBuilder prefs = new StringBuilder();

			string sep = "";
			Control ctl = this;
			while (ctl != null)
			{
				prefs.Append(sep);
				if (string.IsNullOrEmpty(ctl.Name))
					prefs.Append(ctl.GetType().Name);
				else
					prefs.Append(ctl.Name);
				sep = "@";

				if (ctl is Form && ((Form)ctl).Owner != null)
					ctl = ((Form)ctl).Owner;
				else
					ctl = ctl.Parent;

				if (ctl is FormBase && !string.IsNullOrEmpty(((FormBase)ctl).CustomPreferencesKey))
				{
					prefs.Append(sep);
					prefs.Append(((FormBase)ctl).CustomPreferencesKey);
					break;
				}
			}

			return prefs.ToString();
		}

		private FormPreferencesWrapper SaveWindowStateSizeAndLocation()
		{
			IUserPreferencesPersistor persistor = UIHelper.GetUserPreferencesPersistor();
			if (persistor == null)
				return null;

			string key = CustomPreferencesKey;
			if (string.IsNullOrEmpty(key))
				key = CreatePreferencesKey();

			FormPreferencesWrapper pref = new FormPreferencesWrapper(key, persistor);

			// RestoreBounds keeps the normal size when the form is maximized or minimized.
			Rectangle b;
			if (this.WindowState == FormWindowState.Normal)
				b = this.Bounds;
			else
				b = this.RestoreBounds;

			// Owned top-level forms store a location relative to their owner.
			if (Owner != null && !IsMdiChild && this.Parent == null)
				b.Location -= (Size)Owner.Location;

			// The DPI value stored is the system DPI times the raw percentage (96 at 100 gives
			// 9600), and restore computes it the same way so the two can be compared.
			SizeF combinedDpi = GetCurrentSystemDpi();
			float factor = _currentScalingFactor;
			combinedDpi.Width *= factor;
			combinedDpi.Height *= factor;

			pref["WindowState"] = ConversionHelper.ToString(this.WindowState);
			pref["RelativeBounds"] = ConversionHelper.ToString(b);
			pref["DPI"] = ConversionHelper.ToString(combinedDpi);
			pref.Save();
			return pref;
		}

		private FormPreferencesWrapper RestoreWindowStateSizeAndLocation()
		{
			IUserPreferencesPersistor persistor = UIHelper.GetUserPreferencesPersistor();
			if (persistor == null)
				return null;

			string key = CustomPreferencesKey;
			if (string.IsNullOrEmpty(key))
				key = CreatePreferencesKey();

			FormPreferencesWrapper pref = new FormPreferencesWrapper(key, persistor);

			string prefStr = pref["RelativeBounds"];
			if (!string.IsNullOrEmpty(prefStr))
			{
				Rectangle r = ConversionHelper.ToRectangle(prefStr);

				bool sizeChanged = false;

				prefStr = pref["DPI"];
				if (!string.IsNullOrEmpty(prefStr))
				{
					SizeF oldDpi = ConversionHelper.ToSizeF(prefStr);
					SizeF combinedDpi = GetCurrentSystemDpi();
					float factor = _currentScalingFactor;
					combinedDpi.Width *= factor;
					combinedDpi.Height *= factor;

					// On a DPI change the rectangle is rescaled with rounding. For example, 9600
					// becoming 14400 gives a ratio of 1.5, so a width of 400 becomes 600. In that
					// case only the size is applied.
					if (combinedDpi != oldDpi)
					{
						sizeChanged = true;
						float ratioH = combinedDpi.Width / oldDpi.Width;
						float ratioV = combinedDpi.Height / oldDpi.Height;

						r.X = (int)(r.X * ratioH + 0.5f);
						r.Y = (int)(r.Y * ratioV + 0.5f);
						r.Width = (int)(r.Width * ratioH + 0.5f);
						r.Height = (int)(r.Height * ratioV + 0.5f);
					}
				}

				if (Owner != null && !IsMdiChild && this.Parent == null)
					r.Location += (Size)Owner.Location;

				if (sizeChanged)
					this.Size = r.Size;
				else if (r != this.Bounds)
				{
					// Bounds are applied only if more than 50x50 pixels of them lie on the screen
					// that contains them. StartPosition Manual keeps the restored location.
					Rectangle screen = Screen.FromRectangle(r).Bounds;
					Rectangle inter = screen;
					inter.Intersect(r);
					if (inter.Width > 50 && inter.Height > 50)
					{
						this.Bounds = r;
						this.StartPosition = FormStartPosition.Manual;
					}
				}
			}

			// Maximized MDI children keep their state, and a minimized state is never restored.
			if (!IsMdiChild || this.WindowState != FormWindowState.Maximized)
			{
				prefStr = pref["WindowState"];
				if (!string.IsNullOrEmpty(prefStr))
				{
					FormWindowState wp = ConversionHelper.ToFormWindowState(prefStr);
					if (wp != FormWindowState.Minimized)
						this.WindowState = wp;
				}
			}

			return pref;
		}

		/// <summary>
		/// Clears all three entries under the same key and persists the change.
		/// </summary>
		private FormPreferencesWrapper DeleteWindowStateSizeAndLocation()
		{
			IUserPreferencesPersistor persistor = UIHelper.GetUserPreferencesPersistor();
			if (persistor == null)
				return null;

			string key = CustomPreferencesKey;
			if (string.IsNullOrEmpty(key))
				key = CreatePreferencesKey();

			FormPreferencesWrapper pref = new FormPreferencesWrapper(key, persistor);

			pref["WindowState"] = null;
			pref["RelativeBounds"] = null;
			pref["DPI"] = null;

			pref.Save();
			return pref;
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(FormBase));

			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FormBase";
			this.ResumeLayout(false);
		}
		#endregion Component Designer generated code
	}
}
