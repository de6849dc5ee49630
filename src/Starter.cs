/*
 * Exposes the SMS component to COM and managed callers by forwarding each call to one SytaNorMain
 * instance, which the constructor creates and Dispose releases. COM overloads take IStream
 * arguments and wrap them in StreamAdaptor. When a result target is an MSXML DOMDocument, they
 * instead collect the output in a MemoryStream and load those bytes into the document afterwards;
 * the managed overloads take a Stream directly. Most members trace entry and exit, then either
 * rethrow a failure or report it through FormBase.ShowError or ValvivexContainer.FailException and
 * swallow it, chosen by ShowErrorUI. OpenDB, CloseDB and ReceiveSMSStop branch on
 * ConfigurationProduct.IdProduct, so the product must be set before they run, and ReceiveSMSStop
 * together with CloseDB decides when receiving stops for a database behind an http or https
 * address.
 */
using valvivex.lib;
using valvivex.lib.CustomerData;
using valvivex.lib.Token;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Migration;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.UI;
using NETMSXML2;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace SytaNor.Sms
{
    /// <summary>
    /// COM-visible facade over SytaNorMain. Almost every member logs entry with "+", exit with "-"
    /// and failure with "x", then either rethrows or reports the error itself, depending on
    /// ShowErrorUI.
    /// </summary>
    [ComVisible(true)]
    [Guid("CDBB509C-1595-4A8C-A7D8-E4E13CA7F317")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Starter : ISytaNor, IDisposable, ITokenClient, ICustomerDataClient
    {
        /// <summary>
        /// File name of the SQLite database that OpenDB passes to SytaNorSQLOpen together with the
        /// caller's server address; the dentist branch of OpenDB does not use it.
        /// </summary>
        private const string DBNAME = "sytanor.db3";

        public Starter()
        {
            // Every member forwards to this instance, so it is created before anything else can be
            // called and stays in place until Dispose.
            inner = new SytaNorMain();
            // Re-raises the inner migration event through OnMigrationCompleted, so subscribers of
            // this class receive this object as sender rather than the SytaNorMain instance. The
            // handler is attached once here and is not detached anywhere in this class.
            inner.MigrationCompleted += delegate(object s, EventArgs e)
            {
                OnMigrationCompleted(e);
            };
        }

        public event EventHandler MigrationCompleted;

        [ComVisible(true)]
        public string ConfigXML
        {
            get
            {
                // Stays empty when reading the configuration fails, because this getter logs and
                // swallows every exception without checking ShowErrorUI; a COM caller therefore
                // cannot tell a failure from an empty configuration.
                string configXml = "";
                try
                {
                    TraceHelper.WriteLine(this, "+", "get_ConfigXml");
                    configXml = inner.ConfigurationUser.Config;
                    TraceHelper.WriteLine(this, "-", "get_ConfigXml");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "get_ConfigXml", ex);
                }
                return configXml;
            }
            set
            {
                try
                {
                    TraceHelper.WriteLine(this, "+", "set_ConfigXml");
                    // Any value that lacks either the opening or the closing configuration tag,
                    // including null and empty, is replaced by an empty configuration element
                    // before it is stored. For example "<config/>" becomes
                    // "<configuration></configuration>". Only the presence of both substrings is
                    // checked, not that the XML is well formed.
                    if (string.IsNullOrEmpty(value) || !value.Contains("<configuration>") || !value.Contains("</configuration>"))
                    {
                        value = "<configuration></configuration>";
                    }
                    inner.ConfigurationUser.Config = value;

                    // Read back from the configuration just stored, so the localizer language and
                    // environment follow each ConfigXML assignment; like the getter, this setter
                    // logs and swallows every exception whatever ShowErrorUI says.
                    Localizer.Mutace = inner.ConfigurationUser.Configuration.Language;
                    Localizer.Environment = inner.ConfigurationUser.Configuration.Enviroment;

                    TraceHelper.WriteLine(this, "-", "set_ConfigXml");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "set_ConfigXml", ex);
                }
            }
        }

        /// <summary>
        /// The delegate is added to and removed from the inner event directly, with no wrapper, so
        /// removing the same delegate works and the handler sees whatever sender the inner object
        /// raises with.
        /// </summary>
        public event EventHandler<FailExceptionEventArgs> ReceiveSmsFailExceptionRequested
        {
            add { inner.ReceiveSmsFailExceptionRequested += value; }
            remove { inner.ReceiveSmsFailExceptionRequested -= value; }
        }

        /// <summary>
        /// Forwarded the same way as the fail-exception event: subscription lives entirely on the
        /// inner object.
        /// </summary>
        public event EventHandler<ReceiveFinishedEventArgs> ReceiveSmsFinished
        {
            add { inner.ReceiveSmsFinished += value; }
            remove { inner.ReceiveSmsFinished -= value; }
        }

        public event EventHandler<ShowErrorEventArgs> ReceiveSmsShowErrorRequested
        {
            add { inner.ReceiveSmsShowErrorRequested += value; }
            remove { inner.ReceiveSmsShowErrorRequested -= value; }
        }

        [ComVisible(true)]
        public int FormScalingFactor
        {
            get
            {
                // Unlike the setter, the getter has no exception handling, so a failure from the
                // inner property reaches the caller even when ShowErrorUI is true; the empty
                // marker records a single trace line.
                TraceHelper.WriteLine(this, "", "get_FormScalingFactor");
                return inner.FormScalingFactor;
            }
            set
            {
                try
                {
                    TraceHelper.WriteLine(this, "+", "set_FormScalingFactor", value.ToString());
                    inner.FormScalingFactor = value;
                    TraceHelper.WriteLine(this, "-", "set_FormScalingFactor");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "set_FormScalingFactor", ex);
                    // The pattern used throughout: with ShowErrorUI false the exception is
                    // rethrown to the caller; with it true it is reported through FailException
                    // and swallowed, so the setter returns normally although the value may not
                    // have been applied.
                    if (!ShowErrorUI)
                    {
                        throw;
                    }
                    else
                    {
                        ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                    }
                }
            }
        }

        [ComVisible(true)]
        public string MigrationParams
        {
            get
            {
                string data = string.Empty;
                try
                {
                    TraceHelper.WriteLine(this, "+", "get_MigrationParams");
                    TraceHelper.WriteLine(this, "", "get_MigrationParams - Migration is blocked!");
                    
                    TraceHelper.WriteLine(this, "-", "get_MigrationParams");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "get_MigrationParams", ex);
                    if (!ShowErrorUI)
                    {
                        throw;
                    }
                    else
                    {
                        ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                    }
                }
                return data;
            }
            set
            {
                try
                {
                    TraceHelper.WriteLine(this, "+", "set_MigrationParams", value);
                    TraceHelper.WriteLine(this, "", "set_MigrationParams - Migration is blocked!");
                    
                    TraceHelper.WriteLine(this, "-", "set_MigrationParams");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "set_MigrationParams", ex);
                    if (!ShowErrorUI)
                    {
                        throw;
                    }
                    else
                    {
                        ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                    }
                }
            }
        }

        [ComVisible(true)]
        public string ProductHelpFile
        {
            get
            {
                string productHelpFile = "";
                try
                {
                    TraceHelper.WriteLine(this, "+", "get_ProductHelpFile");
                    // Plain pass-through to the product configuration; when reading fails and
                    // ShowErrorUI is true, the empty initial value is returned.
                    productHelpFile = inner.ConfigurationProduct.ProductHelpFile;
                    TraceHelper.WriteLine(this, "-", "get_ProductHelpFile");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "get_ProductHelpFile", ex);
                    if (!ShowErrorUI)
                    {
                        throw;
                    }
                    else
                    {
                        ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                    }
                }
                return productHelpFile;
            }
            set
            {
                try
                {
                    TraceHelper.WriteLine(this, "+", "set_ProductHelpFile", value);
                    inner.ConfigurationProduct.ProductHelpFile = value;
                    TraceHelper.WriteLine(this, "-", "set_ProductHelpFile");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "set_ProductHelpFile", ex);
                    if (!ShowErrorUI)
                    {
                        throw;
                    }
                    else
                    {
                        ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                    }
                }
            }
        }

        [ComVisible(true)]
        public string ProductName {
            get {
                string productName = "";
                try
                {
                    TraceHelper.WriteLine(this, "+", "get_ProductName");
                    // Read through GetProductName and written through SetFromProductName, so
                    // getting and setting go through methods of the product configuration rather
                    // than one stored field; an empty string comes back when an error is reported
                    // and swallowed.
                    productName = inner.ConfigurationProduct.GetProductName();
                    TraceHelper.WriteLine(this, "-", "get_ProductName");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "get_ProductName", ex);
                    if (!ShowErrorUI)
                    {
                        throw;
                    }
                    else
                    {
                        ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                    }
                }
                return productName;
            }
            set {
                try
                {
                    TraceHelper.WriteLine(this, "+", "set_ProductName", value);
                    inner.ConfigurationProduct.SetFromProductName(value);
                    TraceHelper.WriteLine(this, "-", "set_ProductName");
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "set_ProductName", ex);
                    if (!ShowErrorUI)
                    {
                        throw;
                    }
                    else
                    {
                        ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                    }
                }
            }
        }

        internal bool ShowErrorUI {
            get { 
                // Read from the inner object on every access, so a change made there applies to
                // the next failure; the catch blocks that rethrow branch on this value.
                return inner.ShowErrorUI; 
            }
        }

        [ComVisible(true)]
        public void CloseDB()
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "CloseDB");
                // PCDOKTOR with its sytaNor DB on an http or https server keeps receiving after
                // ReceiveSMSStop, as that method shows. The receiving is therefore stopped here,
                // before the database is closed.
                if (inner.ConfigurationProduct.IdProduct == Localizer.Name("PRODUCT_NAME_FOR_PCDOKTOR"))
                {
                    if (inner.SytaNorSQL.DbServerAddress.StartsWith("http://") || inner.SytaNorSQL.DbServerAddress.StartsWith("https://"))
                    {
                        TraceHelper.WriteLine(this, "", "CloseDB - PCDOKTOR with sytaNor DB on VALVIVEX server, receive SMS will be stopped before CloseDB");
                        // Stopped here, before the close, because ReceiveSMSStop skips the stop
                        // for exactly this product and address combination.
                        inner.ReceiveSMSStop();
                    }
                }
                // Reached for every product; if the stop above throws, the close is skipped and
                // the catch reports or rethrows instead.
                inner.SytaNorSQL.Close();
                TraceHelper.WriteLine(this, "-", "CloseDB");
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "CloseDb", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public int CountReceivedSMS(bool allAccounts)
        {
            // Stays 0 when an error is shown and swallowed, so with ShowErrorUI true a caller sees
            // 0 both for no messages and for a failure.
            int count = 0;
            try
            {
                TraceHelper.WriteLine(this, "+", "CountReceivedSMS,ComVisible(true)");
                count = inner.CountReceivedSMS(allAccounts);
                TraceHelper.WriteLine(this, "-", "CountReceivedSMS,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "CountReceivedSMS,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    // ApplicationException is shown with the plain error dialog and no owner form,
                    // while any other exception type goes to FailException below; the
                    // ApplicationException clause has to precede the general one, which C#
                    // enforces.
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "CountReceivedSMS,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
            return count;
        }

        [ComVisible(true)]
        public int CountSMSToSend(bool allAccounts, bool allUsers, int idUser = 0)
        {
            // idUser defaults to 0 for callers that omit it; all three arguments reach the inner
            // count unchanged, and the result stays 0 when an error is swallowed.
            int count = 0;
            try
            {
                TraceHelper.WriteLine(this, "+", "CountSMSToSend,ComVisible(true)");
                count = inner.CountSMSToSend(allAccounts, allUsers, idUser);
                TraceHelper.WriteLine(this, "-", "CountSMSToSend,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "CountSMSToSend,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "CountSMSToSend,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
            return count;
        }

        [ComVisible(true)]
        public void CreateAdamPersistor(string connectionString, string LekarId)
        {
            // No trace or exception handling here: any failure reaches the caller whatever
            // ShowErrorUI says.
            inner.CreateAdamPersistor(connectionString, LekarId);
        }

        [ComVisible(false)]
        public void CreateDentistPersistor(string connectionString, Guid guid_zz)
        {
            // Hidden from COM but called by OpenDB with the values from
            // GetInitDataForDentistNativePersistor; it lets exceptions through, and OpenDB's catch
            // then handles them.
            inner.CreateDentistPersistor(connectionString, guid_zz);
        }

        [ComVisible(true)]
        public void DeleteUserPreferences()
        {
            TraceHelper.WriteLine(this, "+", "DeleteUserPreferences");
            try
            {
                // Every exception is logged and swallowed, never shown or rethrown, and the exit
                // trace below is written in both cases.
                UIHelper.DeleteUserPreferences();
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "DeleteUserPreferences", ex);
            }
            TraceHelper.WriteLine(this, "-", "DeleteUserPreferences");
        }

        public void Dispose()
        {
            // Disposes the inner object that all members forward to; nothing else is released
            // here.
            inner.Dispose();
        }

        [ComVisible(true)]
        public string GetMigrationStatus()
        {
            TraceHelper.WriteLine(this, "+", string.Format("GetMigrationStatus"));
            string result = "";
            try
            {
                // The result has the form status|flag: the integer value of the migration status,
                // a pipe, and then 1 or 0 for a new account only when the status is TRUE. With a
                // status whose integer is n, TRUE with a new account gives "n|1", and any other
                // status gives "n|".
                MigrationStatus migrationStatus = MigrationManager.GetMigrationStatus(inner.ConfigurationUser);
                result = ((int)migrationStatus).ToString();
                if (migrationStatus == MigrationStatus.TRUE)
                {
                    // If this call throws and the error is swallowed, result already holds the
                    // status number without the pipe, and that partial string is returned; if the
                    // status lookup itself fails, the empty string is returned.
                    bool newAccount = MigrationManager.VALVIVEXWorldNewAccount(inner.ConfigurationUser);
                    result += "|" + (newAccount ? "1" : "0");
                }
                else
                {
                    result += "|";
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "GetMigrationStatus", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
            TraceHelper.WriteLine(this, "-", string.Format("GetMigrationStatus|{0}", result));
            return result;
        }

        [ComVisible(true)]
        public void GetKreditInfo(int dlgOwnerHandle, ComTypes.IStream resultXml)
        {
            TraceHelper.WriteLine(this, "+", string.Format("GetKreditInfo,ComVisible(true)"));
            try
            {
                bool saveResultToDomDocument = false;
                Stream resultStream;
                // An MSXML DOMDocument target is not written through its IStream: output is
                // buffered in memory and loaded into the document afterwards. Any other IStream is
                // written through a StreamAdaptor.
                if (resultXml is DOMDocument)
                {
                    resultStream = new MemoryStream();
                    saveResultToDomDocument = true;
                }
                else
                {
                    resultStream = new StreamAdaptor(resultXml);
                }
                using (resultStream)
                {
                    inner.GetKreditInfo(dlgOwnerHandle, resultStream);
                    // Flushed so that any buffered output reaches the underlying stream before the
                    // buffer is read or the adaptor is disposed by the using block.
                    resultStream.Flush();
                    if (saveResultToDomDocument)
                    {
                        // The whole buffer is handed to DOMDocument.load as a byte array; load
                        // returning false, for example on malformed XML, becomes a COMException
                        // with a localized message, which the catch below then reports or
                        // rethrows.
                        byte[] data = ((MemoryStream)resultStream).ToArray();
                        if (!((DOMDocument)resultXml).load(data))
                        {
                            throw new COMException(Localizer.Exception("XML_NOT_READ_RESPONSE"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This method has no separate ApplicationException branch, so every failure goes
                // to FailException when ShowErrorUI is true; the exit trace below is written after
                // a swallowed failure too.
                TraceHelper.WriteLine(this, "x", "GetKreditInfo", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
            TraceHelper.WriteLine(this, "-", string.Format("GetKreditInfo"));
        }

        [ComVisible(false)]
        public void GetKreditInfo(int dlgOwnerHandle, Stream resultXml)
        {
            TraceHelper.WriteLine(this, "+", string.Format("GetKreditInfo,ComVisible(false)"));
            try
            {
                // Managed overload: the caller's Stream is passed on unchanged and no DOMDocument
                // handling applies.
                inner.GetKreditInfo(dlgOwnerHandle, resultXml);
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "GetKreditInfo", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
            TraceHelper.WriteLine(this, "-", string.Format("GetKreditInfo"));
        }

        [ComVisible(true)]
        public void RefreshSmsDeliveryStatus(string smsFilterSentNDaysBack, string smsFilterIdPac)
        {
            TraceHelper.WriteLine(this, "+", string.Format("RefreshSmsDeliveryStatus,ComVisible(true)"));
            try
            {
                // Both filters are passed on as strings, with no parsing or checks in this class.
                inner.RefreshSmsDeliveryStatus(smsFilterSentNDaysBack, smsFilterIdPac);
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "RefreshSmsDeliveryStatus", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
            TraceHelper.WriteLine(this, "-", string.Format("RefreshSmsDeliveryStatus"));
        }

        [ComVisible(true)]
        public string GetSmsStatus(string smsIdText)
        {
            TraceHelper.WriteLine(this, "+", string.Format("GetSmsStatus|{0}", smsIdText));
            // No exception handling here: failures from the inner lookup reach the caller
            // regardless of ShowErrorUI, and no exit trace is written then. ToString gives the
            // enum member name, or the number when the value matches no member.
            SytaNorMain.SmsStatus smsStatus = inner.GetSmsStatus(smsIdText);
            TraceHelper.WriteLine(this, "", string.Format("GetSmsStatus|{0}|{1}", smsIdText, smsStatus));
            string result = smsStatus.ToString();
            TraceHelper.WriteLine(this, "-", string.Format("GetSmsStatus|{0}|{1}", smsIdText, result));
            return result;
        }

        [ComVisible(true)]
        public void GetSmsDeliveryStatuses(string smsIdsText, ComTypes.IStream resultXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "GetSmsDeliveryStatuses,ComVisible(true)");
                bool saveResultToDomDocument = false;
                Stream resultStream;
                // Same output routing as GetKreditInfo: a DOMDocument target gets an in-memory
                // buffer that is loaded afterwards, and any other IStream is written through a
                // StreamAdaptor.
                if (resultXml is DOMDocument)
                {
                    resultStream = new MemoryStream();
                    saveResultToDomDocument = true;
                }
                else
                {
                    resultStream = new StreamAdaptor(resultXml);
                }
                using (resultStream)
                {
                    inner.GetSmsDeliveryStatuses(smsIdsText, resultStream);
                    resultStream.Flush();
                    if (saveResultToDomDocument)
                    {
                        byte[] data = ((MemoryStream)resultStream).ToArray();
                        if (!((DOMDocument)resultXml).load(data))
                        {
                            throw new COMException(Localizer.Exception("XML_NOT_READ_RESPONSE"));
                        }
                    }
                }

                // Written only on success; unlike GetKreditInfo, a swallowed failure leaves no
                // exit trace.
                TraceHelper.WriteLine(this, "-", "GetSmsDeliveryStatuses,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "GetSmsDeliveryStatuses,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "GetSmsDeliveryStatuses,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(false)]
        public void GetSmsDeliveryStatuses(string smsIdsText, Stream resultXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "GetSmsDeliveryStatuses,ComVisible(false)", smsIdsText);
                inner.GetSmsDeliveryStatuses(smsIdsText, resultXml);
                // The exit trace passes the result stream object to the trace helper along with
                // the name.
                TraceHelper.WriteLine(this, "-", "GetSmsDeliveryStatuses,ComVisible(false)", resultXml);
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "GetSmsDeliveryStatuses,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "GetSmsDeliveryStatuses,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void ImportPhrases(ComTypes.IStream phrasesXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ImportPhrases,ComVisible(true)");
                // The adaptor is disposed once the managed overload returns; that overload has no
                // handling of its own, so its failures are traced and handled here.
                using (StreamAdaptor adaptor = new StreamAdaptor(phrasesXml))
                {
                    ImportPhrases(adaptor);
                }
                TraceHelper.WriteLine(this, "-", "ImportPhrases,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ImportPhrases,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ImportPhrases,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(false)]
        public void ImportPhrases(Stream phrasesXml)
        {
            // Called directly, this overload neither traces nor catches, so every failure reaches
            // the caller whatever ShowErrorUI is.
            inner.ImportPhrases(phrasesXml);
        }

        [ComVisible(false)]
        public void Initialize(XmlElement initializeDoc)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "Initialize,ComVisible(false)");
                // Takes an element that is already parsed and passes it on, unlike the stream
                // overloads, which parse first.
                inner.Initialize(initializeDoc);
                TraceHelper.WriteLine(this, "-", "Initialize,ComVisible(false)");
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "Initialize,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void Initialize(ComTypes.IStream initializeDoc)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "Initialize,ComVisible(true)");
                // The Stream overload handles its own errors. With ShowErrorUI true it reports
                // them and returns normally, so this catch never sees them. With it false the
                // exception is rethrown and traced again here, giving two x lines for one failure.
                using (StreamAdaptor adaptor = new StreamAdaptor(initializeDoc))
                {
                    Initialize(adaptor);
                }
                TraceHelper.WriteLine(this, "-", "Initialize,ComVisible(true)");
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "Initialize,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(false)]
        public void Initialize(Stream initializeDoc)
        {
            TraceHelper.WriteLine(this, "+", "Initialize,ComVisible(false)");
            XmlDocument xDoc = new XmlDocument();
            bool initDoc = true;

            try
            {
                // Rewinds first, so the whole document is read even if the caller's stream is
                // positioned at its end after writing; a stream that cannot seek throws here and
                // is handled as a load failure.
                initializeDoc.Seek(0, SeekOrigin.Begin);
                // With no resolver, external resources that the document references, such as a
                // DTD, are not fetched during loading.
                xDoc.XmlResolver = null;
                xDoc.Load(initializeDoc);
            }
            catch (Exception ex)
            {
                // Marks the failure so that the second step is skipped when the error is
                // swallowed; without the flag, the inner object would be initialized from a
                // document whose DocumentElement may be null.
                initDoc = false;
                TraceHelper.WriteLine(this, "x", "Initialize,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }

            try
            {
                if (initDoc)
                    inner.Initialize(xDoc.DocumentElement);
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "Initialize,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }

            // Reached after a swallowed error in either step, so an exit trace does not mean that
            // initialization happened.
            TraceHelper.WriteLine(this, "-", "Initialize,ComVisible(false)");
        }

        [ComVisible(true)]
        public void Login(string userId)
        {
            TraceHelper.WriteLine(this, "+", "Login", userId);
            try
            {
                inner.Login(userId);
            }
            catch (Exception e)
            {
                // Unlike the other members, Login always rethrows. With ShowErrorUI true the error
                // is first reported under its own context name and is then still passed to the
                // caller. No x trace is written, and the exit trace follows only success.
                if (ShowErrorUI)
                {
                    ValvivexContainer.FailException(e, "EBooking.ComStarter.Open", new StackTrace(true), null, null);
                }
                throw;
            }
            TraceHelper.WriteLine(this, "-", "Login");
        }

        [ComVisible(true)]
        public void OpenDB(string serverAddress)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "OpenDB", serverAddress);
                // The product decides the storage. The dentist product builds its persistor from
                // data the inner object supplies and ignores serverAddress; every other product
                // opens the SQLite file DBNAME at serverAddress.
                if (inner.ConfigurationProduct.IdProduct == Localizer.Name("PRODUCT_NAME_FOR_DENTIST"))
                {
                    //použije se VALVIVEX DB
                    inner.GetInitDataForDentistNativePersistor(out string connectionString, out Guid guid_zz);
                    // Goes through the public wrapper, which has no handling of its own, so any
                    // failure lands in this method's catch.
                    CreateDentistPersistor(connectionString, guid_zz);
                }
                else
                {
                    //použije se sytaNor SQLite DB
                    inner.SytaNorSQLOpen(serverAddress, DBNAME);
                    // The persistor is created on the SytaNorSQL just opened, so the open must
                    // happen first.
                    inner.CreateDefaultPersistor(inner.SytaNorSQL);
                }
                TraceHelper.WriteLine(this, "-", "OpenDB");
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "OpenDb", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void ReceiveSMSResume()
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ReceiveSMSResume,ComVisible(true)");
                // Passes true to the inner resume, as ReceiveSMSSuspend does for suspend; this
                // wrapper adds only tracing and the shared error handling.
                inner.ReceiveSMSResume(true);
                TraceHelper.WriteLine(this, "-", "ReceiveSMSResume,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSResume,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSResume,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void ReceiveSMSStart(int dlgOwnerHandle, ComTypes.IStream userXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ReceiveSMSStart,ComVisible(true)");
                // The adaptor is disposed as soon as the inner start call returns, so the user XML
                // stream is usable only during that call.
                using (StreamAdaptor a = new StreamAdaptor(userXml))
                {
                    inner.ReceiveSMSStart(dlgOwnerHandle, a);
                }
                TraceHelper.WriteLine(this, "-", "ReceiveSMSStart,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSStart,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSStart,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(false)]
        public void ReceiveSMSStart(int dlgOwnerHandle, Stream userXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ReceiveSMSStart,ComVisible(false)", userXml);
                inner.ReceiveSMSStart(dlgOwnerHandle, userXml);
                TraceHelper.WriteLine(this, "-", "ReceiveSMSStart,ComVisible(false)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSStart,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSStart,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void ReceiveSMSStop()
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ReceiveSMSStop,ComVisible(true)");
                bool stopReceiveSms = true;
                // Mirror of the check in CloseDB. For this product with an http or https database
                // address, the stop request is only traced and skipped, and CloseDB stops
                // receiving later, before the database closes. Every other combination stops at
                // once.
                if (inner.ConfigurationProduct.IdProduct == Localizer.Name("PRODUCT_NAME_FOR_PCDOKTOR"))
                {
                    if (inner.SytaNorSQL.DbServerAddress.StartsWith("http://") || inner.SytaNorSQL.DbServerAddress.StartsWith("https://"))
                    {
                        TraceHelper.WriteLine(this, "", "ReceiveSMSStop - PCDOKTOR with sytaNor DB on VALVIVEX server, receive SMS will not be stopped");
                        stopReceiveSms = false;
                    }
                }
                if (stopReceiveSms)
                {
                    inner.ReceiveSMSStop();
                }
                TraceHelper.WriteLine(this, "-", "ReceiveSMSStop,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSStop,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSStop,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void ReceiveSMSSuspend()
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ReceiveSMSSuspend,ComVisible(true)");
                inner.ReceiveSMSSuspend(true);
                TraceHelper.WriteLine(this, "-", "ReceiveSMSSuspend,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSSuspend,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ReceiveSMSSuspend,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void SendSMS(int dlgOwnerHandle, ComTypes.IStream messagesXml, ComTypes.IStream resultXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "SendSms,ComVisible(true)");
                // The message adaptor's using block encloses the result stream's, so the result is
                // disposed, and loaded first if it is a DOMDocument, before the message adaptor is
                // released.
                using (StreamAdaptor messagesStream = new StreamAdaptor(messagesXml))
                {
                    bool saveResultToDomDocument = false;
                    Stream resultStream;
                    if (resultXml is DOMDocument)
                    {
                        resultStream = new MemoryStream();
                        saveResultToDomDocument = true;
                    }
                    else
                    {
                        resultStream = new StreamAdaptor(resultXml);
                    }
                    using (resultStream)
                    {
                        // Sending and viewing share sendOrViewSMS; SmsMode.SendSms selects
                        // sending, and the result stream receives the outcome.
                        inner.sendOrViewSMS(SmsMode.SendSms, dlgOwnerHandle, messagesStream, resultStream);
                        resultStream.Flush();
                        if (saveResultToDomDocument)
                        {
                            byte[] data = ((MemoryStream)resultStream).ToArray();
                            // Runs after sendOrViewSMS has returned, so a load failure here
                            // reports only that the result XML could not be read into the
                            // document, not that the inner call failed.
                            if (!((DOMDocument)resultXml).load(data))
                            {
                                throw new COMException(Localizer.Exception("XML_NOT_READ_RESPONSE"));
                            }
                        }
                    }
                }
                TraceHelper.WriteLine(this, "-", "SendSms,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "SendSms,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "SendSms,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(false)]
        public void SendSMS(int dlgOwnerHandle, Stream messagesXml, Stream resultXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "SendSms,ComVisible(false)", messagesXml);
                // Managed overload: both streams pass through unchanged, and the two stream
                // objects appear in the entry and exit traces.
                inner.sendOrViewSMS(SmsMode.SendSms, dlgOwnerHandle, messagesXml, resultXml);
                TraceHelper.WriteLine(this, "-", "SendSms,ComVisible(false)", resultXml);
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "SendSms,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "SendSms,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void SetAlcatrazService(object alcatrazService)
        {
            TraceHelper.WriteLine(this, "+", string.Format("SetAlcatrazService|{0}", alcatrazService));
            TraceHelper.WriteLine(this, "-", string.Format("SetAlcatrazService"));
        }

        [ComVisible(true)]
        public void SetTokenService(object tokenService)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "SetTokenService,ComVisible(true)");
                // An object that does not implement ITokenService, including null, is ignored
                // without any trace message, and the token service already set stays in place;
                // exceptions are logged and swallowed regardless of ShowErrorUI.
                ITokenService tokenServiceInterface = tokenService as ITokenService;
                if (tokenServiceInterface != null)
                    inner.ConfigurationProduct.TokenController.SmsTokenService = tokenServiceInterface;
                TraceHelper.WriteLine(this, "-", "SetTokenService,ComVisible(true)");
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "SetTokenService,ComVisible(true)", ex);
            }
        }
        
        [ComVisible(true)]
        public void SetCustomerDataService(object customerDataService)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "SetCustomerDataService,ComVisible(true)");
                // Same rule as SetTokenService: only an ICustomerDataService replaces the customer
                // data service, and anything else is ignored without notice.
                ICustomerDataService customerDataServiceInterface = customerDataService as ICustomerDataService;
                if (customerDataServiceInterface != null)
                    inner.ConfigurationProduct.CustomerDataController.SmsCustomerDataService = customerDataServiceInterface;
                TraceHelper.WriteLine(this, "-", "SetCustomerDataService,ComVisible(true)");
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "SetCustomerDataService,ComVisible(true)", ex);
            }
        }

        [ComVisible(true)]
        public void ShowConfigDialog(int dlgOwnerHandle)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ShowConfigDialog");
                // The owner handle is passed on as it is; errors follow the shared
                // rethrow-or-report rule, with no separate ApplicationException branch.
                inner.ShowConfigDialog(dlgOwnerHandle);
                TraceHelper.WriteLine(this, "-", "ShowConfigDialog");
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ShowConfigDialog", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(true)]
        public void ViewSMS(int dlgOwnerHandle, ComTypes.IStream messageXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ViewSms,ComVisible(true)");
                using (StreamAdaptor messageStream = new StreamAdaptor(messageXml))
                {
                    // Viewing produces no result, so null is passed for the result stream; apart
                    // from this, only the mode argument differs from SendSMS.
                    inner.sendOrViewSMS(SmsMode.ViewSms, dlgOwnerHandle, messageStream, null);
                }
                TraceHelper.WriteLine(this, "-", "ViewSms,ComVisible(true)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ViewSms,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ViewSms,ComVisible(true)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        [ComVisible(false)]
        public void ViewSMS(int dlgOwnerHandle, Stream messagesXml)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "ViewSms,ComVisible(false)", messagesXml);
                inner.sendOrViewSMS(SmsMode.ViewSms, dlgOwnerHandle, messagesXml, null);
                TraceHelper.WriteLine(this, "-", "ViewSms,ComVisible(false)");
            }
            catch (ApplicationException ex)
            {
                TraceHelper.WriteLine(this, "x", "ViewSms,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    FormBase.ShowError(null, ex);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "ViewSms,ComVisible(false)", ex);
                if (!ShowErrorUI)
                {
                    throw;
                }
                else
                {
                    ValvivexContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }
        }

        private void OnMigrationCompleted(EventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed; subscribers
            // receive this Starter as sender and the inner event's arguments unchanged.
            if (MigrationCompleted != null)
            {
                MigrationCompleted(this, e);
            }
        }

        /// <summary>
        /// The single inner instance, assigned only in the constructor; every forwarding member and
        /// ShowErrorUI read it.
        /// </summary>
        private SytaNorMain inner;

        private static BooleanSwitch ssIntf = new BooleanSwitch(typeof(Starter).Name.ToLowerInvariant(), "Protokoluje rozhranni " + typeof(Starter).ToString(), "1");
    }
}
