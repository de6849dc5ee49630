/*
 * Dialog form that hosts the phrase dictionary control and passes it the main application object,
 * the shown event and the saving and restoring of window preferences. The SytaNorMain setter must
 * run before HeaderBitmap is read, because HeaderBitmap uses the user configuration that this
 * setter stores.
 */
namespace SytaNor.Sms.PhraseDictionary
{
	using SytaNor.Sms.Configuration;
	using SytaNor.Sms.Properties;
	using SytaNor.Sms.Tools;
	using SytaNor.Sms.Tools.UI.Common;
	using SytaNor.Sms.UI;
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;

	[Guid("8E88C30F-D793-4284-B6A3-94100727DD29")]
	[ComVisible(false)]
	public partial class PhraseDictionaryFrm : GraphicBaseFrm
	{
		public PhraseDictionaryFrm() : base(UIHelper.FormScalingFactor)
		{
			InitializeComponent();
		}

		internal XmlConfigurationUser UserConfiguration { get; set; }

		internal SytaNorMain SytaNorMain
		{
			set
			{
				CtrPhraseDictionary.SytaNorMain = value;
				UserConfiguration = value.ConfigurationUser.Configuration;
			}
		}

		public override Bitmap HeaderBitmap
		{
			get
			{
				Bitmap headerPicture;

				// Any language other than CZ gets the SK header picture.
				if (UserConfiguration.Language == GuiEnviroment.CZ)
				{
					headerPicture = Resources.SMS_FRAZE;
				}
				else
				{
					headerPicture = Resources.SMS_FRAZE_SK;
				}

				return headerPicture;
			}
		}

		internal Phrase SelectedPhrase { get { return CtrPhraseDictionary.SelectedPhrase; } }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			CtrPhraseDictionary.OnShown();

		}

		protected override FormPreferencesWrapper SaveUserPreferences()
		{
			TraceHelper.WriteLine(this, "+", "SaveUserPreferences");

			FormPreferencesWrapper result = null;

			// Failures are only traced, not rethrown; if the base call fails, the method returns
			// null.
			try
			{
				result = base.SaveUserPreferences();

				// The control adds its own settings to the same wrapper before Save writes it.
				if (result != null)
				{
					CtrPhraseDictionary.SaveUserPreferences(result);
					result.Save();
				}
			}
			catch (Exception e)
			{
				TraceHelper.WriteLine(this, "x", "SaveUserPreferences", e);
			}

			TraceHelper.WriteLine(this, "-", "SaveUserPreferences");
			return result;
		}

		protected override FormPreferencesWrapper RestoreUserPreferences()
		{
			TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");

			FormPreferencesWrapper result = null;

			try
			{
				result = base.RestoreUserPreferences();

				// A null wrapper means there is nothing to restore, so the control is left as it
				// is.
				if (result != null)
				{
					CtrPhraseDictionary.RestoreUserPreferences(result);
				}
			}
			catch (Exception e)
			{
				TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", e);
			}

			TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");
			return result;
		}
	}
}
