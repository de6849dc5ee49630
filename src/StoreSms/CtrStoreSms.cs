/*
 * Shows archived SMS records in a grid, with a detail pane for the current row, and keeps their
 * delivery status up to date in the background. LoadData builds SQL filters from applicationFilter
 * (set through MessagesViewXml) and from ctrFilterSet, applies a few filters in memory, and fills
 * storedSmsGridStubCollums, which is the grid's data source. It then arms DeliveryStatusTimer,
 * whose ticks start deliverySatusReader. The worker queries the provider and reports results back,
 * and the UI thread writes them into the grid items and the archive. SytaNorMainObj must be
 * assigned before MessagesViewXml is set and before the control becomes visible, because both read
 * it without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.ConversationFlow;
using SytaNor.Sms.GridSupport;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.Properties;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.Exceptions;
using SytaNor.Sms.Tools.Helpers;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools.XML;
using SytaNor.Sms.UI;
using EnumArchiv = SytaNor.Sms.Tools.SytaNorSQL.EnumArchiv;

namespace SytaNor.Sms.StoreSms
{
    public partial class CtrStoreSms : UserControl
    {
        #region Constants

        /// <summary>
        /// Keys under which SaveUserPreferences and RestoreUserPreferences store the column layout,
        /// the scaling factor in force when it was saved, the splitter position and the last sort
        /// in FormPreferencesWrapper.
        /// </summary>
        private const string _STORESMS_COLUMN_INFO_KEY = "StoreSmsColumnInfoKey";
        private const string _STORESMS_COLUMN_SCALING_FACTOR = "StoreSmsColumnScalingFactor";
        private const string _SMS_SPLITTER_DISTANCE = "SmsSplitterDistance";
        private const string _STORESMS_SORT_ORDER = "StoreSmsSortOrder";
        private const string _STORESMS_SORT_COLUMN = "StoreSmsSortColumn";
        #endregion

        #region Varaibles

        /// <summary>
        /// Stays null until MessagesViewXml assigns it, and no shown code sets it back to null.
        /// While it is null, LoadData applies the date range and fills the user list, and the
        /// conversation button depends only on whether there are rows.
        /// </summary>
        private ApplicationFilter applicationFilter;

        /// <summary>
        /// Only stored here; btnKonverzace_Click passes it to ConversationFlowFrm unchanged.
        /// </summary>
        private XmlDocument xmlSmsCollectionIn;

        /// <summary>
        /// Last sort column name and order, written by dataGridView_Sorted and
        /// RestoreUserPreferences. LoadData passes them to the grid's Sort after each reload, so
        /// the sort survives refreshes.
        /// </summary>
        private string sortColumnNameGrid = "";
        private SortOrder sortColumnOrderGrid = SortOrder.None;

        private SytaNorMain sytaNorMain = null;

        #endregion

        #region Properties

        /// <summary>
        /// Filled by the SytaNorMainObj setter; LoadData and dataGridView_CurrentCellChanged read
        /// DiacriticsSupported from it, so those paths fail until the setter has run.
        /// </summary>
        internal XmlConfigurationUser UserConfiguration { get; set; }

        internal SytaNorMain SytaNorMainObj
        {
            set
            {
                // The setter dereferences value.ConfigurationUser.Configuration at once, so the
                // object passed in must already have its user configuration loaded; a null value
                // throws here.
                sytaNorMain = value;
                UserConfiguration = value.ConfigurationUser.Configuration;
            }
            get { return sytaNorMain; }
        }

        internal XmlDocument MessagesViewXml
        {
            set
            {
                TraceHelper.WriteLine(this, "+", "set_MessagesViewXml");

                // The checks run in a fixed order (database, user configuration, login), and each
                // throws a localized InvalidOperationException before any XML is read or any
                // filter changes.
                if (SytaNorMainObj.SytaNorSQL == null)
                    throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_OPEN_DB", "MessagesViewXml"));

                if (SytaNorMainObj.ConfigurationUser == null)
                    throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOAD_CONF", "MessagesViewXml"));

                if (String.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Login))
                {
                    throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOGINNAME", "MessagesViewXml"));
                }

                // The inner XPath expressions start with "/" and so resolve from the document
                // root, not relative to xnSms; the result is the same because xnSms is itself the
                // root Sms element.
                XmlNode xnSms = value.SelectSingleNode("/Sms");
                if (xnSms != null)
                {
                    XmlNode xnNodeFilter = xnSms.SelectSingleNode("/Sms/View");
                    if (xnNodeFilter != null)
                    {
                        // Within View, a non-blank SmsId wins and IdPac is not read. A
                        // single-message view turns off both tab buttons and hides the user
                        // filter. new Guid throws FormatException if the trimmed text is not a
                        // valid GUID.
                        XmlAttribute xa = xnNodeFilter.Attributes["SmsId"];
                        if (xa != null && !String.IsNullOrEmpty(xa.Value.Trim()))
                        {
                            applicationFilter = new ApplicationFilter();
                            applicationFilter.SmsIdSet(new Guid(xa.Value.Trim()));
                            applicationFilter.SendSmsEnabled = false;
                            applicationFilter.ReceiveSmsEnabled = false;
                            applicationFilter.UserFilterVisible = false;
                        }
                        else
                        {
                            // Used only when SmsId is missing or blank. Convert.ToInt32 throws on
                            // non-numeric text, which leaves applicationFilter as it was before
                            // this call.
                            xa = xnNodeFilter.Attributes["IdPac"];
                            if (xa != null && !String.IsNullOrEmpty(xa.Value.Trim()))
                            {
                                applicationFilter = new ApplicationFilter();
                                applicationFilter.IdPacSet(Convert.ToInt32(xa.Value.Trim()));
                                applicationFilter.SendSmsEnabled = false;
                                applicationFilter.ReceiveSmsEnabled = false;
                                applicationFilter.UserFilterVisible = false;
                            }
                        }
                    }

                    // PrivateFilter is evaluated after View, so a non-blank IdPac here replaces
                    // any filter View built. For example, View SmsId=G together with PrivateFilter
                    // IdPac=5 ends with an IdPac 5 filter, G is lost, and the send and receive
                    // tabs are enabled.
                    XmlNode xnNodePrivateFilter = xnSms.SelectSingleNode("/Sms/PrivateFilter");
                    if (xnNodePrivateFilter != null)
                    {
                        XmlAttribute xa = xnNodePrivateFilter.Attributes["IdPac"];
                        if (xa != null && !String.IsNullOrEmpty(xa.Value.Trim()))
                        {
                            applicationFilter = new ApplicationFilter();
                            applicationFilter.IdPacSet(Convert.ToInt32(xa.Value.Trim()));
                            applicationFilter.SendSmsEnabled = true;
                            applicationFilter.ReceiveSmsEnabled = true;
                            applicationFilter.UserFilterVisible = false;
                        }
                    }
                }

                // The field is not cleared at the start of the setter. The exception is thrown
                // only when this call and every earlier call produced no filter; otherwise the
                // previous filter stays in force.
                if (applicationFilter == null)
                    throw new NullReferenceException(Localizer.Exception("NULLREFERENCE_APPLICATIONFILTER"));

                btnZalozkakOdeslani.Enabled = applicationFilter.SendSmsEnabled;
                btnZalozkaPrijate.Enabled = applicationFilter.ReceiveSmsEnabled;
                // This sets only the initial state; dataGridView_CurrentCellChanged recomputes
                // btnKonverzace.Enabled every time the current row changes.
                btnKonverzace.Enabled = applicationFilter.ReceiveSmsEnabled;

                ctrFilterSet.Visible = applicationFilter.UserFilterVisible;
                ctrFilterSet.Enabled = applicationFilter.UserFilterVisible;

                TraceHelper.WriteLine(this, "-", "set_MessagesViewXml");
            }
        }

        internal XmlDocument MessagesCollectionXml
        {
            get { return xmlSmsCollectionIn; }
            set { xmlSmsCollectionIn = value; }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Column widths and splitter minimums from the designer are treated as values at 100
        /// percent and are rescaled by UIHelper.FormScalingFactor. For example, a factor of 150
        /// turns a width of 80 into 120.
        /// </summary>
        public CtrStoreSms()
        {
            InitializeComponent();

            dataGridView.DataError += DataGridViewError;

            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                dataGridView.Columns[i].Width = (int)(UIHelper.FormScalingFactor * 0.01 * dataGridView.Columns[i].Width);
            }
            // Indexes follow the AddRange order in InitializeComponent: 4 is the CountSmsChars
            // column and 5 is the StatusSms column, which dataGridView_CellPainting draws as an
            // icon.
            dataGridView.Columns[4].HeaderText = "";
            dataGridView.Columns[5].HeaderText = "";

            splitContainer.Panel2MinSize = (int)(UIHelper.FormScalingFactor * 0.01 * splitContainer.Panel2MinSize);
            splitContainer.Panel1MinSize = (int)(UIHelper.FormScalingFactor * 0.01 * splitContainer.Panel1MinSize);

            // The filter control's load action reloads the grid through OnCtrFilterSetLoad_Click,
            // which ignores it while this control is hidden or disabled.
            ctrFilterSet.CtrFilterSet_LoadClick += OnCtrFilterSetLoad_Click;

            TraceHelper.WriteLine(this, "-", "CtrStoreSms", "konstruktor");
        }

        #endregion

        /// <summary>
        /// Because a handler is attached, the grid does not show its default data-error dialog; the
        /// exception is only traced and passed to the application's failure reporting.
        /// </summary>
        private void DataGridViewError(Object sender, DataGridViewDataErrorEventArgs e)
        {
            TraceHelper.WriteLine(this, "x", "DataGridViewError", e.Exception);
            cgm.lib.CgmContainer.FailException(e.Exception, "DataGridView_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
        }

        /// <summary>
        /// A hidden control skips the reload; OnVisibleChanged calls LoadData anyway the next time
        /// it is shown.
        /// </summary>
        internal void ConfigurationUserChagend()
        {
            if (Visible)
                LoadData();
        }

		#region Zalozky - eventy

		private void btnZalozkaOdeslane_Click(object sender, EventArgs e)
		{
		}

		public event EventHandler OnCtrStoreSms_ChangeTabToSendSms;
		/// <summary>
		/// Raised without a null check, so the host must subscribe before the button can be
		/// clicked.
		/// </summary>
		private void btnZalozkakOdeslani_Click(object sender, EventArgs e)
		{
			OnCtrStoreSms_ChangeTabToSendSms(this, e);
		}

		public event EventHandler OnCtrStoreSms_ChangeTabToReceivedSms;
		private void btnZalozkaPrijate_Click(object sender, EventArgs e)
		{
			OnCtrStoreSms_ChangeTabToReceivedSms(this, e);
		}

        private void btnZavri_Click(object sender, EventArgs e)
        {
            // btnZavri is also made the parent form's accept and cancel button in
            // OnVisibleChanged, so Enter and Escape reach this handler as well.
            ParentForm.Close();

            TraceHelper.WriteLine(this, "-", "btnZavri_Click");
        }
        #endregion

        /// <summary>
        /// Pass-through to the split container, used by SaveUserPreferences and
        /// RestoreUserPreferences.
        /// </summary>
        public Int32 SplitterDistance
        {
            set { splitContainer.SplitterDistance = value; }
            get { return splitContainer.SplitterDistance; }
        }

        #region OnVisibleChanged

        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                base.OnVisibleChanged(e);

                if (!DesignMode)
                {

                    if (this.Visible)
                    {
                        TraceHelper.WriteLine(this, "+", "OnVisibleChanged");

                        // Showing the control reloads the data. The casts then require Parent to
                        // be a Form, and specifically MainFrm.MainFrm; any other parent throws,
                        // and the catch below reports the error after the data has already loaded.
                        LoadData();

                        ((Form)this.Parent).AcceptButton = btnZavri;
                        ((Form)this.Parent).CancelButton = btnZavri;
                        ((MainFrm.MainFrm)Parent).HelpTopic = "cgmesky_seznam_aktualni_pacient.htm";

                        // focus - aby fungovala selekce radku a keydown event!
                        dataGridView.Focus();

                        TraceHelper.WriteLine(this, "-", "OnVisibleChanged");
                    }
                    else
                    {
                        // Hiding the control only stops the status polling; the grid rows are kept
                        // until the next LoadData.
                        StopData();
                    }
                }
            }
            catch (Exception ex)
            {
                cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                TraceHelper.WriteLine(this, "x", "OnVisibleChanged", ex);
            }
        }

        #endregion

        #region Metody LoadData, StopData - akce

        /// <summary>
        /// Rebuilds the grid from the archive, updates the count label, restores the sort and
        /// selection, fills the user list the first time, and restarts status polling. If the
        /// persistor is not ready, the old rows stay and the label shows their count with zero
        /// portions.
        /// </summary>
        private void LoadData()
        {
            TraceHelper.WriteLine(this, "+", "LoadData");

            // Sum of CountSmsPortions over the rows actually added, shown next to the row count in
            // lblNumberSMS.
            int countSmsPorcion = 0;

            if (SytaNorMainObj.GetPersistorIsReady())
            {
                // nastaveni RWLocku
                bool oldRaiseListChangedEvents = storedSmsGridStubCollums.RaiseListChangedEvents;

                try
                {
                    // Change notifications are switched off while the list is cleared and
                    // refilled. The finally block restores the previous setting and calls
                    // ResetBindings, so the grid redraws once even if the load throws part way
                    // through.
                    storedSmsGridStubCollums.RaiseListChangedEvents = false;

                    storedSmsGridStubCollums.Clear();

                    // create filter collection
                    List<IFilter> filterCollection = new List<IFilter>();

                    // only own user
                    if (SytaNorMainObj.ConfigurationProduct.User != LocalizerName.USER_ADMIN)
                    {
                        // Users other than the admin see only rows whose serverusername matches
                        // their trimmed login; the admin gets no user restriction.
                        filterCollection.Add(new SqlFilter(EnumArchiv.serverusername.ToString(), OperatorEnum.Equal, SytaNorMainObj.ConfigurationUser.Configuration.Login.Trim(), true));
                    }

                    // filtr podle aplikace
                    if (applicationFilter != null && applicationFilter.IdPacIsSet())
                    {
                        // IdPac and SmsId restrictions can both apply if the filter object has
                        // both set; MessagesViewXml sets only one of them.
                        filterCollection.Add(new SqlFilter(EnumArchiv.idpac.ToString(), OperatorEnum.Equal, applicationFilter.IdPac()));
                    }
                    if (applicationFilter != null && applicationFilter.SmsIdIsSet())
                    {
                        filterCollection.Add(new SqlFilter(EnumArchiv.smsid.ToString(), OperatorEnum.Equal, applicationFilter.SmsId()));
                    }

                    // stavy dorucenek
                    if (ctrFilterSet.DeliveryStatusChecked)
                    {
                        // Values other than 1 and 2 add no status condition, even when the
                        // delivery-status check box is ticked.
                        if (ctrFilterSet.DeliveryStatusFilter == 1)
                        {
                            filterCollection.Add(new SqlFilter(EnumArchiv.statussms.ToString(), OperatorEnum.Equal, 0));
                        }
                        else if (ctrFilterSet.DeliveryStatusFilter == 2)
                        {
                            filterCollection.Add(new SqlFilter(EnumArchiv.statussms.ToString(), OperatorEnum.NotEqual, 0, true));
                        }
                    }

                    if (applicationFilter == null)
                    {
                        // The date range applies only without an application filter. The upper
                        // bound is exclusive and moves to the next midnight, so a PeriodTo
                        // anywhere in day D includes all of day D.
                        filterCollection.Add(new SqlFilter(EnumArchiv.datetime.ToString(), OperatorEnum.GreaterEqual, ctrFilterSet.PeriodFrom.Date));
                        filterCollection.Add(new SqlFilter(EnumArchiv.datetime.ToString(), OperatorEnum.Less, ctrFilterSet.PeriodTo.AddDays(1).Date));
                    }

                    if (ctrFilterSet.MobileTermChecked)
                    {
                        // MobileTerm is passed to a Like filter exactly as the filter control
                        // returns it, with no trimming or wildcard handling here.
                        filterCollection.Add(new SqlFilter(EnumArchiv.mobileterm.ToString(), OperatorEnum.Like, ctrFilterSet.MobileTerm));
                    }

                    if (ctrFilterSet.NameUserChecked)
                    {
                        filterCollection.Add(new SqlFilter(EnumArchiv.nameuser.ToString(), OperatorEnum.Equal, ctrFilterSet.NameUser.Trim()));
                    }

                    // Application views always show only non-deleted rows. Otherwise
                    // DeletedChecked switches between only deleted and only non-deleted rows; both
                    // are never shown together.
                    if (applicationFilter != null && (applicationFilter.IdPacIsSet() || (applicationFilter.SmsIdIsSet())))
                    {
                        filterCollection.Add(new SqlFilter(EnumArchiv.deleted.ToString(), OperatorEnum.IsFalse));
                    }
                    else
                    {
                        if (ctrFilterSet.DeletedChecked)
                        {
                            filterCollection.Add(new SqlFilter(EnumArchiv.deleted.ToString(), OperatorEnum.IsTrue));
                        }
                        else
                        {
                            filterCollection.Add(new SqlFilter(EnumArchiv.deleted.ToString(), OperatorEnum.IsFalse));
                        }
                    }

                    if (ctrFilterSet.InAutonomMode)
                    {
                        // send via provider, data not be show
                        filterCollection.Add(new SqlFilter(EnumArchiv.inautonommode.ToString(), OperatorEnum.IsTrue));
                    }

                    // data
                    SytaNorMainObj.GetPersistor().LoadDataFromArchiv(
                             SytaNorMainObj.ConfigurationProduct.IdProduct.Trim().ToUpper(),
                             SytaNorMainObj.ConfigurationProduct.IdDatabase,
                             SytaNorMainObj.ConfigurationProduct.IdAmbulance.Trim().ToUpper(),
                             filterCollection.ToArray(),
                             UserConfiguration.DiacriticsSupported).ForEach(X =>
                     {
                         // The archive query uses the trimmed, upper-cased product and ambulance
                         // ids together with the SQL filters. Each returned row then goes through
                         // the in-memory name and text filters, which compare the row's
                         // upper-cased value, with null treated as empty, against the filter value
                         // as ctrFilterSet returns it.
                         bool bVratit = false;
                         // filtrovani
                         if (ctrFilterSet.NameTermChecked)
                         {
                             if (!((X.NameTerm ?? "").ToUpper().Contains(ctrFilterSet.NameTerm)))
                             {
                                 bVratit = true;
                             }
                         }
						 if (!bVratit)
						 {
							 if (ctrFilterSet.TextSmsChecked)
							 {
								 if (!((X.Text ?? "").ToUpper().Contains(ctrFilterSet.TextSms)))
								 {
									 bVratit = true;
								 }
							 }
						 }
						 if (!bVratit)
						 {
							 // Only rows that pass both in-memory filters reach the grid and add
							 // to the portion count.
							 storedSmsGridStubCollums.Add(X);
							 countSmsPorcion += X.CountSmsPortions;
						 }
                     });

                }
                catch (Exception e)
                {
                    // A failure is reported and traced, and the grid keeps the rows added before
                    // it; the rest of the method still runs.
                    cgm.lib.CgmContainer.FailException(e, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                    TraceHelper.WriteLine(this, "x", "LoadData", e);
                    // empty
                }
                finally
                {
                    storedSmsGridStubCollums.RaiseListChangedEvents = oldRaiseListChangedEvents;
                    storedSmsGridStubCollums.ResetBindings();
                }
            }

            lblNumberSMS.Text = Localizer.Control("NUMBER_OF_SEND_RECEIVED_SMS", storedSmsGridStubCollums.Count, countSmsPorcion);
            toolTip1.SetToolTip(lblNumberSMS, Localizer.Control("NUMBER_OF_SEND_RECEIVED_SMS_TOOLTIP", storedSmsGridStubCollums.Count, countSmsPorcion));

            // seradit
            TraceHelper.WriteLine(this, "", "LoadData", "Seradit");
            // The date column is the third argument to the project's Grid.Sort, alongside the
            // remembered column name and order.
            dataGridView.Sort(sortColumnNameGrid, sortColumnOrderGrid, dateTimeDataGridViewTextBoxColumn);

            // Zobrazit zarovnat a pohlidat aby to bylo viditelne i když to neni potreba
            if (dataGridView.RowCount >= 1)
            {
                // Making the last row current triggers dataGridView_CurrentCellChanged, which
                // fills the detail pane and the button states; with no rows this step is skipped.
                dataGridView.CurrentCell = dataGridView.Rows[dataGridView.RowCount - 1].Cells[0];
            }

            // filter set fill
            if (!ctrFilterSet.ListsFilled && applicationFilter == null)
            {
                // The user list is filled at most once per control, and never in an application
                // view. A failed query still passes an empty sorted list to the filter control.
                TraceHelper.WriteLine(this, "", "LoadData", "data pro comba");

                List<string> listNameUser = new List<string>();
                if (SytaNorMainObj.GetPersistorIsReady())
                {
                    try
                    {
                        listNameUser = SytaNorMainObj.GetPersistor()
                            .GetUserListFromArchiv(SytaNorMainObj.ConfigurationProduct.User != LocalizerName.USER_ADMIN ?
                                SytaNorMainObj.ConfigurationUser.Configuration.Login : null);
                    }
                    catch (Exception e)
                    {
                        TraceHelper.WriteLine(this, "x", "LoadData | pro comba", e);
                        // no action
                    }
                }

                listNameUser.Sort();
                ctrFilterSet.FillListNameUser(listNameUser);
            }

            // spustit cteni dorucenosti
            deliverySatusReader.WorkerSupportsCancellation = true;
            // A running reader is asked to cancel and is not waited for. The timer then restarts
            // the polling cycle at one second with its counter reset to 1, and
            // DeliveryStatusTimer_Tick waits while the old worker is still busy.
            if (deliverySatusReader.IsBusy)
                deliverySatusReader.CancelAsync();

            DeliveryStatusTimer.Interval = 1000;
            DeliveryStatusTimer.Enabled = true;
            DeliveryStatusTimer.HowManyTimes = 1;

            TraceHelper.WriteLine(this, "-", "LoadData");
        }

        /// <summary>
        /// Disabling the timer comes first, so a worker that honours the cancel leaves it off,
        /// because RunWorkerCompleted re-arms the timer only when the run was not cancelled.
        /// </summary>
        private void StopData()
        {
            TraceHelper.WriteLine(this, "+", "StopData");

            DeliveryStatusTimer.Enabled = false;
            if (deliverySatusReader.IsBusy)
                deliverySatusReader.CancelAsync();

            TraceHelper.WriteLine(this, "-", "StopData");
        }

        #endregion

        #region Eventy dataGridView

        /// <summary>
        /// Copies the bound StoredSmsGridStub into the detail control, or clears it to blanks,
        /// NotDefined and DateTime.MinValue when there is no current row. It then sets the delete
        /// and conversation buttons from the row count, the deleted-view filter and
        /// applicationFilter.
        /// </summary>
        private void dataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            StoredSmsGridStub currentSms = null;
            if (sender != null && ((DataGridView)sender).CurrentRow != null)
                currentSms = (StoredSmsGridStub)((DataGridView)sender).CurrentRow.DataBoundItem;

            if (currentSms == null)
            {
                ctrSmsDetail.NameTerm = "";
                ctrSmsDetail.MobileTerm = "";
                ctrSmsDetail.IsMobileTermHighlighted = false;
                ctrSmsDetail.SmsText = "";
                ctrSmsDetail.DeleledSms = false;
                ctrSmsDetail.DeliveryStatus = StatusDeliverySms.NotDefined;
                ctrSmsDetail.DeliveryDate = DateTime.MinValue;
                ctrSmsDetail.DateTimeServer = DateTime.MinValue;
                ctrSmsDetail.SendPlan = DateTime.MinValue;
                ctrSmsDetail.NameUser = "";
                ctrSmsDetail.ServerUsername = "";
            }
            else
            {
                ctrSmsDetail.NameTerm = currentSms.NameTerm;
                // The mobile number is shown formatted by CommonSms, while the grid column shows
                // the raw MobileTerm.
                ctrSmsDetail.MobileTerm = CommonSms.FormatMobileTermStatic(currentSms.MobileTerm);
                ctrSmsDetail.IsMobileTermHighlighted = false;
                ctrSmsDetail.SmsText = currentSms.Text;
                ctrSmsDetail.DeleledSms = currentSms.Deleted;
                ctrSmsDetail.DeliveryStatus = currentSms.StatusSms;
                ctrSmsDetail.DeliveryDate = currentSms.DateTimeStatus;
                ctrSmsDetail.DateTimeServer = currentSms.DateTimeServer;
                ctrSmsDetail.SendPlan = currentSms.SendPlan;
                ctrSmsDetail.NameUser = currentSms.NameUser;
                ctrSmsDetail.ServerUsername = currentSms.ServerUserName;
            }

            ctrSmsDetail.DiacriticsSupported = UserConfiguration.DiacriticsSupported;

            // Deleted rows cannot be deleted again or opened as a conversation: both buttons stay
            // off while DeletedChecked is set. In an application view with receiving disabled,
            // conversation stays off even when rows exist.
            if ((storedSmsGridStubCollums.Count >= 1) && (!ctrFilterSet.DeletedChecked))
            {
                btnVymaz.Enabled = true;
                if ((applicationFilter == null) || applicationFilter.ReceiveSmsEnabled)
                    btnKonverzace.Enabled = true;
                else
                    btnKonverzace.Enabled = false;
            }
            else
            {
                btnVymaz.Enabled = false;
                btnKonverzace.Enabled = false;
            }
        }

        /// <summary>
        /// Only body cells of the status column are drawn here; header cells (index -1) and other
        /// columns fall through to default painting.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((e.RowIndex > -1) && (e.ColumnIndex > -1) &&
                (dataGridView.Columns[e.ColumnIndex] == statusSmsDataGridViewTextBoxColumn))
            {
                // Marking the event handled suppresses the default text rendering, so the cell
                // shows only the icon drawn below, with no status text.
                e.Handled = true;

                StoredSmsGridStub currentSms = (StoredSmsGridStub)((DataGridView)sender).Rows[e.RowIndex].DataBoundItem;
                ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = (currentSms.Deleted) ? Localizer.Control("DELETED_MESSAGE_TOOLTIP") : StatusDeliverySms.TextDescription(currentSms.StatusSms);

                // A deleted row always shows the deleted icon and tooltip, whatever its delivery
                // status. The icon is disposed as soon as it has been painted.
                using (var icon = (currentSms.Deleted) ? Resources.StatusSmsDeleted : StatusDeliverySms.IconDescription(currentSms.StatusSms))
                {
                    UIHelper.PaintDataGridViewCell(e, icon, "", e.CellStyle.Font);
                }
            }
        }

        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "dataGridView_Sorted");
            // SortedColumn is read without a null check and is expected to be set whenever the
            // grid raises Sorted.
            sortColumnNameGrid = dataGridView.SortedColumn.Name;
            sortColumnOrderGrid = dataGridView.SortOrder;
        }

        private void dataGridView_DoubleClick(object sender, EventArgs e)
        {
            // The EventArgs is cast to MouseEventArgs to get the click position; only cell and
            // row-header hits open a conversation.
            DataGridView.HitTestInfo info = ((DataGridView)sender).HitTest(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
            if (info.Type == DataGridViewHitTestType.Cell || info.Type == DataGridViewHitTestType.RowHeader)
            {
                TraceHelper.WriteLine(this, "", "dataGridView_DoubleClick");
                // This calls the handler directly, so btnKonverzace.Enabled is not checked; the
                // handler itself does nothing on an empty list.
                btnKonverzace_Click(sender, EventArgs.Empty);
            }
        }

        #endregion

        #region smsStatusReader

        /// <summary>
        /// Runs on the worker thread. e.Argument is the four-string array built in
        /// DeliveryStatusTimer_Tick: index 0 is the URL, 1 the trimmed login, 2 the password and 3
        /// the provider name. The method gathers grid rows that still need a status and queries
        /// them through one of two provider paths.
        /// </summary>
        private void deliverySatusReader_DoWork(object sender, DoWorkEventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "deliverySatusReader_DoWork");

            try
            {
                List<SmsDeliveredStatus> listSmsStatusReaded = new List<SmsDeliveredStatus>();
                List<Guid> deactivatedSms = new List<Guid>();

                // je to potreba, protoze nekdy se poleta exc grid internal error snad pri smazani, ktere nastane behem prochazeni
                while (true)
                {
                    // Cancellation is checked before each attempt; a cancelled run returns early
                    // and RunWorkerCompleted then sees Cancelled.
                    if (((BackgroundWorker)sender).CancellationPending)
                    {
                        e.Cancel = true;
                        TraceHelper.WriteLine(this, "-", "deliverySatusReader_DoWork", String.Format("e.Cancel={0}", e.Cancel));
                        return;
                    }

                    try
                    {
                        TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork", String.Format("storedSmsGridStubCollums.Count={0}, e.Argument1={1}", storedSmsGridStubCollums.Count, ((String[])e.Argument)[1]));
                        // The candidate list is emptied at the start of each attempt, so an
                        // enumeration interrupted by an exception starts again from scratch
                        // instead of keeping half a list.
                        listSmsStatusReaded.Clear();

                        foreach (StoredSmsGridStub smsStub in storedSmsGridStubCollums)
                        {
                            // A row is a candidate when it is not deleted, its status is not
                            // final, its server user matches the current login after trimming, and
                            // either its planned send time has passed or its status is still
                            // NotDefined.
                            if (!smsStub.Deleted && !StatusDeliverySms.IsFinal(smsStub.StatusSms) &&
                                (smsStub.ServerUserName?.Trim() == ((String[])e.Argument)[1]?.Trim()) &&
                                ((smsStub.SendPlan <= DateTime.Now) || (smsStub.StatusSms == StatusDeliverySms.NotDefined)))
                            {
                                // ctena sms dle parametru aktualniho providera
                                if (((String[])e.Argument)[3] == "O2")
                                {
                                    // With the provider string that selects the JSON path, only
                                    // rows of that provider are collected; with any other string,
                                    // every row except that provider's rows is collected.
                                    if (smsStub.IdProvider == SmsProvider.O2)
                                    {
                                        listSmsStatusReaded.Add(new SmsDeliveredStatus(smsStub.SmsId, smsStub.SmsIdExternal, StatusDeliverySms.NotDefined, DateTime.MinValue));
                                        // Rows whose server time is more than 90 days in the past
                                        // are also listed in deactivatedSms, so the JSON path
                                        // gives them a fixed status and does not send a request
                                        // for them.
                                        if (smsStub.DateTimeServer < DateTime.Now.AddDays(-90))
                                            deactivatedSms.Add(smsStub.SmsId);
                                    }
                                    else
                                    {
                                        TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork - SmsOut", String.Format("SmsId '{0}' => provider:{1}", smsStub.SmsId, smsStub.IdProvider));
                                    }
                                }
                                else
                                {
                                    if (smsStub.IdProvider != SmsProvider.O2)
                                    {
                                        listSmsStatusReaded.Add(new SmsDeliveredStatus(smsStub.SmsId, smsStub.SmsIdExternal, StatusDeliverySms.NotDefined, DateTime.MinValue));
                                    }
                                    else
                                    {
                                        TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork - SmsOut", String.Format("SmsId '{0}' => provider:{1}", smsStub.SmsId, smsStub.IdProvider));
                                    }
                                }
                            }
                            else
                            {
                                // Skipped rows are traced one by one only when the list holds 10
                                // rows or fewer, which keeps the trace short for large lists.
                                if (storedSmsGridStubCollums.Count() <= 10)
                                {
                                    TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork - SmsOut", String.Format("SmsId '{0}' => deleted:{1}, status:{2}, serverusername:{3}, sendplan:{4}", smsStub.SmsId, smsStub.Deleted, smsStub.StatusSms, smsStub.ServerUserName, smsStub.SendPlan));
                                }
                            }
                        }

                        break;
                    }
                    catch
                    {
                        // restatr
                    }
                }

                TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork", String.Format("listSmsForQuerry.Count={0}", listSmsStatusReaded.Count));

                // sms daneho uzivatele
                if (listSmsStatusReaded.Count > 0)
                {
                    // ctena sms dle parametru aktualniho providera
                    if (((String[])e.Argument)[3] == "O2")
                    {
                        // JSON path: one request per candidate. All results collect in readedBySms
                        // and are reported to the UI in a single batch after the loop.
                        List<SmsDeliveredStatus> readedBySms = new List<SmsDeliveredStatus>();
                        SenderJsonO2 senderJson = new SenderJsonO2(((String[])e.Argument)[0]);

                        for (int i = 0; i < listSmsStatusReaded.Count; i++)
                        {
                            if (((BackgroundWorker)sender).CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            bool notFindBySmsIdExternal = true;// flag
                            Guid sendSmsId = listSmsStatusReaded[i].SmsId;// sms access
                            string sendSmsIdExternal = listSmsStatusReaded[i].SmsIdExternal;// sms access

                            // A candidate whose external id already has a result in readedBySms is
                            // not queried again and gets no result of its own, so only the first
                            // SmsId with a given external id is updated.
                            foreach (SmsDeliveredStatus readedSms in readedBySms)
                            {
                                if (readedSms.SmsIdExternal == sendSmsIdExternal)
                                {
                                    notFindBySmsIdExternal = false;
                                    break;
                                }
                            }

                            try
                            {
                                if (notFindBySmsIdExternal)
                                {
                                    // Rows older than 90 days get status code 100 with
                                    // DateTime.MinValue as their time instead of a server query.
                                    if (deactivatedSms.Contains(sendSmsId))
                                    {
                                        // je starsi 90 dni a je podstatne ze je sms neodeslana = davam sms do stavu NoSend nastavuji stav SmsOut jako nedefinovany, requestXML to vyradi
                                        int statusCode = 100;
                                        DateTime statusDateTime = DateTime.MinValue;
                                        readedBySms.Add(new SmsDeliveredStatus(sendSmsId, sendSmsIdExternal, statusCode, statusDateTime));
                                    }
                                    else
                                    {
                                        // A false return from GetSmsStatus adds nothing for this
                                        // row, so its status stays as it is until a later poll.
                                        TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork", "sendjson");
                                        // request
                                        if (senderJson.GetSmsStatus(((String[])e.Argument)[1], ((String[])e.Argument)[2], sendSmsIdExternal))
                                        {
                                            // servis
                                            Newtonsoft.Json.Linq.JObject retJson = senderJson.ResponseFromServerJson;// response
                                            Newtonsoft.Json.Linq.JToken jsValue;
                                            string status = "";
                                            int sendAt = 0;
                                            // When deliveredAt is missing it stays -1 and the
                                            // message counts as cancelled. When it is present but
                                            // not an integer, such as null, it becomes 0 and is
                                            // not cancelled; an integer value is used as given.
                                            int deliveredAt = -1;

                                            if (retJson.TryGetValue("status", out jsValue)) status = (string)jsValue;
                                            if (retJson.TryGetValue("sendAt", out jsValue)) sendAt = (int)jsValue;
                                            if (retJson.TryGetValue("deliveredAt", out jsValue))
                                            {
                                                deliveredAt = 0;
                                                if (jsValue.Type == Newtonsoft.Json.Linq.JTokenType.Integer) deliveredAt = (int)jsValue;
                                            }
                                            bool isCanceled = deliveredAt < 0;
                                            int statusCode = ResponseJsonO2SmsList.GetStatusByServerText(status, isCanceled);

                                            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0);// real is GMT
                                            DateTime statusDateTime = DateTime.MinValue;
                                            // Times are seconds since the Unix epoch. A positive
                                            // deliveredAt takes priority over sendAt; for example
                                            // sendAt 60 with deliveredAt 0 gives epoch plus one
                                            // minute, which is then converted from UTC to local
                                            // time.
                                            if (deliveredAt > 0) statusDateTime = origin.AddSeconds(deliveredAt);// if delivered
                                            else statusDateTime = origin.AddSeconds(sendAt);// if sended
                                            statusDateTime = TimeZoneInfo.ConvertTimeFromUtc(statusDateTime, TimeZoneInfo.Local);

                                            readedBySms.Add(new SmsDeliveredStatus(sendSmsId, sendSmsIdExternal, statusCode, statusDateTime));
                                        }
                                    }
                                }
                            }
                            catch (ApplicationException)
                            {
                                // continue
                            }
                        }

                        if (readedBySms.Count > 0)
                        {
                            // Results are reported only when at least one status was obtained. An
                            // ApplicationException skips just that row, while any other exception
                            // ends the run in the outer catch with nothing reported.
                            TraceHelper.WriteLine(this, "", "ReportProgress");
                            // updatovat UI
                            deliverySatusReader.ReportProgress(0, readedBySms);
                        }

                    }
                    else
                    {
                        // XML path: candidates are packed into requests of at most five ids each,
                        // and each request is sent and reported separately.
                        TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork", "listSmsForQuerry.Count > 0");

                        SenderXml senderXmlReader = new SenderXml(((String[])e.Argument)[0]);

                        List<RequestXml> listXmlRequst = new List<RequestXml>();
                        RequestXml stavSmsReq = new RequestXml(((String[])e.Argument)[1], ((String[])e.Argument)[2]);
                        // A header or item that fails to build throws into the outer catch, which
                        // ends the run before any request is sent.
                        if (!stavSmsReq.StavSmsHeaderXml())
                            throw new Exception(Localizer.Exception("XML_HEAD_DORUCENKY_NOT_CREATED"));

                        // Vytvori request na stav smsek a rozhadze je do jednotlivych request requestuv, kvuli omezeni: smsek ve stavu > 5 
                        for (int i = 0; i < listSmsStatusReaded.Count; i++)
                        {
                            if (!stavSmsReq.StavSmsAdd(listSmsStatusReaded[i].SmsId))
                                throw new Exception(Localizer.Exception("XML_COLLECTION_DORUCENY_NOT_CREATED"));

                            // A request closes after every fifth id and after the last one. For
                            // example, 12 candidates close at i = 4, 9 and 11, giving requests of
                            // 5, 5 and 2. The fresh request opened after the last one is never
                            // used.
                            if (((i + 1) % 5 == 0) || (i == listSmsStatusReaded.Count - 1))
                            {
                                listXmlRequst.Add(stavSmsReq);
                                stavSmsReq = new RequestXml(((String[])e.Argument)[1], ((String[])e.Argument)[2]);
                                if (!stavSmsReq.StavSmsHeaderXml())
                                    throw new Exception(Localizer.Exception("XML_HEAD_DORUCENKY_NOT_CREATED"));
                            }
                        }
                        for (int i = 0; i < listXmlRequst.Count; i++)
                        {
                            if (((BackgroundWorker)sender).CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            bool retval = false;
                            try
                            {
                                TraceHelper.WriteLine(this, "", "deliverySatusReader_DoWork", "sendxml");
                                // A send that throws ApplicationException is treated like a false
                                // result: that batch is skipped and the loop moves on to the next
                                // one.
                                retval = senderXmlReader.SendXML(listXmlRequst[i].XmlDocument, null);
                            }
                            catch (ApplicationException)
                            {
                            }
                            if (retval)
                            {
                                List<SmsDeliveredStatus> listSmsMobileStatusReaded = new List<SmsDeliveredStatus>();
                                ResponseXmlDelivered response = new ResponseXmlDelivered(senderXmlReader.ResponseFromServerXML);

                                // Each successful batch goes to the UI as its own progress report,
                                // so the grid updates batch by batch.
                                listSmsMobileStatusReaded.AddRange(response.ListSmsDeliveredStatus());

                                TraceHelper.WriteLine(this, "", "ReportProgress");
                                // updatovat UI
                                deliverySatusReader.ReportProgress(0, listSmsMobileStatusReaded);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are reported but not rethrown, so the run ends as not cancelled and
                // RunWorkerCompleted schedules the next poll as usual.
                cgm.lib.CgmContainer.FailException(exc, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                TraceHelper.WriteLine(this, "x", "deliverySatusReader_DoWork", exc);
                // nic
            }

            TraceHelper.WriteLine(this, "-", "deliverySatusReader_DoWork");
        }

        /// <summary>
        /// Runs on the UI thread. Each reported status updates the first grid item with the same
        /// SmsId, if there is one, and is written to the archive in every case.
        /// </summary>
        private void deliverySatusReader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "deliverySatusReader_ProgressChanged");

            try
            {
                foreach (SmsDeliveredStatus smsStatus in (List<SmsDeliveredStatus>)(e.UserState))
                {
                    // aktulizace v gridu
                    foreach (StoredSmsGridStub item in storedSmsGridStubCollums)
                    {
                        // Only the status and its time change; other item fields and the list
                        // order stay as they are.
                        if (item.SmsId == smsStatus.SmsId)
                        {
                            item.StatusSms = smsStatus.StatusSms;
                            item.DateTimeStatus = smsStatus.StatusDateTime;
                            break;
                        }
                    }

                    // updatovat v archivu
                    saveDeliveryStatusToArchiv(smsStatus);
                }

                // Cell nema refrech, je tam problem jinak, dirty manipulace s CurrentCell prekresli bunky
                DataGridViewCell actCell = dataGridView.CurrentCell;
                // Setting CurrentCell to null and back also raises dataGridView_CurrentCellChanged
                // twice, so the detail pane is cleared and then refilled with the new status of
                // the selected row.
                dataGridView.CurrentCell = null;
                dataGridView.CurrentCell = actCell;
                dataGridView.Refresh();
            }
            catch (Exception exc)
            {
                cgm.lib.CgmContainer.FailException(exc, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                TraceHelper.WriteLine(this, "x", "deliverySatusReader_ProgressChanged", exc);
                // NIC
            }

            TraceHelper.WriteLine(this, "-", "deliverySatusReader_ProgressChanged");
        }

        private void DeliveryStatusTimer_Tick(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "DeliveryStatusTimer_Tick");

            // The timer is switched off first, so each tick starts at most one run; only the busy
            // branch here or RunWorkerCompleted turns it back on.
            try
            {
                ((TimerDelivery)sender).Enabled = false;

                if (deliverySatusReader.IsBusy)
                {
                    ((TimerDelivery)sender).Interval = 1000;
                    ((TimerDelivery)sender).Enabled = true;
                }
                else
                {
                    // With an empty login, password or URL no worker starts and the timer stays
                    // off until the next LoadData arms it again.
                    if (!String.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Login) &&
                        !String.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Password) &&
                        !String.IsNullOrEmpty(SytaNorMainObj.ConfigurationUser.Configuration.Url))
                    {
                        // The order of these four strings is what deliverySatusReader_DoWork reads
                        // by index; the provider enum's ToString result selects its path.
                        String[] param = { new String(SytaNorMainObj.ConfigurationUser.Configuration.Url.ToCharArray()),
                                                new String(SytaNorMainObj.ConfigurationUser.Configuration.Login.Trim().ToCharArray()),
                                                new String(SytaNorMainObj.ConfigurationUser.Configuration.Password.ToCharArray()),
                                                new String(SytaNorMainObj.ConfigurationUser.Configuration.Provider.ToString().ToCharArray())
                        };
                        deliverySatusReader.RunWorkerAsync(param);
                    }
                }

            }
            catch (Exception exc)
            {
                cgm.lib.CgmContainer.FailException(exc, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                TraceHelper.WriteLine(this, "x", "DeliveryStatusTimer_Tick", exc);
                // nic
            }

            TraceHelper.WriteLine(this, "-", "DeliveryStatusTimer_Tick");
        }

        /// <summary>
        /// Schedules the next poll after each run that was not cancelled. LoadData sets the counter
        /// to 1, so after the first run the next five runs follow 10 seconds apart, and from the
        /// run that sees a counter of 6 onward the gap is 60 seconds.
        /// </summary>
        private void deliverySatusReader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "deliverySatusReader_RunWorkerCompleted");

            try
            {
                if (!e.Cancelled)
                {
                    // A cancelled run leaves the timer as StopData or LoadData last set it, so a
                    // cancel never schedules an extra poll.
                    if (DeliveryStatusTimer.HowManyTimes < 6)
                        DeliveryStatusTimer.Interval = 10 * 1000;
                    else
                        DeliveryStatusTimer.Interval = 60 * 1000;
                    DeliveryStatusTimer.HowManyTimes++;

                    DeliveryStatusTimer.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                cgm.lib.CgmContainer.FailException(exc, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                TraceHelper.WriteLine(this, "x", "deliverySatusReader_RunWorkerCompleted", exc);
                // nic
            }

            TraceHelper.WriteLine(this, "-", "deliverySatusReader_RunWorkerCompleted");
        }

        #endregion

        #region Archiv

        private void saveDeliveryStatusToArchiv(SmsDeliveredStatus smsStatus)
        {
            TraceHelper.WriteLine(this, "+", "saveDeliveryStatusToArchiv");

            // When the persistor is not ready the status is silently not saved, although the grid
            // item has already been updated.
            if (SytaNorMainObj.GetPersistorIsReady())
            {
                SytaNorMainObj.GetPersistor().SaveDeliveryStatusToArchiv
                    (smsStatus.SmsId, smsStatus.StatusSms, smsStatus.StatusDateTime);
            }

            TraceHelper.WriteLine(this, "-", "saveDeliveryStatusToArchiv");
        }

        private void saveDeleteToArchiv(StoredSmsGridStub deletedSms)
        {
            TraceHelper.WriteLine(this, "+", "saveDeleteToArchiv");

            if (SytaNorMainObj.GetPersistorIsReady())
            {
                // The archive only marks the SMS as deleted; removing the row from the grid is up
                // to btnVymaz_Click.
                SytaNorMainObj.GetPersistor().SaveDeleteToArchiv(deletedSms.SmsId, true);
            }

            TraceHelper.WriteLine(this, "-", "saveDeleteToArchiv");
        }

        #endregion

        #region OnCtrFilterSetLoad

        private void OnCtrFilterSetLoad_Click(object sender, EventArgs e)
        {
            // Reloads only while the control is visible and enabled; at other times the filter
            // change takes effect at the next LoadData.
            if (this.Visible && this.Enabled)
            {
                TraceHelper.WriteLine(this, "+", "OnCtrFilterSetLoad_Click");

                LoadData();

                TraceHelper.WriteLine(this, "-", "OnCtrFilterSetLoad_Click");
            }
        }

        #endregion

        #region KeyDowns

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed so the grid does not move to the next row; the parent form's
            // accept button still handles Enter as set up in OnVisibleChanged.
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control && !e.Shift)
            {
                e.Handled = true; // denying "Enter" key press  
            }

            if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift)
            {
                TraceHelper.WriteLine(this, "", "dataGridView_KeyDown Del");
                // Delete works only when the delete button is enabled, which follows the rules in
                // dataGridView_CurrentCellChanged.
                if (btnVymaz.Enabled)
                {
                    // simulace kliku
                    btnVymaz_Click(btnVymaz, EventArgs.Empty);
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region Vymaz, Konverzace

        /// <summary>
        /// Deletes the selected rows in the archive and from the list, then keeps the current
        /// position within range. A single selected row is deleted without asking; with several
        /// rows only an explicit Yes proceeds.
        /// </summary>
        private void btnVymaz_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnVymaz_Click");
            try
            {
                int idSmsPos = 0;
                CurrencyManager cm = (CurrencyManager)BindingContext[dataGridView.DataSource];
                if (cm != null && cm.List.Count > 0)
                {
                    idSmsPos = cm.Position;
                    bool remove = true;
                    if (dataGridView.SelectedRows.Count > 1)
                    {
                        if (System.Windows.Forms.MessageBox.Show(String.Format("{0}\n{1}", Localizer.Message("SELECT_ANY_SMS"), Localizer.Message("CONFIRM_DELETE")), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                            remove = false;
                    }

                    if (remove)
                    {
                        // nastaveni RWLocku
                        bool oldRaiseListChangedEvents = storedSmsGridStubCollums.RaiseListChangedEvents;

                        // Rows already flagged as deleted are left alone. Each other row is marked
                        // in the archive before it is removed from the list, so an archive failure
                        // stops the loop before that row leaves the grid.
                        foreach (DataGridViewRow rowToDelete in dataGridView.SelectedRows)
                        {
                            StoredSmsGridStub c = (StoredSmsGridStub)rowToDelete.DataBoundItem;
                            if (c.Deleted == false)
                            {
                                saveDeleteToArchiv(c);
                                // When the list is down to its last row, notifications are
                                // switched off before Remove; the check below restores them and
                                // calls ResetBindings so the grid redraws once.
                                if (storedSmsGridStubCollums.Count <= 1)
                                    storedSmsGridStubCollums.RaiseListChangedEvents = false;
                                storedSmsGridStubCollums.Remove(c);
                            }
                        }

                        if (oldRaiseListChangedEvents != storedSmsGridStubCollums.RaiseListChangedEvents)
                        {
                            storedSmsGridStubCollums.RaiseListChangedEvents = oldRaiseListChangedEvents;
                            storedSmsGridStubCollums.ResetBindings();
                        }
                    }

                    // When the saved position is now past the end, for example position 4 after
                    // the list shrank to 3 items, the position moves to the last item, index 2.
                    if (idSmsPos >= cm.List.Count && cm.List.Count > 0)
                    {
                        cm.Position = cm.List.Count - 1;
                        cm.Refresh();
                    }
                }
            }
            catch (Exception exc)
            {
                cgm.lib.CgmContainer.FailException(exc, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnVymaz_Click", exc);
                // nic
            }

            TraceHelper.WriteLine(this, "-", "btnVymaz_Click");
        }

        /// <summary>
        /// Zavolani z nadrazeneho formu StoreSmsFrm
        /// </summary>
        /// <param name="selectLastSms"></param>
        internal void PerformConversationClick(Boolean selectLastSms)
        {
            // Does nothing unless the conversation button is visible and enabled. With
            // selectLastSms the current cell moves to the row whose index in
            // storedSmsGridStubCollums has the newest DateTime, keeping the current column; an
            // empty list leaves the selection unchanged.
            if (btnKonverzace.Visible && btnKonverzace.Enabled)
            {
                if (selectLastSms)
                {
                    // OrderByDescending keeps the original order for equal keys, so among several
                    // rows with the same newest DateTime the first one in the list is chosen.
                    int indexLastSms = storedSmsGridStubCollums
                         .Select((sms, index) => new { sms, index })
                        .OrderByDescending(A => A.sms.DateTime)
                        .FirstOrDefault()?.index ?? -1;
                    if (indexLastSms >= 0)
                        dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, indexLastSms];
                }
                btnKonverzace.PerformClick();
            }
        }

        private void btnKonverzace_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnKonverzace_Click");

            try
            {
                // The dialog is modal and disposed when it closes. It is opened only when the list
                // has rows, and it starts from the current row, which must be set at that point.
                using (ConversationFlowFrm cSmsfrm = new ConversationFlowFrm())
                {
                    CurrencyManager cm = (CurrencyManager)BindingContext[dataGridView.DataSource];
                    if (cm != null && cm.List.Count > 0)
                    {
                        var currentRow = (StoredSmsGridStub)dataGridView.CurrentRow.DataBoundItem;
                        cSmsfrm.SytaNorMain = SytaNorMainObj;
                        cSmsfrm.MessagesCollectionXml = this.MessagesCollectionXml;
                        cSmsfrm.StartSms = currentRow;
                        cSmsfrm.ShowDialog();
                    }
                }
            }
            catch (Exception exc)
            {
                cgm.lib.CgmContainer.FailException(exc, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnKonverzace_Click", exc);
                // nic
            }

            TraceHelper.WriteLine(this, "-", "btnKonverzace_Click");
        }

        #endregion

        #region User - Preferences

        /// <summary>
        /// Stores the grid column layout as XML, or null when the grid reports no columns, together
        /// with the scaling factor, the sort, and the splitter position when visible.
        /// RestoreUserPreferences uses the stored factor to rescale later; errors are only traced,
        /// and Save is then skipped.
        /// </summary>
        internal void SaveUserPreferences(SytaNor.Sms.Tools.UI.Common.FormPreferencesWrapper w)
        {
            if (w != null)
            {
                TraceHelper.WriteLine(this, "+", "SaveUserPreferences");

                try
                {
                    ColumnInfoCol gridColumnInfo = dataGridView.GetColumnInfo();
                    string columnInfo = null;
                    if (gridColumnInfo != null && gridColumnInfo.Count > 0)
                    {
                        columnInfo = new XmlPersistor<ColumnInfoCol>(gridColumnInfo).ToXml();
                    }

                    w[_STORESMS_COLUMN_INFO_KEY] = columnInfo;
                    w[_STORESMS_COLUMN_SCALING_FACTOR] = ConversionHelper.ToString(UIHelper.FormScalingFactor);
                    w[_STORESMS_SORT_ORDER] = ConversionHelper.ToString(sortColumnOrderGrid);
                    w[_STORESMS_SORT_COLUMN] = sortColumnNameGrid;

                    // The splitter position is saved only while the control is visible, so the
                    // value from an earlier save is kept otherwise.
                    if (this.Visible)
                    {
                        w[_SMS_SPLITTER_DISTANCE] = ConversionHelper.ToString(SplitterDistance);
                    }

                    w.Save();
                }
                catch (Exception exc)
                {
                    TraceHelper.WriteLine(this, "x", "SaveUserPreferences", exc);
                }

                TraceHelper.WriteLine(this, "-", "SaveUserPreferences");
            }
        }


        /// <summary>
        /// Reads back what SaveUserPreferences stored and rescales widths and the splitter when the
        /// current scaling factor differs from the stored one. The restored sort takes effect at
        /// the next LoadData; errors are only traced and leave the rest unrestored.
        /// </summary>
        internal void RestoreUserPreferences(SytaNor.Sms.Tools.UI.Common.FormPreferencesWrapper w)
        {
            if (w != null)
            {
                TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");

                try
                {
                    int columnScalingFactor = 0;
                    // A missing or unparsable factor leaves 0, which turns off all rescaling
                    // below.
                    Int32.TryParse(w[_STORESMS_COLUMN_SCALING_FACTOR], out columnScalingFactor);

                    string info = w[_STORESMS_COLUMN_INFO_KEY];

                    if (!String.IsNullOrEmpty(info))
                    {
                        ColumnInfoCol gridColumnInfo = XmlPersistor<ColumnInfoCol>.CreateObjectFromXml(info);
                        if (gridColumnInfo != null)
                        {
                            if (columnScalingFactor != 0 && columnScalingFactor != UIHelper.FormScalingFactor)
                            {
                                foreach (ColumnInfoObj c in gridColumnInfo)
                                {
                                    // Widths scale by current over stored factor; for example
                                    // width 100 saved at 100 becomes 150 at a current factor of
                                    // 150.
                                    c.Width = (int)(UIHelper.FormScalingFactor * (float)c.Width / (float)columnScalingFactor);
                                }
                            }

                            dataGridView.ApplyColumnInfo(gridColumnInfo);
                        }
                    }

                    string SplitterDistanceCountStr = w[_SMS_SPLITTER_DISTANCE];
                    if (!String.IsNullOrEmpty(SplitterDistanceCountStr))
                    {
                        Int32 NewSplitterDistance = ConversionHelper.ToInt32(SplitterDistanceCountStr);
                        if (columnScalingFactor != 0 && columnScalingFactor != UIHelper.FormScalingFactor)
                        {
                            NewSplitterDistance = (int)((float)UIHelper.FormScalingFactor * (float)NewSplitterDistance / (float)columnScalingFactor);
                        }

                        // Out-of-range values are ignored; for a control 400 high the splitter is
                        // accepted only from 30 to 350.
                        if (NewSplitterDistance >= 30 && NewSplitterDistance <= this.Height - 50)
                            SplitterDistance = NewSplitterDistance;
                    }

                    // sort
                    sortColumnOrderGrid = ConversionHelper.ToSortOrder(w[_STORESMS_SORT_ORDER]);
                    // A missing key yields whatever the wrapper returns for it, and that value is
                    // passed to the grid's Sort on the next LoadData.
                    sortColumnNameGrid = w[_STORESMS_SORT_COLUMN];
                }
                catch (Exception exc)
                {
                    TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", exc);
                }

                TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");

            }
        }
        #endregion
    }
}
