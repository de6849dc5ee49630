namespace SytaNor.Sms.Persistor
{
  using System;
  using System.Collections.Generic;
  using ReceiveSms;
  using SendSms;
  using PhraseDictionary;
  using StoreSms;
  using Configuration;

  /// <summary>
  /// Rozhraní pro vrstvu nad serverem
  /// </summary>
  public interface IPersistor
  {
    /// <summary>
    /// Je persistor (DB) inicializována.
    /// </summary>
    /// <returns></returns>
    bool IsInitialized();

    /// <summary>
    /// Reports whether a database connection exists, which is a separate question from
    /// IsInitialized.
    /// </summary>
    bool DbIsConnected();

    /// <summary>
    /// Vrací počet záznamů ve frontě pro aktuální aplikaci nad danou DB.
    /// </summary>
    /// <param name="idProduct">Identifikátor aplikace v aktuální DB.</param>
    /// <param name="guid_databaza">Identifikátor cloudové DB.</param>
    /// <param name="validTo">Datum a čas platnosti.</param>
    /// <returns></returns>
    int GetExpiratedCount(String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance, DateTime validTo);

    /// <summary>
    /// Vrací Collection MessageSMS načtených z tabulky Fronta.
    /// </summary>
    /// <param name="idProduct">Identifikátor aplikace v aktuální DB.</param>
    /// <param name="guid_databaza">Identifikátor cloudové DB.</param>
    /// <param name="filters">Collection zvolených filtrů.</param>
    /// <returns></returns>
    List<MessageSms> LoadDataFromFronta(String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters, string smsFooterText, bool DiacriticsSupported);
    /// <summary>
    /// Uloží data odchozího sms do fronty pro aktuální aplikaci nad danou DB 
    /// </summary>
    /// <param name="message">MessageSms message</param>
    void SaveToFronta(MessageSms message, String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance);

    /// <summary>
    /// Vrací Collection StoredSmsGridStub načtených z tabulky Archiv.
    /// </summary>
    /// <param name="idProduct">Identifikátor aplikace v aktuální DB.</param>
    /// <param name="guid_databaza">Identifikátor cloudové DB.</param>
    /// <param name="filters">Collection zvolených filtrů.</param>
    /// <param name="diacriticsSupported">Podpora diakritiky.</param>
    /// <returns></returns>
    List<StoredSmsGridStub> LoadDataFromArchiv(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters, bool diacriticsSupported);

    /// <summary>
    /// Vrací StoredSms načtenou z tabulky Archiv podle jejího identifikátoru.
    /// </summary>
    /// <param name="smsID">Id sms zprávz</param>
    /// <returns>StoredSms</returns>
    StoredSms LoadDataFromArchiv(Guid smsID);

    /// <summary>
    /// Uloží data do tabulky archív v aktuální DB
    /// </summary>
    /// <param name="deleted">Marker viditelnosti</param>
    /// <param name="message">MessageSms message</param>
    void SaveToArchiv(Boolean deleted, MessageSms message, String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance);

    /// <summary>
    /// Uloží delivery status sms do záznamého v tabulce archív v aktuální DB
    /// </summary> 
    /// <param name="smsId"></param>
    /// <param name="statusSms"></param>
    /// <param name="statusDateTime"></param>
    void SaveDeliveryStatusToArchiv(Guid smsId, Int32 statusSms, DateTime statusDateTime);

    /// <summary>
    /// Uloží smazanou sms do tabulky archiv v aktuální DB
    /// </summary>
    /// <param name="smsID">Guid smsID</param>
    /// <param name="deleted">Boolean</param>
    void SaveDeleteToArchiv(Guid smsID, Boolean deleted);

    /// <summary>
    /// Uloží smazanou sms do tabulky dosle v aktuální DB
    /// </summary>
    /// <param name="smsID">Guid smsID</param>
    /// <param name="deleted">Boolean deleted</param>
    void SaveDeleteToDosle(Guid smsID, Boolean deleted);

    /// <summary>
    /// Vrací seznam uživatelů z databáze archiv
    /// </summary>
    /// <returns>List string</returns>
    List<String> GetUserListFromArchiv(String serverUserName);

    /// <summary>
    /// Vymaže sms záznam z tabulky fronta
    /// </summary>
    /// <param name="smsID">Guid</param>
    void DeleteFromFronta(Guid smsID);

    /// <summary>
    /// Vrací Collection ReceiveSmsGridStub načtených z tabulky Dosle.
    /// </summary>
    /// <param name="idProduct">Identifikátor aplikace v aktuální DB.</param>
    /// <param name="guid_databaza">Identifikátor cloudové DB.</param>
    /// <param name="filters">Collection zvolených filtrů.</param>
    /// <returns></returns>
    List<ReceivedSmsGridStub> LoadDataFromDosle(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters);

    /// <summary>
    /// Vrací ReceiveSms načtenou z tabulky CGM_DOSLE podle jejího identifikátoru.
    /// </summary>
    /// <param name="smsID">Id sms zprávz</param>
    /// <returns>ReceiveSms</returns>
    ReceivedSms LoadDataFromDosle(Guid smsID);

    /// <summary>
    /// Uloží data příchozího sms do tabulky CGM_DOSLÉ
    /// </summary>
    /// <param name="sms">SytaNor.Sms.ReceiveSms.ReceivedSms</param>
    void SaveToDosle(ReceivedSms sms);

    /// <summary>
    /// Vrací List Phrase načtených z tabulky Phrases.
    /// </summary>
    /// <param name="idProduct">Identifikátor aplikace v aktuální DB.</param>
    /// <param name="guid_databaza">Identifikátor cloudové DB.</param>
    /// <returns></returns>
    List<Phrase> LoadDataFromPhrases(String idProduct, Guid guid_databaza, String idAmbulance);

    /// <summary>
    /// Uloží data fráze do tabulky Phrases.
    /// </summary>
    /// <param name="phrase">Phrase</param>
    void SaveToPhrases(Phrase phrase, String idProduct, Guid guid_databaza, String idAmbulance);

    /// <summary>
    /// Vymaže frázi v tabulce Phrases.
    /// </summary>
    /// <param name="phraseID">ID frázi</param>
    void DeleteFromPhrases(Guid phraseID);

    /// <summary>
    /// Uloží příznak Viewed na true u příchozího sms.
    /// </summary>
    /// <param name="smsID">ID sms</param>
    void SaveViewedToDosle(Guid smsID);

    /// <summary>
    /// Vrací Výsledek ze Select Count přijatých zpáv.
    /// </summary>
    /// <param name="idProduct">Identifikátor aplikace v aktuální DB.</param>
    /// <param name="guid_databaza">Identifikátor cloudové DB.</param>
    /// <param name="filters">Collection zvolených filtrů.</param>
    /// <returns></returns>
    int CountReceivedSMS(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters);

    /// <summary>
    /// Vrací Výsledek ze Select Count odeslaných zpáv.
    /// </summary>
    /// <param name="idProduct">Identifikátor aplikace v aktuální DB.</param>
    /// <param name="guid_databaza">Identifikátor cloudové DB.</param>
    /// <param name="filters">Collection zvolených filtrů.</param>
    /// <returns></returns>
    int CountSMSToSend(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters);

    /// <summary>
    /// Uloží konfiguraci OdesilaniSms do tabulky ConfigSms
    /// </summary>
    /// <param name="config">SytaNor.Sms.Configuration.ConfigurationUser</param>
    void SaveToConfigSms(ConfigurationUser config);

    /// <summary>
    /// Načte konfiguraci OdesilaniSms z tabulky ConfigSms
    /// </summary>
    /// <param name="config">SytaNor.Sms.Configuration.ConfigurationUser</param>
    void LoadFromConfigSms(ConfigurationUser config);

    /// <summary>
    /// Existuje záznam s daným identifikátorem v tabulce @fronta.
    /// smsID - toje SmsId z Message.SmsId
    /// </summary>
    /// <param name="smsID">smsID</param>
    bool ExistsInFronta(Guid smsID);

    /// <summary>
    /// Existuje záznam s daným identifikátorem v tabulce @archiv.
    /// smsID - toje SmsId z Message.SmsId
    /// </summary>
    /// <param name="smsID">smsID</param>
    bool ExistsInArchiv(Guid smsID);
 }
}
