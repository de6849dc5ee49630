/*
 * Shows the queue of outgoing SMS messages for today, lets the user add, edit, delete, fill in
 * phrases, send or schedule them, and shows the remaining credit. SytaNorMainObj must be set
 * first, because nearly every member reads its configuration and persistor, and
 * MessagesCollectionXml should be set next, because it writes the incoming messages to the
 * database queue and keeps the document that adding and planning later read. Each time the control
 * becomes visible, loadData refills the bound grid from the queue and from scheduled messages,
 * then starts a background credit read whose result updates the credit controls on the UI thread.
 * The isAdd and isEdit flags, switched only by viewEdit, decide which buttons and which detail
 * control are shown and whether adjustDetailSMSView also fills the edit control. Messages that are
 * sent are collected in messagesSmsSended and returned as XML by the MessagesCollectionXml getter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using valvivex.lib;
using SytaNor.Sms.PhraseDictionary;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.PlanSms;
using SytaNor.Sms.Properties;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.Helpers;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools.UI.Exceptions;
using SytaNor.Sms.Tools.XML;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.SendSms
{
    /// <summary>
    /// Ovládací element, který slouží k vytvoření, editaci a odesílání SMS zpráv
    /// </summary>
    [ComVisible(false)]
    [Guid("3DE6F2ED-99D6-48A7-BC3C-F03F5F3D49E0")]        // GUID for this class. 
    public partial class CtrSendSms : UserControl
    {
        /// <summary>
        /// True while the edit detail is open, for both adding and editing; set by viewEdit, and
        /// read by grid handlers that leave edit mode and by adjustDetailSMSView when deciding
        /// whether to fill the edit control.
        /// </summary>
        private Boolean isEdit;
        /// <summary>
        /// Set by the MessagesCollectionXml setter when the Form element's Open attribute is ADD;
        /// OnShown then opens the add panel once and clears the flag.
        /// </summary>
        private Boolean callADDShown;
        /// <summary>
        /// True only in add mode; btnUloz_Click uses it to save messageAdd instead of the current
        /// row, and viewEdit("VIEW") clears it.
        /// </summary>
        private Boolean isAdd;
        /// <summary>
        /// Starts false so OnShown shows the expired-message count only on the first call; after
        /// that it stays true for the life of the control.
        /// </summary>
        private Boolean exspirovane;
        /// <summary>
        /// Starts false, so the first OnVisibleChanged calls loadData with the duplicate check;
        /// afterwards it stays true and later shows load without the check.
        /// </summary>
        private Boolean duplicitni;

        /// <summary>
        /// The document given to the MessagesCollectionXml setter; btnPridej_Click reads its
        /// /Sms/NewSms node and btnNaplanovat_Click passes it on, so both need the setter to have
        /// run.
        /// </summary>
        private System.Xml.XmlDocument xmlSmsCollectionIn;
        /// <summary>
        /// Every message sent from this control or from the planning dialog is appended here, and
        /// the MessagesCollectionXml getter serializes the whole list; nothing in this control
        /// removes entries.
        /// </summary>
        private System.Collections.Generic.List<MessageSms> messagesSmsSended= new System.Collections.Generic.List<MessageSms>();
        /// <summary>
        /// The new message built by btnPridej_Click; btnUloz_Click copies the edited values into it
        /// and adds it to the grid only if its validity range falls in the current window.
        /// </summary>
        private MessageSms messageAdd;
        /// <summary>
        /// Replaced on each readCredit call; the previous worker is disposed first and a new one is
        /// wired to DoWork and RunWorkerCompleted.
        /// </summary>
        private System.ComponentModel.BackgroundWorker creditReader;

        /// <summary>
        /// Last sort chosen in the grid, written by dataGridView_Sorted and restored from
        /// preferences; loadData reapplies it after every refill so the order survives reloads.
        /// </summary>
        private SortOrder sortColumnOrderGrid;
        private String sortColumnNameGrid = "";

        private SytaNorMain sytaNorMain;

        /// <summary>
        /// Keys under which SaveUserPreferences stores, and RestoreUserPreferences reads, the
        /// column layout, splitter position, scaling factor and sort.
        /// </summary>
        private const string _SENDSMS_COLUMN_INFO_KEY = "SendSmsColumnInfoKey";
        private const string _SMS_SPLITTER_DISTANCE = "SmsSplitterDistance";
        private const string _SENDSMS_COLUMN_SCALING_FACTOR = "SendSmsScalingFactor";
        private const string _SENDSMS_SORT_ORDER = "SendSmsSortOrder";
        private const string _SENDSMS_SORT_COLUMN = "SendSmsSortColumn";

        /// <summary>
        /// Konfigurace, která je používána pro odesílání SMS zpráv
        /// </summary>
        internal Configuration.XmlConfigurationUser UserConfiguration { get; set; }

        /// <summary>
        /// SytaNorMainObj nastavuje referenci na třídu s logikou aplikace, kterou potřebuje tento UserControl pro svoji interní činnost
        /// </summary>
        internal SytaNorMain SytaNorMainObj
        {
            get { return sytaNorMain; }
            set
            {
                sytaNorMain = value;
                // The setter dereferences value at once, so assigning null throws; it also pushes
                // the user configuration into ctrExpiraceKreditu so that control shares the same
                // settings.
                UserConfiguration = value.ConfigurationUser.Configuration;
                ctrExpiraceKreditu.UserConfiguration = value.ConfigurationUser.Configuration;
            }
        }

        /// <summary>
        /// Vlastnost je určena pro záložku Smska
        /// </summary>
        internal XmlDocument MessagesCollectionXml
        {
            get
            {
                // Builds a fresh document on each read: an XML declaration, an Sms root holding a
                // DataArray, and one node per sent message created by MessageSms.CreateXmlNode;
                // with nothing sent the DataArray is empty.
                TraceHelper.WriteLine(this, "+", "get_MessagesCollectionXml");
              
                XmlDocument xmlDoc;
                xmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlNode xmlNode;
                xmlNode = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                xmlDoc.AppendChild(xmlNode);
                System.Xml.XmlNode xmlNodeSms;
                xmlNodeSms = xmlDoc.CreateNode(XmlNodeType.Element, "Sms", "");
                xmlDoc.AppendChild(xmlNodeSms);
                System.Xml.XmlNode xmlNodeDataArray;
                xmlNodeDataArray = xmlDoc.CreateNode(XmlNodeType.Element, "DataArray", "");
                xmlNodeSms.AppendChild(xmlNodeDataArray);
                // Iterates messagesSmsSended in the order messages were sent, so the XML keeps
                // that order.
                foreach(MessageSms message in messagesSmsSended)
                {
                    System.Xml.XmlNode xmlDataItem = message.CreateXmlNode(xmlDoc);
                    xmlNodeDataArray.AppendChild(xmlDataItem);
                }
                
                TraceHelper.WriteLine(this, "-", "get_MessagesCollectionXml");
                return xmlDoc;
            }   

                
            set
            {
                TraceHelper.WriteLine(this, "+", "set_MessagesCollectionXml");

                // The three checks make the setter fail with InvalidOperationException unless the
                // database is open, the user configuration is loaded and a login is set, because
                // each DataItem is written to the queue under that login.
                if (SytaNorMainObj.SytaNorSQL == null) { throw new System.InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_OPEN_DB", "MessagesCollectionXml")); }
                if (SytaNorMainObj.ConfigurationUser == null) { throw new System.InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOAD_CONF", "MessagesCollectionXml")); }
                if (string.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Login)) { throw new System.InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOGINNAME", "MessagesCollectionXml")); }
              
                // The document is kept, not copied, so the nodes created below are added to the
                // caller's own document.
                this.xmlSmsCollectionIn = value;
                XmlNode xmlNodeSms;
                XmlNode xmlNodeDataArray = null;

                // A document with no Sms root gets one created, so the later DataArray lookup and
                // the stored document always have that structure.
                xmlNodeSms = xmlSmsCollectionIn.SelectSingleNode("/Sms");
                if (xmlNodeSms == null)
                {
                    xmlNodeSms = xmlSmsCollectionIn.CreateNode(XmlNodeType.Element, "Sms", "");
                    xmlSmsCollectionIn.AppendChild(xmlNodeSms);
                }
  
                //Načtu hodnotu atributu Form/Open
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlSmsCollectionIn.SelectSingleNode("/Sms/Form");
                if (xmlElement != null)
                {
                    string openValue;
                    // GetAttribute yields an empty string when Open is absent, so the flag stays
                    // false; the comparison ignores case and surrounding spaces because of ToUpper
                    // and Trim.
                    openValue = xmlElement.GetAttribute("Open").ToUpper().Trim();
                    this.callADDShown = false;
                    if (!string.IsNullOrEmpty(openValue) && openValue == "ADD")
                    {
                        this.callADDShown = true;
                    }

                }

                // Like the root, a missing DataArray is created so the document keeps the expected
                // shape, even though it then holds no DataItem to import.
                xmlNodeDataArray = xmlSmsCollectionIn.SelectSingleNode("/Sms/DataArray");
                if (xmlNodeDataArray == null)
                {
                    xmlNodeDataArray = xmlSmsCollectionIn.CreateNode(XmlNodeType.Element, "DataArray", "");
                    xmlNodeSms.AppendChild(xmlNodeDataArray);
                }

                //Načtu SMS z XML souboru a zapisuji do db
                TraceHelper.WriteLine(this, "", "set_MessagesCollectionXml", "ulozim data z XML do db fronta");
                // Each DataItem becomes a common-type message built against the user configuration
                // and is saved to the queue keyed by login, product, database and ambulance ids;
                // when the persistor is not ready the items are parsed and dropped.
                foreach (XmlElement child in xmlSmsCollectionIn.SelectNodes("/Sms/DataArray/DataItem"))
                {
                    MessageSms messageSms = new MessageSms(child, CommonSms.SmsTypeEnum.Common, SytaNorMainObj.ConfigurationUser, null);

                    //uložíme SMS do fronty
                    if (SytaNorMainObj.GetPersistorIsReady())
                    {
                        SytaNorMainObj.GetPersistor().SaveToFronta(messageSms, SytaNorMainObj.ConfigurationUser.Configuration.Login, SytaNorMainObj.ConfigurationProduct.IdProduct.Trim().ToUpper(), SytaNorMainObj.ConfigurationProduct.IdDatabase, SytaNorMainObj.ConfigurationProduct.IdAmbulance.Trim().ToUpper());
                    }
                }

                // Only a visible control reloads at once; a hidden one loads the queued messages
                // when OnVisibleChanged runs.
                if (this.Visible)
                {
                    loadData(true);
                }

                TraceHelper.WriteLine(this, "-", "set_MessagesCollectionXml");
            }
        }

        /// <summary>
        /// SplitterDistance - umožňuje načítat a nastavit umístění oddělovače desky.
        /// </summary>
        public Int32 SplitterDistance
        {
            get { return this.splitContainer.SplitterDistance; }
            set { this.splitContainer.SplitterDistance = value; }
        }

        /// <summary>
        /// CtrSendSms - konstruktor
        /// </summary>
        public CtrSendSms()
        {
            // The edit detail starts hidden and disabled so the control opens in view mode before
            // viewEdit is first called.
            InitializeComponent();
            this.ctrEditSmsDetail.Visible = false;
            this.ctrEditSmsDetail.Enabled = false;

            // Designer widths are treated as values at 100 percent and scaled by
            // UIHelper.FormScalingFactor; with a factor of 125 a 100-pixel column becomes
            // (int)(125 * 0.01 * 100) = 125.
            for (int i = 0; i < this.dataGridView.ColumnCount; i++)
            {
                this.dataGridView.Columns[i].Width = (int)(UIHelper.FormScalingFactor * 0.01 * this.dataGridView.Columns[i].Width);
            }

            // Columns 1, 6 and 7 are the SMS type, selected and protocol columns, which show icons
            // or checkboxes without a caption; column 5 is the character count and gets its
            // localized caption.
            dataGridView.Columns[1].HeaderText = "";
            dataGridView.Columns[5].HeaderText = LocalizerControl.COL_ZNAKU;
            dataGridView.Columns[6].HeaderText = "";
            dataGridView.Columns[7].HeaderText = "";

            // Both splitter panel minimums are scaled by the same percentage as the columns so the
            // layout keeps its proportions on scaled displays.
            this.splitContainer.Panel2MinSize = (int)(UIHelper.FormScalingFactor * 0.01 * this.splitContainer.Panel2MinSize);
            this.splitContainer.Panel1MinSize = (int)(UIHelper.FormScalingFactor * 0.01 * this.splitContainer.Panel1MinSize);

            TraceHelper.WriteLine(this, "-", "CtrSendSms konstruktor");
        }

        /// <summary>
        /// Rebuilds the grid from scratch: clears the detail and the list, loads today's queued
        /// messages, optionally removes duplicates, appends scheduled messages, recomputes
        /// selection, reapplies the sort, moves to the last row and starts a credit read.
        /// </summary>
        private void loadData(bool kontrolovatDuplicity)
        {
            TraceHelper.WriteLine(this, "+", "LoadData");
            this.btnDobitKredit.Visible = true;
            // The top-up help button is shown only for the CZ environment with the special-cased
            // provider, while the top-up button itself is always shown.
            this.btnDobitKreditHelp.Visible = ((SytaNorMainObj.ConfigurationUser.Configuration.Enviroment == SmsEnviroment.CZ) && (SytaNorMainObj.ConfigurationUser.Configuration.Provider == SmsProvider.O2));

            // Passing null blanks every field of the detail controls so no stale message stays on
            // screen while the list is rebuilt.
            this.adjustDetailSMSView(null);
            this.messagesSmsInGrid.Clear();

            if (SytaNorMainObj.GetPersistorIsReady())
            {
                //načtu zprávy ke zpracování
                try
                {
                    List<SytaNor.Sms.Persistor.IFilter> filters = new List<SytaNor.Sms.Persistor.IFilter>();

                    // The queue shows only messages whose validity range includes today. A message
                    // qualifies if it starts before tomorrow at midnight and ends no earlier than
                    // today at midnight; later ones are on the plan screen.
                    filters.Add(new SytaNor.Sms.Persistor.SqlFilter(SytaNor.Sms.Tools.SytaNorSQL.EnumFronta.validfrom.ToString(), SytaNor.Sms.Persistor.OperatorEnum.Less, DateTime.Now.Date.AddDays(1), true));
                    filters.Add(new SytaNor.Sms.Persistor.SqlFilter(SytaNor.Sms.Tools.SytaNorSQL.EnumFronta.validto.ToString(), SytaNor.Sms.Persistor.OperatorEnum.GreaterEqual, DateTime.Now.Date, true));

                    // The queue is read for the current login, product, database and ambulance,
                    // with the filters applied; the footer defaults to an empty string when not
                    // configured, and the diacritics flag is passed through.
                    List<MessageSms> dataInGrid = SytaNorMainObj.GetPersistor().LoadDataFromFronta(SytaNorMainObj.ConfigurationUser.Configuration.Login, SytaNorMainObj.ConfigurationProduct.IdProduct.Trim().ToUpper(), SytaNorMainObj.ConfigurationProduct.IdDatabase, SytaNorMainObj.ConfigurationProduct.IdAmbulance.Trim().ToUpper(),
                        filters.ToArray(), SytaNorMainObj.ConfigurationUser.Configuration.Footer ?? string.Empty, SytaNorMainObj.ConfigurationUser.Configuration.DiacriticsSupported);
                    this.messagesSmsInGrid.FillFromArray(dataInGrid);
                }
                catch (Exception exception)
                {
                    // A failed load is reported and traced, and the method goes on with an empty
                    // or partly filled list, so scheduled messages and credit are still shown.
                    ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                    TraceHelper.WriteLine(this, "x", "LoadData", exception);
                }
            }

            //kontrola, zda se v gridu nenachazejí duplicitní zprávy a vyřešení.
            if (kontrolovatDuplicity)
            {
                // Finds rows that repeat an earlier row's text and mobile number; for three
                // identical rows A, B, C the i=0 pass lists B and C, and the i=1 pass finds C
                // again but the SmsId check skips it, so A is kept.
                System.Collections.ObjectModel.Collection<IGridSendSms> messagesToDelete = new System.Collections.ObjectModel.Collection<IGridSendSms>();
                for (int i = 0; i < messagesSmsInGrid.Count; i++)
                {
                    for (int j = i + 1; j < messagesSmsInGrid.Count; j++)
                    {
                        // Only the text and the mobile number are compared; validity, name and
                        // type are ignored, and the comparison is exact and case-sensitive.
                        if (messagesSmsInGrid[j].Text == messagesSmsInGrid[i].Text && messagesSmsInGrid[j].MobileTerm == messagesSmsInGrid[i].MobileTerm)
                        {
                            bool notYetListed = true;
                            // This stops a row from being added twice to the delete list when
                            // three or more rows match.
                            for (int k = 0; k < messagesToDelete.Count; k++)
                            {
                                if (messagesToDelete[k].SmsId == messagesSmsInGrid[j].SmsId)
                                {
                                    notYetListed = false;
                                    break;
                                }
                            }

                            if (notYetListed)
                            {
                                messagesToDelete.Add(messagesSmsInGrid[j]);
                            }
                        }
                    }
                }

                // Nothing is deleted unless the user answers Yes to a warning that shows how many
                // duplicates were found.
                var smsCount = messagesToDelete.Count;
                if (smsCount > 0 && System.Windows.Forms.MessageBox.Show(Localizer.Message("SHOW_DUPLICITY_WARNING", smsCount), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The current notification setting is remembered so it can be restored after
                    // the removals and the grid rebound once with ResetBindings.
                    bool originalRaiseListChangedEvents = this.messagesSmsInGrid.RaiseListChangedEvents;

                    foreach (IGridSendSms message in messagesToDelete)
                    {
                        // When the list is down to one row, change notifications are switched off
                        // before that row is removed; the restore step after the loop then sees
                        // the changed setting and resets the bindings.
                        if (this.messagesSmsInGrid.Count <= 1)
                        {
                            this.messagesSmsInGrid.RaiseListChangedEvents = false;
                        }

                        // A duplicate that was actually in the list is archived with the flag true
                        // and then deleted from the queue, so it leaves the database as well as
                        // the grid.
                        if (this.messagesSmsInGrid.Remove(message))
                        {
                            if (SytaNorMainObj.GetPersistorIsReady())
                            {
                                SytaNorMainObj.GetPersistor().SaveToArchiv(true, (MessageSms)message, SytaNorMainObj.ConfigurationUser.Configuration.Login, SytaNorMainObj.ConfigurationProduct.IdProduct, SytaNorMainObj.ConfigurationProduct.IdDatabase, SytaNorMainObj.ConfigurationProduct.IdAmbulance);
                                SytaNorMainObj.GetPersistor().DeleteFromFronta(message.SmsId);
                            }
                            if (this.messagesSmsInGrid.Count <= 1)
                            {
                                this.messagesSmsInGrid.RaiseListChangedEvents = false;
                            }
                            this.messagesSmsInGrid.Remove(message);
                        }
                    }

                    // This restore runs only if notifications were switched off during the loop,
                    // which is the same pattern used by the delete, save and send handlers.
                    if (originalRaiseListChangedEvents != this.messagesSmsInGrid.RaiseListChangedEvents)
                    {
                        this.messagesSmsInGrid.RaiseListChangedEvents = originalRaiseListChangedEvents;
                        this.messagesSmsInGrid.ResetBindings();
                    }
                }
            }

            //Pridani napranovanych zprav
            int scheduledCount;
            // Scheduled messages for the current moment are appended after the duplicate check, so
            // they are never compared or removed as duplicates.
            List<MessageSms> scheduledMessages = SytaNorMainObj.GetSchedulledMessages(out scheduledCount, true, DateTime.Now, DateTime.Now, false);

            foreach (MessageSms m in scheduledMessages)
            {
                this.messagesSmsInGrid.Add(m);
            }

            //musim prepocitat selected u vsech zprav. Na klavesovych zkratach to jinak nefunguje spravne
            foreach (MessageSms item in this.messagesSmsInGrid)
            {
                // Every message's check mark is reset from SelectEnable with the product's roaming
                // setting, so only messages that can be sent start out checked.
                item.Selected = item.SelectEnable(this.sytaNorMain.ConfigurationProduct.RoamingEnabled);
            }

            // The saved sort column and order are reapplied, with the date column passed alongside
            // them, so the order survives each reload.
            dataGridView.Sort(this.sortColumnNameGrid, this.sortColumnOrderGrid, dateTimeDataGridViewTextBoxColumn);
            // After a reload the last row becomes current, which raises CurrentCellChanged and
            // fills the detail for that message; an empty grid keeps no current cell.
            if (dataGridView.RowCount >= 1)
            {
                dataGridView.CurrentCell = this.dataGridView.Rows[this.dataGridView.RowCount - 1].Cells[0];
            }

            // The credit is read again after each load, so both the first display and later
            // reloads show a fresh value.
            readCredit();

            TraceHelper.WriteLine(this, "-", "LoadData");
        }

        /// <summary>
        /// Called when the user configuration changes; a visible control leaves edit mode first so
        /// no half-edited message is kept, then reloads with the duplicate check and shows the
        /// expired count again.
        /// </summary>
        internal void ConfigurationUserChagend()
        {
            if (this.Visible)
            {
                if (this.isEdit) { this.viewEdit("VIEW"); }
                this.loadData(true);
                this.countDataExsp();
            }
        }

        /// <summary>
        /// Asks the persistor how many queued messages for this login, product, database and
        /// ambulance have expired before today and shows an information box only when that count is
        /// above zero.
        /// </summary>
        private void countDataExsp()
        {
            TraceHelper.WriteLine(this, "+", "countDataExsp");
            if (SytaNorMainObj.GetPersistorIsReady())
            {
                //načtu zprávy ke zpracování
                try
                {
                    int totalCount = SytaNorMainObj.GetPersistor().GetExpiratedCount(SytaNorMainObj.ConfigurationUser.Configuration.Login.Trim(), SytaNorMainObj.ConfigurationProduct.IdProduct.Trim().ToUpper(), SytaNorMainObj.ConfigurationProduct.IdDatabase, SytaNorMainObj.ConfigurationProduct.IdAmbulance.Trim().ToUpper(), DateTime.Now.Date);
                    if (totalCount > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(Localizer.Message("SHOW_EXPIRED_WARNING", totalCount), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception exception)
                {
                    ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                    TraceHelper.WriteLine(this, "x", "LoadData", exception);
                }
            }
        }

        /// <summary>
        /// Událost se volá při zmene viditelnosti.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Base handling runs first; in design mode nothing loads because SytaNorMainObj is not
            // set there.
            try
            {
                base.OnVisibleChanged(e);

                if (!this.DesignMode)
                {
                    if (this.Visible)
                    {
                        TraceHelper.WriteLine(this, "+", "OnVisibleChanged");

                        // The duplicate check runs only on the first show because duplicitni is
                        // false until the line below sets it.
                        loadData(!this.duplicitni);
                        this.duplicitni = true;
                        // Opening in edit mode is kept, so showing the control again does not
                        // discard an edit; afterwards Parent is cast to Form and to
                        // MainFrm.MainFrm, so the control must sit directly on that form or the
                        // cast throws into the catch below.
                        if (!isEdit)
                        {
                            viewEdit("VIEW");
                        }

                        ((Form)Parent).AcceptButton = btnZavri;
                        ((Form)Parent).CancelButton = this.btnZavri;
                        ((MainFrm.MainFrm)Parent).HelpTopic = "cgmesky_fronta.htm";
                        dataGridView.Focus();

                        TraceHelper.WriteLine(this, "-", "OnVisibleChanged");
                    }

                }
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "OnVisibleChanged", exception);
            }
        }

        /// <summary>
        /// Called by the main form after it opens; it counts expired messages only on its first
        /// call and then runs the add action once if the incoming XML asked for it.
        /// </summary>
        internal void OnShown()
        {
            //Metoda je volaná z SytaNor.MainFrm.Open() aby se načetly zprávy po otevření okna 
            try
            {
                // exspirovane guards this so the expired-message warning box appears only once per
                // control instance.
                if (!this.exspirovane)
                {
                    countDataExsp();
                    this.exspirovane = true;
                }

                // The flag is cleared even when the control is hidden, so a request to open add
                // mode is dropped instead of waiting for a later show.
                if (this.callADDShown)
                {
                    if (this.Visible)
                    {
                        TraceHelper.WriteLine(this, "", "OnVisibleChanged_btnPridej_Click");
                        btnPridej_Click(this.btnPridej, EventArgs.Empty);
                    }
                    this.callADDShown = false;
                }
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "OnShown", exception);
            }
        }

        /// <summary>
        /// Raised by the sent-messages tab button so the hosting form can switch to the stored
        /// messages view.
        /// </summary>
        public event EventHandler OnCtrSendSms_ChangeTabToStoreSms;
        /// <summary>
        /// The event is invoked directly, so a handler must be attached before the tab button is
        /// clicked.
        /// </summary>
        private void btnZalozkaOdeslane_Click(object sender, EventArgs e)
        {
            OnCtrSendSms_ChangeTabToStoreSms(this, e);
        }

        /// <summary>
        /// Raised by the received-messages tab button so the hosting form can switch to the
        /// received messages view.
        /// </summary>
        public event EventHandler OnCtrSendSms_ChangeTabToReceivedSms;
        private void btnZalozkaPrijate_Click(object sender, EventArgs e)
        {
            OnCtrSendSms_ChangeTabToReceivedSms(this, e);
        }

        private void btnZalozkakOdeslani_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Stiskem klavesy ESC zavrit EditBox, pridani nebo zmena sms
        /// </summary>
        protected override System.Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape cancels an open add or edit by running the same handler as the cancel button;
            // returning true stops the key from reaching the form's CancelButton, which would
            // otherwise close the window.
            if (keyData == Keys.Escape)
            {
                if (this.isAdd || this.isEdit)
                {
                    // The cancel button is enabled only in edit mode, so this check keeps Escape
                    // from running the cancel handler at other times.
                    if (this.btnNeuloz.Enabled)
                    {
                        TraceHelper.WriteLine(this, "", "ProcessCmdKey_btnNeuloz_Click");
                        btnNeuloz_Click(btnNeuloz, EventArgs.Empty);
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Keyboard shortcuts for the grid: Insert adds, Enter edits and Delete deletes, each only
        /// when pressed without Alt, Control or Shift.
        /// </summary>
        private void dataGridView_KeyDown(Object sender, KeyEventArgs e)
        {
            // Insert is ignored when UIHelper.IdProduct matches the excluded id in the test; this
            // branch does not set e.Handled, so the grid still processes the key.
            if (UIHelper.IdProduct.ToUpper() != "AMICUS" && e.KeyCode == Keys.Insert && !e.Alt && !e.Control && !e.Shift)
            {
                btnPridej_Click(this.btnPridej, EventArgs.Empty);
            }

            // Enter opens the edit panel only when the edit button is enabled, and then marks the
            // key handled so the grid does not also move to the next row.
            if (e.KeyCode == Keys.Enter && !e.Alt && !e.Control && !e.Shift)
            {
                TraceHelper.WriteLine(this, "", "dataGridView_KeyDown Enter");
                if (this.btnUprav.Enabled)
                {
                    btnUprav_Click(this.btnUprav, EventArgs.Empty);
                    e.Handled = true;
                }
            }

            // Delete goes through the same confirmation and archiving as the delete button, and is
            // marked handled so the grid's own row deletion does not run.
            if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift)
            {
                TraceHelper.WriteLine(this, "", "dataGridView_KeyDown Del");
                if (this.btnVymaz.Enabled)
                {
                    btnVymaz_Click(this.btnVymaz, EventArgs.Empty);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Grid data errors are traced with their context, row and column and then reported through
        /// FailException, so the grid does not show its default error dialog.
        /// </summary>
        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            TraceHelper.WriteLine(this, "x", "dataGridView_DataError", "e.Context: " + e.Context.ToString() + " e.RowIndex: " + e.RowIndex.ToString() + " e.ColumnIndex: " + e.ColumnIndex.ToString());
            TraceHelper.WriteLine(this, "x", "dataGridView_DataError", e.Exception);
            ValvivexContainer.FailException(e.Exception, "DataGridView_DispatcherUnhandledException", new StackTrace(true));
        }

        private void dataGridView_CellPainting(System.Object sender, DataGridViewCellPaintingEventArgs e)
        {
            //Meni se barvy a ikona pres celou prislusnou bunku s view pouze num, podle hodnoty bunky, pro checkbox se nic nedela
            //http://msdn.microsoft.com/en-us/library/system.windows.forms.datagridviewcellpaintingeventargs.aspx

            if ((e.RowIndex > -1) && (e.ColumnIndex > -1))
            {
                //sloupec mobileTerm, vygeneruji spravnou ikonu dle MoblieTermIsValid
                if (this.dataGridView.Columns[e.ColumnIndex] == mobileTermDataGridViewTextBoxColumn)
                {
                    // Setting Handled stops the grid's default painting, so this cell is drawn
                    // only by UIHelper.PaintDataGridViewCell with the chosen icon and text.
                    e.Handled = true;
                    string cellValue = null;
                    if (e.FormattedValue != null)
                    {
                        cellValue = e.FormattedValue.ToString();
                    }

                    // The icon and tooltip follow MobbileTermIsValid with the roaming setting;
                    // with roaming disabled the tooltip also says a foreign number is not allowed.
                    if (!(((MessageSms)(((DataGridView)sender).Rows[e.RowIndex].DataBoundItem)).MobbileTermIsValid(this.sytaNorMain.ConfigurationProduct.RoamingEnabled)))
                    {
                        if (this.sytaNorMain.ConfigurationProduct.RoamingEnabled)
                        {
                            ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_BAD_FORMAT");
                        }
                        else
                        {
                            ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_BAD_FORMAT_OR_FOREIGN_NUMBER");
                        }

                        // The icon is disposed right after painting by the using block, so it must
                        // not be kept beyond this call.
                        using (Icon image = Resources.MobileTermError)
                        {
                            UIHelper.PaintDataGridViewCell(e, image, cellValue, e.CellStyle.Font);
                        }
                    }
                    else
                    {
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                        using (Icon image = Resources.MobileTermOK)
                        {
                            UIHelper.PaintDataGridViewCell(e, image, cellValue, e.CellStyle.Font);
                        }
                    }
                }

                //sloupec text, vygeneruji spravnou ikonu dle TextIsValid
                else if (this.dataGridView.Columns[e.ColumnIndex] == textDataGridViewTextBoxColumn)
                {
                    e.Handled = true;
                    string cellValue = null;
                    if (e.FormattedValue != null)
                    {
                        cellValue = e.FormattedValue.ToString();
                    }

                    // An invalid text gets the error icon and an empty-SMS tooltip; a valid one is
                    // painted without an icon and the tooltip is cleared.
                    if (!(((MessageSms)(((DataGridView)sender).Rows[e.RowIndex].DataBoundItem)).TextIsValid()))
                    {
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_SMS_IS_EMPTY");
                        using (Icon image = Resources.MobileTermError)
                        {
                            UIHelper.PaintDataGridViewCell(e, image, cellValue, e.CellStyle.Font);
                        }
                    }
                    else
                    {
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                        UIHelper.PaintDataGridViewCell(e, null, cellValue, e.CellStyle.Font);
                        return;
                    }
                }

                //sloupec protocol, vygeneruji spravnou ikonu dle message.Protocol
                else if (this.dataGridView.Columns[e.ColumnIndex] == protocolDataGridViewTextBoxColumn)
                {
                    // The protocol cell shows a text-less icon: messages with an invalid number or
                    // text cannot be sent, otherwise an Error protocol shows the server-error icon
                    // and None shows the ready icon.
                    e.Handled = true;
                    String textInCell = "";

                    MessageSms message = (MessageSms)(((DataGridView)sender).Rows[e.RowIndex].DataBoundItem);

                    //vytvarim ikonu v bunce podle vazby dat
                    if (!message.MobbileTermIsValid(this.sytaNorMain.ConfigurationProduct.RoamingEnabled) || !message.TextIsValid())
                    {
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_NOSEND");
                        using (Icon image = Resources.SendingFailed)
                        {
                            UIHelper.PaintDataGridViewCell(e, image, textInCell, e.CellStyle.Font);
                        }
                    }
                    else if (message.Protocol == CommonSms.ProtocolEnum.Error)
                    {
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_NOSENDING");
                        using (Icon image = Resources.ServerReturnedError)
                        {
                            UIHelper.PaintDataGridViewCell(e, image, textInCell, e.CellStyle.Font);
                        }
                    }
                    else if (message.Protocol == CommonSms.ProtocolEnum.None)
                    {
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_READY");
                        using (Icon image = Resources.ReadyToSend)
                        {
                            UIHelper.PaintDataGridViewCell(e, image, textInCell, e.CellStyle.Font);
                        }
                    }
                }

                //sloupec smsType
                else if (this.dataGridView.Columns[e.ColumnIndex] == smsTypeDataGridViewTextBoxColumn)
                {
                    // Ebooking messages get their own icon and tooltip; every other type is
                    // painted empty with the standard-message tooltip.
                    e.Handled = true;
                    CommonSms.SmsTypeEnum smsType = ((MessageSms)(((DataGridView)sender).Rows[e.RowIndex].DataBoundItem)).SmsType;

                    switch (smsType)
                    {
                        case CommonSms.SmsTypeEnum.Ebooking:
                            ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_MESSAGE_IN_PLANER");
                            using (Icon image = Resources.SmsTypeEbooking)
                            {
                                UIHelper.PaintDataGridViewCell(e, image, "", e.CellStyle.Font);
                            }
                            break;
                        default:
                            ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = Localizer.Control("TOOLTIP_STANDARD_MESSAGE");
                            UIHelper.PaintDataGridViewCell(e, null, "", e.CellStyle.Font);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Colours the mobile number cell and its selection red for messages whose Protocol is
        /// Error, when the column being formatted has the name MobileTerm.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if ((e.RowIndex > -1) && (e.ColumnIndex > -1))
            {
                if ((this.dataGridView.Columns[e.ColumnIndex].Name.Equals("MobileTerm")) && ((MessageSms)(((DataGridView)sender).Rows[e.RowIndex].DataBoundItem)).Protocol == CommonSms.ProtocolEnum.Error)
                {
                    e.CellStyle.ForeColor = Color.Red;
                    e.CellStyle.SelectionBackColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Runs whenever the current cell moves: any open edit is closed, the row is made read-only
        /// or editable, the detail is refreshed and the edit, delete and send buttons follow
        /// whether the list is empty.
        /// </summary>
        private void dataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "dataGridView_CurrentCellChanged");
            // Moving to another row while editing closes the edit without saving, so unsaved
            // changes are lost, the same as pressing the cancel button.
            if (this.isEdit)
            {
                viewEdit("VIEW");
            }

            MessageSms message = null;

            if (((DataGridView)sender).CurrentRow != null)
            {
                message = (MessageSms)((DataGridView)sender).CurrentRow.DataBoundItem;
                // Rows that cannot be selected for sending, or that are marked for deletion,
                // become read-only so their check box cannot be ticked.
                if (!(message.SelectEnable(this.sytaNorMain.ConfigurationProduct.RoamingEnabled)) || message.Protocol == CommonSms.ProtocolEnum.Delete)
                {
                    ((DataGridView)sender).CurrentRow.ReadOnly = true;
                }
                else
                {
                    ((DataGridView)sender).CurrentRow.ReadOnly = false;
                }
            }

            if (message != null)
            {
                this.adjustDetailSMSView(message);
            }
            else
            {
                this.adjustDetailSMSView(null);
            }


            // The buttons follow the list count, not the current row, so they stay enabled while
            // any message is listed.
            if (this.messagesSmsInGrid.Count >= 1) //mám zprávy v gridu
            {
                this.btnUprav.Enabled = true;
                this.btnVymaz.Enabled = true;
                this.btnOdesli.Enabled = true;
            }
            else
            {
                this.btnUprav.Enabled = false;
                this.btnVymaz.Enabled = false;
                this.btnOdesli.Enabled = false;
            }
            TraceHelper.WriteLine(this, "-", "dataGridView_CurrentCellChanged");
        }

        /// <summary>
        /// A click in the grid while editing closes the edit without saving.
        /// </summary>
        private void dataGridView_Click(object sender, EventArgs e)
        {
            if (this.isEdit)
            {
                viewEdit("VIEW");
            }
        }

        /// <summary>
        /// The hit test uses the mouse position from the event arguments; only a double click on a
        /// cell or a row header opens the edit panel, so double clicks on headers or empty space
        /// are ignored.
        /// </summary>
        private void dataGridView_DoubleClick(object sender, EventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = ((DataGridView)sender).HitTest(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
            if (hitTestInfo.Type == DataGridViewHitTestType.Cell || hitTestInfo.Type == DataGridViewHitTestType.RowHeader)
            {
                TraceHelper.WriteLine(this, "", "dataGridView_DoubleClick");
                btnUprav_Click(btnUprav, EventArgs.Empty);
            }
        }

        /// <summary>
        /// For the check box column a dirty cell is committed at once so the bound Selected value
        /// changes on the first click; the commit clears the dirty state, which raises this event
        /// again and then updates the count label.
        /// </summary>
        private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //Deje se v pripade kdy se muze provadet Commit, napr. checkbox s RaiseListChangedEvents = true;
            if (dataGridView.CurrentCell.OwningColumn == selectedDataGridViewCheckBoxColumn)
            {
                if (this.dataGridView.IsCurrentCellDirty)
                {
                    this.dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                else
                {
                    updateNumberSmsToSend();
                }
            }
        }

        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            updateNumberSmsToSend();
        }

        /// <summary>
        /// Removing rows can drop checked messages, so the count of messages and SMS parts to send
        /// is recalculated.
        /// </summary>
        private void DataGridView1_RowsRemoved(Object sender, DataGridViewRowsRemovedEventArgs e)
        {
            updateNumberSmsToSend();
        }

        /// <summary>
        /// The sorted column name and order are stored so loadData can reapply them after a reload
        /// and SaveUserPreferences can persist them.
        /// </summary>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "dataGridView_Sorted");
            this.sortColumnNameGrid = ((DataGridView)sender).SortedColumn.Name;
            this.sortColumnOrderGrid = ((DataGridView)sender).SortOrder;
            TraceHelper.WriteLine(this, "-", "dataGridView_Sorted");
        }

        /// <summary>
        /// Closes the hosting form; the designer also gives this button DialogResult.Cancel and
        /// makes it the form's cancel button.
        /// </summary>
        private void btnZavri_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
            TraceHelper.WriteLine(this, "-", "btnZavri_Click");
        }

        /// <summary>
        /// Switches to add mode, builds an empty common message from the /Sms/NewSms template in
        /// the stored XML and shows it in the edit detail.
        /// </summary>
        private void btnPridej_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnPridej_Click");
            try
            {
                // viewEdit must run before adjustDetailSMSView, because the detail fills the edit
                // control only while isAdd or isEdit is true.
                viewEdit("ADD");

                // The template node comes from the document kept by the MessagesCollectionXml
                // setter; if no document was set, this throws and the catch below reports it.
                this.messageAdd = new MessageSms((System.Xml.XmlElement)(this.xmlSmsCollectionIn.SelectSingleNode("/Sms/NewSms")), CommonSms.SmsTypeEnum.Common, SytaNorMainObj.ConfigurationUser, null);
                adjustDetailSMSView(this.messageAdd);
                this.ctrEditSmsDetail.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnPridej_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnPridej_Click");
        }

        /// <summary>
        /// Opens the edit panel for the current row, after an extra confirmation for Ebooking
        /// messages; a No answer returns focus to the grid and leaves the message untouched.
        /// </summary>
        private void btnUprav_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnUprav_Click");
            try
            {
                CurrencyManager cm;
                cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource];

                // The currency manager of the bound list is used to skip empty lists, where
                // CurrentRow would be null.
                if (cm != null && cm.List.Count > 0)
                {
                    MessageSms message = (MessageSms)dataGridView.CurrentRow.DataBoundItem;

                    DialogResult result = DialogResult.No;
                    // result starts as No, so for Ebooking messages only an explicit Yes in that
                    // dialog allows editing, while other types go straight to edit mode.
                    if (message.SmsType == CommonSms.SmsTypeEnum.Ebooking)
                    {
                        result = MessageSms.ShowMessageBoxEbookingEdit();
                    }

                    if (result == DialogResult.Yes || message.SmsType != CommonSms.SmsTypeEnum.Ebooking)
                    {
                        viewEdit("EDIT");
                        this.adjustDetailSMSView(message);
                        this.ctrEditSmsDetail.Focus();
                    }
                    else
                    {
                        this.dataGridView.Focus();
                    }
                }
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnUprav_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnUprav_Click");
        }

        /// <summary>
        /// Deletes the selected rows after confirmation: each is marked Delete, archived, removed
        /// from the queue and from the grid, and then the row after the old selection becomes
        /// current.
        /// </summary>
        private void btnVymaz_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnVymaz_Click");
            try
            {
                CurrencyManager cm;
                cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource];

                if (cm != null && cm.List.Count > 0)
                {
                    DialogResult result = DialogResult.Yes;
                    // With several rows selected, the user confirms once; if any of them are
                    // Ebooking messages, a second dialog follows that is told whether all of the
                    // selected rows are of that type.
                    if (dataGridView.SelectedRows.Count > 1)
                    {
                        result = MessageBox.Show(string.Format("{0}\n{1}", Localizer.Message("SELECT_ANY_SMS"), Localizer.Message("CONFIRM_DELETE")), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            int smsEbooking = 0;
                            foreach (DataGridViewRow row in dataGridView.SelectedRows)
                            {
                                if (((MessageSms)row.DataBoundItem).SmsType == CommonSms.SmsTypeEnum.Ebooking)
                                {
                                    smsEbooking++;
                                }
                            }

                            if (smsEbooking > 0)
                            {
                                result = MessageSms.ShowMessageBoxEbookingDeletes((smsEbooking >= dataGridView.SelectedRows.Count));
                            }
                        }
                    }
                    else
                    {
                        // A single selected Ebooking message needs its own confirmation; any other
                        // single row is deleted without asking because result starts as Yes.
                        if (((MessageSms)this.dataGridView.SelectedRows[0].DataBoundItem).SmsType == CommonSms.SmsTypeEnum.Ebooking)
                        {
                            result = MessageSms.ShowMessageBoxEbookingDelete();
                        }
                    }

                    if (result == DialogResult.Yes)
                    {
                        Guid lastSelectedRow;
                        Guid nextSelectedRow;
                        // The row after the selection is noted before anything is removed, so its
                        // SmsId can be found again once the selected rows are gone.
                        this.lastNextSelectedRow(out lastSelectedRow, out nextSelectedRow);
                        bool originalRaiseListChangedEvents = this.messagesSmsInGrid.RaiseListChangedEvents;

                        foreach (DataGridViewRow item in this.dataGridView.SelectedRows)
                        {
                            MessageSms message = (MessageSms)item.DataBoundItem;

                            // Marking the message Delete before archiving means the archive
                            // records it as deleted and the grid treats the row as read-only until
                            // it is removed.
                            message.Protocol = CommonSms.ProtocolEnum.Delete;
                            if (SytaNorMainObj.GetPersistorIsReady())
                            {
                                SytaNorMainObj.GetPersistor().SaveToArchiv(true, message, SytaNorMainObj.ConfigurationUser.Configuration.Login, SytaNorMainObj.ConfigurationProduct.IdProduct, SytaNorMainObj.ConfigurationProduct.IdDatabase, SytaNorMainObj.ConfigurationProduct.IdAmbulance);
                                SytaNorMainObj.GetPersistor().DeleteFromFronta(message.SmsId);
                            }
                            // Notifications are switched off only when the last row is about to
                            // go; the restore step below then rebinds the grid once with
                            // ResetBindings.
                            if (this.messagesSmsInGrid.Count <= 1)
                            {
                                this.messagesSmsInGrid.RaiseListChangedEvents = false;
                            }
                            this.messagesSmsInGrid.Remove(message);
                        }

                        if (originalRaiseListChangedEvents != this.messagesSmsInGrid.RaiseListChangedEvents)
                        {
                            this.messagesSmsInGrid.RaiseListChangedEvents = originalRaiseListChangedEvents;
                            this.messagesSmsInGrid.ResetBindings();
                        }

                        //po smazani vsech selectovanych radku musim vybrat novy aktivni radek, 
                        // * v pripade ze je jich vetsi pocet najdu Guid posledniho a nastavim ho jako aktivni (pokud existuje)
                        // * jinak nastavim stavajici polohu
                        bool rowIsCurrent = false;
                        // The row noted before deletion is looked up by SmsId; when there was no
                        // next row its id is Guid.Empty and the fallback below moves to the last
                        // row.
                        foreach (DataGridViewRow row in this.dataGridView.Rows)
                        {
                            if (((MessageSms)row.DataBoundItem).SmsId == nextSelectedRow)
                            {
                                this.dataGridView.CurrentCell = row.Cells[0];
                                rowIsCurrent = true;
                                break;
                            }
                        }

                        // The fallback runs only when rows remain, because setting a position on
                        // an empty list would fail.
                        if (!rowIsCurrent && cm.List.Count > 0)
                        {
                            cm.Position = cm.List.Count - 1;
                            cm.Refresh();
                        }
                    }
                }
                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnVymaz_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnVymaz_Click");
        }

        /// <summary>
        /// Saves the edit panel's values into the new or current message, writes it to the queue,
        /// then keeps it in the grid only if its validity range still belongs to the current view.
        /// </summary>
        private void btnUloz_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnUloz_Click");
            try
            {
                MessageSms messageSms;
                // In add mode the values go into messageAdd; in edit mode they overwrite the bound
                // message of the current row directly, so the grid shows the change even before
                // saving to the queue.
                if (this.isAdd)
                {
                    messageSms = this.messageAdd;
                    messageSms.MobileTerm = this.ctrEditSmsDetail.MobileTerm;
                    messageSms.Text = this.ctrEditSmsDetail.SmsText;
                    // ValidFrom and ValidTo of the edit control are nullable; an empty one makes
                    // Value throw, and the catch below reports it with nothing saved.
                    messageSms.ValidFrom = this.ctrEditSmsDetail.ValidFrom.Value;
                    messageSms.ValidTo = this.ctrEditSmsDetail.ValidTo.Value;
                }
                else
                {
                    messageSms = ((MessageSms) this.dataGridView.CurrentRow.DataBoundItem);
                    messageSms.MobileTerm = this.ctrEditSmsDetail.MobileTerm;
                    messageSms.Text = this.ctrEditSmsDetail.SmsText;
                    messageSms.ValidFrom = this.ctrEditSmsDetail.ValidFrom.Value;
                    messageSms.ValidTo = this.ctrEditSmsDetail.ValidTo.Value;
                }

                // The queue is written before the validity check, so a message that leaves the
                // view is still saved and appears later on the planning screen.
                if (SytaNorMainObj.GetPersistorIsReady())
                {
                    //PERSIST uloz do fronty
                    SytaNorMainObj.GetPersistor().SaveToFronta(messageSms, SytaNorMainObj.ConfigurationUser.Configuration.Login, SytaNorMainObj.ConfigurationProduct.IdProduct.Trim().ToUpper(), SytaNorMainObj.ConfigurationProduct.IdDatabase, SytaNorMainObj.ConfigurationProduct.IdAmbulance.Trim().ToUpper());
                }

                // Messages whose range covers earlier days or today stay in the grid and are
                // re-checked for sending; a new message is added to the list only in this branch.
                if (messageSms.IsValidFromValidTo(FiltrNaplanovaneObdobi.BeforeAndActual))
                {
                    messageSms.Selected = messageSms.SelectEnable(this.sytaNorMain.ConfigurationProduct.RoamingEnabled);
                    if (this.isAdd)
                    {
                        this.messagesSmsInGrid.Add(messageSms);
                    }
                    Guid lastEditOrAddedRowId = messageSms.SmsId;

                    // Assigning the current sort back to itself makes the list apply it again, so
                    // an edited or added row moves to its sorted place.
                    string sortTmp = this.messagesSmsInGrid.Sort;
                    this.messagesSmsInGrid.Sort = sortTmp;

                    CurrencyManager cm;
                    cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource];

                    if (cm != null && cm.List.Count > 0)
                    {
                        // After resorting, the saved message is found by SmsId and made current so
                        // the user stays on the row just saved.
                        for (int i = 0; i < cm.List.Count; i++)
                        {
                            if (lastEditOrAddedRowId == ((MessageSms)cm.List[i]).SmsId)
                            {
                                cm.Position = i;
                                cm.Refresh();
                            }
                        }
                    }
                }
                else
                {
                    // A message that falls outside the view triggers a box saying one message will
                    // disappear from the list.
                    UIHelper.ShowSmsZmiziMessageBox(1);
                    // Only an edited message has to be removed from the grid; a new one was never
                    // added, so nothing is removed in add mode.
                    if (!isAdd)
                    {
                        CurrencyManager cm;
                        cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource];

                        // The old position is kept so that, if it is now past the end of the list,
                        // the last remaining row becomes current.
                        var poloha = cm.Position;

                        bool originalRaiseListChangedEvents = this.messagesSmsInGrid.RaiseListChangedEvents;

                        if (this.messagesSmsInGrid.Count <= 1)
                        {
                            this.messagesSmsInGrid.RaiseListChangedEvents = false;
                        }

                        this.messagesSmsInGrid.Remove(messageSms);

                        if (originalRaiseListChangedEvents != this.messagesSmsInGrid.RaiseListChangedEvents)
                        {
                            this.messagesSmsInGrid.RaiseListChangedEvents = originalRaiseListChangedEvents;
                            this.messagesSmsInGrid.ResetBindings();
                        }

                        //po smazani vsech selectovanych radku musim vybrat novy aktivni radek
                        if (poloha >= cm.List.Count && cm.List.Count > 0)
                        {
                            cm.Position = cm.List.Count - 1;
                            cm.Refresh();
                        }
                    }
                }

                viewEdit("VIEW");
                this.dataGridView.Refresh();
                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnUloz_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnUloz_Click");
        }

        /// <summary>
        /// Leaves edit mode without saving; the edited values stay only in the edit control, which
        /// is hidden, and the bound message is unchanged.
        /// </summary>
        private void btnNeuloz_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnNeuloz_Click");
            viewEdit("VIEW");
            this.dataGridView.Focus();
            TraceHelper.WriteLine(this, "-", "btnNeuloz_Click");
        }

        /// <summary>
        /// Opens the provider's account page in the default browser; for the special-cased provider
        /// a fixed portal page for the CZ or other environment is opened, and for other providers
        /// an encrypted login token is built for the portal.
        /// </summary>
        private void btnUcet_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnUcet_Click");
            try
            {
                // For the special-cased provider the method returns at once, so the focus call at
                // the end is skipped on this path.
                if (SytaNorMainObj.ConfigurationUser.Configuration.Provider == SmsProvider.O2)
                {
                    if (SytaNorMainObj.ConfigurationUser.Configuration.Enviroment == SmsEnviroment.CZ)
                    {
                        System.Diagnostics.Process.Start("https://www.portal-cz.example/sluzby/sms/?utm_source=ais&utm_content=" + SytaNorMain.StaticAisType.ToLower());
                    }
                    else
                    {
                        System.Diagnostics.Process.Start("https://www.portal-sk.example/sluzby/sms/?utm_source=ais&utm_content=" + SytaNorMain.StaticAisType.ToLower());
                    }
                    return;
                }
                else
                {
                    // The token text is login#password#timestamp#, with each # inside login or
                    // password doubled so the separators stay unambiguous; a login a#b becomes
                    // a##b.
                    StringBuilder dataToHash = new StringBuilder();
                    dataToHash.Append(SytaNorMainObj.ConfigurationUser.Configuration.Login.Replace("#", "##"));
                    dataToHash.Append("#");
                    dataToHash.Append(SytaNorMainObj.ConfigurationUser.Configuration.Password.Replace("#", "##"));
                    dataToHash.Append("#");
                    // The timestamp is current UTC time in the invariant-looking yyyy-MM-dd
                    // HH:mm:ss form, 19 characters long.
                    dataToHash.Append(string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.UtcNow));
                    dataToHash.Append("#");

                    // The length before salt is kept only for the trace line; if login, password
                    // and timestamp already reach 87 UTF-8 bytes, a warning is shown because
                    // trimming below will cut into them.
                    int originalLengthOfDataToHash = dataToHash.ToString().Length;
                    
                    // http://stackoverflow.com/questions/931365/c-sharp-rsa-encryption-string-length-supported
                    // http://stackoverflow.com/questions/3642309/c-sharp-strong-name-from-base64-string
                    if (Encoding.UTF8.GetByteCount(dataToHash.ToString()) >= 87)
                    {
                        System.Windows.Forms.MessageBox.Show(Localizer.Message("WARNING_LONG_ACCOUNT"), LocalizerMessage.WARNING_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Random bytes are turned into text with the default code page, any # removed,
                    // and appended after the last separator, so the encrypted block is filled with
                    // random data.
                    RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
                    byte[] salt = new byte[87];
                    random.GetBytes(salt);
                    dataToHash.Append(Encoding.Default.GetString(salt).Replace("#", ""));

                    string stringToEncrypt = dataToHash.ToString();
                    string hashedString = null;

                    // RSA-1024 with OAEP padding using SHA-1 accepts at most 128 - 2 * 20 - 2 = 86
                    // bytes, so characters are cut from the end until the UTF-8 byte count is 86
                    // or less; a multi-byte character drops several bytes at once.
                    while (Encoding.UTF8.GetByteCount(stringToEncrypt) >= 87)
                    {
                        stringToEncrypt = stringToEncrypt.Substring(0, stringToEncrypt.Length - 1);
                    }
                    
                    TraceHelper.WriteLine(this, "", string.Format("Puvodni delka jmeno#heslo#timestamp#: {0}, vysledny pocet byte vc. salt: {1}", originalLengthOfDataToHash, Encoding.UTF8.GetByteCount(stringToEncrypt)));

                    try
                    {
                        // Create a new instance of the RSACryptoServiceProvider class.
                        using (RSACryptoServiceProvider AlgWithPublicKey = new RSACryptoServiceProvider(1024))
                        {
                            // Import the RSA Key information. This only needs
                            // to include the public key information.
                            AlgWithPublicKey.FromXmlString("<RSAKeyValue><Modulus>t//mbyDdL0jfI5vtsqjFsGOIpISfGUnfpLRDWHFwMa6V1SqaWI3eZu1G/UuwarL9XLQnUAdCwpvskz7IecJmJKq7Dg2TJ2kjVtgnhfq6GLkdJebqryPpvplzPmTGtVRdh+kd45DdjBMFoGvcIBEujnIwcjquBIaUhQTpYqDDwO8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");

                            // Despite the variable name, the value is the RSA ciphertext with OAEP
                            // padding, encoded as Base64; it is escaped with Uri.EscapeDataString
                            // before it goes into the address.
                            hashedString = Convert.ToBase64String(AlgWithPublicKey.Encrypt(Encoding.UTF8.GetBytes(stringToEncrypt), true));

                            // Dispose of the key
                            AlgWithPublicKey.Clear();
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any failure in the crypto provider leaves hashedString null and warns
                        // the user; the browser then opens the portal's start page without login
                        // data.
                        hashedString = null;
                        TraceHelper.WriteLine(this, "x", "Microsoft Strong Cryptographic Provider", exception);
                        System.Windows.Forms.MessageBox.Show(Localizer.Message("WARNING_ERROR_HASH"), LocalizerMessage.WARNING_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    ProcessStartInfo startInfo;

                    // Without a token the plain portal page opens; with one, the token is sent as
                    // authdata together with fixed service and amount values.
                    if (hashedString == null)
                    {
                        startInfo = new ProcessStartInfo(@"https://www.sms-portal.example/");
                    }
                    else
                    {
                        startInfo = new ProcessStartInfo(@"https://www.sms-portal.example/authlogin.ashx?authdata=" + Uri.EscapeDataString(hashedString) +"&service=kredit&amount=1000");
                    }

                    startInfo.Verb = "open";
                    startInfo.WindowStyle = ProcessWindowStyle.Normal;
                    startInfo.UseShellExecute = true;

                    System.Diagnostics.Process.Start(startInfo);
                }

                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnUcet_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnUcet_Click");
        }

        /// <summary>
        /// Sends all checked messages after credit checks, moves sent ones to messagesSmsSended and
        /// removes them from the grid, then selects a neighbouring row and reads the credit again.
        /// </summary>
        private void btnOdesli_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnOdesli_Click");

            try
            {
                //pokud je provider o2 a chci pokračovat v odesilání přestože dostupný kredit je ukázán jako "zákazník je tarif", tak na to nemám nárok a tudíž vyskočím.
                if (SytaNorMainObj.ConfigurationUser.Configuration.Provider == SmsProvider.O2 && this.ctrKredit.SmsKredit < 0)
                {
                    System.Windows.Forms.MessageBox.Show(Localizer.Message("WARNING_CREDIT_AMOUNT_NOT_AVAILABLE"), LocalizerMessage.WARNING_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // For the special-cased provider, the number of SMS parts to send is compared with
                // the credit; a larger count needs an explicit Yes to go on.
                if (SytaNorMainObj.ConfigurationUser.Configuration.Provider == SmsProvider.O2)
                {
                    int countSMS;
                    int countMessage;

                    // countSMS adds CountSms of each checked message; checked messages with 1, 2
                    // and 2 parts give 5, and with a credit of 4 the user must confirm.
                    updateNumberSmsToSend(out countSMS, out countMessage);

                    if (countSMS > this.ctrKredit.SmsKredit)
                    {
                        var result = System.Windows.Forms.MessageBox.Show(Localizer.Message("WARNING_SMS_SEND_MORE_THEN_CREDIT"), LocalizerMessage.WARNING_MESSAGE_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (result != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }

                // The row after the current selection is noted now, because the sent rows are
                // removed before the grid is repositioned.
                Guid lastSelectedRow;
                Guid nextSelectedRow;
                this.lastNextSelectedRow(out lastSelectedRow, out nextSelectedRow);

                //zpracuji pouze zaskrnle
                List<MessageSms> odesilat = new List<MessageSms>();
                // Only messages whose Selected value is true are passed on; unchecked rows stay in
                // the queue and in the grid.
                for (int i = 0; i < this.messagesSmsInGrid.Count; i++)
                {
                    MessageSms mess = (MessageSms)this.messagesSmsInGrid[i];
                    if (mess.Selected is true) odesilat.Add(mess);
                }
                
                
                // MessagesSender.Send receives the window handle, so its dialogs attach to this
                // window, and returns the messages that were actually sent, which may be fewer
                // than those passed in.
                List<MessageSms> odeslane = MessagesSender.Send(this.Handle, SytaNorMainObj, odesilat, false);

                // When every row in the grid was sent, the list is cleared in one step with
                // notifications off instead of removing rows one by one.
                if (odeslane.Count == this.messagesSmsInGrid.Count)
                {
                    TraceHelper.WriteLine(this, "", "btnOdesli_Click", " - all SMS");
                    foreach (MessageSms odeslana in odeslane)
                    {
                        this.messagesSmsSended.Add(odeslana);
                    }

                    bool originalRaiseListChangedEvents = this.messagesSmsInGrid.RaiseListChangedEvents;
                    try
                    {
                        this.messagesSmsInGrid.RaiseListChangedEvents = false;
                        this.messagesSmsInGrid.Clear();
                    }
                    catch (Exception ex)
                    {
                        TraceHelper.WriteLine(this, "x", "btnOdesli_Click", ex);
                    }
                    finally
                    {
                        this.messagesSmsInGrid.RaiseListChangedEvents = originalRaiseListChangedEvents;
                    }

                    // The bindings are reset only when notifications are on again, so the grid
                    // redraws once as empty.
                    if (this.messagesSmsInGrid.RaiseListChangedEvents)
                    {
                        this.messagesSmsInGrid.ResetBindings();
                    }
                }
                else
                {
                    // Otherwise each sent message is removed separately, and notifications are
                    // switched off only for the last row, as in the delete handler.
                    bool originalRaiseListChangedEvents = this.messagesSmsInGrid.RaiseListChangedEvents;
                 
                    foreach (MessageSms odeslana in odeslane)
                    {
                        this.messagesSmsSended.Add(odeslana);

                        //Predesleho zapisu sms do archivu, jsem nechal i to ze se sms odstrani z gridu. Kdyz se nenajde ve fronte tak se nebude odesilat.
                        if (this.messagesSmsInGrid.Count <= 1)
                        {
                            TraceHelper.WriteLine(this, "", "btnOdesli_Click", " - remove last message from Grid");
                            this.messagesSmsInGrid.RaiseListChangedEvents = false;
                        }
                        this.messagesSmsInGrid.Remove(odeslana);
                    }

                    if (originalRaiseListChangedEvents != this.messagesSmsInGrid.RaiseListChangedEvents)
                    {
                        this.messagesSmsInGrid.RaiseListChangedEvents = originalRaiseListChangedEvents;
                        this.messagesSmsInGrid.ResetBindings();
                    }

                    //po smazani posledni selectovane SMS odeslane, musim oznacit dalsi radek jako selectovany
                    bool rowIsCurrent = false;
                    // The row noted before sending is made current if it still exists; otherwise
                    // the last row becomes current, provided any remain.
                    foreach (DataGridViewRow row in this.dataGridView.Rows)
                    {
                        if (((MessageSms)row.DataBoundItem).SmsId == nextSelectedRow)
                        {
                            this.dataGridView.CurrentCell = row.Cells[0];
                            rowIsCurrent = true;
                            break;
                        }
                    }

                    if (!rowIsCurrent)
                    {
                        CurrencyManager cm;
                        cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource];
                        if (cm.List.Count > 0)
                        {
                            cm.Position = cm.List.Count - 1;
                            cm.Refresh();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnOdesli_Click", exception);
            }

            // Focus and the credit read run even after an error or early return from the try
            // block, except for the early returns of the credit checks, which leave the method
            // before this point.
            this.dataGridView.Focus();
            this.readCredit();

            TraceHelper.WriteLine(this, "-", "btnOdesli_Click");
        }

        /// <summary>
        /// Picks a phrase from the dictionary and writes it as the text of every selected row,
        /// after Ebooking and overwrite confirmations, saving each changed message to the queue.
        /// </summary>
        private void btnPhrasesMultipleSMS_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnPhrasesMultipleSMS_Click");
            try
            {
                Phrase curPhrase = this.showPhrases();

                //DialogResult != .Cancel, protože se může zavřít také křižkem, a pak se hodnoty nenastavují, ale zůstaly nastavené minule
                if (curPhrase != null)
                {
                    //do všech označených řádků se promítne vybraná věta
                    CurrencyManager cm;
                    cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource];

                    // Nothing happens when no phrase was chosen, the list is empty or no row is
                    // selected.
                    if (cm != null && cm.List.Count > 0 && dataGridView.SelectedRows.Count >= 1)
                    {
                        DialogResult result = DialogResult.Yes;
                        
                        // As in deletion, several rows get one confirmation that is told whether
                        // all selected rows are Ebooking messages, while a single Ebooking row
                        // gets its own dialog.
                        if (dataGridView.SelectedRows.Count > 1)
                        {
                            int smsEbooking = 0;
                            foreach (DataGridViewRow row in dataGridView.SelectedRows)
                            {
                                if (((MessageSms)row.DataBoundItem).SmsType == CommonSms.SmsTypeEnum.Ebooking)
                                {
                                    smsEbooking++;
                                }
                            }

                            if (smsEbooking > 0)
                            {
                                result = MessageSms.ShowMessageBoxEbookingEdits((smsEbooking >= dataGridView.SelectedRows.Count));
                            }
                        }
                        else
                        {
                            if (((MessageSms)this.dataGridView.SelectedRows[0].DataBoundItem).SmsType == CommonSms.SmsTypeEnum.Ebooking)
                            {
                                result = MessageSms.ShowMessageBoxEbookingEdit();
                            }
                        }

                        if (result == DialogResult.Yes)
                        {
                            //zjistim zda je jakakoliv existujici věta v textuSMS, pokud když tak se zeptám
                            //pokud nebyla ani jedna vyplněna, pak se nebudu ptát
                            foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
                            {
                                if (!string.IsNullOrEmpty(((MessageSms)row.DataBoundItem).Text))
                                {
                                    result = DialogResult.No;
                                    break;
                                }
                            }


                            // result is No here only if some selected row already has text; then
                            // the overwrite question is worded for one row or for several, and
                            // only Yes goes on.
                            if (result == DialogResult.No)
                            {
                                StringBuilder dialog = new StringBuilder();
                                if (this.dataGridView.SelectedRows.Count == 1)
                                {
                                    dialog.Append(Localizer.Message("WARINING_OVERRIDE_TEXT", Localizer.Name("SUBSTRING_CURRENT")) + "\n");
                                    dialog.Append(Localizer.Message("CONFIRM_OVERRIDE_ONE"));
                                }
                                else
                                {
                                    dialog.Append(Localizer.Message("WARINING_OVERRIDE_TEXT", Localizer.Name("SUBSTRING_ANY")) + "\n");
                                    dialog.Append(Localizer.Message("CONFIRM_OVERRIDE_ANY"));
                                }

                                result = MessageBox.Show(dialog.ToString(), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            }

                            if (result == DialogResult.Yes)
                            {
                                Guid lastSelectedRow;
                                Guid nextSelectedRow;
                                // Only the last selected row's id is used below; since no rows are
                                // removed, that row can be made current again.
                                this.lastNextSelectedRow(out lastSelectedRow, out nextSelectedRow);

                                foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
                                {
                                    //pro kazdy radek grid vytvořit upravenou MessageSMS a volat ulozDoFronty a poslat do gridu
                                    MessageSms message = (MessageSms)row.DataBoundItem;

                                    // The type is forced to Common, so an Ebooking message edited
                                    // with a phrase is no longer shown as Ebooking.
                                    message.SetSmsType(CommonSms.SmsTypeEnum.Common);
                                    message.Text = curPhrase.TextPhrase;
                                    // The check mark is recomputed because the new text can change
                                    // whether the message may be sent.
                                    message.Selected = message.SelectEnable(this.sytaNorMain.ConfigurationProduct.RoamingEnabled);

                                    if (SytaNorMainObj.GetPersistorIsReady())
                                    {
                                        //PERSIST uloz do fronty
                                        SytaNorMainObj.GetPersistor().SaveToFronta(message, SytaNorMainObj.ConfigurationUser.Configuration.Login, SytaNorMainObj.ConfigurationProduct.IdProduct.Trim().ToUpper(), SytaNorMainObj.ConfigurationProduct.IdDatabase, SytaNorMainObj.ConfigurationProduct.IdAmbulance.Trim().ToUpper());
                                    }

                                }

                                bool rowIsCurrent = false;
                                foreach (DataGridViewRow row in this.dataGridView.Rows)
                                {
                                    if (((MessageSms)row.DataBoundItem).SmsId == lastSelectedRow)
                                    {
                                        this.dataGridView.CurrentCell = row.Cells[0];
                                        rowIsCurrent = true;
                                        break;
                                    }
                                }

                                // If the last selected row is not found, the position falls back
                                // to the last row of the list.
                                if (!rowIsCurrent)
                                {
                                    cm.Position = cm.List.Count - 1;
                                    cm.Refresh();
                                }

                                // The count label is refreshed because the texts, and so the
                                // number of SMS parts, changed.
                                this.updateNumberSmsToSend();
                                this.dataGridView.Refresh();
                            }
                        }
                    }
                }

                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnPhrasesMultipleSMS_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnPhrasesMultipleSMS_Click");
        }

        /// <summary>
        /// In edit mode, inserts the chosen phrase into the edit control's text through
        /// InsertPhrase and returns focus there; closing the dictionary without a choice changes
        /// nothing.
        /// </summary>
        private void btnPhrasesSingleSMS_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnPhrasesSingleSMS_Click");
            try
            {
                Phrase curPhrase = this.showPhrases();

                //DialogResult != .Cancel, protože se může zavřít také křižkem, a pak se hodnoty nenastavují, ale zůstaly nastavené minule
                if (curPhrase != null)
                {
                    ctrEditSmsDetail.InsertPhrase(curPhrase.TextPhrase);
                }

                this.ctrEditSmsDetail.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnPhrasesSingleSMS_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnPhrasesSingleSMS_Click");
        }

        /// <summary>
        /// Opens the planning dialog modally with the same incoming XML, adds any messages it sent
        /// to messagesSmsSended, then reads the credit and reloads the grid with the duplicate
        /// check.
        /// </summary>
        private void btnNaplanovat_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnNaplanovat_Click");
            try
            {
                using (PlanSmsFrm planSmsFrm = new PlanSmsFrm())
                {
                    planSmsFrm.SytaNorMain = SytaNorMainObj;
                    // The dialog gets the document kept by the MessagesCollectionXml setter, which
                    // may be null if the setter never ran.
                    planSmsFrm.MessagesCollectionXml = this.xmlSmsCollectionIn;

                    planSmsFrm.ShowDialog(UIHelper.WindowFromHandle(this.Handle));
                    foreach (MessageSms sms in planSmsFrm.MessagesSmsSended)
                    {
                        messagesSmsSended.Add(sms);
                    }

                    this.readCredit();

                    // Reloading after the dialog picks up queue changes made there, such as
                    // messages it sent, removed or rescheduled.
                    this.loadData(true);
                }

                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnNaplanovat_Click", exception);
            }

            TraceHelper.WriteLine(this, "-", "btnNaplanovat_Click");
        }

        /// <summary>
        /// Does the same as btnUcet_Click: a fixed portal page for the special-cased provider, or
        /// an encrypted login token of at most 86 UTF-8 bytes sent to the portal for other
        /// providers.
        /// </summary>
        private void btnDobitKredit_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnDobitKredit_Click");
            try
            {
                if (SytaNorMainObj.ConfigurationUser.Configuration.Provider == SmsProvider.O2)
                {
                    if (SytaNorMainObj.ConfigurationUser.Configuration.Enviroment == SmsEnviroment.CZ)
                    {
                        System.Diagnostics.Process.Start("https://www.portal-cz.example/sluzby/sms/?utm_source=ais&utm_content=" + SytaNorMain.StaticAisType.ToLower());
                    }
                    else
                    {
                        System.Diagnostics.Process.Start("https://www.portal-sk.example/sluzby/sms/?utm_source=ais&utm_content=" + SytaNorMain.StaticAisType.ToLower());
                    }
                    return;
                }
                else
                {
                    StringBuilder dataToHash = new StringBuilder();
                    dataToHash.Append(SytaNorMainObj.ConfigurationUser.Configuration.Login.Replace("#", "##"));
                    dataToHash.Append("#");
                    dataToHash.Append(SytaNorMainObj.ConfigurationUser.Configuration.Password.Replace("#", "##"));
                    dataToHash.Append("#");
                    dataToHash.Append(string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.UtcNow));
                    dataToHash.Append("#");

                    int originalLengthOfDataToHash = dataToHash.ToString().Length;

                    // http://stackoverflow.com/questions/931365/c-sharp-rsa-encryption-string-length-supported
                    // http://stackoverflow.com/questions/3642309/c-sharp-strong-name-from-base64-string
                    if (Encoding.UTF8.GetByteCount(dataToHash.ToString()) >= 87)
                    {
                        System.Windows.Forms.MessageBox.Show(Localizer.Message("WARNING_LONG_ACCOUNT"), LocalizerMessage.WARNING_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
                    byte[] salt = new byte[87];
                    random.GetBytes(salt);
                    dataToHash.Append(Encoding.Default.GetString(salt).Replace("#", ""));

                    string stringToEncrypt = dataToHash.ToString();
                    string hashedString = null;

                    while (Encoding.UTF8.GetByteCount(stringToEncrypt) >= 87)
                    {
                        stringToEncrypt = stringToEncrypt.Substring(0, stringToEncrypt.Length - 1);
                    }

                    TraceHelper.WriteLine(this, "", string.Format("Puvodni delka jmeno#heslo#timestamp#: {0}, vysledny pocet byte vc. salt: {1}", originalLengthOfDataToHash, Encoding.UTF8.GetByteCount(stringToEncrypt)));

                    try
                    {
                        // Create a new instance of the RSACryptoServiceProvider class.
                        using (RSACryptoServiceProvider AlgWithPublicKey = new RSACryptoServiceProvider(1024))
                        {
                            // Import the RSA Key information. This only needs
                            // to include the public key information.
                            AlgWithPublicKey.FromXmlString("<RSAKeyValue><Modulus>t//mbyDdL0jfI5vtsqjFsGOIpISfGUnfpLRDWHFwMa6V1SqaWI3eZu1G/UuwarL9XLQnUAdCwpvskz7IecJmJKq7Dg2TJ2kjVtgnhfq6GLkdJebqryPpvplzPmTGtVRdh+kd45DdjBMFoGvcIBEujnIwcjquBIaUhQTpYqDDwO8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");

                            hashedString = Convert.ToBase64String(AlgWithPublicKey.Encrypt(Encoding.UTF8.GetBytes(stringToEncrypt), true));

                            // Dispose of the key
                            AlgWithPublicKey.Clear();
                        }
                    }
                    catch (Exception exception)
                    {
                        hashedString = null;
                        TraceHelper.WriteLine(this, "x", "Microsoft Strong Cryptographic Provider", exception);
                        System.Windows.Forms.MessageBox.Show(Localizer.Message("WARNING_ERROR_HASH"), LocalizerMessage.WARNING_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    ProcessStartInfo startInfo;

                    if (hashedString == null)
                    {
                        startInfo = new ProcessStartInfo(@"https://www.sms-portal.example/");
                    }
                    else
                    {
                        startInfo = new ProcessStartInfo(@"https://www.sms-portal.example/authlogin.ashx?authdata=" + Uri.EscapeDataString(hashedString) + "&service=kredit&amount=1000");
                    }

                    startInfo.Verb = "open";
                    startInfo.WindowStyle = ProcessWindowStyle.Normal;
                    startInfo.UseShellExecute = true;

                    System.Diagnostics.Process.Start(startInfo);
                }

                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnDobitKredit_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnDobitKredit_Click");
        }

        /// <summary>
        /// Opens the top-up help page for the SK environment when a user configuration is set to
        /// SK, and the CZ page in every other case, including when no configuration is set.
        /// </summary>
        private void btnDobitKreditHelp_Click(object sender, EventArgs e)
        {
            string url = "";
            if (this.UserConfiguration != null && (this.UserConfiguration.Enviroment == SmsEnviroment.SK))
            {
                url = "https://www.portal-sk.example/podpora/navod-na-dobitie-kreditu-405/?utm_source=ais&utm_content=" + SytaNorMain.StaticAisType.ToLower();
            }
            else
            {
                url = "https://www.portal-cz.example/podpora/navod-na-dobiti-kreditu-775/?utm_source=ais&utm_content=" + SytaNorMain.StaticAisType.ToLower();
            }

            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// Načitani kreditu
        /// </summary>
        private void readCredit()
        {
            // Resets the credit controls to a loading text, then either shows a fixed text when
            // the credit cannot or need not be read, or starts a background worker to read it.
            TraceHelper.WriteLine(this, "+", "readCredit");

            ctrExpiraceKreditu.KreditExpDate = "";
            ctrKredit.TextKredit = Localizer.Control("CREDIT_COLLECTED");
            ctrKredit.TextKreditTooltip = "";
            ctrKredit.IsKreditHighlighted = false;

            // Without login, password or service address the credit cannot be read, so a
            // highlighted cannot-determine text is shown and no worker starts.
            if (string.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Login)
                || (string.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Password))
                || string.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Url))
            {
                ctrKredit.TextKredit = Localizer.Control("CREDIT_CANNOT_DETERMINED");
                ctrKredit.IsKreditHighlighted = true;
            }
            else if (SytaNorMainObj.ConfigurationUser.Configuration.Url.IndexOf("www.sms-operator.cz", StringComparison.InvariantCultureIgnoreCase) > 0)
            {
                // A service address containing the tariff host after its first character shows the
                // tariff-customer text instead of a credit read.
                ctrKredit.TextKredit = Localizer.Control("CREDIT_TARIF_CUSTOMERS");
                ctrKredit.IsKreditHighlighted = false;
            }
            else
            {
                // An earlier worker is disposed and dropped before a new one is made, so only the
                // newest worker's handlers are attached to this field.
                if (this.creditReader != null)
                {
                    this.creditReader.Dispose();
                    this.creditReader = null;
                }

                this.creditReader = new System.ComponentModel.BackgroundWorker();
                this.creditReader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.creditReader_DoWork);
                this.creditReader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.creditReader_RunWorkerCompleted);

                // The worker gets copies of url, login, password, provider name and environment
                // name in that order, so it does not touch the configuration or any control while
                // running.
                string[] arguments = new string[5] { new string(SytaNorMainObj.ConfigurationUser.Configuration.Url.ToCharArray()), new string(SytaNorMainObj.ConfigurationUser.Configuration.Login.ToCharArray()), new string(SytaNorMainObj.ConfigurationUser.Configuration.Password.ToCharArray()), new string(SytaNorMainObj.ConfigurationUser.Configuration.Provider.ToString().ToCharArray()), new string(SytaNorMainObj.ConfigurationUser.Configuration.Enviroment.ToString().ToCharArray()) };
                this.creditReader.RunWorkerAsync(arguments);
            }

            TraceHelper.WriteLine(this, "-", "readCredit");
        }

        /// <summary>
        /// Runs on a worker thread and reads only the argument array; it returns the credit, the
        /// validity, the provider name, the provider's expiry date and the environment, in that
        /// order.
        /// </summary>
        private void creditReader_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "creditReader_DoWork");
            // Each value starts as --- so a failed or skipped read still gives displayable
            // strings, which the completion handler treats as not a number.
            string kredit = "---";
            string validta = "---";
            string validtaO2 = "---";

            // Index 3 holds the provider name, so this branch compares against the string form of
            // the enum value rather than the enum itself.
            if (((string[])e.Argument)[3] == "O2")
            {
                SenderJsonO2 sender1 = new SenderJsonO2(((string[])e.Argument)[0]);

                // Statistics are asked for the last 18 months; the credit and expiry date come
                // from the JSON answer only when GetStatistic reports success.
                DateTime OdKdy = DateTime.Now.AddMonths(-18);
                
                if (sender1.GetStatistic(((string[])e.Argument)[1], ((string[])e.Argument)[2], OdKdy, true))
                { 
                    ResponseJsonO2Kredit response = new ResponseJsonO2Kredit(sender1.ResponseFromServerJson);
                    kredit = response.Kredit;
                    if (response.KreditExpDate.HasValue)
                    {
                        validtaO2 = response.KreditExpDate.Value.ToShortDateString();
                    }
                }
            }
            else
            {
                // Other providers build an XML credit request from login and password, send it to
                // the url and read credit and validity out of the response.
                RequestXml requestXml = new RequestXml(((string[])e.Argument)[1], ((string[])e.Argument)[2]);

                try
                {
                    // ApplicationException from request or response is swallowed so the values
                    // stay ---; any other exception ends the worker and reaches RunWorkerCompleted
                    // as e.Error.
                    if (requestXml.KreditXml())
                    {
                        SenderXml sender1 = new SenderXml(((string[])e.Argument)[0]);

                        if (sender1.SendXML(requestXml.XmlDocument, null))
                        {
                            ResponseXmlKredit returnXml = new ResponseXmlKredit(sender1.ResponseFromServerXML);

                            returnXml.KreditXml(out kredit, out validta);
                        }
                    }
                }
                catch (ApplicationException)
                {
                    //osetreni uzivatelskych chyb
                }
            }

            // The trace below logs only the first four result entries; the environment at index 4
            // is used only by the completion handler.
            var kreditResult = new string[5] { kredit, validta, ((string[])e.Argument)[3], validtaO2, ((string[])e.Argument)[4]};
            e.Result = kreditResult;

            TraceHelper.WriteLine(this, "-", "creditReader_DoWork", String.Format("{0}|{1}|{2}|{3}", kreditResult[0], kreditResult[1], kreditResult[2], kreditResult[3]));
        }

        /// <summary>
        /// Runs after the worker finishes and, since the worker was started from the UI thread,
        /// updates the credit controls there.
        /// </summary>
        private void creditReader_RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "creditReader_RunWorkerCompleted");
                // A control that was hidden in the meantime ignores the result, so the credit
                // shown stays at the loading text until the next read.
                if (!this.Visible) { return; }

                // User errors are shown as a dialog, other errors go to the shared failure report,
                // and only a run without error reaches the result handling.
                UserException userError = e.Error as UserException;

                if (userError != null)
                {
                    FormBase.ShowError(this, userError);
                }
                else if (e.Error != null)
                {
                    ValvivexContainer.FailException(e.Error, "App_DispatcherUnhandledException", new StackTrace(true), null, this);
                }
                else
                {
                    if (e.Result != null)
                    {
                        // The special-cased provider sets the numeric credit used by the send
                        // check and, for the CZ environment, a tooltip and expiry display; others
                        // show credit and validity text with no expiry.
                        if (((string[])e.Result)[2] == "O2")
                        {
                            string kredit = ((string[])e.Result)[0];
                            int kreditCount;
                            // If the credit cannot be read as a number, such as "---", the value
                            // becomes -1, not available, and the send check refuses to send.
                            ctrKredit.SmsKredit = int.TryParse(kredit, out kreditCount) ? kreditCount : -1;
                            ctrKredit.TextKredit = Localizer.Control("O2_CREDIT_INFO", kredit);
                            if (((string[])e.Result)[4] == SmsEnviroment.CZ.ToString())
                            {
                                ctrKredit.TextKreditTooltip = Localizer.Control("CREDIT_EXPIRATION") + " " + ((string[])e.Result)[3];
                                ctrExpiraceKreditu.KreditExpDate = ((string[])e.Result)[3];
                            }
                            else
                            {
                                ctrKredit.TextKreditTooltip = "";
                                ctrExpiraceKreditu.KreditExpDate = "";
                            }
                            
                        }
                        else
                        {
                            ctrKredit.TextKredit = Localizer.Control("CREDIT_INFO_PREPAID", ((string[])e.Result)[0], ((string[])e.Result)[1]);
                            ctrKredit.TextKreditTooltip = "";
                            ctrExpiraceKreditu.KreditExpDate = "";
                        }

                        // The credit is highlighted when it is below 30 or not a whole number: 29
                        // and --- are highlighted, 30 is not.
                        ctrKredit.IsKreditHighlighted = false;
                        try
                        {
                            if (Int32.Parse(((string[])e.Result)[0]) < 30)
                            {
                                ctrKredit.IsKreditHighlighted = true;
                            }
                        }
                        catch
                        {
                            ctrKredit.IsKreditHighlighted = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "creditReader_RunWorkerCompleted", exception);
            }
            TraceHelper.WriteLine(this, "-", "creditReader_RunWorkerCompleted");
        }

        /// <summary>
        /// Places the save, cancel and phrase buttons level with the edit control's message body,
        /// measured from the splitter, so they follow the splitter when it moves.
        /// </summary>
        private void posunButton()
        {
            //V pripade editace SMS
            this.pnlButtonsEdit.Top = this.splitContainer.SplitterDistance + ctrEditSmsDetail.TopSmsBody;
        }

        /// <summary>
        /// Switches between VIEW and the edit modes ADD and EDIT, case-insensitive; any other
        /// string only repositions the edit buttons.
        /// </summary>
        private void viewEdit(string viewEdit)
        {
            // The edit buttons are repositioned on every call, so they are in place before
            // becoming visible.
            posunButton();
            switch (viewEdit.ToUpper())
            {
                case "ADD":
                case "EDIT":
                    //Zobrazeni v edit modu
                    this.isEdit  = true;
                    // ADD sets both isEdit and isAdd, while EDIT sets only isEdit; isAdd is false
                    // at that point because VIEW, the only mode that clears it, is used to leave
                    // editing.
                    if (viewEdit.ToUpper() == "ADD")
                    {
                        this.isAdd = true;
                    }
                    btnPridej.Visible = false;
                    btnPridej.Enabled = false;
                    btnUcet.Visible = false;
                    btnUcet.Enabled = false;
                    btnUprav.Visible = false;
                    btnUprav.Enabled = false;
                    btnVymaz.Visible = false;
                    btnVymaz.Enabled = false;
                    btnOdesli.Visible = false;
                    btnOdesli.Enabled = false;
                    btnPlan.Visible = false;
                    btnPlan.Enabled = false;
                    btnPhrasesMultipleSMS.Visible = false;
                    btnPhrasesMultipleSMS.Enabled = false;
                    this.ctrEditSmsDetail.Visible = true;
                    this.ctrEditSmsDetail.Enabled = true;
                    this.ctrSendSmsDetail.Visible = false;
                    this.ctrSendSmsDetail.Enabled = false;
                    btnUloz.Enabled = true;
                    btnUloz.Visible = true;
                    btnNeuloz.Enabled = true;
                    btnNeuloz.Visible = true;
                    btnPhrasesSingleSMS.Enabled = true;
                    btnPhrasesSingleSMS.Visible = true;
                    break;
                case "VIEW":
                    //Zobrazeni normalniho modu
                    isEdit = false;
                    isAdd = false;
                    btnPridej.Enabled = true;
                    btnPridej.Visible = true;
                    // The account button stays hidden and disabled in view mode as well as in the
                    // edit modes.
                    btnUcet.Enabled = false; 
                    btnUcet.Visible = false;
                    CurrencyManager cm;
                    cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource];
                    // Edit, delete and send are enabled only while the bound list has rows;
                    // scheduling and multi-row phrases stay available even for an empty list.
                    if (cm != null && cm.List.Count > 0)
                    {
                        btnUprav.Enabled = true;
                        btnVymaz.Enabled = true;
                        btnOdesli.Enabled = true;
                    }
                    else
                    {
                        btnUprav.Enabled = false;
                        btnVymaz.Enabled = false;
                        btnOdesli.Enabled = false;
                    }
                    btnUprav.Visible = true;
                    btnVymaz.Visible = true;
                    btnOdesli.Visible = true;
                    btnPlan.Visible = true;
                    btnPlan.Enabled = true;
                    btnPhrasesMultipleSMS.Enabled = true;
                    btnPhrasesMultipleSMS.Visible = true;
                    this.ctrEditSmsDetail.Visible = false;
                    this.ctrEditSmsDetail.Enabled = false;
                    this.ctrSendSmsDetail.Visible = true;
                    this.ctrSendSmsDetail.Enabled = true;
                    btnUloz.Enabled = false;
                    btnUloz.Visible = false;
                    btnNeuloz.Enabled = false;
                    btnNeuloz.Visible = false;
                    btnPhrasesSingleSMS.Enabled = false;
                    btnPhrasesSingleSMS.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Shows the phrase dictionary modally and returns its SelectedPhrase, or null if none was
        /// chosen, so callers check for null before using it.
        /// </summary>
        private Phrase showPhrases()
        {
            Phrase curPhrase = null;
            using (PhraseDictionaryFrm phraseDictionaryFrm = new PhraseDictionaryFrm())
            {
                phraseDictionaryFrm.SytaNorMain = this.SytaNorMainObj;
                phraseDictionaryFrm.ShowDialog();
                curPhrase = phraseDictionaryFrm.SelectedPhrase;
            }

            return curPhrase;
        }

        /// <summary>
        /// Counts the checked messages and adds up their CountSms parts, then writes both into the
        /// label; checked messages with 1 and 3 parts show 2 messages and 4 SMS.
        /// </summary>
        private void updateNumberSmsToSend()
        {
            int countSMS = 0;
            int countMessage = 0;
            foreach (IGridSendSms mess in this.messagesSmsInGrid)
            {
                if (mess.Selected)
                {
                    countMessage++;
                    countSMS = countSMS + mess.CountSms;
                }
            }

            this.lblNumberSMStoSend.Text = Localizer.Control("INFO_COUNT_FOR_SEND", countMessage, countSMS);
        }

        /// <summary>
        /// Same count as the label version but returned to the caller without touching the label,
        /// for the credit check before sending.
        /// </summary>
        private void updateNumberSmsToSend(out int countSMS, out int countMessage)
        {
            countSMS = 0;
            countMessage = 0;
            foreach (IGridSendSms mess in this.messagesSmsInGrid)
            {
                if (mess.Selected)
                {
                    countMessage++;
                    countSMS = countSMS + mess.CountSms;
                }
            }
        }

        /// <summary>
        /// Copies a message's name, formatted number, text and validity into the view detail and,
        /// in add or edit mode, into the edit detail too; null clears both.
        /// </summary>
        private void adjustDetailSMSView(MessageSms message)
        {
            //nastavime footer a priznak q musu konvertovat na ASCII
            this.ctrSendSmsDetail.SetDiacriticsSupported(SytaNorMainObj.ConfigurationUser);
            // Footer and diacritics settings are pushed before the text is set, so the detail
            // controls can show the text with the configured footer and character handling.
            this.ctrSendSmsDetail.SetFooterAttributes(SytaNorMainObj.ConfigurationUser);

            //Preda footer a priznak konvert na ASCII. Temto zpusobem se kontroluji HTML vstupni parametry, kvuli prevodu
            //znaku s diakritikou
            if (this.isAdd || this.isEdit)
            {
                this.ctrEditSmsDetail.SetDiacriticsSupported(SytaNorMainObj.ConfigurationUser);
                this.ctrEditSmsDetail.SetFooterAttributes(SytaNorMainObj.ConfigurationUser);
            }

            if (message != null)
            {
                this.ctrSendSmsDetail.NameTerm = message.NameTerm;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.NameTerm = message.NameTerm; }
            }
            else
            {
                this.ctrSendSmsDetail.NameTerm = "";
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.NameTerm = ""; }
            }

            if (message != null)
            {
                this.ctrSendSmsDetail.MobileTerm = CommonSms.FormatMobileTermStatic(message.MobileTerm);
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.MobileTerm = CommonSms.FormatMobileTermStatic(message.MobileTerm); }
            }
            else
            {
                this.ctrSendSmsDetail.MobileTerm = "";
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.MobileTerm = ""; }
            }

            //kontrola spravneho formatu a zmena barvy u hodnoty, zmena barvy pro detail
            if (message != null && !(message.MobbileTermIsValid(this.sytaNorMain.ConfigurationProduct.RoamingEnabled)))
            {
                this.ctrSendSmsDetail.IsMobileTermHighlighted = true;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.IsMobileTermHighlighted = true; }
            }
            else
            {
                this.ctrSendSmsDetail.IsMobileTermHighlighted = false;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.IsMobileTermHighlighted = false; }
            }

            if (message != null)
            {
                this.ctrSendSmsDetail.SmsText = message.Text;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.SmsText = message.Text; }
            }
            else
            {
                this.ctrSendSmsDetail.SmsText = "";
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.SmsText = ""; }
            }

            if (message != null)
            {
                this.ctrSendSmsDetail.ValidFrom = message.ValidFrom;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.ValidFrom = message.ValidFrom; }
            }
            else
            {
                // Clearing sets the validity dates to null rather than a default date, so the
                // detail shows no dates when no message is current.
                this.ctrSendSmsDetail.ValidFrom = null;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.ValidFrom = null; }
            }

            if (message != null)
            {
                this.ctrSendSmsDetail.ValidTo = message.ValidTo;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.ValidTo = message.ValidTo; }
            }
            else
            {
                this.ctrSendSmsDetail.ValidTo = null;
                if (this.isAdd || this.isEdit) { this.ctrEditSmsDetail.ValidTo = null; }
            }
        }

        /// <summary>
        /// Returns the SmsId of the last selected row and of the row after it, or Guid.Empty for
        /// either that does not exist, so callers can find those rows again after rows are removed.
        /// </summary>
        private void lastNextSelectedRow(out Guid lastSelectedRow, out Guid nextSelectedRow)
        {
            lastSelectedRow = Guid.Empty;
            nextSelectedRow = Guid.Empty;
            DataGridViewRow lastRow = null;
            DataGridViewRow nextRow = null;

            // The Grid's LastRowMultiSelect chooses both rows; this method only turns them into
            // message ids.
            this.dataGridView.LastRowMultiSelect(out lastRow, out nextRow);

            if (lastRow != null)
            {
                lastSelectedRow = ((MessageSms)lastRow.DataBoundItem).SmsId;
            }

            if (nextRow != null)
            {
                nextSelectedRow = ((MessageSms)nextRow.DataBoundItem).SmsId;
            }
        }

        /// <summary>
        /// The edit buttons are kept level with the message body whenever the splitter is dragged.
        /// </summary>
        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            posunButton();
        }

        /// <summary>
        /// Save user preferences
        /// </summary>
        internal void SaveUserPreferences(FormPreferencesWrapper w)
        {
            // A null wrapper saves nothing; any error while saving is only traced, so closing the
            // form is not interrupted.
            if (w != null)
            {
                TraceHelper.WriteLine(this, "+", "SaveUserPreferences");
                try
                {
                    // Column layout is saved as XML only when the grid reports at least one
                    // column; otherwise the key is stored as null.
                    GridSupport.ColumnInfoCol infoCol = this.dataGridView.GetColumnInfo();
                    string colXmlValue = null;
                    if (infoCol != null && infoCol.Count > 0)
                        colXmlValue = new XmlPersistor<GridSupport.ColumnInfoCol>(infoCol).ToXml();

                    w[_SENDSMS_COLUMN_INFO_KEY] = colXmlValue;
                    // The current scaling factor is stored with the widths so
                    // RestoreUserPreferences can convert them when the scaling changes.
                    w[_SENDSMS_COLUMN_SCALING_FACTOR] = ConversionHelper.ToString(UIHelper.FormScalingFactor);
                    w[_SENDSMS_SORT_ORDER] = ConversionHelper.ToString(sortColumnOrderGrid);
                    w[_SENDSMS_SORT_COLUMN] = sortColumnNameGrid;

                    // The splitter position is stored only while the control is visible; otherwise
                    // the value already under that key is kept.
                    if (this.Visible)
                    {
                        w[_SMS_SPLITTER_DISTANCE] = ConversionHelper.ToString(SplitterDistance);
                    }

                    // Save runs after all keys are set, so every value is written together.
                    w.Save();
                }
                catch (Exception exception)
                {
                    TraceHelper.WriteLine(this, "x", "SaveUserPreferences", exception);
                }

                TraceHelper.WriteLine(this, "-", "SaveUserPreferences");
            }
        }

        /// <summary>
        /// Restore user preferences
        /// </summary>
        internal void RestoreUserPreferences(FormPreferencesWrapper w)
        {
            // A null wrapper restores nothing; errors are traced and the remaining settings keep
            // their current values.
            if (w != null)
            {
                TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");
                try
                {
                    Int32 preferenciesScalingFactor = 0;
                    // A missing or unreadable saved factor leaves 0, which turns off rescaling of
                    // widths and splitter below.
                    Int32.TryParse(w[_SENDSMS_COLUMN_SCALING_FACTOR], out preferenciesScalingFactor);

                    string colXmlValue = w[_SENDSMS_COLUMN_INFO_KEY];
                    if (!string.IsNullOrEmpty(colXmlValue))
                    {
                        SytaNor.Sms.GridSupport.ColumnInfoCol infoCol = XmlPersistor<SytaNor.Sms.GridSupport.ColumnInfoCol>.CreateObjectFromXml(colXmlValue);
                        if (infoCol != null)
                        {
                            // Widths saved at another scaling factor are converted: a 200-pixel
                            // width saved at 100 becomes 150 * 200 / 100 = 300 at factor 150.
                            if (preferenciesScalingFactor != 0 && preferenciesScalingFactor != UIHelper.FormScalingFactor)
                            {
                                foreach (GridSupport.ColumnInfoObj ci in infoCol)
                                {
                                    ci.Width = (int)((float)UIHelper.FormScalingFactor * (float)ci.Width / preferenciesScalingFactor);
                                }
                            }

                            this.dataGridView.ApplyColumnInfo(infoCol);
                        }
                    }

                    //Nastavi pozici splitteru mezi zaznamy
                    String splitterDistance = w[_SMS_SPLITTER_DISTANCE];
                    if (!String.IsNullOrEmpty(splitterDistance))
                    {
                        Int32 curSplitterDistance = SytaNor.Sms.Tools.Helpers.ConversionHelper.ToInt32(splitterDistance);

                        //Nastavi pozici splitteru mezi zaznamy
                        if (preferenciesScalingFactor != 0 && preferenciesScalingFactor != UIHelper.FormScalingFactor)
                        {
                            // The saved splitter distance is converted by the same ratio as the
                            // column widths.
                            curSplitterDistance = (int)((float)UIHelper.FormScalingFactor * (float)curSplitterDistance / preferenciesScalingFactor);
                        }

                        // The distance is applied only if it lies between 30 and the control
                        // height minus 50, so the restored splitter leaves both panels some room.
                        if (curSplitterDistance >= 30 && curSplitterDistance <= this.Height - 50)
                        {
                            this.SplitterDistance = curSplitterDistance;
                        }
                    }
                    // The saved sort is taken only into the fields; loadData applies it on the
                    // next reload.
                    this.sortColumnOrderGrid = ConversionHelper.ToSortOrder(w[_SENDSMS_SORT_ORDER]);
                    this.sortColumnNameGrid = w[_SENDSMS_SORT_COLUMN];
                }
                catch (Exception exception)
                {
                    TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", exception);
                }
                TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");
            }
        }        
    }
}
