using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using cgm.lib;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.UI.Common;

namespace SytaNor.Sms.ReceiveSms
{
    /// <summary>
    /// Příjem SMS na pozadí. Po startu se ptá poskytovatele na nové došlé SMS (poprvé po 1 s, pak každou
    /// minutu), ukládá je do tabulky dosle a oznamuje je: v režimu oznámení formulářem NofificationAreaFrm,
    /// v režimu stahování obrazovce CtrReceivedSms. Komunikace běží ve vlákně na pozadí, databáze a UI
    /// ve vlákně, které příjem spustilo (to musí zpracovávat zprávy Windows).
    /// </summary>
    internal class ReceiverSmsNonvisual : Component
    {
        private const int FIRST_INTERVAL_MS = 1000;
        private const int INTERVAL_MS = 60000;
        // The provider returns only unread SMS, so the period only bounds how old they may be.
        private const int RECEIVE_DAYS_BACK = 30;

        private readonly System.Windows.Forms.Timer timerReceive = new System.Windows.Forms.Timer();
        private SynchronizationContext uiContext;
        private SytaNorMain sytaNorMain;
        private bool enabled;
        // Every Start and Stop starts a new generation; a cycle of an older one is dropped.
        private int generation;
        private bool notificationStarted;
        private UserNotificationData userNotificationData;
        private CtrReceivedSms grid;
        private DateTime? dtLastAppException;
        private Exception lastAppException;

        public ReceiverSmsNonvisual()
        {
            this.timerReceive.Tick += new EventHandler(this.timerReceive_Tick);
        }

        public ReceiverSmsNonvisual(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public event EventHandler<FailExceptionEventArgs> FailExceptionRequested;

        public event EventHandler<ReceiveFinishedEventArgs> ReceiveFinished;

        public event EventHandler<ShowErrorEventArgs> ShowErrorRequested;

        internal SytaNorMain SytaNorMain
        {
            set { this.sytaNorMain = value; }
        }

        /// <summary>
        /// True from a start until Stop.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
        }

        /// <summary>
        /// The module shows errors itself unless the host takes them over by subscribing to the error
        /// events; such a host gets the exceptions instead (Starter rethrows them in its catch blocks).
        /// </summary>
        public bool ShowErrorUI
        {
            get { return this.ShowErrorRequested == null && this.FailExceptionRequested == null; }
        }

        internal void StartNotification(UserNotificationData userNotificationData)
        {
            TraceHelper.WriteLine(this, "+", "StartNotification", userNotificationData.IdUser.ToString());
            this.userNotificationData = userNotificationData;
            this.notificationStarted = true;
            this.grid = null;
            this.Start();
            TraceHelper.WriteLine(this, "-", "StartNotification");
        }

        /// <summary>
        /// Starts the notification again with the data of the last start; does nothing if it never started.
        /// </summary>
        internal void ReStartNotification()
        {
            if (this.notificationStarted)
            {
                this.StartNotification(this.userNotificationData);
            }
        }

        public void StartDownload(CtrReceivedSms grid)
        {
            TraceHelper.WriteLine(this, "+", "StartDownload");
            this.grid = grid;
            this.Start();
            TraceHelper.WriteLine(this, "-", "StartDownload");
        }

        public void Stop()
        {
            TraceHelper.WriteLine(this, "", "Stop");
            this.enabled = false;
            this.generation++;
            this.timerReceive.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Stop();
                this.timerReceive.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Start()
        {
            this.Stop();
            if (this.uiContext == null)
            {
                this.uiContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext ?? new WindowsFormsSynchronizationContext();
            }
            this.enabled = true;
            this.timerReceive.Interval = FIRST_INTERVAL_MS;
            this.timerReceive.Enabled = true;
        }

        private void ReArm(int cycleGeneration)
        {
            if (this.enabled && cycleGeneration == this.generation)
            {
                this.timerReceive.Interval = INTERVAL_MS;
                this.timerReceive.Enabled = true;
            }
        }

        private void timerReceive_Tick(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "timerReceive_Tick");
            this.timerReceive.Enabled = false;
            try
            {
                string message;
                // Without a connected database or a valid configuration the cycle is skipped.
                if (this.sytaNorMain.GetPersistorIsReady() && this.sytaNorMain.ConfigurationUser.Configuration.Valid(out message))
                {
                    ThreadPool.QueueUserWorkItem(this.Download, new ReceiveCycle(this.generation, this.sytaNorMain.ConfigurationUser.Configuration));
                }
                else
                {
                    this.ReArm(this.generation);
                }
            }
            catch (Exception ex)
            {
                this.ReportError(ex);
                this.ReArm(this.generation);
            }
            TraceHelper.WriteLine(this, "-", "timerReceive_Tick");
        }

        // vlakno na pozadi: seznam novych SMS od poskytovatele
        private void Download(object state)
        {
            ReceiveCycle cycle = (ReceiveCycle)state;
            TraceHelper.WriteLine(this, "+", "Download", cycle.Provider.ToString());
            try
            {
                if (cycle.Provider == SmsProvider.O2)
                {
                    SenderJsonO2 senderJsonO2 = new SenderJsonO2(cycle.Url);
                    if (senderJsonO2.ReceivedSms(cycle.Login, cycle.Password, DateTime.Now.AddDays(-RECEIVE_DAYS_BACK), DateTime.Now, false))
                    {
                        cycle.ListSms = new ResponseJsonO2Received(senderJsonO2.ResponseFromServerJson).ListSmsReceived(cycle.Enviroment);
                    }
                }
                else
                {
                    RequestXml requestXml = new RequestXml(cycle.Login, cycle.Password);
                    SenderXml senderXml = new SenderXml(cycle.Url);
                    if (requestXml.DosleXml() && senderXml.SendXML(requestXml.XmlDocument, cycle.OnFailException))
                    {
                        cycle.ListSms = new ResponseXmlReceived(senderXml.ResponseFromServerXML).ListSmsReceived();
                    }
                }
            }
            catch (Exception ex)
            {
                cycle.Error = ex;
            }
            TraceHelper.WriteLine(this, "-", "Download", cycle.ListSms.Count.ToString());
            this.uiContext.Post(this.DownloadCompleted, cycle);
        }

        // vlakno UI: ulozeni do dosle a oznameni
        private void DownloadCompleted(object state)
        {
            ReceiveCycle cycle = (ReceiveCycle)state;
            // Stopped meanwhile: nothing is stored, the SMS stay unread at the provider for the next start.
            if (cycle.Generation != this.generation)
            {
                return;
            }
            if (cycle.Error != null || cycle.FailArgs != null)
            {
                this.Finish(cycle);
                return;
            }

            TraceHelper.WriteLine(this, "+", "DownloadCompleted");
            List<ReceivedSms> listStored = new List<ReceivedSms>();
            try
            {
                foreach (ReceivedSms sms in cycle.ListSms)
                {
                    this.Store(sms, cycle.Login);
                    listStored.Add(sms);
                }
            }
            catch (Exception ex)
            {
                cycle.Error = ex;
            }
            cycle.ListSms = listStored;

            try
            {
                if (this.grid != null)
                {
                    this.NotifyGrid(listStored.Count > 0 ? listStored[listStored.Count - 1].SmsId : Guid.Empty);
                }
                else if (listStored.Count > 0)
                {
                    this.ShowNotification(listStored);
                }
            }
            catch (Exception ex)
            {
                cycle.Error = cycle.Error ?? ex;
            }

            // The stored SMS are acknowledged even if the receiver stops meanwhile, so they are not received twice.
            if (listStored.Count > 0)
            {
                ThreadPool.QueueUserWorkItem(this.Acknowledge, cycle);
            }
            else
            {
                this.Finish(cycle);
            }
            TraceHelper.WriteLine(this, "-", "DownloadCompleted", listStored.Count.ToString());
        }

        private void Store(ReceivedSms sms, string login)
        {
            var product = this.sytaNorMain.ConfigurationProduct;
            sms.FillKeys(login.Trim(), product.IdProduct.Trim().ToUpper(), product.IdDatabase, product.IdAmbulance.Trim().ToUpper());
            // The persistor fills the patient from the history and evaluates the reply around the save.
            this.sytaNorMain.GetPersistor().SaveToDosle(sms);
        }

        private void NotifyGrid(Guid lastReceivedSms)
        {
            if (this.grid != null && !this.grid.IsDisposed)
            {
                this.grid.receiverSms_LoadSmsCompleted(lastReceivedSms);
            }
        }

        /// <summary>
        /// The new SMS join those not yet seen in the notification; the form is created anew for them,
        /// because it lays out its rows only when shown.
        /// </summary>
        private void ShowNotification(List<ReceivedSms> listStored)
        {
            var product = this.sytaNorMain.ConfigurationProduct;
            List<ReceivedSmsGridStub> listNotification = this.sytaNorMain.NotificationAreaSmsLst ?? new List<ReceivedSmsGridStub>();
            foreach (ReceivedSms sms in listStored)
            {
                IFilter[] filters = new IFilter[] { new SqlFilter(Tools.SytaNorSQL.EnumDosle.smsid.ToString(), OperatorEnum.Equal, sms.SmsId) };
                listNotification.AddRange(this.sytaNorMain.GetPersistor().LoadDataFromDosle(product.IdProduct.Trim().ToUpper(), product.IdDatabase, product.IdAmbulance.Trim().ToUpper(), filters));
            }
            this.sytaNorMain.NotificationAreaSmsLst = listNotification;

            NofificationAreaFrm oldFrm = this.sytaNorMain.NofificationAreaFrm;
            NofificationAreaFrm frm = new NofificationAreaFrm();
            frm.SytaNorMain = this.sytaNorMain;
            frm.UserNotificationdata = this.userNotificationData;
            frm.LstReceivedSms = listNotification;
            frm.DtLastAppException = this.dtLastAppException;
            frm.LastAppException = this.lastAppException;
            frm.FormClosed += new FormClosedEventHandler(this.notificationAreaFrm_FormClosed);
            this.sytaNorMain.NofificationAreaFrm = frm;
            if (oldFrm != null)
            {
                oldFrm.Close();
            }
            frm.Show();
        }

        private void notificationAreaFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only closing the current form ends the notification; a replaced one leaves it.
            if (this.sytaNorMain.NofificationAreaFrm == sender)
            {
                this.sytaNorMain.NofificationAreaFrm = null;
                this.sytaNorMain.NotificationAreaSmsLst = null;
            }
        }

        // vlakno na pozadi: potvrzeni prevzatych SMS poskytovateli
        private void Acknowledge(object state)
        {
            ReceiveCycle cycle = (ReceiveCycle)state;
            TraceHelper.WriteLine(this, "+", "Acknowledge", cycle.ListSms.Count.ToString());
            try
            {
                if (cycle.Provider == SmsProvider.O2)
                {
                    SenderJsonO2 senderJsonO2 = new SenderJsonO2(cycle.Url);
                    foreach (ReceivedSms sms in cycle.ListSms)
                    {
                        senderJsonO2.MarkSmsAsRead(cycle.Login, cycle.Password, sms.SmsIdKonzulta, false);
                    }
                }
                else
                {
                    RequestXml requestXml = new RequestXml(cycle.Login, cycle.Password);
                    if (requestXml.ReceivedSmsHeaderXml())
                    {
                        foreach (ReceivedSms sms in cycle.ListSms)
                        {
                            requestXml.ReceivedSmsAdd(sms.SmsIdKonzulta);
                        }
                        new SenderXml(cycle.Url).SendXML(requestXml.XmlDocument, cycle.OnFailException);
                    }
                }
            }
            catch (Exception ex)
            {
                cycle.Error = cycle.Error ?? ex;
            }
            TraceHelper.WriteLine(this, "-", "Acknowledge");
            this.uiContext.Post(this.Finish, cycle);
        }

        // vlakno UI: konec cyklu, chyba nebo ReceiveFinished, dalsi cyklus
        private void Finish(object state)
        {
            ReceiveCycle cycle = (ReceiveCycle)state;
            if (cycle.Generation != this.generation)
            {
                return;
            }
            if (cycle.Error != null)
            {
                this.ReportError(cycle.Error);
            }
            else if (cycle.FailArgs != null)
            {
                this.ReportFailException(cycle.FailArgs);
            }
            else
            {
                var receiveFinished = this.ReceiveFinished;
                if (receiveFinished != null)
                {
                    receiveFinished(this, new ReceiveFinishedEventArgs());
                }
            }
            this.ReArm(cycle.Generation);
        }

        /// <summary>
        /// Errors of the communication with the provider (ApplicationException) go to ShowErrorRequested,
        /// the others to FailExceptionRequested. The last one is kept for the warning of the notification form.
        /// </summary>
        private void ReportError(Exception exception)
        {
            TraceHelper.WriteLine(this, "x", "ReceiverSmsNonvisual", exception);
            if (exception is ApplicationException)
            {
                this.dtLastAppException = DateTime.Now;
                this.lastAppException = exception;
                ShowErrorEventArgs e = new ShowErrorEventArgs(exception);
                var showErrorRequested = this.ShowErrorRequested;
                if (showErrorRequested != null)
                {
                    showErrorRequested(this, e);
                }
                if (!e.Handled && this.ShowErrorUI)
                {
                    FormBase.ShowError(null, exception);
                }
            }
            else
            {
                this.ReportFailException(new FailExceptionEventArgs(exception, "ReceiverSmsNonvisual", new StackTrace(true)));
            }
        }

        private void ReportFailException(FailExceptionEventArgs e)
        {
            this.dtLastAppException = DateTime.Now;
            this.lastAppException = e.Exception;
            var failExceptionRequested = this.FailExceptionRequested;
            if (failExceptionRequested != null)
            {
                failExceptionRequested(this, e);
            }
            if (!e.Handled && this.ShowErrorUI)
            {
                CgmContainer.FailException(e.Exception, e.DetailMessage, e.SourceStack);
            }
        }

        /// <summary>
        /// One poll: the access data taken when it starts and what it received.
        /// </summary>
        private class ReceiveCycle
        {
            internal ReceiveCycle(int generation, XmlConfigurationUser configuration)
            {
                this.Generation = generation;
                this.Url = configuration.Url;
                this.Login = configuration.Login;
                this.Password = configuration.Password;
                this.Provider = configuration.Provider;
                this.Enviroment = configuration.Enviroment;
                this.ListSms = new List<ReceivedSms>();
            }

            internal int Generation { get; private set; }
            internal string Url { get; private set; }
            internal string Login { get; private set; }
            internal string Password { get; private set; }
            internal SmsProvider Provider { get; private set; }
            internal SmsEnviroment Enviroment { get; private set; }
            internal List<ReceivedSms> ListSms { get; set; }
            internal Exception Error { get; set; }
            internal FailExceptionEventArgs FailArgs { get; private set; }

            // SenderXml reports its unexpected errors here instead of showing them.
            internal void OnFailException(Exception ex, string detailMessage, StackTrace sourceStack, string[] trackLines, object dlgOwner)
            {
                this.FailArgs = new FailExceptionEventArgs(ex, detailMessage, sourceStack);
            }
        }
    }
}
