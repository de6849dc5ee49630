/*
 * Declares the COM surface of the module as a dual interface under a fixed GUID, so a host can
 * call it either early bound or through IDispatch. XML travels in and out as IStream arguments,
 * and each int dlgOwnerHandle names the host window that owns a dialog. Because dual interfaces
 * are bound by slot order, reordering, adding between or changing these members breaks hosts
 * compiled against the existing layout. Configuration, database and login calls set up state that
 * the send, receive, count and view calls use.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace SytaNor.Sms
{
    /// <summary>
    /// COM contract of the module: the members of Starter that a host program calls.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B0E2C41-7A8D-4F3B-9E61-2D4C8A9B1F07")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISytaNor
    {
        string ConfigXML { get; set; }
        int FormScalingFactor { get; set; }
        string MigrationParams { get; set; }
        string ProductHelpFile { get; set; }
        string ProductName { get; set; }
        void CloseDB();
        int CountReceivedSMS(bool allAccounts);
        int CountSMSToSend(bool allAccounts, bool allUsers, int idUser = 0);
        void CreateAdamPersistor(string connectionString, string LekarId);
        void DeleteUserPreferences();
        string GetMigrationStatus();
        void GetKreditInfo(int dlgOwnerHandle, ComTypes.IStream resultXml);
        void RefreshSmsDeliveryStatus(string smsFilterSentNDaysBack, string smsFilterIdPac);
        string GetSmsStatus(string smsIdText);
        void GetSmsDeliveryStatuses(string smsIdsText, ComTypes.IStream resultXml);
        void ImportPhrases(ComTypes.IStream phrasesXml);
        void Initialize(ComTypes.IStream initializeDoc);
        void Login(string userId);
        void OpenDB(string serverAddress);
        void ReceiveSMSResume();
        void ReceiveSMSStart(int dlgOwnerHandle, ComTypes.IStream userXml);
        void ReceiveSMSStop();
        void ReceiveSMSSuspend();
        void SendSMS(int dlgOwnerHandle, ComTypes.IStream messagesXml, ComTypes.IStream resultXml);
        void SetAlcatrazService(object alcatrazService);
        void SetTokenService(object tokenService);
        void SetCustomerDataService(object customerDataService);
        void ShowConfigDialog(int dlgOwnerHandle);
        void ViewSMS(int dlgOwnerHandle, ComTypes.IStream messageXml);
    }
}
