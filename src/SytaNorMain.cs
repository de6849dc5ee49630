using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using cgm.lib;
using cgm.lib.cgmserver;
using cgm.lib.service;
using SytaNor.Sms.AutonomMode;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.eBooking;
using SytaNor.Sms.General;
using SytaNor.Sms.MainFrm;
using SytaNor.Sms.NonVisual;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.PhraseDictionary;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.StoreSms;
using SytaNor.Sms.Tools;
using SytaNor.Sms.UI;

namespace SytaNor.Sms
{
    /// <summary>
    /// Implements the login and invoker interfaces itself, so it passes `this` as the identity and
    /// connection context to SytaNorSQL.Open, EBookingCli, SmsCounter, GeneralRoutines and the UI
    /// classes.
    /// </summary>
    internal class SytaNorMain : ILoginInfoClientSide, ICgmserverInvokerCore2, ICgmserverInvokerCore, ILoginInfo,
        ILoginInfoGlobal, IGlobalApplicationConfiguration
    {
        /// <summary>
        /// Static copy of AisType so code without an instance can read it. It is empty until
        /// Initialize runs, and it is refreshed again on every read of the AisType property.
        /// </summary>
        public static string StaticAisType = string.Empty;
        /// <summary>
        /// Static, so every SytaNorMain instance shares one product configuration; the private
        /// configurationProduct property only wraps this field.
        /// </summary>
        public static ConfigurationProduct ProductConfiguration = new ConfigurationProduct();

        /// <summary>
        /// Static like ProductConfiguration, so all instances share one user configuration, which
        /// the persistor reloads and saves through LoadFromConfigSms and SaveToConfigSms.
        /// </summary>
        public static ConfigurationUser UserConfiguration = new ConfigurationUser();

        /// <summary>
        /// A new GUID is generated per instance and exposed unchanged through ClientId for the
        /// lifetime of the object.
        /// </summary>
        private string clientId = Guid.NewGuid().ToString();
        /// <summary>
        /// Set at the end of the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool disposed;
        private SytaNorSQL sytaNorSQL = new SytaNorSQL();
        /// <summary>
        /// Notification form that is closed by ReceiveSMSStop and ReceiveSMSSuspend and disposed by
        /// Dispose; each of these skips it when it is null.
        /// </summary>
        internal NofificationAreaFrm NofificationAreaFrm;
        internal List<ReceivedSmsGridStub> NotificationAreaSmsLst;
        /// <summary>
        /// Pairs Suspend with Resume: suspending while it is true, or resuming while it is false,
        /// throws NotSupportedException.
        /// </summary>
        private Boolean notificationSuspended;
        private readonly ReceiverSmsNonvisual receiverSms = new ReceiverSmsNonvisual();
        /// <summary>
        /// This and the next three fields are the snapshot taken by ReceiveSMSSuspend and read back
        /// by ReceiveSMSResume to restore the database connection and the receiver.
        /// </summary>
        private Boolean suspendedDbConnected;
        private String suspendedDbFileName;
        private String suspendedDbServerAdress;
        private Boolean suspendedReceiverEnabled;
        /// <summary>
        /// Wrapper over the init document, assigned by Initialize. AisType, AisUrl, ServerName and
        /// ServerPort read it with no null check, so they need Initialize to have received a
        /// non-null element first.
        /// </summary>
        private InitializeDocW w;
        /// <summary>
        /// Assigned by one of the Create*Persistor methods; GetPersistorIsReady checks it before
        /// most database work.
        /// </summary>
        private IPersistor _persistor;
        /// <summary>
        /// Sentinel user id used before the first Login and whenever Login receives a blank id.
        /// </summary>
        public const int USERNOTLOGGED = -1;
        /// <summary>
        /// Authentication id taken from the part after '|' in Login; Login falls back to the
        /// numeric user id as text when that part is blank.
        /// </summary>
        private string _authUserId = string.Empty;
        private int _userId = USERNOTLOGGED;

        private ConfigurationProduct configurationProduct
        {
            get { return ProductConfiguration; }
            set { ProductConfiguration = value; }
        }

        private ConfigurationUser configurationUser
        {
            get { return UserConfiguration; }
            set { UserConfiguration = value; }
        }

        /// <summary>
        /// Raised only through FireMigrationCompleted.
        /// </summary>
        public event EventHandler MigrationCompleted;

        /// <summary>
        /// Event accessors forward subscriptions straight to the receiver, so handlers are attached
        /// to receiverSms itself and fire from its code.
        /// </summary>
        internal event EventHandler<FailExceptionEventArgs> ReceiveSmsFailExceptionRequested
        {
            add { receiverSms.FailExceptionRequested += value; }
            remove { receiverSms.FailExceptionRequested -= value; }
        }

        internal event EventHandler<ReceiveFinishedEventArgs> ReceiveSmsFinished
        {
            add { receiverSms.ReceiveFinished += value; }
            remove { receiverSms.ReceiveFinished -= value; }
        }

        internal event EventHandler<ShowErrorEventArgs> ReceiveSmsShowErrorRequested
        {
            add { receiverSms.ShowErrorRequested += value; }
            remove { receiverSms.ShowErrorRequested -= value; }
        }

        public string AisAuthUserId
        {
            get { return this._authUserId; }
        }

        /// <summary>
        /// Always Guid.Empty; no database id is tracked here.
        /// </summary>
        public Guid AisDbId
        {
            get { return Guid.Empty; }
        }

        public string AisType
        {
            // Reading AisType also overwrites StaticAisType, keeping the static copy in step with
            // w.
            get
            {
                StaticAisType = this.w.AisType;
                return this.w.AisType;
            }
        }

        public string AisUrl
        {
            get { return this.w.AisUrl; }
        }

        public int AisUserId
        {
            get { return this._userId; }
        }

        public string ClientId
        {
            get { return this.clientId; }
        }

        public string ClientVer
        {
            // Version of the assembly containing this code, formatted as four dot-separated
            // numbers.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string CompName
        {
            get { return Environment.MachineName; }
        }

        public string G2ExtendedInfo
        {
            // Always empty.
            get { return string.Empty; }
        }

        public string ServerName
        {
            get { return this.w.ServerName; }
        }

        public string ServerPort
        {
            get { return this.w.ServerPort; }
        }

        public string ServerVersion
        {
            // Values written to ServerVersion and ServiceInstanceID are discarded; neither
            // property has a getter.
            set { }
        }

        public string ServiceInstanceID
        {
            set { }
        }

        internal ConfigurationProduct ConfigurationProduct
        {
            get { return this.configurationProduct; }
        }

        internal ConfigurationUser ConfigurationUser
        {
            get { return this.configurationUser; }
        }

        internal SytaNorSQL SytaNorSQL
        {
            get { return this.sytaNorSQL; }
        }

        /// <summary>
        /// Accepts 80 to 150 inclusive. An out-of-range value first clamps the stored factor to the
        /// nearest bound and then throws, so the caller gets an exception but the clamp already
        /// applies. For example, 200 stores 150 and throws; 50 stores 80 and throws; 120 is stored
        /// as is.
        /// </summary>
        internal int FormScalingFactor
        {
            get { return UIHelper.FormScalingFactor; }
            set {
                if (value < 80) {
                    UIHelper.FormScalingFactor = 80;
                    throw new ArgumentOutOfRangeException("value", Localizer.Exception("OUT_RANGE_MINIMUM_ZOOM"));
                }

                if (value > 150) {
                    UIHelper.FormScalingFactor = 150;
                    throw new ArgumentOutOfRangeException("value", Localizer.Exception("OUT_RANGE_MAXIMUM_ZOOM"));
                }

                UIHelper.FormScalingFactor = value;
            }
        }

        internal Boolean ShowErrorUI
        {
            // Taken from the receiver. Error handlers use it to choose between showing a message
            // box and rethrowing.
            get { return this.receiverSms.ShowErrorUI; }
        }


        /// <summary>
        /// Reloads the user configuration from the persistor when its database is connected, then
        /// lets SmsCounter do the counting with this instance as context. A missing or
        /// uninitialized persistor throws here; a disconnected one only skips the reload.
        /// </summary>
        public Int32 CountReceivedSMS(Boolean allAccounts)
        {
            if (this.GetPersistorIsReady())
                this.GetPersistor().LoadFromConfigSms(this.configurationUser);

            var smsCounter = new SmsCounter {SytaNorMain = this};
            return smsCounter.CountReceivedSMS(allAccounts);
        }

        /// <summary>
        /// Same reload-then-delegate pattern as CountReceivedSMS, passing the account, user and
        /// user-id filters through unchanged.
        /// </summary>
        public Int32 CountSMSToSend(Boolean allAccounts, Boolean allUsers, Int32 idUser)
        {
            if (this.GetPersistorIsReady())
                this.GetPersistor().LoadFromConfigSms(this.configurationUser);

            var smsCounter = new SmsCounter {SytaNorMain = this};
            return smsCounter.CountSMSToSend(allAccounts, allUsers, idUser);
        }

        public void SytaNorSQLOpen(String serverAddress, String dBNAME)
        {
            // Passes this instance as the login context that the SQL helper uses while opening.
            this.sytaNorSQL.Open(serverAddress, dBNAME, this);
        }

        public void FireMigrationCompleted()
        {
            // Copies the delegate to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null invocation.
            var me = this.MigrationCompleted;

            if (me != null)
                me(this, EventArgs.Empty);
        }

        /// <summary>
        /// Must follow ReceiveSMSSuspend, or it throws. It clears the flag first, so a failure
        /// further down still leaves the pair consistent for the next suspend.
        /// </summary>
        public void ReceiveSMSResume(Boolean pripojDb)
        {
            if (!this.notificationSuspended) {
                throw new NotSupportedException(Localizer.Exception("NOT_SUPPORTED_CALL_METOD", "ReceiveSMSResume",
                    "ReceiveSMSSuspend"));
            }

            this.notificationSuspended = false;

            // The database is reopened only when it was connected at suspend time and the caller
            // asks for it. The non-short-circuit & evaluates both operands, but the result is the
            // same as &&.
            if (this.suspendedDbConnected & pripojDb) {
                this.sytaNorSQL.Open(this.suspendedDbServerAdress, this.suspendedDbFileName, this);
            }

            // The receiver is restarted only if it was enabled when suspended, and the user
            // configuration is reloaded first so the restart uses current settings.
            if (this.suspendedReceiverEnabled) {
                if (this.GetPersistorIsReady())
                    this.GetPersistor().LoadFromConfigSms(this.configurationUser);

                this.receiverSms.ReStartNotification();
            }
        }

        /// <summary>
        /// Reads optional IdUser and NameUser attributes from /Sms/NewSms in the input XML and
        /// starts the receiver with them. With no NewSms node, or empty attributes, IdUser stays 0
        /// and NameUser stays empty.
        /// </summary>
        public void ReceiveSMSStart(Int32 dlgOwnerHandle, Stream inputXml)
        {
            var userNotificationData = default(UserNotificationData);

            // The receiver needs this back-reference before StartNotification, because it works
            // through this instance.
            this.receiverSms.SytaNorMain = this;

            if (this.GetPersistorIsReady())
                this.GetPersistor().LoadFromConfigSms(this.configurationUser);

            var message = "";

            // The text that Valid writes into message is not included in the thrown exception;
            // only the method name is.
            if (!this.configurationProduct.Valid(ref message)) {
                throw new Exception(Localizer.Exception("PRODUCTNAME_PROPERTY", "ReceiveSMSStart"));
            }

            userNotificationData.DlgOwnerHandle = dlgOwnerHandle;
            userNotificationData.IdUser = 0;
            userNotificationData.NameUser = "";

            // A null XmlResolver stops the caller's XML from pulling in external DTDs or entities
            // while it loads.
            var xNotificationData = new XmlDocument {XmlResolver = null};
            xNotificationData.Load(inputXml);
            var xNewSms = xNotificationData.SelectSingleNode("/Sms/NewSms");

            if (xNewSms != null) {
                var strValue = ((XmlElement) xNewSms).GetAttribute("IdUser");

                if (!String.IsNullOrEmpty(strValue)) {
                    // TryParse sets IdUser to 0 when parsing fails, so " 12 " gives 12 while "abc"
                    // gives 0, with no error.
                    Int32.TryParse(strValue.Trim(), out userNotificationData.IdUser);
                }

                strValue = ((XmlElement) xNewSms).GetAttribute("NameUser");

                if (!String.IsNullOrEmpty(strValue)) {
                    userNotificationData.NameUser = strValue.Trim();
                }
            }

            this.receiverSms.StartNotification(userNotificationData);
        }

        public void ReceiveSMSStop()
        {
            // The "+" and "-" markers bracket entry and exit in the trace output, as in the other
            // traced methods.
            TraceHelper.WriteLine(this, "+", "ReceiveSMSStop");

            this.receiverSms.Stop();

            if (this.NofificationAreaFrm != null) {
                TraceHelper.WriteLine(this, "", "ReceiveSMSStop - NofificationAreaFrm will be closed");
                this.NofificationAreaFrm.Close();
            }

            TraceHelper.WriteLine(this, "-", "ReceiveSMSStop");
        }

        /// <summary>
        /// Rejects a second suspend without a resume in between. It records the database and
        /// receiver state before stopping anything, so Resume can restore the state from before the
        /// suspension.
        /// </summary>
        public void ReceiveSMSSuspend(Boolean odpojDb)
        {
            if (this.notificationSuspended) {
                throw new NotSupportedException(Localizer.Exception("NOT_SUPPORTED_CALL_METOD", "ReceiveSMSSuspend",
                    "ReceiveSMSResume"));
            }

            this.notificationSuspended = true;

            // Captured before receiverSms.Stop and the optional Close, so the snapshot reflects
            // the live state rather than the stopped one.
            this.suspendedDbConnected = this.sytaNorSQL.DbIsConnected;
            this.suspendedDbServerAdress = this.sytaNorSQL.DbServerAddress;
            this.suspendedDbFileName = this.sytaNorSQL.DbFilename;
            this.suspendedReceiverEnabled = this.receiverSms.Enabled;

            this.receiverSms.Stop();

            if (this.NofificationAreaFrm != null) {
                this.NofificationAreaFrm.Close();
            }

            // sendOrViewSMS passes false, so the database stays open while its dialog is shown.
            if (odpojDb) {
                this.sytaNorSQL.Close();
            }
        }

        /// <summary>
        /// Shows the user configuration dialog only when the persistor's database is connected, and
        /// saves the result back through the persistor only on OK.
        /// </summary>
        public void ShowConfigDialog(Int32 dlgOwnerHandle)
        {
            TraceHelper.WriteLine(this, "+", "ShowConfigDialog");

            UIHelper.ApplyVisualSettings();
            if (this.GetPersistorIsReady())
                this.GetPersistor().LoadFromConfigSms(this.configurationUser);

            if (this.GetPersistorIsReady()) {
                // Admin mode applies when the product user equals USER_ADMIN. The eBooking SMS
                // option is offered for every product except the one named
                // PRODUCT_NAME_FOR_PCDOKTOR.
                var admin = this.configurationProduct.User == LocalizerName.USER_ADMIN;
                var sms_from_ebooking = this.configurationProduct.IdProduct != LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR;
                var dialogResult = this.configurationUser.ShowDialog(dlgOwnerHandle, admin, sms_from_ebooking);

                if (dialogResult == DialogResult.OK)
                    this.GetPersistor().SaveToConfigSms(this.configurationUser);
            }

            TraceHelper.WriteLine(this, "-", "ShowConfigDialog");
        }

        /// <summary>
        /// Loads the persistor type by assembly-qualified name and calls its public static
        /// Create(connectionString, lekarId). With throwOnError set to true, a missing type throws
        /// instead of returning null, and the cast throws if Create returns something that is not
        /// an IPersistor.
        /// </summary>
        internal void CreateAdamPersistor(string connectionString, string lekarId)
        {
            this._persistor = (IPersistor) Type.GetType("SytaNorAdamPersistor.AdamPersistor, SytaNorAdamPersistor", true)
                .InvokeMember(
                    "Create",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object[] {connectionString, lekarId}
                );
        }

        internal void CreateDefaultPersistor(SytaNorSQL sytaNorSQL)
        {
            // Builds the persistor directly on the given SQL helper, with no reflection.
            this._persistor = new DefaultPersistor(sytaNorSQL);
        }

        /// <summary>
        /// Same reflective pattern as CreateAdamPersistor, but passes a GUID as the second argument
        /// to Create.
        /// </summary>
        internal void CreateDentistPersistor(string connectionString, Guid guid_zz)
        {
            this._persistor = (IPersistor) Type.GetType(
                    "SytaNorDentistPersistor.DentistPersistor, SytaNorDentistPersistor", true)
                .InvokeMember(
                    "Create",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object[] {connectionString, guid_zz}
                );
        }

        /// <summary>
        /// Stops the receiver before disposing it, then closes the database and disposes the
        /// notification form. The disposed flag makes repeated calls no-ops.
        /// </summary>
        internal void Dispose()
        {
            if (!this.disposed) {
                this.receiverSms.Stop();
                this.receiverSms.Dispose();
                this.sytaNorSQL.Close();

                if (this.NofificationAreaFrm != null) {
                    this.NofificationAreaFrm.Dispose();
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// Reads the dentist connection string and GUID from the init document. The out values are
        /// reset to null and Guid.Empty first, so they are defined even when it throws. It throws
        /// ArgumentException when w is null or either lookup fails.
        /// </summary>
        internal void GetInitDataForDentistNativePersistor(
            out string connectionString,
            out Guid guid_zz)
        {
            var dentistPersistorInitializeDataFound = false;

            connectionString = null;
            guid_zz = Guid.Empty;

            if (this.w != null) {
                if (this.w.TryGetDentistConnectionString(out connectionString) &&
                    this.w.TryGetDentistGuidZZ(out guid_zz)) {
                    dentistPersistorInitializeDataFound = true;
                }
            }

            if (!dentistPersistorInitializeDataFound) {
                throw new ArgumentException(Localizer.Exception("ARGUMENT_DENTIST_UNKNOWN_ID"), "initializeDoc");
            }
        }

        /// <summary>
        /// Writes the credit information as XML into resultXml. If the user configuration is
        /// invalid or the service returns null, it writes an empty XmlDocument instead, and in the
        /// invalid case the reason goes only to the trace.
        /// </summary>
        internal void GetKreditInfo(Int32 dlgOwnerHandle, Stream resultXml)
        {
            TraceHelper.WriteLine(this, "+", "GetKreditInfo");

            var message = "";
            var xml = new XmlDocument();

            if (this.configurationUser.Configuration.Valid(out message)) {
                var kreditInfo = new GeneralRoutines(this).GetKreditInfo(this.ShowErrorUI);
                if (kreditInfo != null)
                    xml = kreditInfo.ToXml();
            } else {
                TraceHelper.WriteLine(this, "", "GetKreditInfo",
                    string.Format("invalid configuration user: {0}", message));
            }

            var xWSettings = new XmlWriterSettings();
            xWSettings.Indent = false;
            // UTF8Encoding(false) writes no byte-order mark, so the stream starts directly with
            // the XML.
            xWSettings.Encoding = new UTF8Encoding(false);

            using (var xtw = XmlWriter.Create(resultXml, xWSettings)) {
                xml.WriteTo(xtw);
                xtw.Close();
            }

            // Rewinds the stream so the caller can read the result from the start; this needs a
            // seekable stream.
            resultXml.Seek(0, SeekOrigin.Begin);

            TraceHelper.WriteLine(this, "-", "GetKreditInfo");
        }

        internal IPersistor GetPersistor()
        {
            return this._persistor;
        }

        /// <summary>
        /// Throws when no persistor was created or it is not initialized, but returns false when it
        /// only lacks a database connection. Callers treat that false as a reason to skip database
        /// work, not as an error.
        /// </summary>
        internal bool GetPersistorIsReady()
        {
            if (this._persistor == null) {
                throw new Exception(Localizer.Exception("PERSISTOR_NOT_CREATED"));
            }

            if (!this._persistor.IsInitialized()) {
                throw new Exception(Localizer.Exception("PERSISTOR_NOT_INITIALIZED"));
            }

            return this._persistor.DbIsConnected();
        }

        /// <summary>
        /// Fetches the messages the eBooking or eCommunication service has scheduled between
        /// dateFrom and dateTo and keeps only those not yet known locally. numberOfSms is always
        /// counted, but the list is built only when fillList is true, so the method returns null
        /// otherwise. Without w, or when the gates below fail, the count is 0.
        /// </summary>
        internal List<MessageSms> GetSchedulledMessages(out Int32 numberOfSms, Boolean fillList, DateTime dateFrom, DateTime dateTo, Boolean autonomMode)
        {
            List<MessageSms> messageSmsLst = null;

            if (fillList) {
                messageSmsLst = new List<MessageSms>();
            }

            numberOfSms = 0;

            if (this.w != null) {
                var isEBookingActive = this.w.GetIsEBookingActive();
                var has_sbook_ver = this.w.TryGetEbookingServerVersion(out var sbook_ver);
                var isSBookOK = has_sbook_ver && (new Version("1.1.946.0").CompareTo(sbook_ver) <= 0);
                var has_scom_ver = this.w.TryGetEcommunicationServerVersion(out var scom_ver);
                var isSComOK = has_scom_ver && (new Version("1.4.127.0").CompareTo(scom_ver) <= 0);
                var isDentist = false;

                // For the dentist product the detected flags are replaced: eBooking is treated as
                // active and compatible, and eCommunication is switched off.
                if (this.AisType == Localizer.Name("PRODUCT_NAME_FOR_DENTIST")) {
                    isDentist = true;
                    isEBookingActive = true;
                    isSBookOK = true;
                    isSComOK = false;

                    TraceHelper.WriteLine(this, "", string.Format("GetSchedulledMessages - Product is DENTIST - fixed values used!"));
                }

                TraceHelper.WriteLine(this, "", string.Format("GetSchedulledMessages - isEBookingActive, isServerVersionKnown, serverVersion|{0}|{1}|{2}|{3}|{4}", isEBookingActive, has_sbook_ver, sbook_ver, has_scom_ver, scom_ver));

                // The service is contacted only when the user enabled SMS from eBooking, the
                // server name and port are known, eBooking is active, and at least one server
                // passes its version gate.
                if (this.configurationUser.SmsFromEbooking && this.w.TryGetServerName(out var serverName)
                    && this.w.TryGetServerPort(out var serverPort)
                    && isEBookingActive
                    && (isSBookOK || isSComOK)) {
                    var xmlDocumentOfService = default(XmlElement);
                    try {
                        EBookingCli.ServerType serverType;
                        // eCommunication takes precedence whenever its version gate passes;
                        // otherwise eBooking is used.
                        if (isSComOK)
                            serverType = EBookingCli.ServerType.eCommunication;
                        else
                            serverType = EBookingCli.ServerType.eBooking;

                        var eBookingCli = new EBookingCli(serverName, serverPort, this, serverType);
                        xmlDocumentOfService = eBookingCli.GetSchedulledMessages(dateFrom, dateTo);
                    } catch (Exception exception) {
                        TraceHelper.WriteLine(this, "x", "GetSchedulledMessages", exception);

                        if (!isDentist) {
                            if (!this.ShowErrorUI) throw;
                            CgmContainer.FailException(exception, "App_DispatcherUnhandledException", new StackTrace(true));
                            MessageBox.Show(
                                String.Format("{0}\n{1}", Localizer.Message("FAILED_TAKE_OVER_SMS_EBOOKING"),
                                    Localizer.Message("FAILED_FUNCTION", "GetSchedulledMessages")), "",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        }
                    }

                    if (xmlDocumentOfService != null) {
                        // Binds the CZCGM prefix to the service namespace so the XPath can find
                        // VirtualSmsList/DataArray anywhere in the response.
                        var xNamespaceManager = new XmlNamespaceManager(xmlDocumentOfService.OwnerDocument.NameTable);
                        xNamespaceManager.AddNamespace("CZCGM", "http://cz.cgm.com/");
                        var xmlDocOfServiceDataArray =
                            xmlDocumentOfService.SelectSingleNode("//CZCGM:VirtualSmsList/DataArray",
                                xNamespaceManager);

                        // A response without DataArray shows a message box whatever ShowErrorUI is
                        // set to, and yields no messages.
                        if (xmlDocOfServiceDataArray == null) {
                            MessageBox.Show(
                                String.Format("{0}\n{1}", Localizer.Message("FAILED_TAKE_OVER_SMS_EBOOKING"),
                                    Localizer.Message("DONT_EXISTS_ELEMENT", "DataArray")), "",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        } else {
                            foreach (XmlNode dataItemFromEBookingWs in xmlDocOfServiceDataArray) {
                                // Only element children count; whitespace and comment nodes inside
                                // DataArray are skipped.
                                if (dataItemFromEBookingWs.NodeType == XmlNodeType.Element) {
                                    var tmpGuid = Guid.Empty;
                                    var tmpStrGuid = "";
                                    // A missing or empty SmsId leaves tmpGuid empty, which
                                    // disables both duplicate lookups below.
                                    if (dataItemFromEBookingWs.Attributes["SmsId"] != null) {
                                        tmpStrGuid = dataItemFromEBookingWs.Attributes["SmsId"].InnerText;
                                        if (!String.IsNullOrEmpty(tmpStrGuid))
                                            tmpGuid = Guid.Parse(tmpStrGuid);
                                    }

                                    var mobileTerm = String.Empty;
                                    if (dataItemFromEBookingWs.Attributes["MobileTerm"] != null) {
                                        mobileTerm = dataItemFromEBookingWs.Attributes["MobileTerm"].InnerText;
                                    }

                                    var dataItemExists = false;

                                    // An item counts as already known when its SmsId exists in
                                    // Fronta or in Archiv. Each lookup runs only while the item is
                                    // still unmatched and the persistor's database is connected.
                                    if (!dataItemExists && tmpGuid != Guid.Empty && this.GetPersistorIsReady() &&
                                        this.GetPersistor().ExistsInFronta(tmpGuid)) {
                                        dataItemExists = true;
                                    }

                                    if (!dataItemExists && tmpGuid != Guid.Empty && this.GetPersistorIsReady() &&
                                        this.GetPersistor().ExistsInArchiv(tmpGuid)) {
                                        dataItemExists = true;
                                    }

                                    // In autonomous mode an item without a MobileTerm is also
                                    // skipped, since it cannot be sent without a number.
                                    if ((!dataItemExists) && autonomMode && String.IsNullOrEmpty(mobileTerm)) {
                                        dataItemExists = true;
                                    }

                                    // Example: three items, where one is already in Fronta and one
                                    // lacks MobileTerm in autonomous mode, give numberOfSms 1 and
                                    // at most one MessageSms.
                                    if (!dataItemExists) {
                                        numberOfSms++;
                                        if (fillList) {
                                            var messageSms = new MessageSms((XmlElement) dataItemFromEBookingWs,
                                                CommonSms.SmsTypeEnum.Ebooking, this.configurationUser);
                                            messageSmsLst.Add(messageSms);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return messageSmsLst;
        }

        /// <summary>
        /// Resolves a single SMS status in the order Archiv, then Fronta, then unknown. It calls
        /// GetPersistor without GetPersistorIsReady, so a persistor must already exist.
        /// </summary>
        internal SmsStatus GetSmsStatus(string smsIdText)
        {
            SmsStatus status = null;
            // Text that is not a GUID skips both lookups and goes straight to the UNKNOWN status
            // with the description for status code 15.
            if (Guid.TryParse(smsIdText, out Guid smsId))
            {
                var stored = GetPersistor().LoadDataFromArchiv(smsId);
                if (stored != null)
                {
                    // An archived record flagged Deleted reports the fixed status "DELETED";
                    // otherwise the stored status code is mapped to a delivery icon name and its
                    // description.
                    if (stored.Deleted)
                    {
                        status = new SmsStatus("DELETED", Localizer.Name("SMS_STATUS_DELETED_TEXT"));
                    }
                    else
                    {
                        status = new SmsStatus(StatusDeliverySms.GeDeliveryStatus(stored.StatusSms).ToString(),
                            StatusDeliverySms.TextDescription(stored.StatusSms));
                    }
                }

                // Reached only when Archiv has no record. A matching Fronta entry means the SMS is
                // still queued, so it is reported as WAITING.
                if (status == null)
                {
                    var filters = new List<IFilter>
                    {
                        new SqlFilter(Enum.GetName(typeof(SytaNorSQL.EnumFronta), SytaNorSQL.EnumFronta.smsid),
                            OperatorEnum.Equal, smsId)
                    };
                    // The Fronta query is scoped by the user's login and the trimmed, upper-cased
                    // product and ambulance ids, matching how the other queries here build their
                    // scope.
                    var smsFronta = GetPersistor().LoadDataFromFronta(
                        configurationUser.Configuration.Login,
                        this.ConfigurationProduct.IdProduct.Trim().ToUpper(),
                        this.ConfigurationProduct.IdDatabase,
                        this.ConfigurationProduct.IdAmbulance.Trim().ToUpper(),
                        filters.ToArray(),
                        configurationUser.Configuration.Footer ?? string.Empty,
                        configurationUser.Configuration.DiacriticsSupported);
                    var sms = smsFronta.FirstOrDefault();
                    if (sms != null)
                    {
                        status = new SmsStatus(StatusDeliverySms.DeliveryIcon.WAITING.ToString(),
                            StatusDeliverySms.TextDescription(StatusDeliverySms.NotDefined));
                    }
                }

                // Neither store knew the id, so it falls back to UNKNOWN with the description for
                // status code 15.
                if (status == null)
                {
                    status = new SmsStatus(StatusDeliverySms.DeliveryIcon.UNKNOWN.ToString(),
                        StatusDeliverySms.TextDescription(15));
                }
            }
            else
            {
                status = new SmsStatus(StatusDeliverySms.DeliveryIcon.UNKNOWN.ToString(),
                    StatusDeliverySms.TextDescription(15));
            }
            return status;
        }

        /// <summary>
        /// Tries the batch lookup, which uses IN filters, first. If the persistor throws
        /// NotImplementedException for it, the stream is rewound when possible and the
        /// one-query-per-id path writes the result instead. Other exceptions propagate.
        /// </summary>
        internal void GetSmsDeliveryStatuses(string smsIdsText, Stream resultXml)
        {
            TraceHelper.WriteLine(this, "+", "GetSmsDeliveryStatuses");
            try
            {
                this.GetSmsDeliveryStatusesBatch(smsIdsText, resultXml);
            }
            catch(NotImplementedException ex)
            {
                TraceHelper.WriteLine(this, "x", "GetSmsDeliveryStatuses - GetSmsDeliveryStatusesBatch (IN) not supported, fallback to Slow", ex);
                if (resultXml.CanSeek)
                    resultXml.Seek(0, SeekOrigin.Begin);
                this.GetSmsDeliveryStatusesSlow(smsIdsText, resultXml);
            }
            TraceHelper.WriteLine(this, "-", "GetSmsDeliveryStatuses");
        }

        /// <summary>
        /// Writes &lt;Sms&gt;&lt;DataArray&gt; with one DataItem per input id found in Archiv,
        /// carrying Id, Date, Status, UserId, ReplySmsId, ReplySmsResult and ReplySmsDate. The
        /// input is a comma-separated list of GUIDs. Ids that fail to parse are traced and skipped,
        /// ids absent from Archiv produce no item, and duplicate ids produce duplicate items. With
        /// empty input or no database connection the document contains only the empty DataArray.
        /// </summary>
        internal void GetSmsDeliveryStatusesSlow(string smsIdsText, Stream resultXml)
        {
            TraceHelper.WriteLine(this, "+", "GetSmsDeliveryStatusesSlow");
            var smsesDoc = new XmlDocument();
            var smsesNode = smsesDoc.CreateNode(XmlNodeType.Element, "Sms", "");
            smsesDoc.AppendChild(smsesNode);
            var dataArrayNode = smsesDoc.CreateNode(XmlNodeType.Element, "DataArray", "");
            smsesNode.AppendChild(dataArrayNode);
            if (!string.IsNullOrWhiteSpace(smsIdsText) &&
                this.GetPersistorIsReady())
            {
                // The scope values are computed once, outside the loop, and reused for every
                // query.
                var IdProduct = this.ConfigurationProduct.IdProduct.Trim().ToUpper();
                var Database = this.ConfigurationProduct.IdDatabase;
                var IdAmbulance = this.ConfigurationProduct.IdAmbulance.Trim().ToUpper();
                var diacriticsSupport = this.ConfigurationUser.Configuration.DiacriticsSupported;

                // Splitting on commas with RemoveEmptyEntries plus Trim means "a, ,b" yields only
                // a and b; the length check catches entries that are blank after trimming.
                foreach (string smsIdText in smsIdsText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var smsIdTrim = smsIdText.Trim();
                    if (smsIdTrim.Length == 0)
                        continue;
                    if (!Guid.TryParse(smsIdTrim, out Guid smsId))
                    {
                        TraceHelper.WriteLine(this, "", "GetSmsDeliveryStatusesSlow", String.Format("preskakuji nevalidni smsId: {0}", smsIdTrim));
                        continue;
                    }

                    var smsNode = (XmlElement)smsesDoc.CreateNode(XmlNodeType.Element, "DataItem", "");
                    smsNode.SetAttribute("Id", smsId.ToString());
                    var strored = this.GetPersistor().LoadDataFromArchiv(smsId);
                    if (strored != null)
                    {
                        // The "s" format with the invariant culture gives the sortable
                        // yyyy-MM-ddTHH:mm:ss pattern regardless of the machine's locale.
                        smsNode.SetAttribute("Date", strored.DateTimeServer.ToString("s", CultureInfo.InvariantCulture));
                        smsNode.SetAttribute("Status", strored.StatusSms.ToString(CultureInfo.InvariantCulture));
                        smsNode.SetAttribute("UserId", strored.IdUser.ToString(CultureInfo.InvariantCulture));
                        var reply_smsId = Guid.Empty;
                        // -1 is written as ReplySmsResult when the filtered Archiv query returns
                        // no record.
                        var reply_smsResult = -1;
                        var filters = new List<IFilter>
                        {
                            new SqlFilter(Enum.GetName(typeof(SytaNorSQL.EnumArchiv), SytaNorSQL.EnumArchiv.smsid),
                                OperatorEnum.Equal, smsId),
                        };
                        // A second, filtered Archiv query is used only to read the reply fields of
                        // its first record; the loop breaks after one item.
                        foreach (var record in this.GetPersistor().LoadDataFromArchiv(IdProduct, Database,
                            IdAmbulance, filters.ToArray(), diacriticsSupport))
                        {
                            reply_smsId = record.ReplySmsId;
                            reply_smsResult = (int)record.ReplySmsResult;
                            break;
                        }

                        // An empty reply id is written as an empty attribute rather than as a zero
                        // GUID.
                        smsNode.SetAttribute("ReplySmsId", reply_smsId != Guid.Empty ? reply_smsId.ToString() : string.Empty);
                        smsNode.SetAttribute("ReplySmsResult", reply_smsResult.ToString(CultureInfo.InvariantCulture));

                        var replyRecordDateText = string.Empty;

                        // The reply date is looked up in Dosle only when a reply id exists;
                        // otherwise ReplySmsDate stays empty.
                        if (reply_smsId != Guid.Empty)
                        {
                            var filtersDosle = new List<IFilter>
                               {
                                   new SqlFilter(Enum.GetName(typeof(SytaNorSQL.EnumDosle), SytaNorSQL.EnumDosle.smsid),
                                   OperatorEnum.Equal, reply_smsId)
                               };
                            foreach (var record in this.GetPersistor().LoadDataFromDosle(IdProduct, Database,
                                IdAmbulance, filtersDosle.ToArray()))
                            {
                                replyRecordDateText = record.ReceiveTimeKonzulta.ToString("s", CultureInfo.InvariantCulture);
                                break;
                            }
                        }

                        smsNode.SetAttribute("ReplySmsDate", replyRecordDateText);
                        dataArrayNode.AppendChild(smsNode);
                    }
                }
            }

            var xWSettings = new XmlWriterSettings();
            xWSettings.Indent = false;
            xWSettings.Encoding = new UTF8Encoding(false);
            using (var xtw = XmlWriter.Create(resultXml, xWSettings))
            {
                smsesDoc.WriteTo(xtw);
                xtw.Close();
            }
            resultXml.Seek(0, SeekOrigin.Begin);

            TraceHelper.WriteLine(this, "-", "GetSmsDeliveryStatusesSlow");
        }

        /// <summary>
        /// Produces the same XML layout as GetSmsDeliveryStatusesSlow but with a fixed number of
        /// queries. Ids are de-duplicated, Archiv and Dosle are each queried in IN batches of up to
        /// 500, and items are emitted in the order the ids first appear in the input. Unlike the
        /// slow path, a repeated id yields one item, and ReplySmsResult comes straight from the
        /// stored record.
        /// </summary>
        internal void GetSmsDeliveryStatusesBatch(string smsIdsText, Stream resultXml)
        {
            TraceHelper.WriteLine(this, "+", "GetSmsDeliveryStatusesBatch");
            var smsesDoc = new XmlDocument();
            var smsesNode = smsesDoc.CreateNode(XmlNodeType.Element, "Sms", "");
            smsesDoc.AppendChild(smsesNode);
            var dataArrayNode = smsesDoc.CreateNode(XmlNodeType.Element, "DataArray", "");
            smsesNode.AppendChild(dataArrayNode);
            if (!string.IsNullOrWhiteSpace(smsIdsText) &&
                this.GetPersistorIsReady())
            {
                var IdProduct = this.ConfigurationProduct.IdProduct.Trim().ToUpper();
                var Database = this.ConfigurationProduct.IdDatabase;
                var IdAmbulance = this.ConfigurationProduct.IdAmbulance.Trim().ToUpper();
                var diacriticsSupport = this.ConfigurationUser.Configuration.DiacriticsSupported;

                var smsIds = new List<Guid>();
                var smsIdsUniq = new HashSet<Guid>();
                foreach (string smsIdText in smsIdsText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var smsIdTrim = smsIdText.Trim();
                    if (smsIdTrim.Length == 0)
                        continue;
                    if (!Guid.TryParse(smsIdTrim, out Guid smsId))
                    {
                        TraceHelper.WriteLine(this, "", "GetSmsDeliveryStatusesBatch", String.Format("preskakuji nevalidni smsId: {0}", smsIdTrim));
                        continue;
                    }
                    // The HashSet removes repeats while the list keeps first-seen order, so
                    // "A,B,A" is queried and emitted as A, B.
                    if (smsIdsUniq.Add(smsId))
                        smsIds.Add(smsId);
                }


                if (smsIds.Count > 0)
                {
                    var smsesArchivMap = new Dictionary<Guid, StoredSmsGridStub>();
                    var replySmsIds = new List<Guid>();
                    var replySmsIdsUniq = new HashSet<Guid>();
                    // Batches of 500 ids: for 1200 ids the batches start at 0, 500 and 1000,
                    // holding 500, 500 and 200 ids, which means three Archiv queries.
                    for (int index = 0; index < smsIds.Count; index += 500)
                    {
                        var someBatch = smsIds.Skip(index).Take(500).ToArray();
                        var filters = new List<IFilter>
                        {
                            new SqlFilter(Enum.GetName(typeof(SytaNorSQL.EnumArchiv), SytaNorSQL.EnumArchiv.smsid),
                                OperatorEnum.In, someBatch),
                        };
                        foreach (var record in this.GetPersistor().LoadDataFromArchiv(IdProduct, Database,
                            IdAmbulance, filters.ToArray(), diacriticsSupport))
                        {
                            // If the query returns more than one record for an SmsId, the first
                            // one wins, and only that record's reply id is collected.
                            if (!smsesArchivMap.ContainsKey(record.SmsId))
                            {
                                smsesArchivMap.Add(record.SmsId, record);

                                if (record.ReplySmsId != Guid.Empty &&
                                    replySmsIdsUniq.Add(record.ReplySmsId))
                                    replySmsIds.Add(record.ReplySmsId);
                            }
                        }
                    }

                    var smsReplyRecordDatesMap = new Dictionary<Guid, DateTime>();
                    // Reply ids are batched the same way; a reply with no Dosle record simply
                    // leaves ReplySmsDate empty later.
                    for (int index = 0; index < replySmsIds.Count; index += 500)
                    {
                        var replySmsIdBatch = replySmsIds.Skip(index).Take(500).ToArray();
                        var filtersDosle = new List<IFilter>
                           {
                               new SqlFilter(Enum.GetName(typeof(SytaNorSQL.EnumDosle), SytaNorSQL.EnumDosle.smsid),
                               OperatorEnum.In, replySmsIdBatch)
                           };
                        foreach (var record in this.GetPersistor().LoadDataFromDosle(IdProduct, Database,
                            IdAmbulance, filtersDosle.ToArray()))
                        {
                            if (!smsReplyRecordDatesMap.ContainsKey(record.SmsId))
                            {
                                smsReplyRecordDatesMap.Add(record.SmsId, record.ReceiveTimeKonzulta);
                            }
                        }
                    }

                    // Iterating the de-duplicated input list, not the map, keeps the output order
                    // tied to the request; ids missing from Archiv produce no DataItem.
                    foreach (Guid smsId in smsIds)
                    {
                        if (smsesArchivMap.TryGetValue(smsId, out StoredSmsGridStub strored))
                        {
                            var smsNode = (XmlElement)smsesDoc.CreateNode(XmlNodeType.Element, "DataItem", "");
                            smsNode.SetAttribute("Id", smsId.ToString());
                            smsNode.SetAttribute("Date", strored.DateTimeServer.ToString("s", CultureInfo.InvariantCulture));
                            smsNode.SetAttribute("Status", strored.StatusSms.ToString(CultureInfo.InvariantCulture));
                            smsNode.SetAttribute("UserId", strored.IdUser.ToString(CultureInfo.InvariantCulture));

                            var reply_smsId = strored.ReplySmsId;
                            var reply_smsResult = (int)strored.ReplySmsResult;
                            var replyRecordDateText = string.Empty;
                            smsNode.SetAttribute("ReplySmsId", reply_smsId != Guid.Empty ? reply_smsId.ToString() : string.Empty);
                            smsNode.SetAttribute("ReplySmsResult", reply_smsResult.ToString(CultureInfo.InvariantCulture));

                            if (reply_smsId != Guid.Empty &&
                                smsReplyRecordDatesMap.TryGetValue(reply_smsId, out DateTime smsReplyRecordDate))
                            {
                                replyRecordDateText = smsReplyRecordDate.ToString("s", CultureInfo.InvariantCulture);
                            }

                            smsNode.SetAttribute("ReplySmsDate", replyRecordDateText);
                            dataArrayNode.AppendChild(smsNode);
                        }
                    }
                }
            }

            var xWSettings = new XmlWriterSettings();
            xWSettings.Indent = false;
            xWSettings.Encoding = new UTF8Encoding(false);
            using (var xtw = XmlWriter.Create(resultXml, xWSettings))
            {
                smsesDoc.WriteTo(xtw);
                xtw.Close();
            }
            resultXml.Seek(0, SeekOrigin.Begin);

            TraceHelper.WriteLine(this, "-", "GetSmsDeliveryStatusesBatch");
        }

        /// <summary>
        /// Imports phrases from the XML stream, but only when the persistor's database is
        /// connected; otherwise it returns without doing anything or logging an exit. The product
        /// configuration is checked before the stream, so an invalid product wins over a null
        /// stream.
        /// </summary>
        internal void ImportPhrases(Stream phrasesXml)
        {
            TraceHelper.WriteLine(this, "+", "importPhrases");
            if (this.GetPersistorIsReady()) {
                var message = "";

                if (!this.configurationProduct.Valid(ref message)) {
                    throw new Exception(Localizer.Exception("PRODUCTNAME_PROPERTY", ""));
                }

                if (phrasesXml == null) {
                    throw new NullReferenceException(Localizer.Exception("XML_EMPTY", "importPhrases"));
                }

                var xmlDoc = new XmlDocument();
                try {
                    // Rewinds before loading, so the stream must be seekable. Any load failure is
                    // rethrown as ArgumentException carrying the parser's message.
                    phrasesXml.Seek(0, SeekOrigin.Begin);
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(phrasesXml);
                } catch (Exception exception) {
                    throw new ArgumentException(Localizer.Exception("XML_NOVALID", exception.Message), "importPhrases");
                }

                var phraseImporter = new PhraseImporter();
                phraseImporter.SytaNorMain = this;
                TraceHelper.WriteLine(this, "+", "phraseImporter.Import");
                phraseImporter.Import(xmlDoc);
                TraceHelper.WriteLine(this, "-", "phraseImporter.Import");
                TraceHelper.WriteLine(this, "-", "importPhrases");
            }
        }

        /// <summary>
        /// Builds w from the init element and copies its AisType into the static field. A null
        /// element leaves w and StaticAisType as they were. The full element XML is written to the
        /// trace.
        /// </summary>
        internal void Initialize(XmlElement initializeDoc)
        {
            TraceHelper.WriteLine(this, "+", String.Format("Initialize|{0}", initializeDoc != null ? initializeDoc.OuterXml : null));

            if (initializeDoc != null) {
                this.w = new InitializeDocW(initializeDoc);
                StaticAisType = this.w.AisType;
            }

            TraceHelper.WriteLine(this, "-", "Initialize");
        }

        /// <summary>
        /// Accepts "" for no user, "12" for a plain id, or "12|xyz" for an id plus an
        /// authentication id. Invalid numeric input throws before any field changes.
        /// </summary>
        internal void Login(string userId)
        {
            TraceHelper.WriteLine(this, "+", String.Format("Login|{0}", userId));

            int id_user;

            if (String.IsNullOrWhiteSpace(userId)) {
                id_user = SytaNorMain.USERNOTLOGGED;
                this._authUserId = string.Empty;
            } else {
                var tmpUserId = userId;
                var tmpAuthUserId = string.Empty;
                var separator = '|';
                if (userId.Contains(separator))
                {
                    // The split is limited to two parts at the first '|', so "12|a|b" gives id 12
                    // and auth id "a|b".
                    var userInfos = userId.Split(new char[] { separator }, 2);
                    tmpUserId = userInfos[0];
                    tmpAuthUserId = userInfos[1];
                }

                if (!Int32.TryParse(tmpUserId, out id_user)) {
                    throw new ArgumentException(Localizer.Exception("ARGUMENT_NOVALID_USERID"), "userId");
                }

                this._authUserId = tmpAuthUserId;
            }

            if (this.ConfigurationProduct.IdProduct == Localizer.Name("PRODUCT_NAME_FOR_PCDOKTOR"))
            {
                if (this.SytaNorSQL.DbServerAddress.StartsWith("http://") || this.SytaNorSQL.DbServerAddress.StartsWith("https://"))
                {
                    if (this._userId != id_user)
                    {
                        TraceHelper.WriteLine(this, "", string.Format("Login - PCDOKTOR with sytaNor DB on Fabrikam server, receive SMS will be stopped before new user login"));
                        this.ReceiveSMSStop();
                    }
                }
            }

            this._userId = id_user;

            // With no auth id supplied, the numeric id's text is used: "12" gives "12", and a
            // blank login gives "-1".
            if (String.IsNullOrWhiteSpace(this._authUserId)) {
                this._authUserId = this._userId.ToString();
            }

            TraceHelper.WriteLine(this, "-", String.Format("Login"));
        }

        /// <summary>
        /// Runs the delivery-status refresh only when the user configuration is valid; otherwise it
        /// only traces the reason. Both filter strings are passed through unchanged.
        /// </summary>
        internal void RefreshSmsDeliveryStatus(string smsFilterSentNDaysBack, string smsFilterIdPac)
        {
            TraceHelper.WriteLine(this, "+", "RefreshSmsDeliveryStatus", String.Format("{0}|{1}", smsFilterSentNDaysBack, smsFilterIdPac));
            
            var message = "";

            if (this.configurationUser.Configuration.Valid(out message)) {
                new GeneralRoutines(this).RefreshSmsDeliveryStatus(smsFilterSentNDaysBack, smsFilterIdPac, this.ShowErrorUI);
            } else {
                TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus",
                    string.Format("invalid configuration user: {0}", message));
            }

            TraceHelper.WriteLine(this, "-", "RefreshSmsDeliveryStatus");
        }

        /// <summary>
        /// Handles both send and view requests. Receiving is suspended with the database left open,
        /// and the finally block resumes it after normal completion, an exception or the early
        /// autonomous return. If the suspend itself throws, the try block is never entered and no
        /// resume runs.
        /// </summary>
        internal void sendOrViewSMS(SmsMode mode, int dlgOwnerHandle, Stream inputXml, Stream resultXml)
        {
            TraceHelper.WriteLine(this, "+", "SendOrViewSMS");
            this.ReceiveSMSSuspend(false);
            TraceHelper.WriteLine(this, "i-", "SendOrViewSMS->ReceiveSMSSuspend");

            try {
                UIHelper.ApplyVisualSettings();

                // A handle of zero or less becomes a zero IntPtr for the dialog owner.
                var dlgOwner = UIHelper.WindowFromHandle(dlgOwnerHandle <= 0 ? new IntPtr(0) : new IntPtr(dlgOwnerHandle));

                var message = "";

                if (!this.configurationProduct.Valid(ref message)) {
                    throw new Exception(Localizer.Exception("PRODUCTNAME_PROPERTY", message));
                }

                if (this.GetPersistorIsReady())
                    this.GetPersistor().LoadFromConfigSms(this.configurationUser);

                // The input stream is checked only after the product and persistor steps, so those
                // failures take precedence over a null stream.
                if (inputXml == null) {
                    throw new NullReferenceException(Localizer.Exception("XML_EMPTY", "SendOrViewSMS, parametr inputXml"));
                }

                var inputDoc = new XmlDocument();
                try {
                    // The input is rewound before loading and must be seekable; parse errors are
                    // rethrown as ArgumentException with the parser's message.
                    inputXml.Seek(0, SeekOrigin.Begin);
                    inputDoc.XmlResolver = null;
                    inputDoc.Load(inputXml);
                    TraceHelper.WriteLine(this, "", "sendOrViewSMS-inputXml", inputDoc.InnerXml);
                } catch (Exception exception) {
                    throw new ArgumentException(Localizer.Exception("XML_NOVALID", exception.Message),
                        "SendOrViewSMS, param. inputXml");
                }

                // AutonomModeRequired is asked once, so a refused request shows its warning once;
                // the answer also decides the send below.
                var autonomMode = this.AutonomModeRequired(mode, inputDoc);
                // In autonomous mode no dialog may appear, so an invalid user configuration only
                // traces and returns, leaving resultXml untouched. In interactive mode the
                // configuration dialog is offered, and the request fails only if the configuration
                // is still invalid afterwards.
                if (autonomMode) {
                    if (!this.configurationUser.Configuration.Valid(out message)) {
                        TraceHelper.WriteLine(this, "x-", "sendOrViewSMS",
                            string.Format("invalid configuration user in autonom mode: {0}", message));
                        return;
                    }
                } else {
                    if (!this.configurationUser.Configuration.Valid(out message)) {
                        if (this.GetPersistorIsReady()) {
                            var admin = this.configurationProduct.User == LocalizerName.USER_ADMIN;
                            var sms_from_ebooking =
                                this.configurationProduct.IdProduct != LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR;
                            var dialogResult = this.configurationUser.ShowDialog(dlgOwnerHandle, admin, sms_from_ebooking);
                            if (dialogResult == DialogResult.OK)
                                this.GetPersistor().SaveToConfigSms(this.configurationUser);
                        }
                    }

                    if (!this.configurationUser.Configuration.Valid(out message)) {
                        throw new ApplicationException(Localizer.Exception("CONFIG_NOT_FILLED"));
                    }
                }

                // Validation runs after the configuration step. ValidInputSendXml may add a
                // missing Sms or DataArray element to inputDoc before its checks.
                if (mode == SmsMode.SendSms) {
                    this.ValidInputSendXml(inputDoc);
                } else {
                    this.ValidInputViewXml(inputDoc);
                }


                // The autonomous sender works on inputDoc itself, and its MessagesCollectionXml,
                // holding the per-SMS result codes, is what gets written back to resultXml.
                if (autonomMode) {
                    var autonomSendSms = new AutonomSendSms();
                    autonomSendSms.SytaNorMain = this;
                    autonomSendSms.DlgOwnerHandle = dlgOwnerHandle;
                    autonomSendSms.MessagesCollectionXml = inputDoc;
                    autonomSendSms.Run();

                    // na vystupu je XmlDocument MessagesCollectionXml, s parametry SmsId = resultCode.
                    var xWSettings = new XmlWriterSettings();
                    xWSettings.Indent = false;
                    xWSettings.Encoding = new UTF8Encoding(false);
                    using (var xtw = XmlWriter.Create(resultXml, xWSettings)) {
                        autonomSendSms.MessagesCollectionXml.Save(xtw);
                        xtw.Close();
                    }

                    resultXml.Seek(0, SeekOrigin.Begin);
                } else {
                    // The using block disposes the form after ShowDialog returns, so the result
                    // XML is read from it before disposal.
                    using (var mainFrm = new MainFrm.MainFrm()) {
                        mainFrm.SytaNorMain = this;
                        TraceHelper.WriteLine(this, "", "MainFrm.SytaNormain set");
                        if (mode == SmsMode.SendSms) {
                            TraceHelper.WriteLine(this, "", "MainFrm.MessagesCollectionXml set");
                            mainFrm.MessagesCollectionXml = inputDoc;

                            // The Form element's Open attribute, trimmed and compared
                            // case-sensitively, picks the STORE or RECEIVED tab. Any other value,
                            // or no Form element, starts on SEND.
                            var openStoreOrRecieved = false;


                            // Najdu sekci SMS/Form - zde chci dostat id posledni otevrene SMS (id konverzace), pokud antenni soubor toto pozadovat 
                            var sFormElComandNode = inputDoc.SelectSingleNode("/Sms/Form");

                            if (sFormElComandNode != null)
                            {
                                var xCommandNode = sFormElComandNode.Attributes["Open"];

                                if (xCommandNode != null && xCommandNode.Value.Trim() == "STORE")
                                {
                                    mainFrm.WhereBegin = "STORE";
                                    openStoreOrRecieved = true;
                                }

                                if (xCommandNode != null && xCommandNode.Value.Trim() == "RECEIVED")
                                {
                                    mainFrm.WhereBegin = "RECEIVED";
                                    openStoreOrRecieved = true;
                                }
                                
                                var xShowLastConversationNode = sFormElComandNode.Attributes["ShowLastConversation"];
                                var xShowLastConversationValue = xShowLastConversationNode?.Value;
                                // XmlConvert.ToBoolean accepts "true", "false", "1" and "0" (with
                                // surrounding whitespace allowed); other text throws
                                // FormatException.
                                if (xShowLastConversationValue != null && XmlConvert.ToBoolean(xShowLastConversationValue))
                                {
                                    mainFrm.OpenLastConversationOnShown = true;
                                }
                            }

                            if (!openStoreOrRecieved)
                            {
                                mainFrm.WhereBegin = "SEND";
                            }


                            // na defaultni STORE se pouzije pri otevreni nabidnuto okno s danym id pacienta
                            if (inputDoc.SelectSingleNode("/Sms/FilterStore") != null) {
                                // The IdPac from FilterStore is copied into a fresh
                                // <Sms><PrivateFilter IdPac/> document. Send input may not contain
                                // PrivateFilter itself, so this is how a send request pre-filters
                                // the store view.
                                var xIdPac = inputDoc.SelectSingleNode("/Sms/FilterStore").Attributes["IdPac"];

                                if (xIdPac != null) {
                                    TraceHelper.WriteLine(this, "", "/Sms/FilterStore not null");
                                    var tmpDoc = new XmlDocument();
                                    var newNode = tmpDoc.CreateNode(XmlNodeType.Element, "Sms", "");
                                    tmpDoc.AppendChild(newNode);
                                    var xPrivateFilterNode = tmpDoc.CreateNode(XmlNodeType.Element, "PrivateFilter", "");
                                    newNode.AppendChild(xPrivateFilterNode);

                                    var xNewAttr = tmpDoc.CreateAttribute("IdPac");
                                    xNewAttr.Value = xIdPac.Value;
                                    xPrivateFilterNode.Attributes.Append(xNewAttr);

                                    TraceHelper.WriteLine(this, "", "MainFrm.MessagesViewXml set");
                                    mainFrm.MessagesViewXml = tmpDoc;
                                }
                            }
                        } else {
                            // View mode hands the whole input over as the view XML and always
                            // starts on STORE.
                            TraceHelper.WriteLine(this, "", "MainFrm.MessagesViewXml set");
                            mainFrm.MessagesViewXml = inputDoc;
                            mainFrm.WhereBegin = "STORE";
                        }

                        TraceHelper.WriteLine(this, "+", "MainFrm.ShowDialog");
                        mainFrm.ShowDialog(dlgOwner);
                        TraceHelper.WriteLine(this, "-", "MainFrm.ShowDialog");

                        // Only send mode writes resultXml; after a view, the caller's stream is
                        // left as it was.
                        if (mode == SmsMode.SendSms) {
                            // na vstupu je XmlDocument MessagesCollectionXml v pozadovanem tvaru. Uzivatel byl v konfiguraci. Ziskane SMS byly zpracovany. Stav, chybovy kod byl vracen v XmlDocument MessagesCollectionXml.
                            var xWSettings = new XmlWriterSettings();
                            xWSettings.Indent = false;
                            xWSettings.Encoding = new UTF8Encoding(false);
                            using (var xtw = XmlWriter.Create(resultXml, xWSettings)) {
                                mainFrm.MessagesCollectionXml.Save(xtw);
                                xtw.Close();
                            }

                            resultXml.Seek(0, SeekOrigin.Begin);
                        }
                    }
                }

                // Runs only when the request completes without an early return or an exception,
                // using the filter arguments "7" and empty.
                this.RefreshSmsDeliveryStatus("7", string.Empty);
            } finally {
                // Resumes with false, because the suspend above kept the database open and there
                // is nothing to reopen.
                this.ReceiveSMSResume(false);
                TraceHelper.WriteLine(this, "i-", "SendOrViewSMS->ReceiveSMSResume");
            }

            TraceHelper.WriteLine(this, "-", "SendOrViewSMS");
        }

        private bool AutonomModeRequired(SmsMode mode, XmlDocument doc)
        {
            var required = false;

            var xSmsNode = doc.SelectSingleNode("/Sms");

            if (xSmsNode != null) {
                var xAtributeNode = xSmsNode.Attributes["AutonomMode"];

                if (xAtributeNode != null)
                    if (!String.IsNullOrEmpty(xAtributeNode.Value.Trim())) {
                        required = Convert.ToBoolean(xAtributeNode.Value.Trim());
                    }
            }

            if (!required)
                return false;

            if (mode == SmsMode.ViewSms) {
                MessageBox.Show("V režimu prohlížení není možné odesílat SMS na pozadí.", "Autonomní's režim",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Example: with MaxAutonomSms at 10, ten items are sent in the background, while
            // eleven show the warning and return false.
            var maxCount = doc.SelectNodes("/Sms/DataArray/DataItem").Count;
            if (maxCount > this.ConfigurationUser.MaxAutonomSms) {
                MessageBox.Show("SMS nelze automaticky odeslat. Byl překročen jejich povolený počet pro odeslání na pozadí.",
                    "Autonomní's režim",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks send input. Sms and DataArray are created when missing, then exactly one
        /// DataArray and exactly one NewSms are required. Every DataItem needs a non-zero GUID
        /// SmsId and an IdUser that is not empty or "0". NewSms needs such an IdUser and must not
        /// carry SmsId. Neither element may carry Protocol or ResponseStatusServer, and
        /// PrivateFilter must be absent.
        /// </summary>
        private void ValidInputSendXml(XmlDocument doc)
        {
            TraceHelper.WriteLine(this, "+", "ValidInputSendXml");

            var xRoot = doc.SelectSingleNode("/Sms");
            if (xRoot == null) {
                xRoot = doc.CreateNode(XmlNodeType.Element, "Sms", "");
                doc.AppendChild(xRoot);
            }

            var xRootDataArray = doc.SelectSingleNode("/Sms/DataArray");
            if (xRootDataArray == null) {
                xRootDataArray = doc.CreateNode(XmlNodeType.Element, "DataArray", "");
                xRoot.AppendChild(xRootDataArray);
            }

            var nodeList = doc.SelectNodes("/Sms/DataArray");
            if (nodeList.Count == 0) {
                throw new ArgumentException(Localizer.Exception("XML_NULL_ELEMENT", "Sms/DataArray"),
                    "SendSMS - MessageXml");
            }
            if (nodeList.Count != 1) {
                throw new ArgumentException(Localizer.Exception("XML_ANY_ELEMENT", "Sms/DataArray"),
                    "SendSMS - MessageXml");
            }
            foreach (XmlNode xDataArrayNode in doc.SelectNodes("/Sms/DataArray/DataItem")) {
                var xAttribute = xDataArrayNode.Attributes["SmsId"];
                if (xAttribute == null) {
                    throw new Exception(Localizer.Exception("XML_NULL_ATRIBUT", "Sms/DataArray/DataItem", "SmsId"));
                }
                if (string.IsNullOrEmpty(xAttribute.Value.Trim())) {
                    throw new Exception(Localizer.Exception("XML_EMPTY_ATRIBUT", "Sms/DataArray/DataItem", "SmsId"));
                }
                // new Guid(string) throws on malformed text; that error is rethrown with the
                // element and attribute named.
                var tmpGuid = new Guid();
                try {
                    tmpGuid = new Guid(xAttribute.Value);
                } catch (Exception exception) {
                    throw
                        new Exception(
                            Localizer.Exception("XML_ERROR_ATRIBUT", "Sms/DataArray/DataItem", "SmsId", exception.Message));
                }
                // Comparing the upper-cased text forms rejects the all-zero GUID, the same value
                // as Guid.Empty.
                if (tmpGuid.ToString().ToUpper() == new Guid().ToString().ToUpper()) {
                    throw new Exception(Localizer.Exception("XML_ERROR_ATRIBUT_BAD_VALUE", "Sms/DataArray/DataItem", "SmsId", "0"));
                }

                xAttribute = xDataArrayNode.Attributes["IdUser"];
                if (xAttribute == null) {
                    throw new Exception(Localizer.Exception("XML_NULL_ATRIBUT", "Sms/DataArray/DataItem", "IdUser"));
                }
                if (string.IsNullOrEmpty(xAttribute.Value.Trim())) {
                    throw new Exception(Localizer.Exception("XML_EMPTY_ATRIBUT", "Sms/DataArray/DataItem", "IdUser"));
                }
                // The comparison is on trimmed text, so only an exact "0" is rejected here.
                if (xAttribute.Value.Trim() == "0") {
                    throw new Exception(Localizer.Exception("XML_ERROR_ATRIBUT_BAD_VALUE", "Sms/DataArray/DataItem", "IdUser", "0"));
                }

                if (xDataArrayNode.Attributes["Protocol"] != null) {
                    throw new Exception(Localizer.Exception("XML_MUST_NOT_BE_ATRIBUT", "Sms/DataArray/DataItem", "Protocol"));
                }

                if (xDataArrayNode.Attributes["ResponseStatusServer"] != null) {
                    throw
                        new Exception(Localizer.Exception("XML_MUST_NOT_BE_ATRIBUT", "Sms/DataArray/DataItem",
                            "ResponseStatusServer"));
                }
            }

            nodeList = doc.SelectNodes("/Sms/NewSms");
            if (nodeList.Count == 0) {
                throw new ArgumentException(Localizer.Exception("XML_NULL_ELEMENT", "Sms/NewSms"), "SendSMS - InputXml");
            }
            if (nodeList.Count != 1) {
                throw new ArgumentException(Localizer.Exception("XML_ANY_ELEMENT", "Sms/NewSms"), "SendSMS - InputXml");
            }

            var xNewSmsNode = doc.SelectSingleNode("/Sms/NewSms");

            if (xNewSmsNode.Attributes["SmsId"] != null) {
                throw new Exception(Localizer.Exception("XML_MUST_NOT_BE_ATRIBUT", "Sms/NewSms", "SmsId"));
            }

            var xNewSmsNodeAttribute = xNewSmsNode.Attributes["IdUser"];
            if (xNewSmsNodeAttribute == null) {
                throw new Exception(Localizer.Exception("XML_NULL_ATRIBUT", "Sms/NewSms", "IdUser"));
            }
            if (string.IsNullOrEmpty(xNewSmsNodeAttribute.Value.Trim())) {
                throw new Exception(Localizer.Exception("XML_EMPTY_ATRIBUT", "Sms/NewSms", "IdUser"));
            }
            if (xNewSmsNodeAttribute.Value.Trim() == "0") {
                throw new Exception(Localizer.Exception("XML_ERROR_ATRIBUT_BAD_VALUE", "Sms/NewSms", "IdUser", "0"));
            }

            if (xNewSmsNode.Attributes["Protocol"] != null) {
                throw new Exception(Localizer.Exception("XML_MUST_NOT_BE_ATRIBUT", "Sms/NewSms", "Protocol"));
            }

            if (xNewSmsNode.Attributes["ResponseStatusServer"] != null) {
                throw
                    new Exception(Localizer.Exception("XML_MUST_NOT_BE_ATRIBUT", "Sms/NewSms", "ResponseStatusServer"));
            }

            if (doc.SelectSingleNode("/Sms/PrivateFilter") != null) {
                throw new Exception(Localizer.Exception("XML_MUST_NOT_BE_ELEMENT", "/Sms/PrivateFilter"));
            }

            TraceHelper.WriteLine(this, "-", "ValidInputSendXml");
        }

        /// <summary>
        /// Checks view input: exactly one /Sms/View carrying exactly one of SmsId or IdPac, and
        /// that attribute non-empty after trimming; PrivateFilter must be absent.
        /// </summary>
        private void ValidInputViewXml(XmlDocument doc)
        {
            TraceHelper.WriteLine(this, "+", "ValidInputViewXml");

            var xRoot = doc.SelectSingleNode("/Sms");
            if (xRoot == null) {
                xRoot = doc.CreateNode(XmlNodeType.Element, "Sms", "");
                doc.AppendChild(xRoot);
            }

            var nodeList = doc.SelectNodes("/Sms/View");
            if (nodeList.Count == 0) {
                throw new Exception(Localizer.Exception("XML_NULL_ELEMENT", "Sms/View"));
            }
            if (nodeList.Count != 1) {
                throw new Exception(Localizer.Exception("XML_ANY_ELEMENT", "Sms/View"));
            }

            var xNodeView = doc.SelectSingleNode("/Sms/View");
            var xAttributeSmsId = xNodeView.Attributes["SmsId"];
            var xAttributeIdPac = xNodeView.Attributes["IdPac"];

            // Having both attributes and having neither are separate errors, so the message tells
            // the caller which mistake was made.
            if (xAttributeSmsId != null && xAttributeIdPac != null) {
                throw new Exception(Localizer.Exception("XML_ANY_ATRIBUT", "Sms/View"));
            }

            if (xAttributeSmsId == null && xAttributeIdPac == null) {
                throw new Exception(Localizer.Exception("XML_EMPTY_ATRIBUT", "Sms/View", "SmsId a IdPac"));
            }

            if (xAttributeSmsId != null && string.IsNullOrEmpty(xAttributeSmsId.Value.Trim())) {
                throw new Exception(Localizer.Exception("XML_EMPTY_ATRIBUT", "Sms/View", "SmsId"));
            }

            if (xAttributeIdPac != null && string.IsNullOrEmpty(xAttributeIdPac.Value.Trim())) {
                throw new Exception(Localizer.Exception("XML_EMPTY_ATRIBUT", "Sms/View", "IdPac"));
            }

            if (doc.SelectSingleNode("/Sms/PrivateFilter") != null) {
                throw new Exception(Localizer.Exception("XML_MUST_NOT_BE_ELEMENT", "/Sms/PrivateFilter"));
            }

            TraceHelper.WriteLine(this, "-", "ValidInputViewXml");
        }


        /// <summary>
        /// Reprezentuje status - stav dorucenosti SMS
        /// </summary>
        public class SmsStatus
        {
            /// <summary>
            /// Both fields are readonly and set once in the constructor; ToString joins them as
            /// "status|text".
            /// </summary>
            public readonly string DeliveryStatus;
            public readonly string TextDescription;

            public SmsStatus(string deliveryStatus, string textDescription)
            {
                this.DeliveryStatus = deliveryStatus;
                this.TextDescription = textDescription;
            }

            public override string ToString()
            {
                return string.Format("{0}|{1}", this.DeliveryStatus, this.TextDescription);
            }
        }
    }
}
