/*
 * Shows received SMS messages in a bound grid with a detail pane, and lets the user reply,
 * soft-delete, open a conversation or switch to the other SMS tabs. The host assigns SytaNorMain
 * and MessagesViewXml first; MessagesViewXml builds applicationFilter, which decides which filter
 * controls are shown and so which SQL filters LoadData sends. Showing the control runs
 * viewEdit("VIEW") and LoadData, which stops the receiver, refills receivedSmsGridStubCollums
 * through the persistor, sorts, selects a row and may restart the download.
 * receiverSms_LoadSmsCompleted reloads without touching the download and restores the selection.
 * The isAdd flag switches between viewing and writing a reply, and preferences carry column
 * layout, sort and splitter position across form scaling factors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SytaNor.Sms.GridSupport;
using SytaNor.Sms.StoreSms;
using SytaNor.Sms.ConversationFlow;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.PhraseDictionary;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Properties;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.Helpers;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools.XML;
using SytaNor.Sms.UI;
using SytaNor.Sms.Persistor;
using System.Runtime.InteropServices;
using cgm.lib;


namespace SytaNor.Sms.ReceiveSms
{
   /// <summary>
   /// Prijem SMS, 
   /// </summary>
   [ComVisible(false), Guid("9BAD5478-5D3D-4E29-B4A9-3B4005313A5F")]
   public partial class CtrReceivedSms : UserControl
   {
      #region membersVar

      // identifikace klice persistoru
      const string _RECEIVEDSMS_COLUMN_INFO_KEY = "ReceivedSmsColumnInfoKey";
      // zvetseni zoom ovata okna, behem jaka verze ukladal nespravne scaling facotr
      const string _RECEIVEDSMS_COLUMN_SCALING_FACTOR = "ReceivedSmsScalingFactor";
      /// <summary>
      /// Preference keys: SaveUserPreferences writes each of them to the wrapper and
      /// RestoreUserPreferences reads them back.
      /// </summary>
      const string _SMS_SPLITTER_DISTANCE = "SmsSplitterDistance";
      const string _RECEIVEDSMS_SORT_ORDER = "ReceivedSmsSortOrder";
      const string _RECEIVEDSMS_SORT_COLUMN = "ReceivedSmsSortColumn";

      /// <summary>
      /// True only between viewEdit("ADD") and the next viewEdit("VIEW"); ProcessCmdKey,
      /// dataGridView_Click and dataGridView_CurrentCellChanged read it to decide whether an open
      /// reply editor should be left.
      /// </summary>
      bool isAdd;
      /// <summary>
      /// Set to true only around the LoadData(false) call in receiverSms_LoadSmsCompleted, so the
      /// current-cell changes caused by a background reload do not close a reply the user is
      /// writing.
      /// </summary>
      bool isDownload; // binding kolekce probehne

      // nactene zpravy z DB
      XmlDocument xmlSmsCollectionIn = null;
      // nova sms
      MessageSms messageAdd;
      // glob object
      SytaNorMain sytaNorMain = null;

      // aplikacni filtry zpracovavane ve stavu bez uziv filtru
      ApplicationFilter applicationFilter;

      // user zmeny v gridu
      string sortColumnNameGrid = "";
      /// <summary>
      /// Together with sortColumnNameGrid this is set by dataGridView_Sorted and by
      /// RestoreUserPreferences, applied by every LoadData call, and written back by
      /// SaveUserPreferences.
      /// </summary>
      SortOrder sortColumnOrderGrid = SortOrder.Ascending;

      private const int _FILTER_PAC_JEN_PAC = 0;
      private const int _FILTER_PAC_VSICHNI = 1;

      #endregion membersVar

      #region CtrReceivedSms

      // prepnuti na zalozku odeslanych SMS
      public event System.EventHandler OnCtrReceivedSms_ChangeTabToStoreSms;

      // prepnuti na zalozku SMS k odeslani
      public event System.EventHandler OnCtrReceivedSms_ChangeTabToSendSms;

      #region interface

      /// <summary>
      /// btnOdpoved_Click calls SelectSingleNode on this document directly, so it has to be
      /// assigned before a reply is started; it is also handed to the conversation form.
      /// </summary>
      internal XmlDocument MessagesCollectionXml
      {
         get { return xmlSmsCollectionIn; }
         set
         {
            xmlSmsCollectionIn = value;
         }
      }

      /// <summary>
      /// Write-only. It checks its preconditions in order (open database, loaded user
      /// configuration, non-empty login) and throws InvalidOperationException on the first one that
      /// fails, before the XML is read.
      /// </summary>
      internal XmlDocument MessagesViewXml
      {
         set
         {
            Tools.TraceHelper.WriteLine(this, "+", "set_MessagesViewXml");
            if (sytaNorMain.SytaNorSQL == null)
            {
               throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_OPEN_DB", "MessagesViewXml"));
            }
            if (sytaNorMain.ConfigurationUser == null)
            {
               throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOAD_CONF", "MessagesViewXml"));
            }
            if (string.IsNullOrEmpty(sytaNorMain.ConfigurationUser.Configuration.Login))
            {
               throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOGINNAME", "MessagesViewXml"));
            }

            // View/@SmsId wins over View/@IdPac, and a PrivateFilter/@IdPac that follows replaces
            // any filter built from View. For example, <Sms><View IdPac="12"/><PrivateFilter
            // IdPac="34"/></Sms> ends with a filter on patient 34, sending enabled, the user
            // filter visible and the patient option set to JEN_PAC.
            XmlNode xmlApplication = value.SelectSingleNode("/Sms");
            if (xmlApplication != null)
            {
               XmlNode xmlView = xmlApplication.SelectSingleNode("/Sms/View");
               if (xmlView != null)
               {
                  XmlAttribute attr = xmlView.Attributes["SmsId"];
                  if (attr != null && !string.IsNullOrEmpty(attr.Value.Trim()))
                  {
                     applicationFilter = new ApplicationFilter();
                     // A malformed SmsId makes the Guid constructor throw, and a non-numeric IdPac
                     // makes Convert.ToInt32 throw; neither is caught here, so the exception
                     // leaves the setter.
                     applicationFilter.SmsIdSet(new Guid(attr.Value.Trim()));
                     applicationFilter.SendSmsEnabled = false;
                     // A view of one message disables both sending and receiving and hides the
                     // user filter, so viewEdit shows the filter panel with its patient part
                     // hidden and no period filter.
                     applicationFilter.ReceiveSmsEnabled = false;
                     applicationFilter.UserFilterVisible = false;
                  }
                  else
                  {
                     XmlAttribute attr2 = xmlView.Attributes["IdPac"];
                     if (attr2 != null && !string.IsNullOrEmpty(attr2.Value.Trim()))
                     {
                        applicationFilter = new ApplicationFilter();
                        applicationFilter.IdPacSet(Convert.ToInt32(attr2.Value.Trim()));
                        applicationFilter.SendSmsEnabled = false;
                        applicationFilter.ReceiveSmsEnabled = false;
                        applicationFilter.UserFilterVisible = false;
                     }
                  }
               }

               XmlNode xmlPrivateFilter = xmlApplication.SelectSingleNode("/Sms/PrivateFilter");
               if (xmlPrivateFilter != null)
               {
                  XmlAttribute attr = xmlPrivateFilter.Attributes["IdPac"];
                  if (attr != null && !string.IsNullOrEmpty(attr.Value.Trim()))
                  {
                     applicationFilter = new ApplicationFilter();
                     applicationFilter.IdPacSet(Convert.ToInt32(attr.Value.Trim()));
                     applicationFilter.SendSmsEnabled = true;
                     applicationFilter.UserFilterVisible = true;
                     // jen pacient
                     ctrFilterSet.FilterPacOption = CtrReceiveUserFilter.FilterPacOptions.JEN_PAC;
                  }
               }
            }

            // The field is not cleared at the start of the setter, so XML that yields no filter
            // keeps the filter from an earlier assignment and passes this check; the exception is
            // raised only when no filter has been built yet.
            if (applicationFilter == null)
            {
               throw new NullReferenceException(Localizer.Exception("INVALIDOPERATION_EMPTY_APPFILTER"));
            }

            // Only the tab button for messages to send depends on the filter; the sent-messages
            // tab button is left as it is.
            btnZalozkakOdeslani.Enabled = applicationFilter.SendSmsEnabled;
            Tools.TraceHelper.WriteLine(this, "-", "set_MessagesViewXml");
         }

      }

      /// @{en} 
      ///<summary>
      ///<para>Gets or sets the splitter distance between the message list and the message detail.</para>
      ///</summary>
      /// @}
      /// @{cs} 
      ///<summary>
      ///<para>Získá nebo nastaví pozici rozdělovače mezi seznamem zpráv a detailem zprávy.</para>
      ///</summary>
      /// @}
      public int SplitterDistance
      {
         // Passes straight through to the split container, which rejects values outside its
         // allowed range; RestoreUserPreferences checks its own bounds before it sets this.
         get { return splitContainer.SplitterDistance; }
         set { splitContainer.SplitterDistance = value; }
      }

      internal XmlConfigurationUser UserConfiguration { get; set; }

      /// <summary>
      /// Jadro aplikace
      /// </summary>
      internal SytaNorMain SytaNorMain
      {
         // Must be assigned before the control becomes visible, since LoadData and the button
         // handlers dereference sytaNorMain. The same instance is shared with receiverSms, and
         // value.ConfigurationUser must already be loaded because its Configuration is read here.
         set
         {
            sytaNorMain = value;
            receiverSms.SytaNorMain = value;

            UserConfiguration = value.ConfigurationUser.Configuration;
         }
      }
      #endregion interface

      public CtrReceivedSms()
      {
         InitializeComponent();

         // Routes grid data errors to the trace and to CgmContainer.FailException; with a handler
         // attached, the DataGridView does not show its own error dialog.
         dataGridView.DataError += delegate (object sender, DataGridViewDataErrorEventArgs e)
         {
            TraceHelper.WriteLine(this, "x", "DataGridViewError", e.Exception);
            cgm.lib.CgmContainer.FailException(e.Exception, "DataGridView_DispatcherUnhandledException", new StackTrace(true));
         };

         // The reply editor stays hidden until viewEdit runs from OnVisibleChanged.
         ctrSmsOdpovedDetail.Enabled = false;
         ctrSmsOdpovedDetail.Visible = false;

         // posunuti sloupcu podle formulare(zvetsovani a zmensovani)
         //vytahne se sirka jednotlivych sloupcu a priradi zpet s vysledkem posunutim wszncu
         for (int i = 0; i < dataGridView.ColumnCount; i++)
         {
            // FormScalingFactor is used as a percentage: at a factor of 125 a designer width of
            // 100 becomes 125. This runs once after InitializeComponent, so RestoreUserPreferences
            // later starts from already scaled widths.
            dataGridView.Columns[i].Width = (int)(UIHelper.FormScalingFactor * 0.01 * dataGridView.Columns[i].Width);
         }
         // posunuti splitter distance
         splitContainer.Panel2MinSize = (int)(UIHelper.FormScalingFactor * 0.01 * splitContainer.Panel2MinSize);
         // The minimum sizes of both split panels are scaled the same way as the columns.
         splitContainer.Panel1MinSize = (int)(UIHelper.FormScalingFactor * 0.01 * splitContainer.Panel1MinSize);

         // poslouchani zpravu od receiveru
         this.receiverSms.ShowErrorRequested += new EventHandler<ShowErrorEventArgs>((s, e) =>
         {
            // Handled is set at once, and BeginInvoke queues the error display onto the thread
            // that owns the control, whichever thread raised the event.
            e.Handled = true;
            this.BeginInvoke((MethodInvoker)(() => { this.ShowReceiveError(e.Exception); }));
         });

         this.receiverSms.FailExceptionRequested += new EventHandler<FailExceptionEventArgs>((s, e) =>
         {
            e.Handled = true;
            // Same pattern as the error event, but the exception goes to FailReceiveException
            // together with its detail message and the source stack.
            this.BeginInvoke((MethodInvoker)(() => { this.FailReceiveException(e.Exception, e.DetailMessage, e.SourceStack); }));
         });

         // The filter control's load button reloads the grid through OnCtrFilterSetLoad_Click.
         ctrFilterSet.CtrFilterSet_LoadDataClick += new System.EventHandler(OnCtrFilterSetLoad_Click);

         TraceHelper.WriteLine(this, "-", "CtrSendSms konstruktor");
      }

      #region private

      /// <summary>
      /// Stops the download before the error is shown. Anything thrown by either step is only
      /// traced, so the queued callback never throws on the UI thread.
      /// </summary>
      private void ShowReceiveError(Exception exception)
      {
         try
         {
            this.receiverSms.Stop();
            FormBase.ShowError(this, exception);
         }
         catch (Exception ex)
         {
            Trace.WriteLine(ex.ToString());
         }
      }

      /// <summary>
      /// Same as ShowReceiveError, but the failure is reported through CgmContainer.FailException
      /// with this control as owner.
      /// </summary>
      private void FailReceiveException(Exception exception, string detailMessage, StackTrace sourceStack)
      {
         try
         {
            this.receiverSms.Stop();
            CgmContainer.FailException(exception, detailMessage, sourceStack, null, this);
         }
         catch (Exception ex)
         {
            Trace.WriteLine(ex.ToString());
         }
      }

      /// <summary>
      /// A hidden control is not reloaded here; it reloads anyway in OnVisibleChanged the next time
      /// it is shown.
      /// </summary>
      internal void ConfigurationUserChagend()
      {
         if (this.Visible)
         {
            this.LoadData(true);
         }
      }

      // otevreni zalozky odeslanych SMS
      private void btnZalozkaOdeslane_Click(object sender, EventArgs e)
      {
         // The host handles the tab switch through this event.
         OnCtrReceivedSms_ChangeTabToStoreSms(this, e);
      }

      private void btnZalozkaPrijate_Click(object sender, EventArgs e)
      {

      }

      // otevreni zalozky SMS k odeslani
      private void btnZalozkakOdeslani_Click(object sender, EventArgs e)
      {
         this.OnCtrReceivedSms_ChangeTabToSendSms(this, e);
      }

      // vystup z formu
      private void btnZavri_Click(object sender, EventArgs e)
      {
         // The trace line runs after the parent form has been asked to close.
         this.ParentForm.Close();
         TraceHelper.WriteLine(this, "-", "btnZavri_Click");
      }

      /// @{en} 
      ///<summary>
      ///<para>Loads data and starts a download thread when the screen is shown, or stops the download thread when the screen is hidden.</para>
      ///</summary>
      /// @}
      /// @{cs} 
      ///<summary>
      ///<para>Načte data a spustí stahovací vlákno, když je obrazovka zobrazena, nebo zastaví stahovací vlákno, když je obrazovka skrytá.</para>
      ///</summary>
      /// @}
      protected override void OnVisibleChanged(EventArgs e)
      {
         // When shown, the buttons are reset to view mode, the data is reloaded with a restart of
         // the download, and the form's Accept and Cancel buttons are pointed at btnZavri. The
         // parent is cast to Form and to MainFrm.MainFrm, so any other direct parent throws an
         // exception, which is reported by the catch block. When hidden, the download is stopped.
         try
         {
            base.OnVisibleChanged(e);

            if (!DesignMode)
            {
               if (this.Visible)
               {
                  TraceHelper.WriteLine(this, "+", "OnVisibleChanged visible true");

                  viewEdit("VIEW");
                  // nacist zaznamy a zastavit stahovaci vlakno
                  LoadData(true);
                  ((Form)this.Parent).AcceptButton = this.btnZavri;
                  ((Form)this.Parent).CancelButton = this.btnZavri;
                  // nastaveni helpsouboru
                  ((MainFrm.MainFrm)this.Parent).HelpTopic = "cgmesky_dosle.htm";
                  dataGridView.Focus();
                  TraceHelper.WriteLine(this, "-", "OnVisibleChanged visible true");
               }
               else
               {
                  TraceHelper.WriteLine(this, "+", "OnVisibleChanged visible false");
                  // ukonceni stazeni prijatych zprav
                  receiverSms.Stop();
                  TraceHelper.WriteLine(this, "-", "OnVisibleChanged visible false");
               }
            }
         }
         catch (Exception ex)
         {
            CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
            TraceHelper.WriteLine(this, "x", "OnVisibleChanged", ex);
         }
      }

      // stisknuti ESC v editacni casti odpovedi
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         // Esc cancels only while a reply is being written. Returning true consumes the key, so
         // the form's CancelButton, which OnVisibleChanged sets to btnZavri, does not also close
         // the form.
         if (keyData == Keys.Escape && isAdd && btnNeuloz.Enabled)
         {
            TraceHelper.WriteLine(this, "", "ProcessCmdKey_btnNeuloz_Click");
            btnNeuloz_Click(btnNeuloz, EventArgs.Empty);
            return true;
         }
         return base.ProcessCmdKey(ref msg, keyData);
      }


      private void dataGridView_KeyDown(object sender, KeyEventArgs e)
      {
         // Plain Enter is marked handled so the grid does not move the selection down a row; Enter
         // with a modifier key is left alone.
         if (e.KeyCode == Keys.Return && !e.Alt && !e.Control && !e.Shift)
         {
            e.Handled = true;
         }
         // Plain Delete goes to the delete handler only when that button is enabled, which means
         // view mode with at least one row.
         if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift)
         {
            TraceHelper.WriteLine(this, "", "dataGridView_KeyDown Del");
            if (btnVymaz.Enabled)
            {
               btnVymaz_Click(btnVymaz, EventArgs.Empty);
               e.Handled = true;
            }
         }
      }


      // zavedeni preference seraveni do modelu property
      private void dataGridView_Sorted(object sender, System.EventArgs e)
      {
         TraceHelper.WriteLine(this, "+", "dataGridView_Sorted");
         // The stored name and order are reapplied by the next LoadData and are saved with the
         // user preferences.
         sortColumnNameGrid = this.dataGridView.SortedColumn.Name;
         sortColumnOrderGrid = this.dataGridView.SortOrder;
      }

      // dvojklik na radek otevre konverzaci
      private void dataGridView_DoubleClick(object sender, System.EventArgs e)
      {
         // Only double-clicks on a cell or a row header open the conversation; column headers and
         // the empty grid area are ignored.
         DataGridView.HitTestInfo hit = ((DataGridView)sender).HitTest(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
         if (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader)
         {
            TraceHelper.WriteLine(this, "", "dataGridView_DoubleClick");
            btnKonverzace_Click(sender, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Activates conversation flow.
      /// </summary>
      /// <param name="selectLastSms">Whether to activate conversation under last received message.</param>
      internal void PerformConversationClick(bool selectLastSms)
      {
         // Works only in view mode with rows, the state in which viewEdit and CurrentCellChanged
         // make the conversation button visible and enabled.
         if (btnKonverzace.Visible && btnKonverzace.Enabled)
         {

            if (selectLastSms)
            {
               // Pairs each stub with its position in the bound list and picks the one with the
               // latest ReceiveTimeCGM; for times 10:00, 12:00 and 11:00 the result is index 1. On
               // an empty list the result is null, and null >= 0 is false, so the selection is
               // left as it is.
               var lastIndex = receivedSmsGridStubCollums
                  .Select((sms, index) => new { sms, index })
                  .OrderByDescending(s => s.sms.ReceiveTimeCGM)
                  .FirstOrDefault()?.index;

               if (lastIndex >= 0)
                  dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, (int)lastIndex];
            }

            // PerformClick runs btnKonverzace_Click, so the same checks and error handling apply.
            btnKonverzace.PerformClick();
         }
      }

      private void btnKonverzace_Click(object sender, EventArgs e)
      {
         TraceHelper.WriteLine(this, "+", "btnKonverzace_Click");
         try
         {
            using (ConversationFlowFrm frm = new ConversationFlowFrm())
            {
               CurrencyManager cm;
               // The dialog opens only when the bound list has rows; the current row's stub
               // becomes the starting message, and the include-deleted checkbox decides whether
               // deleted messages are shown.
               cm = (CurrencyManager)this.BindingContext[this.dataGridView.DataSource];
               bool viewDeletedMessages = ctrFilterSet.DeletedIncChecked;

               if (cm != null && cm.List.Count > 0)
               {
                  ReceivedSmsGridStub sms = (ReceivedSmsGridStub)this.dataGridView.CurrentRow.DataBoundItem;
                  frm.SytaNorMain = sytaNorMain;
                  frm.MessagesCollectionXml = MessagesCollectionXml;
                  frm.StartSms = sms;
                  frm.ViewDeletedSms = viewDeletedMessages;
                  frm.ShowDialog();
               }
            }
         }
         catch (Exception ex)
         {
            CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
            TraceHelper.WriteLine(this, "x", "btnKonverzace_Click", ex);
         }
         TraceHelper.WriteLine(this, "-", "btnKonverzace_Click");
      }


      private void posunButton()
      {
         // Keeps the current vertical gap between the save and cancel buttons. With btnUloz.Top
         // 100, btnNeuloz.Top 130, a splitter at 200 and TopSmsBody 40, the buttons move to 240,
         // 270 and 300.
         int edetail = btnNeuloz.Top - btnUloz.Top;
         btnUloz.Top = splitContainer.SplitterDistance + ctrSmsOdpovedDetail.TopSmsBody;
         btnNeuloz.Top = btnUloz.Top + edetail;
         btnPhrasesSingleSMS.Top = btnNeuloz.Top + edetail;
      }

      /// <summary>
      /// The mode name is upper-cased, so case does not matter; a value other than ADD or VIEW only
      /// repositions the buttons.
      /// </summary>
      private void viewEdit(string viewEdit)
      {
         posunButton();
         switch (viewEdit.ToUpper())
         {
            case ("ADD"):
               // Edit mode hides the view actions, the received-message detail and the filter, and
               // shows only the save, cancel and phrase buttons next to the reply editor.
               isAdd = true;
               btnKonverzace.Enabled = false;
               btnKonverzace.Visible = false;
               btnOdpoved.Enabled = false;
               btnOdpoved.Visible = false;
               btnVymaz.Enabled = false;
               btnVymaz.Visible = false;
               //
               btnUloz.Enabled = true;
               btnUloz.Visible = true;
               btnNeuloz.Enabled = true;
               btnNeuloz.Visible = true;
               btnPhrasesSingleSMS.Enabled = true;
               btnPhrasesSingleSMS.Visible = true;
               //
               ctrSmsOdpovedDetail.Visible = true;
               ctrSmsOdpovedDetail.Enabled = true;
               ctrReceivedSmsDetail.Visible = false;
               ctrReceivedSmsDetail.Enabled = false;

               ctrFilterSet.Visible = false;

               break;

            case ("VIEW"):

               // In view mode the three actions are enabled only when the bound list has rows; the
               // editor buttons are hidden, and both detail controls are shown.
               isAdd = false;
               CurrencyManager cm;
               cm = (CurrencyManager)this.BindingContext[this.dataGridView.DataSource];
               if (cm != null && cm.List.Count > 0)
               {
                  btnKonverzace.Enabled = true;
                  btnOdpoved.Enabled = true;
                  btnVymaz.Enabled = true;
               }
               else
               {
                  btnKonverzace.Enabled = false;
                  btnOdpoved.Enabled = false;
                  btnVymaz.Enabled = false;
               }
               btnKonverzace.Visible = true;
               btnOdpoved.Visible = true;
               btnVymaz.Visible = true;
               //
               btnUloz.Enabled = false;
               btnUloz.Visible = false;
               btnNeuloz.Enabled = false;
               btnNeuloz.Visible = false;
               btnPhrasesSingleSMS.Enabled = false;
               btnPhrasesSingleSMS.Visible = false;
               //
               ctrSmsOdpovedDetail.Visible = true;
               ctrSmsOdpovedDetail.Enabled = true;
               ctrReceivedSmsDetail.Visible = true;
               ctrReceivedSmsDetail.Enabled = true;

               // With no application filter the period filter is shown and the patient filter
               // hidden; otherwise the patient filter follows UserFilterVisible and the period
               // filter is hidden. LoadData adds the date condition only when the period filter is
               // visible, so this choice also changes the query.
               if (this.applicationFilter == null)
               {
                  ctrFilterSet.Visible = true;
                  ctrFilterSet.FilterPacVisibility = false;
                  ctrFilterSet.FilterRecPeriodVisibility = true;
               }
               else
               {
                  ctrFilterSet.Visible = true;
                  ctrFilterSet.FilterPacVisibility = this.applicationFilter.UserFilterVisible;
                  ctrFilterSet.FilterRecPeriodVisibility = false;
               }

               break;
         }
      }

      private void btnOdpoved_Click(object sender, EventArgs e)
      {
         TraceHelper.WriteLine(this, "+", "btnOdpoved_Click");
         try
         {
            // The editor is shown before anything is loaded; if the full message cannot be loaded
            // because there are no rows or the persistor is not ready, the later check switches
            // back to view mode.
            viewEdit("ADD");
            ReceivedSms SmsOnline = null;
            CurrencyManager cm;
            cm = (CurrencyManager)this.BindingContext[this.dataGridView.DataSource];
            if (cm != null)
            {
               if (cm.List.Count > 0)
               {
                  if (sytaNorMain.GetPersistorIsReady())
                     SmsOnline = sytaNorMain.GetPersistor().LoadDataFromDosle(((ReceivedSmsGridStub)this.dataGridView.CurrentRow.DataBoundItem).SmsId);
               }
            }
            // info o adresatovi zpravy
            XmlNode xnUserLogin = this.xmlSmsCollectionIn.SelectSingleNode("/Sms/NewSms");
            int IdUser = 0;
            string NameUserStr = "";
            if (xnUserLogin != null)
            {
               // IdUser comes from /Sms/NewSms/@IdUser; TryParse leaves 0 when the attribute is
               // missing or not a number, and GetAttribute returns an empty string for a missing
               // attribute.
               int.TryParse(((XmlElement)xnUserLogin).GetAttribute("IdUser").Trim(), out IdUser);
            }
            string NameUser = "";
            if (xnUserLogin != null)
            {
               NameUserStr = "" + ((XmlElement)xnUserLogin).GetAttribute("NameUser");
               if (!string.IsNullOrEmpty(NameUserStr))
               {
                  NameUser = NameUserStr.Trim();
               }
            }

            if (SmsOnline == null)
            {
               viewEdit("VIEW");
            }
            else
            {
               // messageAdd stays alive until the save or the next reply. The editor is filled
               // from messageAdd's MobileTerm, Text and NameTerm, not directly from the received
               // message.
               messageAdd = new MessageSms(IdUser, NameUser, SmsOnline.IdPac, SmsOnline.InsurancePac, SmsOnline.ForenamePac, SmsOnline.SurnamePac, SmsOnline.MobileOriginate, SmsOnline.Text);
               this.ctrSmsOdpovedDetail.MobileTerm = messageAdd.MobileTerm;
               this.ctrSmsOdpovedDetail.SmsText = messageAdd.Text;
               this.ctrSmsOdpovedDetail.NameTerm = messageAdd.NameTerm;

               //kontrola MCC
               if (messageAdd.MobbileTermIsValid(sytaNorMain.ConfigurationProduct.RoamingEnabled))
               {
                  this.ctrSmsOdpovedDetail.IsMobileTermHighlighted = false;
               }
               else
               {
                  this.ctrSmsOdpovedDetail.IsMobileTermHighlighted = true;
               }

               this.ctrSmsOdpovedDetail.SetDiacriticsSupported(sytaNorMain.ConfigurationUser);
               this.ctrSmsOdpovedDetail.SetFooterAttributes(sytaNorMain.ConfigurationUser);
               this.ctrSmsOdpovedDetail.Focus();
            }
         }
         catch (Exception ex)
         {
            CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
            TraceHelper.WriteLine(this, "x", "btnOdpoved_Click", ex);
         }
         TraceHelper.WriteLine(this, "-", "btnOdpoved_Click");
      }

      private void btnVymaz_Click(object sender, EventArgs e)
      {
         TraceHelper.WriteLine(this, "+", "btnVymaz_Click");
         try
         {
            int rowPosition = 0;
            CurrencyManager cm;
            cm = (CurrencyManager)this.BindingContext[this.dataGridView.DataSource];
            if (cm != null && cm.List.Count > 0)
            {
               // The position is remembered before deletion so the cursor can be clamped once rows
               // are gone.
               rowPosition = cm.Position;
               bool okSign = true;
               // Confirmation is asked only when more than one row is selected; any answer other
               // than Yes, including Cancel, deletes nothing.
               if (this.dataGridView.SelectedRows.Count > 1)
               {
                  // pri vice oznacenech radkach (hromadnem vymazani) se zeptat na stonasobnou akci
                  if (MessageBox.Show(string.Format("{0}\n{1}", Localizer.Message("SELECT_ANY_SMS"), Localizer.Message("CONFIRM_DELETE")),
                  "",
                  MessageBoxButtons.YesNoCancel,
                  MessageBoxIcon.Question) != DialogResult.Yes)
                  {
                     okSign = false;
                  }
               }
               if (okSign)
               {
                  // buffering true allows you to avoid flickering between deletion iterations
                  // because list_changed is not in a virtual mode when using stuffing
                  // deletion itself, simply ensures deletion until evnt changed fires

                  bool oldRaiseListChangedEvents = receivedSmsGridStubCollums.RaiseListChangedEvents;
                  foreach (DataGridViewRow dr in this.dataGridView.SelectedRows)
                  {
                     ReceivedSmsGridStub DeletedSms = (ReceivedSmsGridStub)dr.DataBoundItem;
                     // Rows already marked deleted, which appear only when deleted messages are
                     // included, are skipped, so they are neither saved again nor removed from the
                     // list.
                     if (!DeletedSms.Deleted)
                     {
                        // ulozeni zmeny do DB
                        this.saveDeleteToDosle(DeletedSms);
                        // vypnuti event changed before last odded, then binding is used directly
                        if (receivedSmsGridStubCollums.Count <= 1)
                        {
                           // Once one or fewer items remain, list-changed events are switched off
                           // before the remove, so the grid is not notified while it is being
                           // emptied.
                           receivedSmsGridStubCollums.RaiseListChangedEvents = false;
                        }
                        receivedSmsGridStubCollums.Remove(DeletedSms);
                     }
                  }
                  // Events were switched off only if the list got down to one item; in that case
                  // the old setting is restored and ResetBindings makes the grid reread the whole
                  // list once.
                  if (oldRaiseListChangedEvents != receivedSmsGridStubCollums.RaiseListChangedEvents)
                  {
                     // refreshing the binded grid if it was buffered
                     receivedSmsGridStubCollums.RaiseListChangedEvents = oldRaiseListChangedEvents;
                     receivedSmsGridStubCollums.ResetBindings();
                  }
               }
               // test je-li rowPosition vetsi nez soucasny pocet
               // protoze kdyz mazu posledni ve vypisu, tak je nazpet vlozeno
               // nejake udaje a zobrazuje se prazdna tabulka
               if (rowPosition >= cm.List.Count && cm.List.Count > 0)
               {
                  // With 5 rows and the cursor on index 4, deleting that row leaves 4 rows; 4 >=
                  // 4, so the cursor moves to index 3.
                  cm.Position = cm.List.Count - 1; // o jeden zpatky
                  cm.Refresh();
               }
            }
         }
         catch (Exception ex)
         {
            CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
            TraceHelper.WriteLine(this, "x", "btnVymaz_Click", ex);
         }
         TraceHelper.WriteLine(this, "-", "btnVymaz_Click");
      }

      /// <summary>
      /// Saves the deleted flag for one message by its SmsId. When the persistor is not ready
      /// nothing is saved, but the caller still removes the row from the grid.
      /// </summary>
      private void saveDeleteToDosle(ReceivedSmsGridStub deletedSms)
      {
         TraceHelper.WriteLine(this, "+", "saveDeleteToDosle");
         if (sytaNorMain.GetPersistorIsReady())
            sytaNorMain.GetPersistor().SaveDeleteToDosle(deletedSms.SmsId, true);
         TraceHelper.WriteLine(this, "-", "saveDeleteToDosle");
      }


      /// <summary>
      /// Keeps the editor buttons aligned with the reply body whenever the splitter moves.
      /// </summary>
      private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
      {
         posunButton();
      }

      /// <summary>
      /// Cancelling only switches back to view mode; messageAdd is left as it is and is replaced by
      /// the next reply.
      /// </summary>
      private void btnNeuloz_Click(object sender, EventArgs e)
      {
         TraceHelper.WriteLine(this, "+", "btnNeuloz_Click");
         try
         {
            viewEdit("VIEW");
            dataGridView.Focus();
         }
         catch (Exception ex)
         {
            CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
            TraceHelper.WriteLine(this, "x", "btnNeuloz_Click", ex);
         }
         TraceHelper.WriteLine(this, "-", "btnNeuloz_Click");
      }

      private void btnPhrasesSingleSMS_Click(object sender, EventArgs e)
      {
         TraceHelper.WriteLine(this, "+", "btnPhrasesSingleSMS_Click");
         try
         {
            // Stays null when the phrase dialog is closed without a selection, and then nothing is
            // inserted.
            Phrase selectedPhrase = null;
            using (PhraseDictionaryFrm frm = new PhraseDictionaryFrm())
            {
               frm.SytaNorMain = this.sytaNorMain;
               frm.ShowDialog();
               selectedPhrase = frm.SelectedPhrase;
            }
            if (selectedPhrase != null)
            {
               this.ctrSmsOdpovedDetail.InsertPhrase(selectedPhrase.TextPhrase);
            }
            ctrSmsOdpovedDetail.Focus();
         }
         catch (Exception ex)
         {
            CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
            TraceHelper.WriteLine(this, "x", "btnPhrasesSingleSMS_Click", ex);
         }
         TraceHelper.WriteLine(this, "-", "btnPhrasesSingleSMS_Click");
      }

      // ulozeni odpovedi do fronty k odeslani
      private void btnUloz_Click(object sender, EventArgs e)
      {
         TraceHelper.WriteLine(this, "+", "btnUloz_Click");
         try
         {
            // The button is shown only in edit mode, which btnOdpoved_Click leaves only after a
            // successful load has set messageAdd. ValidFrom and ValidTo are read through .Value,
            // so an empty date throws, and the catch block reports it.
            messageAdd.MobileTerm = ctrSmsOdpovedDetail.MobileTerm;
            messageAdd.Text = ctrSmsOdpovedDetail.SmsText;
            messageAdd.ValidFrom = ctrSmsOdpovedDetail.ValidFrom.Value;
            messageAdd.ValidTo = ctrSmsOdpovedDetail.ValidTo.Value;
            // The product and ambulance identifiers are trimmed and upper-cased, as in LoadData.
            // When the persistor is not ready nothing is queued, yet the control still returns to
            // view mode.
            if (sytaNorMain.GetPersistorIsReady())
               sytaNorMain.GetPersistor().SaveToFronta(messageAdd,
                  sytaNorMain.ConfigurationUser.Configuration.Login,
                  sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(),
                  sytaNorMain.ConfigurationProduct.IdDatabase,
                  sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper());
            viewEdit("VIEW");
         }
         catch (Exception ex)
         {
            CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
            TraceHelper.WriteLine(this, "x", "btnUloz_Click", ex);
         }
         TraceHelper.WriteLine(this, "-", "btnUloz_Click");
      }

      /* pro nacteni dat */
      // filtry
      private void OnCtrFilterSetLoad_Click(object sender, System.EventArgs e)
      {
         // Loads only while the control is shown and enabled, so filter changes on a hidden
         // control wait for OnVisibleChanged.
         if (this.Visible && this.Enabled)
         {
            TraceHelper.WriteLine(this, "+", "OnCtrFilterSetLoad_Click");
            this.LoadData(true);
            TraceHelper.WriteLine(this, "-", "OnCtrFilterSetLoad_Click");
         }
      }

      private void LoadData(bool stopStartDownload)
      {
         TraceHelper.WriteLine(this, "+", "LoadData " + stopStartDownload);
         // With true, the download is stopped first and restarted at the end only when the patient
         // option is VSICHNI; with false, as from receiverSms_LoadSmsCompleted, the receiver is
         // left alone.
         if (stopStartDownload)
         {
            this.receiverSms.Stop();
         }
         // The grid is hidden while the list is cleared and refilled, and the list is emptied even
         // when the persistor is not ready, in which case an empty, sorted grid with a count of
         // zero is shown.
         dataGridView.Visible = false;
         receivedSmsGridStubCollums.Clear();

         if (sytaNorMain.GetPersistorIsReady())
         {
            try
            {
               List<IFilter> sqlFilters = new List<IFilter>();
               SqlFilter sqlFilt;

               // v ramci uzivatelu si ctu jen jeho
               if (sytaNorMain.ConfigurationProduct.User != LocalizerName.USER_ADMIN)
               {
                  // Users other than the admin see only rows whose server user name equals their
                  // trimmed login.
                  sqlFilt = new SqlFilter(Tools.SytaNorSQL.EnumDosle.serverusername.ToString(), OperatorEnum.Equal, sytaNorMain.ConfigurationUser.Configuration.Login.Trim());
                  sqlFilters.Add(sqlFilt);
               }
               // jen pacient
               if (ctrFilterSet.FilterPacOption == CtrReceiveUserFilter.FilterPacOptions.JEN_PAC)
               {
                  // JEN_PAC narrows the query to a patient only when the application filter
                  // carries a patient id; otherwise the option adds no condition.
                  if (applicationFilter != null && applicationFilter.IdPacIsSet())
                  {
                     sqlFilt = new SqlFilter(Tools.SytaNorSQL.EnumDosle.idpac.ToString(), OperatorEnum.Equal, applicationFilter.IdPac());
                     sqlFilters.Add(sqlFilt);
                  }
               }
               // MobileOriginate Filtr
               if (ctrFilterSet.MobileOriginateChecked)
               {
                  sqlFilt = new SqlFilter(Tools.SytaNorSQL.EnumDosle.mobileoriginate.ToString(), OperatorEnum.Like, ctrFilterSet.MobileOriginate);
                  sqlFilters.Add(sqlFilt);
               }
               // jen viditelne
               if (!ctrFilterSet.DeletedIncChecked)
               {
                  // Unless deleted messages are included, only rows whose deleted column is false
                  // are read.
                  sqlFilt = new SqlFilter(Tools.SytaNorSQL.EnumDosle.deleted.ToString(), OperatorEnum.IsFalse, null, true);
                  sqlFilters.Add(sqlFilt);
               }
               // obdobi
               if (ctrFilterSet.FilterRecPeriodVisibility)
               {
                  // The period covers whole days: a From of the 3rd at 14:00 and a To of the 5th
                  // become >= 3rd 00:00 and <= 6th 00:00.
                  sqlFilt = new SqlFilter(Tools.SytaNorSQL.EnumDosle.receivetimekonzulta.ToString(), OperatorEnum.GreaterEqual, ctrFilterSet.PeriodFrom.Date);
                  sqlFilters.Add(sqlFilt);
                  sqlFilt = new SqlFilter(Tools.SytaNorSQL.EnumDosle.receivetimekonzulta.ToString(), OperatorEnum.LessEqual, ctrFilterSet.PeriodTo.Date.AddDays(1));
                  sqlFilters.Add(sqlFilt);
               }

               // The SQL filters are combined into one query; the patient-name filter below is
               // applied in memory to each returned row before it is added to the bound list.
               sytaNorMain.GetPersistor().LoadDataFromDosle(
                  sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(),
                  sytaNorMain.ConfigurationProduct.IdDatabase,
                  sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper(),
                   sqlFilters.ToArray()).ForEach(X =>
                   {
                      // filtry konkatenacni
                      bool excluded = false;
                      // A row is dropped when its patient name, upper-cased with null treated as
                      // empty, does not contain the typed name, which the filter gives upper-cased.
                      if (!excluded && ctrFilterSet.NamePacChecked)
                      {
                         if (!(X.NamePac ?? string.Empty).ToUpper().Contains(ctrFilterSet.NamePac))
                         {
                            excluded = true;
                         }
                      }
                      if (!excluded)
                      {
                         receivedSmsGridStubCollums.Add(X);
                      }
                   });
            }
            catch (Exception ex)
            {
               TraceHelper.WriteLine(this, "x", "LoadData", ex);
               // Query errors are traced and rethrown, so the grid stays hidden and the download
               // is not restarted.
               throw;
            }
         }
         TraceHelper.WriteLine(this, "", "LoadData", "Setridit");
         // The saved column and order are applied after every reload; the receive-time column is
         // passed as the third argument.
         dataGridView.Sort(sortColumnNameGrid, sortColumnOrderGrid, receiveTimeDrararexDataGridViewTextBoxColumn);

         if (dataGridView.RowCount >= 1)
         {
            int iRow = dataGridView.RowCount - 1;

            // Walks upward from the bottom row while rows are unread, leaving iRow on the topmost
            // unread row of the trailing run.
            for (int i = iRow; i >= 0; i--)
            {
               // For rows 0 to 4 with Viewed Yes, Yes, No, No, No the walk stops at row 1 and
               // leaves iRow at 2; when the bottom row has been read iRow stays on it, and when
               // all rows are unread it ends at 0.
               if (((ReceivedSmsGridStub)dataGridView.Rows[i].DataBoundItem).Viewed != EnumVieved.No)
               {
                  break;
               }
               iRow = i;
            }
            // Setting CurrentCell raises CurrentCellChanged, which marks the chosen row as viewed
            // in the database and shows it in the detail pane; the scroll then moves to the last
            // row.
            dataGridView.CurrentCell = dataGridView.Rows[iRow].Cells[0];
            dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.Rows.Count - 1;
         }
         dataGridView.Visible = true;
         // The label shows the number of rows left after the in-memory name filter.
         this.lblNumberSMS.Text = Localizer.Control("NUMBER_OF_RECEIVED_SMS", receivedSmsGridStubCollums.Count);
         // spusteni stahovaciho threadu
         if (stopStartDownload &&
            ctrFilterSet.FilterPacOption == CtrReceiveUserFilter.FilterPacOptions.VSICHNI)
         {
            receiverSms.StartDownload(this);
         }

         TraceHelper.WriteLine(this, "-", "LoadData");
      }

      #endregion private

      #region preferences

      /// <summary>
      /// A null wrapper saves nothing. The scaling factor is saved with the column widths and
      /// splitter position so RestoreUserPreferences can convert them to a different factor.
      /// </summary>
      internal void SaveUserPreferences(FormPreferencesWrapper w)
      {

         // zapsani velikosti okna formulare
         if (w != null)
         {
            TraceHelper.WriteLine(this, "+", "SaveUserPreferences");
            try
            {
               ColumnInfoCol columnInfo = dataGridView.GetColumnInfo();
               string _columnInfoXml = null;
               if (columnInfo != null && columnInfo.Count > 0)
               {
                  // Column info is stored as XML, or as null when the grid reports no columns.
                  _columnInfoXml = new XmlPersistor<ColumnInfoCol>(columnInfo).ToXml();
               }

               w[_RECEIVEDSMS_COLUMN_INFO_KEY] = _columnInfoXml;
               w[_RECEIVEDSMS_COLUMN_SCALING_FACTOR] = ConversionHelper.ToString(UIHelper.FormScalingFactor);
               w[_RECEIVEDSMS_SORT_ORDER] = ConversionHelper.ToString(sortColumnOrderGrid);
               w[_RECEIVEDSMS_SORT_COLUMN] = sortColumnNameGrid;

               // The splitter position is written only while the control is shown; otherwise the
               // previously saved value is kept.
               if (this.Visible == true)
               {
                  w[_SMS_SPLITTER_DISTANCE] = ConversionHelper.ToString(this.SplitterDistance);

               }

               // An exception in any earlier step skips Save and is only traced.
               w.Save();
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
         // naplneni preferenci a fitovani spravne velikosti formulare a nactenych dat
         if (w != null)
         {
            TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");
            try
            {
               // shrani se plus pomer velikoti, kvuli posunu, kdyby se sirka column nacitala v jinem zoomu okna
               // tento jev vznikl tim, ze behem nejake doby nebyl pomer pri
               // zvetsovani okna and column saved spravny
               int scalingFactor = 0;
               // A missing or non-numeric saved factor leaves 0, which turns rescaling off below.
               int.TryParse(w[_RECEIVEDSMS_COLUMN_SCALING_FACTOR], out scalingFactor);

               //nacitani xml preferences
               var columnInfoXml = w[_RECEIVEDSMS_COLUMN_INFO_KEY];
               if (!string.IsNullOrEmpty(columnInfoXml))
               {
                  ColumnInfoCol columnInfo = XmlPersistor<ColumnInfoCol>.CreateObjectFromXml(columnInfoXml);
                  if (columnInfo != null)
                  {
                     // Widths saved at a different factor are converted: saved at 100 and restored
                     // at 150, a width of 80 becomes 120.
                     if (scalingFactor != 0 && scalingFactor != UIHelper.FormScalingFactor)
                     {
                        foreach (ColumnInfoObj aa in columnInfo)
                        {
                           // vypocet do procent podle nacteneho scalfactoru
                           aa.Width = (int)(UIHelper.FormScalingFactor * 1.0f * aa.Width / scalingFactor);

                        }

                     }
                     dataGridView.ApplyColumnInfo(columnInfo);
                  }
               }

               String SplitterDistance = w[_SMS_SPLITTER_DISTANCE];
               if (!string.IsNullOrEmpty(SplitterDistance))
               {
                  // The splitter position is rescaled the same way and applied only when it lies
                  // between 30 and the control height minus 50; any other value is ignored.
                  int posunSp = ConversionHelper.ToInt32(SplitterDistance);
                  if (scalingFactor != 0 && scalingFactor != UIHelper.FormScalingFactor)
                  {
                     posunSp = (int)(UIHelper.FormScalingFactor * 1.0f * posunSp / scalingFactor);
                  }
                  if (posunSp >= 30 && posunSp <= this.Height - 50)
                  {
                     this.SplitterDistance = posunSp;
                  }
               }

               //radime se DataGridView
               this.sortColumnOrderGrid = ConversionHelper.ToSortOrder(w[_RECEIVEDSMS_SORT_ORDER]);
               // The restored sort is not applied here; the next LoadData applies it.
               this.sortColumnNameGrid = w[_RECEIVEDSMS_SORT_COLUMN];

            }
            catch (Exception ex)
            {
               TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", ex);
            }

            TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");
         }
      }
      #endregion



      // zobrazeni dat v readonly gridu
      private void dataGridView_CurrentCellChanged(object sender, System.EventArgs e)
      {
         // Changing rows while writing a reply leaves edit mode, except during a background
         // reload, when isDownload is set.
         if (!this.isDownload && this.isAdd)
         {
            viewEdit("VIEW");
         }
         if (!this.isAdd)
         {
            ReceivedSmsGridStub currentRow = null;
            if (sender != null && ((DataGridView)sender).CurrentRow != null)
            {
               currentRow = (ReceivedSmsGridStub)((DataGridView)sender).CurrentRow.DataBoundItem;
            }
            // With no current row the detail pane is cleared, and both dates are set to
            // DateTime.MinValue.
            if (sender == null || currentRow == null)
            {
               ctrReceivedSmsDetail.IsMobileTermHighlighted = false;
               ctrReceivedSmsDetail.ReceiveTimeKonzulta = DateTime.MinValue;
               ctrReceivedSmsDetail.ReceiveTimeCGM = DateTime.MinValue;
               ctrReceivedSmsDetail.MobileOriginate = "";
               ctrReceivedSmsDetail.NamePac = "";
               ctrReceivedSmsDetail.SmsText = "";
               ctrReceivedSmsDetail.ServerUserName = "";
            }
            else
            {
               ctrReceivedSmsDetail.IsMobileTermHighlighted = false;
               ctrReceivedSmsDetail.ReceiveTimeKonzulta = currentRow.ReceiveTimeKonzulta;
               ctrReceivedSmsDetail.ReceiveTimeCGM = currentRow.ReceiveTimeCGM;
               ctrReceivedSmsDetail.MobileOriginate = currentRow.MobileOriginate;
               ctrReceivedSmsDetail.NamePac = currentRow.NamePac;
               ctrReceivedSmsDetail.SmsText = currentRow.Text;
               ctrReceivedSmsDetail.ServerUserName = currentRow.ServerUserName;
               // ulozit do dosle prectene
               if (currentRow.Viewed == EnumVieved.No)
               {
                  // An unread row is saved as viewed when the persistor is ready, but it is marked
                  // viewed in memory either way; the row is invalidated so it repaints without
                  // bold.
                  if (sytaNorMain.GetPersistorIsReady())
                     sytaNorMain.GetPersistor().SaveViewedToDosle(currentRow.SmsId);
                  currentRow.Viewed = EnumVieved.Yes;
                  ((DataGridView)sender).InvalidateRow(((DataGridView)sender).CurrentRow.Index);
               }
            }
         }
         // The actions follow the list count on every cell change, which also corrects the
         // enablement viewEdit set before the reload.
         if (this.receivedSmsGridStubCollums.Count >= 1)
         {
            this.btnKonverzace.Enabled = true;
            this.btnOdpoved.Enabled = true;
            this.btnVymaz.Enabled = true;
         }
         else
         {
            this.btnKonverzace.Enabled = false;
            this.btnOdpoved.Enabled = false;
            this.btnVymaz.Enabled = false;
         }
      }

      /* zda jsou data prectena a v okne tabulky, opet spustim komunikaci se
       * sms a stahuji od posledne */
      internal void receiverSms_LoadSmsCompleted(Guid lastRecivedSms)
      {
         // Runs only once the control has a window handle. The stub that was current is remembered
         // by SmsId before LoadData(false) rebuilds the list.
         if (this.IsHandleCreated)
         {
            ReceivedSmsGridStub lastSms = null;
            if (dataGridView.CurrentRow != null)
            {
               lastSms = (ReceivedSmsGridStub)dataGridView.CurrentRow.DataBoundItem;
            }
            this.isDownload = true;
            this.LoadData(false);
            bool setCurrRow = false;
            bool scrollToLast = false;
            // bud neexistuje, nepresouvame na posledni
            if (lastRecivedSms == Guid.Empty)
            {
               // An empty Guid means there is nothing to scroll to, so the loop below only looks
               // for the earlier selection.
               scrollToLast = true;
            }
            // setridime od gridu pole a najdeme index s predesle oznacenym smsid, a je-li neco novyho, i novej guid
            var tmpGrid = dataGridView.DataSource as ReceivedSmsGridStubCollums;
            if (lastSms != null && tmpGrid != null)
            {
               // The loop reselects the row with the earlier SmsId and scrolls the row with
               // lastRecivedSms to the top, stopping once both are found; if the earlier row is
               // gone, the selection that LoadData made stays.
               int iRow = 0;
               foreach (ReceivedSmsGridStub rr in tmpGrid)
               {
                  if (rr.SmsId == lastSms.SmsId)
                  {
                     dataGridView.CurrentCell = dataGridView.Rows[iRow].Cells[0];
                     setCurrRow = true;
                  }
                  if (rr.SmsId == lastRecivedSms)
                  {
                     dataGridView.FirstDisplayedScrollingRowIndex = iRow;
                     scrollToLast = true;
                  }
                  if (setCurrRow && scrollToLast)
                  {
                     break;
                  }
                  iRow++;
               }
            }
            // Cleared only after the selection is restored, so those cell changes also leave an
            // open reply untouched.
            this.isDownload = false;
         }
      }

      private void dataGridView_Click(object sender, EventArgs e)
      {
         // Clicking the grid while writing a reply returns to view mode without saving.
         if (this.isAdd)
         {
            viewEdit("VIEW");
         }
      }

      // vykresleni bunek, neprectene zpravy tucne
      private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
      {
         // Header cells, with index -1, keep the default painting; every data cell is painted by
         // UIHelper, with bold text for unread rows.
         if (e.RowIndex > -1 && e.ColumnIndex > -1)
         {
            e.Handled = true;

            ReceivedSmsGridStub stub = (ReceivedSmsGridStub)((DataGridView)sender).Rows[e.RowIndex].DataBoundItem;
            if (stub.Viewed == EnumVieved.Yes)
            {
               UIHelper.PaintDataGridViewCell(e, null, e.FormattedValue.ToString(), e.CellStyle.Font);
            }
            else
            {
               // The bold font is created for each cell and disposed right after painting.
               using (Font boldFont = new Font(e.CellStyle.Font, FontStyle.Bold))
               {
                  UIHelper.PaintDataGridViewCell(e, null, e.FormattedValue.ToString(), boldFont);
               }
            }
            // The deleted column is painted a second time with empty text and, for deleted rows
            // only, the status icon and a tooltip; for other rows the icon is null and the tooltip
            // is empty.
            if (dataGridView.Columns[e.ColumnIndex] == deletedDataGridViewTextBoxColumn)
            {
               // icona deleted
               ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = stub.Deleted ? Localizer.Control("DELETED_MESSAGE_TOOLTIP") : "";
               using (Icon dataIcon = stub.Deleted ? Resources.StatusSmsDeleted : null)
               {
                  UIHelper.PaintDataGridViewCell(e, dataIcon, "", e.CellStyle.Font);
               }
            }
         }
      }


      #endregion CtrReceivedSms

   }

}
