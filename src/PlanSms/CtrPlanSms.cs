/*
 * Shows the queued SMS whose validity starts after today in a grid with a detail pane, and lets
 * the user re-plan, send or delete the selected ones. The host form calls OnShown after the form
 * is displayed; OnShown sets the filter mode and calls loadData. The filter control's LoadClick
 * and a completed re-plan reload the list the same way. Every action reads the selected rows
 * through selectedMessages, writes through the persistor of SytaNorMain, and ends in
 * adjustDetailSMSView, which refreshes the detail and the button states. Sent messages collect in
 * MessagesSmsSended, and the sort, column layout and splitter position are kept in a
 * FormPreferencesWrapper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

using valvivex.lib;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.Helpers;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools.XML;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.PlanSms
{
    /// <summary>
    /// Ovládací element se seznamem naplánovaných SMS (platnost začíná po dnešku): přeplánování,
    /// okamžité odeslání a smazání
    /// </summary>
    [ComVisible(false)]
    public partial class CtrPlanSms : UserControl
    {
        /// <summary>
        /// Keys under which SaveUserPreferences and RestoreUserPreferences store this control's
        /// layout in the FormPreferencesWrapper. Changing a value orphans preferences already saved
        /// under the old key.
        /// </summary>
        private const string _PLANSMS_COLUMN_INFO_KEY = "PlanSmsColumnInfoKey";
        private const string _PLANSMS_SPLITTER_DISTANCE = "PlanSmsSplitterDistance";
        private const string _PLANSMS_COLUMN_SCALING_FACTOR = "PlanSmsScalingFactor";
        private const string _PLANSMS_SORT_ORDER = "PlanSmsSortOrder";
        private const string _PLANSMS_SORT_COLUMN = "PlanSmsSortColumn";

        /// <summary>
        /// Must be set through SytaNorMain before OnShown, because loadData, the button handlers
        /// and adjustDetailSMSView use it without a null check.
        /// </summary>
        private SytaNorMain sytaNorMain;
        private XmlDocument xmlSmsCollectionIn;
        /// <summary>
        /// Created here, so MessagesSmsSended never returns null. Only btnOdesli_Click adds to it,
        /// and nothing in this control removes from it.
        /// </summary>
        private List<MessageSms> messagesSmsSended = new List<MessageSms>();

        /// <summary>
        /// Starts as SortOrder.None with an empty column name until dataGridView_Sorted or
        /// RestoreUserPreferences fills them. loadData reapplies both after every reload.
        /// </summary>
        private SortOrder sortColumnOrderGrid;
        private String sortColumnNameGrid = "";

        /// <summary>
        /// Reference na třídu s logikou aplikace
        /// </summary>
        internal SytaNorMain SytaNorMain
        {
            set { this.sytaNorMain = value; }
        }

        /// <summary>
        /// Vstupní XML obrazovky k odeslání (v režimu prohlížení null)
        /// </summary>
        internal XmlDocument MessagesCollectionXml
        {
            set { this.xmlSmsCollectionIn = value; }
        }

        /// <summary>
        /// Zprávy odeslané z této obrazovky; CtrSendSms je přidá do svého výstupu
        /// </summary>
        internal List<MessageSms> MessagesSmsSended
        {
            get { return this.messagesSmsSended; }
        }

        /// <summary>
        /// SplitterDistance - umožňuje načítat a nastavit umístění oddělovače desky.
        /// </summary>
        public Int32 SplitterDistance
        {
            get { return this.splitContainer.SplitterDistance; }
            // RestoreUserPreferences writes through here only after checking that the value lies
            // between 30 and Height - 50.
            set { this.splitContainer.SplitterDistance = value; }
        }

        public CtrPlanSms()
        {
            InitializeComponent();

            // The design-time column widths are a percentage of the scaling factor, as on the
            // send screen.
            for (int i = 0; i < this.dataGridView.ColumnCount; i++)
            {
                // Example: with FormScalingFactor 125, a designer width of 80 becomes (int)(125 *
                // 0.01 * 80) = 100. Any fractional part is truncated.
                this.dataGridView.Columns[i].Width = (int)(UIHelper.FormScalingFactor * 0.01 * this.dataGridView.Columns[i].Width);
            }
        }

        /// <summary>
        /// Volá PlanSmsFrm po zobrazení okna: načte naplánované zprávy
        /// </summary>
        internal void OnShown()
        {
            TraceHelper.WriteLine(this, "+", "OnShown");
            try
            {
                // Setting the mode writes the filter label; Dnes shows every planned message.
                this.ctrFilterSet.NaplanovaneObdobiTyp = FiltrNaplanovaneObdobi.Dnes;
                // Makes Escape act as btnZavri, which closes the parent form. ParentForm is read
                // here, so the control must already sit on its form.
                this.ParentForm.CancelButton = this.btnZavri;
                this.loadData();
                // loadData has set the current cell, so focusing the grid lets the keyboard,
                // including Delete, act on it at once.
                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                // A failure while loading is reported and traced but not rethrown, so the window
                // stays open, possibly with an empty list.
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "OnShown", exception);
            }
            TraceHelper.WriteLine(this, "-", "OnShown");
        }

        private void ctrFilterSet_LoadClick(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "ctrFilterSet_LoadClick");
            // Reloads with whatever period the filter control holds at the moment of the click.
            this.loadData();
            TraceHelper.WriteLine(this, "-", "ctrFilterSet_LoadClick");
        }

        /// <summary>
        /// Loads the queue items whose validity starts after today (the send screen shows the
        /// rest) and, for a chosen period, the eBooking items of that period; then keeps those the
        /// filter of ctrFilterSet lets through.
        /// </summary>
        private void loadData()
        {
            TraceHelper.WriteLine(this, "+", "LoadData");
            // Cleared first, so a persistor that is not ready or a failed load leaves an empty
            // list rather than stale rows.
            this.messagesSmsInGrid.Clear();

            try
            {
                if (this.sytaNorMain.GetPersistorIsReady())
                {
                    List<IFilter> filters = new List<IFilter>();
                    // Only queue items with validfrom at or after tomorrow's midnight are read.
                    // Run at 23:59, the bound is 00:00 of the next day, so anything valid from
                    // today stays on the send screen.
                    filters.Add(new SqlFilter(SytaNorSQL.EnumFronta.validfrom.ToString(), OperatorEnum.GreaterEqual, DateTime.Now.Date.AddDays(1)));

                    // The keys are normalised the same way as in SaveToFronta: product and
                    // ambulance ids trimmed and upper-cased. A null footer is replaced by an empty
                    // string.
                    List<MessageSms> planned = this.sytaNorMain.GetPersistor().LoadDataFromFronta(this.sytaNorMain.ConfigurationUser.Configuration.Login, this.sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(), this.sytaNorMain.ConfigurationProduct.IdDatabase, this.sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper(),
                        filters.ToArray(), this.sytaNorMain.ConfigurationUser.Configuration.Footer ?? string.Empty, this.sytaNorMain.ConfigurationUser.Configuration.DiacriticsSupported);

                    FiltrNaplanovaneObdobi filtr = this.ctrFilterSet.NaplanovaneObdobiTyp;
                    // Only the two interval modes append eBooking items, scheduled in that mode's
                    // begin-to-end interval; any other mode reads only the queue.
                    if (filtr == FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti)
                    {
                        int scheduledCount;
                        planned.AddRange(this.sytaNorMain.GetSchedulledMessages(out scheduledCount, true, this.ctrFilterSet.ValidFromBegin, this.ctrFilterSet.ValidFromEnd, false));
                    }
                    else if (filtr == FiltrNaplanovaneObdobi.IntervalKonecPlatnosti)
                    {
                        int scheduledCount;
                        planned.AddRange(this.sytaNorMain.GetSchedulledMessages(out scheduledCount, true, this.ctrFilterSet.ValidToBegin, this.ctrFilterSet.ValidToEnd, false));
                    }

                    // Each message, whether from the queue or from eBooking, is kept only when
                    // IsValidFromValidTo returns false for BeforeAndActual. Outside Dnes, it must
                    // also fall in the chosen period given by the filter's four bounds.
                    foreach (MessageSms message in planned)
                    {
                        // Dnes is the unrestricted mode here: every planned message is shown.
                        if (!message.IsValidFromValidTo(FiltrNaplanovaneObdobi.BeforeAndActual)
                            && (filtr == FiltrNaplanovaneObdobi.Dnes || message.IsValidFromValidTo(filtr, this.ctrFilterSet.ValidFromBegin, this.ctrFilterSet.ValidFromEnd, this.ctrFilterSet.ValidToBegin, this.ctrFilterSet.ValidToEnd)))
                        {
                            this.messagesSmsInGrid.Add(message);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "LoadData", exception);
            }

            // The list was rebuilt, so the sort saved by dataGridView_Sorted or
            // RestoreUserPreferences is applied again, with dateTimeDataGridViewTextBoxColumn
            // passed along with the saved name and order.
            this.dataGridView.Sort(this.sortColumnNameGrid, this.sortColumnOrderGrid, this.dateTimeDataGridViewTextBoxColumn);
            if (this.dataGridView.RowCount >= 1)
            {
                // The last row becomes current, so after sorting the detail shows the bottom row.
                // With no rows, CurrentRow stays null and the detail is cleared.
                this.dataGridView.CurrentCell = this.dataGridView.Rows[this.dataGridView.RowCount - 1].Cells[0];
            }
            // Runs even after a failed load, so the detail and the buttons match whatever the list
            // holds.
            this.adjustDetailSMSView();

            TraceHelper.WriteLine(this, "-", "LoadData");
        }

        /// <summary>
        /// Collects the bound MessageSms of each selected row in the order of SelectedRows, and
        /// returns an empty list when nothing is selected. Each row's DataBoundItem must be a
        /// MessageSms.
        /// </summary>
        private List<MessageSms> selectedMessages()
        {
            List<MessageSms> selected = new List<MessageSms>();
            foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
            {
                selected.Add((MessageSms)row.DataBoundItem);
            }
            return selected;
        }

        private void btnPreplanuj_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnPreplanuj_Click");
            try
            {
                List<MessageSms> selected = this.selectedMessages();
                if (selected.Count > 0)
                {
                    // When the selection has no eBooking message, result stays Yes and the replan
                    // dialog opens without a question.
                    int smsEbooking = selected.FindAll(m => m.SmsType == CommonSms.SmsTypeEnum.Ebooking).Count;
                    DialogResult result = DialogResult.Yes;

                    // eBooking messages are planned in eBooking: one alone, or all of them, are
                    // refused; of a mixed selection only the others are re-planned on Yes.
                    if (smsEbooking > 0)
                    {
                        if (selected.Count == 1)
                        {
                            result = MessageSms.ShowMessageBoxEbookingReplan();
                        }
                        else
                        {
                            // The flag is true only when every selected message is eBooking.
                            // Example: 3 selected with 1 eBooking passes false; 3 of 3 passes
                            // true.
                            result = MessageSms.ShowMessageBoxEbookingReplans(smsEbooking >= selected.Count);
                        }
                    }

                    if (result == DialogResult.Yes)
                    {
                        using (ReplanFrm replanFrm = new ReplanFrm(""))
                        {
                            // The dialog starts from the first selected message's dates, even if
                            // that one is eBooking. On OK, the same From and To go to every
                            // non-eBooking message in the selection.
                            replanFrm.ValidFrom = selected[0].ValidFrom;
                            replanFrm.ValidTo = selected[0].ValidTo;

                            if (replanFrm.ShowDialog(UIHelper.WindowFromHandle(this.Handle)) == DialogResult.OK)
                            {
                                foreach (MessageSms message in selected)
                                {
                                    if (message.SmsType != CommonSms.SmsTypeEnum.Ebooking)
                                    {
                                        message.ValidFrom = replanFrm.ValidFrom;
                                        message.ValidTo = replanFrm.ValidTo;
                                        // Without a ready persistor, the new dates reach only the
                                        // in-memory object. loadData below then rebuilds the list
                                        // from the queue.
                                        if (this.sytaNorMain.GetPersistorIsReady())
                                        {
                                            this.sytaNorMain.GetPersistor().SaveToFronta(message, this.sytaNorMain.ConfigurationUser.Configuration.Login, this.sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(), this.sytaNorMain.ConfigurationProduct.IdDatabase, this.sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper());
                                        }
                                    }
                                }

                                // A message now valid from today goes back to the send screen, one
                                // outside the filter leaves the list.
                                this.loadData();
                            }
                        }
                    }
                }
                // Runs also when nothing was selected or a question was declined.
                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnPreplanuj_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnPreplanuj_Click");
        }

        private void btnOdesli_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnOdesli_Click");
            try
            {
                // Send receives the selection and returns the messages it sent. Only those move
                // from the grid to messagesSmsSended, so unsent ones stay listed; the list is not
                // reloaded from the queue.
                List<MessageSms> odeslane = MessagesSender.Send(this.Handle, this.sytaNorMain, this.selectedMessages(), false);

                foreach (MessageSms odeslana in odeslane)
                {
                    this.messagesSmsSended.Add(odeslana);
                    this.messagesSmsInGrid.Remove(odeslana);
                }
                // Re-evaluates the detail and disables the buttons once the last row has gone.
                this.adjustDetailSMSView();
                this.dataGridView.Focus();
            }
            catch (Exception exception)
            {
                ValvivexContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                TraceHelper.WriteLine(this, "x", "btnOdesli_Click", exception);
            }
            TraceHelper.WriteLine(this, "-", "btnOdesli_Click");
        }

        private void btnVymaz_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnVymaz_Click");
            try
            {
                List<MessageSms> selected = this.selectedMessages();
                if (selected.Count > 0)
                {
                    DialogResult result = DialogResult.Yes;
                    // A single non-eBooking message keeps result Yes and is deleted without
                    // confirmation. Several messages always get the general question first, and
                    // then the eBooking one if any are eBooking.
                    int smsEbooking = selected.FindAll(m => m.SmsType == CommonSms.SmsTypeEnum.Ebooking).Count;

                    // The same confirmations as the send screen asks.
                    if (selected.Count > 1)
                    {
                        // Yes-No-Cancel: only Yes continues, while No and Cancel both leave the
                        // selection untouched.
                        result = MessageBox.Show(string.Format("{0}\n{1}", Localizer.Message("SELECT_ANY_SMS"), Localizer.Message("CONFIRM_DELETE")), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes && smsEbooking > 0)
                        {
                            // Asked only after a Yes. The flag is true when the whole selection is
                            // eBooking.
                            result = MessageSms.ShowMessageBoxEbookingDeletes(smsEbooking >= selected.Count);
                        }
                    }
                    else if (smsEbooking > 0)
                    {
                        result = MessageSms.ShowMessageBoxEbookingDelete();
                    }

                    if (result == DialogResult.Yes)
                    {
                        foreach (MessageSms message in selected)
                        {
                            // Archived as deleted first, then removed from the queue.
                            message.Protocol = CommonSms.ProtocolEnum.Delete;
                            if (this.sytaNorMain.GetPersistorIsReady())
                            {
                                this.sytaNorMain.GetPersistor().SaveToArchiv(true, message, this.sytaNorMain.ConfigurationUser.Configuration.Login, this.sytaNorMain.ConfigurationProduct.IdProduct, this.sytaNorMain.ConfigurationProduct.IdDatabase, this.sytaNorMain.ConfigurationProduct.IdAmbulance);
                                this.sytaNorMain.GetPersistor().DeleteFromFronta(message.SmsId);
                            }
                            // The row leaves the grid whether or not the persistor was ready.
                            this.messagesSmsInGrid.Remove(message);
                        }
                        this.adjustDetailSMSView();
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

        private void btnZavri_Click(object sender, EventArgs e)
        {
            // Escape also ends here, through the CancelButton set in OnShown.
            ParentForm.Close();
        }

        private void dataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            this.adjustDetailSMSView();
        }

        private void dataGridView_DoubleClick(object sender, EventArgs e)
        {
            // The event arguments are cast to MouseEventArgs to hit-test the click position. Only
            // a double-click on a cell or a row header re-plans, so column headers and empty space
            // are ignored.
            DataGridView.HitTestInfo hitTestInfo = this.dataGridView.HitTest(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
            if (hitTestInfo.Type == DataGridViewHitTestType.Cell || hitTestInfo.Type == DataGridViewHitTestType.RowHeader)
            {
                // Called directly, so the same eBooking questions and replan dialog apply as with
                // the button.
                btnPreplanuj_Click(this.btnPreplanuj, EventArgs.Empty);
            }
        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Reacts only to a plain Delete without modifiers, and only while btnVymaz is enabled,
            // which means the list has rows. Handled stops the grid's own processing of the key.
            if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift && this.btnVymaz.Enabled)
            {
                btnVymaz_Click(this.btnVymaz, EventArgs.Empty);
                e.Handled = true;
            }
        }

        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Binding errors in the grid are traced and reported through ValvivexContainer, since
            // a handled DataError suppresses the DataGridView's default error dialog.
            TraceHelper.WriteLine(this, "x", "dataGridView_DataError", e.Exception);
            ValvivexContainer.FailException(e.Exception, "DataGridView_DispatcherUnhandledException", new StackTrace(true));
        }

        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            // Remembers the column the user sorted by and its direction, so loadData can restore
            // them and SaveUserPreferences can persist them.
            this.sortColumnNameGrid = this.dataGridView.SortedColumn.Name;
            this.sortColumnOrderGrid = this.dataGridView.SortOrder;
        }

        /// <summary>
        /// Shows the current message in the detail and enables the actions when the list has rows.
        /// </summary>
        private void adjustDetailSMSView()
        {
            // Stays null when the grid has no current row, and every detail field then gets an
            // empty string or null.
            MessageSms message = null;
            if (this.dataGridView.CurrentRow != null)
            {
                message = (MessageSms)this.dataGridView.CurrentRow.DataBoundItem;
            }

            // Footer and diacritics settings are re-read from the user configuration on each call.
            this.ctrSendSmsDetail.SetDiacriticsSupported(this.sytaNorMain.ConfigurationUser);
            this.ctrSendSmsDetail.SetFooterAttributes(this.sytaNorMain.ConfigurationUser);
            this.ctrSendSmsDetail.NameTerm = message != null ? message.NameTerm : "";
            this.ctrSendSmsDetail.MobileTerm = message != null ? CommonSms.FormatMobileTermStatic(message.MobileTerm) : "";
            // Highlighted only when a message exists and its number fails MobbileTermIsValid for
            // the product's roaming setting.
            this.ctrSendSmsDetail.IsMobileTermHighlighted = message != null && !message.MobbileTermIsValid(this.sytaNorMain.ConfigurationProduct.RoamingEnabled);
            this.ctrSendSmsDetail.SmsText = message != null ? message.Text : "";
            this.ctrSendSmsDetail.ValidFrom = message != null ? message.ValidFrom : (DateTime?)null;
            this.ctrSendSmsDetail.ValidTo = message != null ? message.ValidTo : (DateTime?)null;

            // The buttons follow the list count, not the selection. With rows present they stay
            // enabled even if no row is selected, and the handlers then get an empty selection.
            bool hasRows = this.messagesSmsInGrid.Count > 0;
            this.btnPreplanuj.Enabled = hasRows;
            this.btnOdesli.Enabled = hasRows;
            this.btnVymaz.Enabled = hasRows;
        }

        /// <summary>
        /// Save user preferences
        /// </summary>
        internal void SaveUserPreferences(FormPreferencesWrapper w)
        {
            // A null wrapper does nothing. Exceptions are only traced, so a failure keeps whatever
            // keys were written before it.
            if (w != null)
            {
                TraceHelper.WriteLine(this, "+", "SaveUserPreferences");
                try
                {
                    GridSupport.ColumnInfoCol infoCol = this.dataGridView.GetColumnInfo();
                    // Stays null when the grid returns no column info, and null is then stored
                    // under the key.
                    string colXmlValue = null;
                    if (infoCol != null && infoCol.Count > 0)
                        colXmlValue = new XmlPersistor<GridSupport.ColumnInfoCol>(infoCol).ToXml();

                    w[_PLANSMS_COLUMN_INFO_KEY] = colXmlValue;
                    // The scaling factor is saved with the widths and the splitter distance, so
                    // RestoreUserPreferences can rescale them on a display with another factor.
                    w[_PLANSMS_COLUMN_SCALING_FACTOR] = ConversionHelper.ToString(UIHelper.FormScalingFactor);
                    w[_PLANSMS_SORT_ORDER] = ConversionHelper.ToString(this.sortColumnOrderGrid);
                    w[_PLANSMS_SORT_COLUMN] = this.sortColumnNameGrid;
                    w[_PLANSMS_SPLITTER_DISTANCE] = ConversionHelper.ToString(this.SplitterDistance);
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
            if (w != null)
            {
                TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");
                try
                {
                    Int32 preferenciesScalingFactor = 0;
                    // A missing or non-numeric value leaves 0, which turns off the rescaling
                    // below.
                    Int32.TryParse(w[_PLANSMS_COLUMN_SCALING_FACTOR], out preferenciesScalingFactor);

                    string colXmlValue = w[_PLANSMS_COLUMN_INFO_KEY];
                    if (!string.IsNullOrEmpty(colXmlValue))
                    {
                        GridSupport.ColumnInfoCol infoCol = XmlPersistor<GridSupport.ColumnInfoCol>.CreateObjectFromXml(colXmlValue);
                        if (infoCol != null)
                        {
                            // Widths are converted from the saved factor to the current one.
                            // Example: saved at 100 and now 150, a width of 80 becomes (int)(150f
                            // * 80 / 100) = 120.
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

                    String splitterDistance = w[_PLANSMS_SPLITTER_DISTANCE];
                    if (!String.IsNullOrEmpty(splitterDistance))
                    {
                        Int32 curSplitterDistance = ConversionHelper.ToInt32(splitterDistance);
                        if (preferenciesScalingFactor != 0 && preferenciesScalingFactor != UIHelper.FormScalingFactor)
                        {
                            // Uses the same rescaling as the column widths: a saved 200 at factor
                            // 100 becomes 300 at factor 150.
                            curSplitterDistance = (int)((float)UIHelper.FormScalingFactor * (float)curSplitterDistance / preferenciesScalingFactor);
                        }
                        // Values outside 30 to Height - 50 are ignored and the splitter keeps its
                        // current position. With Height 400, the accepted range is 30 to 350.
                        if (curSplitterDistance >= 30 && curSplitterDistance <= this.Height - 50)
                        {
                            this.SplitterDistance = curSplitterDistance;
                        }
                    }
                    // These values are only stored here; the sort takes effect at the next
                    // loadData.
                    this.sortColumnOrderGrid = ConversionHelper.ToSortOrder(w[_PLANSMS_SORT_ORDER]);
                    this.sortColumnNameGrid = w[_PLANSMS_SORT_COLUMN];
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
