/*
 * Queries the configured SMS gateway for remaining credit and for the delivery status of stored
 * messages, and writes the returned statuses back to the archive through the main object's
 * persistor. Each request picks between two transports by the configured provider: the O2 JSON
 * sender, or an XML request and sender for other providers. RefreshSmsDeliveryStatus first loads
 * candidate messages from the archive and narrows them to those the current provider and login can
 * answer for. It then queries the server and hands the results to SaveSmsDeliveryStatus. Failures
 * in the delivery-status methods are traced, then rethrown when showUI is false or reported
 * through the container's failure handler when it is true.
 */
using SytaNor.Sms.Configuration;
using SytaNor.Sms.General;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.StoreSms;
using SytaNor.Sms.Tools;
using static SytaNor.Sms.Tools.SytaNorSQL;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace SytaNor.Sms.General
{
    /// <summary>
    /// ComVisible(false) keeps this class out of COM type exposure, while the Guid attribute gives
    /// it a fixed identity.
    /// </summary>
    [Guid("BD97D54D-DC61-42CD-A5B2-9E5AE54E7094")]
    [ComVisible(false)]
    class GeneralRoutines
    {
        /// <summary>
        /// Shared source of user configuration, product configuration and persistor for every
        /// method here.
        /// </summary>
        private SytaNorMain sytaNorMain;

        internal GeneralRoutines(SytaNorMain sytaNorMain)
        {
            this.sytaNorMain = sytaNorMain;
        }

        /// <summary>
        /// Returns null when the server request fails or, on the XML path, when building or sending
        /// throws ApplicationException; callers must handle a missing result.
        /// </summary>
        internal KreditInfo GetKreditInfo(bool showUI)
        {
            TraceHelper.WriteLine(this, "+", string.Format("GetKreditInfo"));
            XmlConfigurationUser configuration = sytaNorMain.ConfigurationUser.Configuration;
            KreditInfo kreditInfo = null;

            // The provider is matched by comparing enum names as strings, the same test the
            // delivery-status refresh uses.
            if (configuration.Provider.ToString().Equals(SmsProvider.O2.ToString()))
            {
                SenderJsonO2 senderJsonO2 = new SenderJsonO2(configuration.Url);
                // O2 credit comes from the statistics call covering the last 18 months up to now.
                DateTime dateFrom = DateTime.Now.AddMonths(-18);
                if (senderJsonO2.GetStatistic(configuration.Login, configuration.Password, dateFrom, showUI))
                {
                    kreditInfo = new KreditInfo(new ResponseJsonO2Kredit(senderJsonO2.ResponseFromServerJson));
                }
            }
            else
            {
                RequestXml requestXml = new RequestXml(configuration.Login, configuration.Password);
                try
                {
                    if (requestXml.KreditXml())
                    {
                        SenderXml senderXml = new SenderXml(configuration.Url);
                        if (senderXml.SendXML(requestXml.XmlDocument, null))
                        {
                            kreditInfo = new KreditInfo(new ResponseXmlKredit(senderXml.ResponseFromServerXML));
                        }
                    }
                }
                catch (ApplicationException)
                {
                }
            }

            TraceHelper.WriteLine(this, "-", string.Format("GetKreditInfo"));
            return kreditInfo;
        }

        /// <summary>
        /// smsFilterSentNDaysBack is a day count given as text and smsFilterIdPac an optional idpac
        /// filter, both passed on to the archive query; showUI decides whether errors are rethrown
        /// or reported.
        /// </summary>
        internal void RefreshSmsDeliveryStatus(string smsFilterSentNDaysBack, string smsFilterIdPac, bool showUI)
        {
            TraceHelper.WriteLine(this, "+", string.Format("RefreshSmsDeliveryStatus|{0}|{1}", smsFilterSentNDaysBack, smsFilterIdPac));
            List<StoredSmsGridStub> storedSms = GetListOfSmsForRefreshDeliveryStatus(smsFilterSentNDaysBack, smsFilterIdPac, showUI);
            // SmsIds of O2 messages whose server time is more than 90 days old; they are given a
            // fixed status without asking the server.
            List<Guid> deactivatedSms = new List<Guid>();
            XmlConfigurationUser config = sytaNorMain.ConfigurationUser.Configuration;
            try
            {
                TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus", $"storedSms.Count={storedSms.Count}, configuration.Login={config.Login}");
                List<SmsDeliveredStatus> listSmsForQuerry = new List<SmsDeliveredStatus>();
                foreach (StoredSmsGridStub sms in storedSms)
                {
                    // A message is queried only if it is not deleted, its status is not final, it
                    // belongs to the configured login after trimming both sides, and either its
                    // planned send time has passed or its status is still NotDefined. The ?.
                    // operators make a null user name match only a null login.
                    if (!sms.Deleted && 
                            !StatusDeliverySms.IsFinal(sms.StatusSms) && 
                                sms.ServerUserName?.Trim() == config.Login?.Trim() && 
                                    (sms.SendPlan <= DateTime.Now || sms.StatusSms == StatusDeliverySms.NotDefined)
                        )
                    {
                        // Each provider answers only for its own messages: an O2 configuration
                        // queries only O2 messages and any other configuration only non-O2 ones;
                        // the rest are traced and skipped.
                        if (config.Provider.ToString().Equals(SmsProvider.O2.ToString()))
                        {
                            if (sms.IdProvider == SmsProvider.O2)
                            {
                                // Status and time start as NotDefined and MinValue; only the ids
                                // are used to build the requests.
                                listSmsForQuerry.Add(new SmsDeliveredStatus(sms.SmsId, sms.SmsIdExternal, StatusDeliverySms.NotDefined, DateTime.MinValue));
                                if (sms.DateTimeServer < DateTime.Now.AddDays(-90))
                                {
                                    deactivatedSms.Add(sms.SmsId);
                                }
                            }
                            else
                            {
                                TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus - SmsOut", $"SmsId '{sms.SmsId}' => provider:{sms.IdProvider}");
                            }
                        }
                        else
                        {
                            if (sms.IdProvider != SmsProvider.O2)
                            {
                                listSmsForQuerry.Add(new SmsDeliveredStatus(sms.SmsId, sms.SmsIdExternal, StatusDeliverySms.NotDefined, DateTime.MinValue));
                            }
                            else
                            {
                                TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus - SmsOut", $"SmsId '{sms.SmsId}' => provider:{sms.IdProvider}");
                            }
                        }
                    }
                    else
                    {
                        // Skipped messages are traced one by one only for lists of at most ten,
                        // which keeps large refreshes from flooding the trace.
                        if (storedSms.Count() <= 10)
                        {
                            TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus - SmsOut", $"SmsId '{sms.SmsId}' => deleted:{sms.Deleted}, status:{sms.StatusSms}, serverusername:{sms.ServerUserName}, sendplan:{sms.SendPlan}");
                        }
                    }
                }

                TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus", $"listSmsForQuerry.Count={listSmsForQuerry.Count}");

                if (listSmsForQuerry.Count > 0)
                {
                    if (config.Provider.ToString().Equals(SmsProvider.O2.ToString()))
                    {
                        // Collects results across the whole loop; they are saved together once
                        // every message has been tried.
                        List<SmsDeliveredStatus> listSmsDeliveredStatus = new List<SmsDeliveredStatus>();
                        SenderJsonO2 senderJsonO2 = new SenderJsonO2(config.Url);
                        for (int i = 0; i < listSmsForQuerry.Count; i++)
                        {
                            bool toRequest = true;
                            Guid smsId = listSmsForQuerry[i].SmsId;
                            string smsIdExternal = listSmsForQuerry[i].SmsIdExternal;
                            // A message whose external id already has a result in this pass is not
                            // requested again and gets no entry of its own, so of two stored
                            // messages sharing external id X only the first is saved. An earlier
                            // failed request leaves no result, so a later duplicate is requested
                            // again.
                            foreach (var item in listSmsDeliveredStatus)
                            {
                                if (item.SmsIdExternal == smsIdExternal)
                                {
                                    toRequest = false;
                                }
                            }
                            // Catching ApplicationException per message lets one failed request
                            // leave the remaining messages to be queried.
                            try
                            {
                                if (toRequest)
                                {
                                    if (deactivatedSms.Contains(smsId))
                                    {
                                        // Messages over 90 days old get status 100 and no time,
                                        // with no server call.
                                        int statusSms = 100;
                                        DateTime statusDateTime = DateTime.MinValue;
                                        listSmsDeliveredStatus.Add(new SmsDeliveredStatus(smsId, smsIdExternal, statusSms, statusDateTime));
                                    }
                                    else
                                    {
                                        TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus", $"NextRequest SmsIdExternal={ smsIdExternal}");
                                        if (senderJsonO2.GetSmsStatus(config.Login, config.Password, smsIdExternal))
                                        {
                                            JObject jo = senderJsonO2.ResponseFromServerJson;
                                            JToken jt;
                                            string status = "";
                                            int sendAt = 0;
                                            // deliveredAt stays -1 only when the key is missing; a
                                            // key that is present but not an integer becomes 0.
                                            // The status mapping gets the missing-key case.
                                            int deliveredAt = -1;
                                            if (jo.TryGetValue("status", out jt))
                                            {
                                                status = (string)jt;
                                            }
                                            if (jo.TryGetValue("sendAt", out jt))
                                            {
                                                sendAt = (int)jt;
                                            }
                                            if (jo.TryGetValue("deliveredAt", out jt))
                                            {
                                                deliveredAt = 0;
                                                if (jt.Type == JTokenType.Integer)
                                                {
                                                    deliveredAt = (int)jt;
                                                }
                                            }
                                            bool deliveredAtMissing = deliveredAt < 0;
                                            // The server's status text and the missing-deliveredAt
                                            // flag together choose the stored status code.
                                            int statusSms = ResponseJsonO2SmsList.GetStatusByServerText(status, deliveredAtMissing);
                                            DateTime unixtimeStart = new DateTime(1970, 1, 1, 0, 0, 0);
                                            DateTime statusDateTime = DateTime.MinValue;
                                            // Delivery time wins when it is positive; otherwise
                                            // the send time is used, and if sendAt was absent it
                                            // stays 0, giving 1970-01-01 UTC. Example: deliveredAt
                                            // absent and sendAt 3600 give 1970-01-01 01:00 UTC.
                                            if (deliveredAt > 0)
                                            {
                                                statusDateTime = unixtimeStart.AddSeconds(deliveredAt); // unix time
                                            }
                                            else
                                            {
                                                statusDateTime = unixtimeStart.AddSeconds(sendAt); // unix time
                                            }
                                            // The epoch value has Kind Unspecified, which
                                            // ConvertTimeFromUtc treats as UTC, so the stored time
                                            // is local.
                                            statusDateTime = TimeZoneInfo.ConvertTimeFromUtc(statusDateTime, TimeZoneInfo.Local);
                                            listSmsDeliveredStatus.Add(new SmsDeliveredStatus(smsId, smsIdExternal, statusSms, statusDateTime));
                                        }
                                    }
                                }
                            }
                            catch (ApplicationException)
                            {
                            }
                        }
                        SaveSmsDeliveryStatus(listSmsDeliveredStatus, showUI);
                    }
                    else
                    {
                        TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus", "listSmsForQuerry.Count > 0");
                        SenderXml senderXml = new SenderXml(config.Url);
                        List<RequestXml> requestsXml2 = new List<RequestXml>();
                        // Other providers batch status queries by SmsId in XML requests, each
                        // starting with its own header; a header or item that cannot be built
                        // throws and ends the whole refresh through the outer catch.
                        RequestXml requestXml2 = new RequestXml(config.Login, config.Password);
                        if (!requestXml2.StavSmsHeaderXml())
                        {
                            throw new Exception(Localizer.Exception("XML_HEAD_DORUCENKY_NOT_CREATED"));
                        }
                        for (int i = 0; i < listSmsForQuerry.Count; i++)
                        {
                            if (!requestXml2.StavSmsAdd(listSmsForQuerry[i].SmsId))
                            {
                                throw new Exception(Localizer.Exception("XML_COLLECTION_DORUCENY_NOT_CREATED"));
                            }
                            // Each request is closed after every fifth message or at the last one,
                            // and a new one is begun. Example: with 7 messages, i = 4 closes a
                            // request of 5 and i = 6 closes one of 2, so two requests are sent.
                            if ((i + 1) % 5 == 0 || i == listSmsForQuerry.Count - 1)
                            {
                                requestsXml2.Add(requestXml2);
                                requestXml2 = new RequestXml(config.Login, config.Password);
                                if (!requestXml2.StavSmsHeaderXml())
                                {
                                    throw new Exception(Localizer.Exception("XML_HEAD_DORUCENKY_NOT_CREATED"));
                                }
                            }
                        }

                        // Batches are sent one by one; a batch that returns false or throws
                        // ApplicationException is skipped. Each answered batch is saved straight
                        // away, so earlier batches stay saved if later ones fail.
                        for (int i = 0; i < requestsXml2.Count; i++)
                        {
                            bool sendedOk = false;
                            try
                            {
                                TraceHelper.WriteLine(this, "", "RefreshSmsDeliveryStatus", "sendxml");
                                sendedOk = senderXml.SendXML(requestsXml2[i].XmlDocument, null);
                            }
                            catch (ApplicationException)
                            {
                            }
                            if (sendedOk)
                            {
                                List<SmsDeliveredStatus> listSmsDeliveredStatus = new List<SmsDeliveredStatus>();
                                ResponseXmlDelivered responseXmlDelivered = new ResponseXmlDelivered(senderXml.ResponseFromServerXML);
                                listSmsDeliveredStatus.AddRange(responseXmlDelivered.ListSmsDeliveredStatus());
                                SaveSmsDeliveryStatus(listSmsDeliveredStatus, showUI);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "RefreshSmsDeliveryStatus", ex);

                // Without UI the exception goes back to the caller; with UI it is reported and the
                // method returns normally.
                if (!showUI)
                {
                    throw;
                }

                cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
            }


            TraceHelper.WriteLine(this, "-", string.Format($"RefreshSmsDeliveryStatus"));
        }

        /// <summary>
        /// Returns an empty list when the persistor is not ready, and also when a query error is
        /// reported with showUI true.
        /// </summary>
        private List<StoredSmsGridStub> GetListOfSmsForRefreshDeliveryStatus(string smsFilterSentNDaysBack, string smsFilterIdPac, bool showUI)
        {
            TraceHelper.WriteLine(this, "+", string.Format($"GetListOfSmsForRefreshDeliveryStatus|{smsFilterSentNDaysBack}|{smsFilterIdPac}"));
            List<StoredSmsGridStub> listStoredSmsGridStub = new List<StoredSmsGridStub>();

            if (sytaNorMain.GetPersistorIsReady())
            {
                try
                {
                    {
                        List<IFilter> filter = new List<IFilter>();
                        // Only messages of the configured login are loaded: optionally of one
                        // idpac, with statussms other than 0, sent inside the date window and not
                        // deleted.
                        filter.Add(new SqlFilter(EnumArchiv.serverusername.ToString(), OperatorEnum.Equal, sytaNorMain.ConfigurationUser.Configuration.Login.Trim(), true));
                        if (!string.IsNullOrEmpty(smsFilterIdPac))
                        {
                            filter.Add(new SqlFilter(EnumArchiv.idpac.ToString(), OperatorEnum.Equal, smsFilterIdPac));
                        }
                        filter.Add(new SqlFilter(EnumArchiv.statussms.ToString(), OperatorEnum.NotEqual, 0, true));
                        // Default window of 90 days; a text that int.Parse rejects silently keeps
                        // this default.
                        int sentDaysBack = 90;
                        if (!string.IsNullOrEmpty(smsFilterSentNDaysBack))
                        {
                            try
                            {
                                sentDaysBack = int.Parse(smsFilterSentNDaysBack);
                            }
                            catch { }
                        }
                        // The window runs from midnight sentDaysBack days ago up to, but not
                        // including, midnight tomorrow, so today is fully covered. Example: with
                        // "7" on the 10th, messages from the 3rd 00:00 up to the 11th 00:00
                        // qualify.
                        DateTime dateTimeFrom = DateTime.Now.AddDays(-sentDaysBack).Date;
                        DateTime dateTimeTo = DateTime.Now.AddDays(1).Date;
                        filter.Add(new SqlFilter(EnumArchiv.datetime.ToString(), OperatorEnum.GreaterEqual, dateTimeFrom));
                        filter.Add(new SqlFilter(EnumArchiv.datetime.ToString(), OperatorEnum.Less, dateTimeTo));
                        filter.Add(new SqlFilter(EnumArchiv.deleted.ToString(), OperatorEnum.IsFalse));

                        // Product and ambulance ids are trimmed and upper-cased before the archive
                        // lookup.
                        listStoredSmsGridStub = sytaNorMain.GetPersistor().LoadDataFromArchiv(sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(), sytaNorMain.ConfigurationProduct.IdDatabase, sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper(), filter.ToArray(), sytaNorMain.ConfigurationUser.Configuration.DiacriticsSupported);
                    }
                }
                catch (Exception ex)
                {
                    TraceHelper.WriteLine(this, "x", "GetListOfSmsForRefreshDeliveryStatus", ex);

                    if (!showUI)
                    {
                        throw;
                    }

                    cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
                }
            }

            TraceHelper.WriteLine(this, "-", string.Format($"GetListOfSmsForRefreshDeliveryStatus|{listStoredSmsGridStub.Count}"));
            return listStoredSmsGridStub;
        }

        /// <summary>
        /// Writes each status and time into the archive by SmsId; persistor readiness is checked
        /// per item, and an item found not ready is only traced.
        /// </summary>
        private void SaveSmsDeliveryStatus(List<SmsDeliveredStatus> listSmsDeliveredStatus, bool showUI)
        {
            // The entry trace lists every SmsId of the batch, comma-separated.
            TraceHelper.WriteLine(this, "+", string.Format($"SaveSmsDeliveryStatus|{string.Join(",", listSmsDeliveredStatus.Select(x => (x.SmsId)).ToArray())}"));

            try
            {
                // An exception stops the remaining items, while items already written stay saved;
                // it is then rethrown or reported according to showUI.
                foreach (SmsDeliveredStatus smsDeliveredStatus in listSmsDeliveredStatus)
                {
                    if (sytaNorMain.GetPersistorIsReady())
                    {
                        sytaNorMain.GetPersistor().SaveDeliveryStatusToArchiv(smsDeliveredStatus.SmsId, smsDeliveredStatus.StatusSms, smsDeliveredStatus.StatusDateTime);
                    }
                    else
                    {
                        TraceHelper.WriteLine(this, "", string.Format($"SaveSmsDeliveryStatus - Persistor is not ready"));
                    }
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "SaveSmsDeliveryStatus", ex);

                if (!showUI)
                {
                    throw;
                }

                cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
            }

            TraceHelper.WriteLine(this, "-", string.Format($"SaveSmsDeliveryStatus"));
        }

        #region Specific interface switch

        /// <summary>
        /// instance BooleanSwitch pro trasovani rozhrani.
        /// Switch je pojmenovan po teto tride.
        /// </summary>
        private static BooleanSwitch ssIntf = new BooleanSwitch(typeof(GeneralRoutines).Name.ToLowerInvariant(),
            string.Concat("Protokoluje rozhranni ", typeof(GeneralRoutines).ToString()), "1");

        #endregion
    }
}
