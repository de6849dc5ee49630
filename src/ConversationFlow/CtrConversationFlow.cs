/*
 * Shows the whole SMS exchange with one mobile number and, when opened with send input, lets the
 * user queue a reply. OnShown runs the steps in a fixed order: loadData fills conversationMessages
 * and mobileNumber from StartSms, showThread turns that sorted list into bubbles, and prepareReply
 * reads the same list and number to build messageAdd. btnUloz_Click hands messageAdd to the send
 * queue and then calls prepareReply again for the next reply. posunButton keeps the reply buttons
 * level with the editor body whenever the splitter moves, and the two preference methods store and
 * restore the splitter position across sessions.
 */
namespace SytaNor.Sms.ConversationFlow
{
	using cgm.lib;
	using SytaNor.Sms.Persistor;
	using SytaNor.Sms.PhraseDictionary;
	using SytaNor.Sms.ReceiveSms;
	using SytaNor.Sms.SendSms;
	using SytaNor.Sms.StoreSms;
	using SytaNor.Sms.Tools;
	using SytaNor.Sms.Tools.Helpers;
	using SytaNor.Sms.Tools.UI.Common;
	using SytaNor.Sms.UI;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// Vlákno konverzace s jedním číslem: odeslané SMS z archivu a přijaté SMS v časovém pořadí,
	/// s možností napsat odpověď do fronty k odeslání
	/// </summary>
	[ComVisible(false)]
	public partial class CtrConversationFlow : UserControl
	{
		/// <summary>
		/// Keys in the preferences wrapper; the scaling factor is stored next to the splitter
		/// distance so that a restore can rescale it.
		/// </summary>
		private const string _CONVERSATION_SPLITTER_DISTANCE = "ConversationSplitterDistance";
		private const string _CONVERSATION_SCALING_FACTOR = "ConversationScalingFactor";

		private SytaNorMain sytaNorMain;
		/// <summary>
		/// Set before OnShown; a value of neither stub type leaves mobileNumber at its previous
		/// value, empty on first use, and then nothing is loaded.
		/// </summary>
		private object startSms;
		private bool viewDeletedSms;
		private XmlDocument xmlSmsCollectionIn;

		/// <summary>
		/// Filled by loadData and read in its sorted order by showThread and prepareReply.
		/// </summary>
		private CollectionConversationMessages conversationMessages = new CollectionConversationMessages();
		private string mobileNumber = "";
		/// <summary>
		/// The reply being composed; prepareReply creates it only when input XML is present, which
		/// is also the only case in which btnUloz is visible.
		/// </summary>
		private MessageSms messageAdd;

		public CtrConversationFlow()
		{
			InitializeComponent();
		}

		internal SytaNorMain SytaNorMain
		{
			set { this.sytaNorMain = value; }
		}

		/// <summary>
		/// SMS, ze které se konverzace otevřela: StoredSmsGridStub nebo ReceivedSmsGridStub
		/// </summary>
		internal object StartSms
		{
			get { return this.startSms; }
			set { this.startSms = value; }
		}

		internal bool ViewDeletedSms
		{
			set { this.viewDeletedSms = value; }
		}

		/// <summary>
		/// Vstupní XML dialogu odeslání; bez něj (prohlížení) nelze odpovědět
		/// </summary>
		internal XmlDocument MessagesCollectionXml
		{
			set { this.xmlSmsCollectionIn = value; }
		}

		/// <summary>
		/// SplitterDistance - umožňuje načítat a nastavit umístění oddělovače desky.
		/// </summary>
		public int SplitterDistance
		{
			get { return this.splitContainer.SplitterDistance; }
			set { this.splitContainer.SplitterDistance = value; }
		}

		internal void OnShown()
		{
			TraceHelper.WriteLine(this, "+", "OnShown");
			try
			{
				// Escape then closes the dialog through btnZavri, whose DialogResult is Cancel.
				this.ParentForm.CancelButton = this.btnZavri;
				// The steps depend on each other: showThread and prepareReply read the list and
				// number that loadData leaves behind. An exception is reported and traced instead
				// of thrown, so the control stays open with whatever was built so far.
				this.loadData();
				this.showThread();
				this.prepareReply();
			}
			catch (Exception ex)
			{
				CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				TraceHelper.WriteLine(this, "x", "OnShown", ex);
			}
			TraceHelper.WriteLine(this, "-", "OnShown");
		}

		/// <summary>
		/// Loads the archive rows sent to the number of StartSms and the received rows from it,
		/// without deleted ones unless ViewDeletedSms, only the own account unless admin; ordered
		/// by time. Received rows shown are marked viewed.
		/// </summary>
		private void loadData()
		{
			TraceHelper.WriteLine(this, "+", "LoadData");
			// Cleared first so that a second call does not duplicate messages.
			this.conversationMessages.Clear();

			string namePac = "";
			StoredSmsGridStub startStored = this.startSms as StoredSmsGridStub;
			ReceivedSmsGridStub startReceived = this.startSms as ReceivedSmsGridStub;
			if (startStored != null)
			{
				this.mobileNumber = startStored.MobileTerm;
				namePac = startStored.NameTerm;
			}
			else if (startReceived != null)
			{
				this.mobileNumber = startReceived.MobileOriginate;
				namePac = startReceived.NamePac;
			}
			this.ctrNamePac.TextNamePac = namePac;
			this.ctrNamePac.TextNumber = CommonSms.FormatMobileTermStatic(this.mobileNumber);

			// With no ready persistor or no number the list stays empty and the thread shows no
			// bubbles.
			if (this.sytaNorMain.GetPersistorIsReady() && !String.IsNullOrEmpty(this.mobileNumber))
			{
				IPersistor persistor = this.sytaNorMain.GetPersistor();
				string idProduct = this.sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper();
				string idAmbulance = this.sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper();
				string login = this.sytaNorMain.ConfigurationUser.Configuration.Login.Trim();
				// Only the admin user sees every account's messages; any other user gets a filter
				// on their own login in both tables.
				bool admin = this.sytaNorMain.ConfigurationProduct.User == LocalizerName.USER_ADMIN;

				List<IFilter> filters = new List<IFilter>();
				filters.Add(new SqlFilter(SytaNorSQL.EnumArchiv.mobileterm.ToString(), OperatorEnum.Equal, this.mobileNumber));
				if (!this.viewDeletedSms)
				{
					filters.Add(new SqlFilter(SytaNorSQL.EnumArchiv.deleted.ToString(), OperatorEnum.IsFalse));
				}
				if (!admin)
				{
					filters.Add(new SqlFilter(SytaNorSQL.EnumArchiv.serverusername.ToString(), OperatorEnum.Equal, login, true));
				}
				foreach (StoredSmsGridStub stored in persistor.LoadDataFromArchiv(idProduct, this.sytaNorMain.ConfigurationProduct.IdDatabase, idAmbulance, filters.ToArray(), this.sytaNorMain.ConfigurationUser.Configuration.DiacriticsSupported))
				{
					// Sent messages are placed by server time and received ones by their receive
					// time, so both kinds sort on one timeline.
					this.conversationMessages.Add(new ConversationFlowItem(stored, stored.DateTimeServer, EnumSmsTypes.Odchozi));
				}

				filters = new List<IFilter>();
				filters.Add(new SqlFilter(SytaNorSQL.EnumDosle.mobileoriginate.ToString(), OperatorEnum.Equal, this.mobileNumber));
				if (!this.viewDeletedSms)
				{
					filters.Add(new SqlFilter(SytaNorSQL.EnumDosle.deleted.ToString(), OperatorEnum.IsFalse, null, true));
				}
				if (!admin)
				{
					filters.Add(new SqlFilter(SytaNorSQL.EnumDosle.serverusername.ToString(), OperatorEnum.Equal, login));
				}
				foreach (ReceivedSmsGridStub received in persistor.LoadDataFromDosle(idProduct, this.sytaNorMain.ConfigurationProduct.IdDatabase, idAmbulance, filters.ToArray()))
				{
					this.conversationMessages.Add(new ConversationFlowItem(received, received.ReceiveTimeKonzulta, EnumSmsTypes.Prichozi));
					// Opening the thread counts as reading it: each unread message is marked in
					// the database and in the stub, so the unread filter of CountReceivedSMS no
					// longer matches it.
					if (received.Viewed == EnumVieved.No)
					{
						persistor.SaveViewedToDosle(received.SmsId);
						received.Viewed = EnumVieved.Yes;
					}
				}
			}

			IGridConversationFlow item = null;
			// The sort expression is built from the ResponseTime property name, ascending, so the
			// oldest message comes first; item is declared only so the expression can name that
			// property.
			this.conversationMessages.Sort = CollectionConversationMessages.NameOf(() => item.ResponseTime) + " ASC";
			TraceHelper.WriteLine(this, "-", "LoadData");
		}

		/// <summary>
		/// One bubble per message, the oldest on top, scrolled to StartSms or else the newest.
		/// </summary>
		private void showThread()
		{
			// Stays Guid.Empty when StartSms is neither stub type.
			Guid startId = Guid.Empty;
			if (this.startSms is StoredSmsGridStub)
			{
				startId = ((StoredSmsGridStub)this.startSms).SmsId;
			}
			else if (this.startSms is ReceivedSmsGridStub)
			{
				startId = ((ReceivedSmsGridStub)this.startSms).SmsId;
			}

			this.pnlFlow.SuspendLayout();
			// Disposing a control removes it from its parent, so this loop empties the panel of
			// bubbles left by an earlier call.
			while (this.pnlFlow.Controls.Count > 0)
			{
				this.pnlFlow.Controls[0].Dispose();
			}

			CtrSms startCtrSms = null;
			CtrSms lastCtrSms = null;
			foreach (ConversationFlowItem item in this.conversationMessages)
			{
				CtrSms ctrSms = new CtrSms();
				ctrSms.Dock = DockStyle.Top;
				ctrSms.TypSms = item.TypSms;
				// The short date and short time pattern of the current culture.
				ctrSms.TextDatum = item.ResponseTime.ToString("g");

				StoredSmsGridStub stored = item.Sms as StoredSmsGridStub;
				Guid smsId;
				if (stored != null)
				{
					smsId = stored.SmsId;
					ctrSms.NamePac = stored.NameUser;
					ctrSms.TextSms = stored.Text;
					// Only sent messages carry a reply result.
					ctrSms.ReplyResult = stored.ReplySmsResult;
				}
				else
				{
					// Any item that is not a stored stub is cast as a received one; loadData adds
					// only these two types.
					ReceivedSmsGridStub received = (ReceivedSmsGridStub)item.Sms;
					smsId = received.SmsId;
					ctrSms.NamePac = received.NamePac;
					ctrSms.TextSms = received.Text;
				}

				this.pnlFlow.Controls.Add(ctrSms);
				// Docked after the earlier bubbles, so the thread reads from the top down.
				ctrSms.BringToFront();
				lastCtrSms = ctrSms;
				if (smsId == startId)
				{
					startCtrSms = ctrSms;
				}
			}
			this.pnlFlow.ResumeLayout(true);

			// Prefers the bubble of StartSms, otherwise the newest, which is last; an empty thread
			// scrolls nowhere.
			if ((startCtrSms ?? lastCtrSms) != null)
			{
				this.pnlFlow.ScrollControlIntoView(startCtrSms ?? lastCtrSms);
			}
		}

		/// <summary>
		/// A reply is possible only with the send dialog's input XML; it is addressed to the
		/// number of the thread and to the patient of its newest received message.
		/// </summary>
		private void prepareReply()
		{
			// Without input XML the editor panel collapses and both reply buttons hide, leaving a
			// read-only thread.
			bool canReply = this.xmlSmsCollectionIn != null;
			this.splitContainer.Panel2Collapsed = !canReply;
			this.btnUloz.Visible = canReply;
			this.btnPhrasesSingleSMS.Visible = canReply;
			if (!canReply)
			{
				return;
			}

			int idUser = 0;
			string nameUser = "";
			XmlElement xnUserLogin = (XmlElement)this.xmlSmsCollectionIn.SelectSingleNode("/Sms/NewSms");
			if (xnUserLogin != null)
			{
				// A missing node or an unparsable IdUser leaves 0 and an empty name.
				int.TryParse(xnUserLogin.GetAttribute("IdUser").Trim(), out idUser);
				nameUser = xnUserLogin.GetAttribute("NameUser").Trim();
			}

			ReceivedSms patient = null;
			// The list is sorted oldest first, so the last received message loaded wins and its
			// patient becomes the reply's patient; with no received message or no ready persistor
			// the reply carries no patient.
			foreach (ConversationFlowItem item in this.conversationMessages)
			{
				if (item.Sms is ReceivedSmsGridStub && this.sytaNorMain.GetPersistorIsReady())
				{
					patient = this.sytaNorMain.GetPersistor().LoadDataFromDosle(((ReceivedSmsGridStub)item.Sms).SmsId);
				}
			}

			if (patient != null)
			{
				this.messageAdd = new MessageSms(idUser, nameUser, patient.IdPac, patient.InsurancePac, patient.ForenamePac, patient.SurnamePac, this.mobileNumber, "");
			}
			else
			{
				this.messageAdd = new MessageSms(idUser, nameUser, 0, "", "", "", this.mobileNumber, "");
			}

			this.ctrSmsOdpovedDetail.SetDiacriticsSupported(this.sytaNorMain.ConfigurationUser);
			this.ctrSmsOdpovedDetail.SetFooterAttributes(this.sytaNorMain.ConfigurationUser);
			this.ctrSmsOdpovedDetail.MobileTerm = this.messageAdd.MobileTerm;
			this.ctrSmsOdpovedDetail.NameTerm = this.messageAdd.NameTerm;
			this.ctrSmsOdpovedDetail.SmsText = "";
			// The number is highlighted when MobbileTermIsValid fails for the current roaming
			// setting.
			this.ctrSmsOdpovedDetail.IsMobileTermHighlighted = !this.messageAdd.MobbileTermIsValid(this.sytaNorMain.ConfigurationProduct.RoamingEnabled);
			this.posunButton();
		}

		private void posunButton()
		{
			// Moves btnUloz to the top of the editor body and keeps btnPhrasesSingleSMS the same
			// distance below it; for example, buttons 30 apart, SplitterDistance 200 and
			// TopSmsBody 40 put btnUloz at 240 and btnPhrasesSingleSMS at 270.
			int edetail = this.btnPhrasesSingleSMS.Top - this.btnUloz.Top;
			this.btnUloz.Top = this.splitContainer.SplitterDistance + this.ctrSmsOdpovedDetail.TopSmsBody;
			this.btnPhrasesSingleSMS.Top = this.btnUloz.Top + edetail;
		}

		/// <summary>
		/// The reply goes to the send queue, as the received screen's reply does.
		/// </summary>
		private void btnUloz_Click(object sender, EventArgs e)
		{
			TraceHelper.WriteLine(this, "+", "btnUloz_Click");
			try
			{
				// The user may have edited the number, so the editor values replace those set in
				// prepareReply.
				this.messageAdd.MobileTerm = this.ctrSmsOdpovedDetail.MobileTerm;
				this.messageAdd.Text = this.ctrSmsOdpovedDetail.SmsText;
				this.messageAdd.ValidFrom = this.ctrSmsOdpovedDetail.ValidFrom.Value;
				this.messageAdd.ValidTo = this.ctrSmsOdpovedDetail.ValidTo.Value;
				// Without a ready persistor nothing is saved.
				if (this.sytaNorMain.GetPersistorIsReady())
				{
					this.sytaNorMain.GetPersistor().SaveToFronta(this.messageAdd,
						this.sytaNorMain.ConfigurationUser.Configuration.Login,
						this.sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(),
						this.sytaNorMain.ConfigurationProduct.IdDatabase,
						this.sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper());
				}
				// Builds a fresh messageAdd and clears the text for another reply; the thread
				// itself is not reloaded here.
				this.prepareReply();
			}
			catch (Exception ex)
			{
				CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				TraceHelper.WriteLine(this, "x", "btnUloz_Click", ex);
			}
			TraceHelper.WriteLine(this, "-", "btnUloz_Click");
		}

		private void btnPhrasesSingleSMS_Click(object sender, EventArgs e)
		{
			TraceHelper.WriteLine(this, "+", "btnPhrasesSingleSMS_Click");
			try
			{
				Phrase selectedPhrase = null;
				using (PhraseDictionaryFrm frm = new PhraseDictionaryFrm())
				{
					frm.SytaNorMain = this.sytaNorMain;
					// Modal and owned by this control's window; only a non-null SelectedPhrase is
					// inserted into the reply text.
					frm.ShowDialog(UIHelper.WindowFromHandle(this.Handle));
					selectedPhrase = frm.SelectedPhrase;
				}
				if (selectedPhrase != null)
				{
					this.ctrSmsOdpovedDetail.InsertPhrase(selectedPhrase.TextPhrase);
				}
				// Focus goes back to the editor whether or not a phrase was inserted.
				this.ctrSmsOdpovedDetail.Focus();
			}
			catch (Exception ex)
			{
				CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				TraceHelper.WriteLine(this, "x", "btnPhrasesSingleSMS_Click", ex);
			}
			TraceHelper.WriteLine(this, "-", "btnPhrasesSingleSMS_Click");
		}

		private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			this.posunButton();
		}

		internal void SaveUserPreferences(FormPreferencesWrapper w)
		{
			if (w != null)
			{
				TraceHelper.WriteLine(this, "+", "SaveUserPreferences");
				try
				{
					// The scaling factor is saved every time, so that a later restore can convert
					// a distance measured under it.
					w[_CONVERSATION_SCALING_FACTOR] = ConversionHelper.ToString(UIHelper.FormScalingFactor);
					// Only a visible reply editor has a position worth keeping.
					if (!this.splitContainer.Panel2Collapsed)
					{
						w[_CONVERSATION_SPLITTER_DISTANCE] = ConversionHelper.ToString(this.SplitterDistance);
					}
				}
				catch (Exception ex)
				{
					TraceHelper.WriteLine(this, "x", "SaveUserPreferences", ex);
				}
				TraceHelper.WriteLine(this, "-", "SaveUserPreferences");
			}
		}

		internal void RestoreUserPreferences(FormPreferencesWrapper w)
		{
			if (w != null)
			{
				TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");
				try
				{
					int scalingFactor = 0;
					// A missing or unparsable factor leaves 0, and then the saved distance is used
					// unscaled.
					Int32.TryParse(w[_CONVERSATION_SCALING_FACTOR], out scalingFactor);

					string splitterDistance = w[_CONVERSATION_SPLITTER_DISTANCE];
					if (!String.IsNullOrEmpty(splitterDistance))
					{
						int newSplitterDistance = ConversionHelper.ToInt32(splitterDistance);
						if (scalingFactor != 0 && scalingFactor != UIHelper.FormScalingFactor)
						{
							// Rescales to the current factor: a distance of 200 saved at factor
							// 100 and restored at 150 gives 150 * 200 / 100 = 300.
							newSplitterDistance = (int)((float)UIHelper.FormScalingFactor * (float)newSplitterDistance / (float)scalingFactor);
						}
						// A value below 30 or within 50 of the control's bottom is dropped and the
						// current split stays.
						if (newSplitterDistance >= 30 && newSplitterDistance <= this.Height - 50)
						{
							this.SplitterDistance = newSplitterDistance;
						}
					}
				}
				catch (Exception ex)
				{
					// A failed restore is only traced and the split stays as it was.
					TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", ex);
				}
				TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");
			}
		}
	}
}
