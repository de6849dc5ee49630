/*
 * Sends a list of queued SMS messages through the configured provider and moves the ones the
 * server accepted into the archive. Send first makes sure URL, login and password are filled in.
 * If they are not, it offers the user the settings dialog once, and throws if they are still
 * missing afterwards. Messages are then posted in batches of up to 20: as JSON for the O2
 * provider, or as XML for any other provider. The response parsers write a server status back onto
 * each message object. Those statuses are tallied into an error count and a list of accepted
 * messages, which are archived, removed from the queue and returned to the caller.
 */
using SytaNor.Sms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SytaNor.Sms.SendSms
{
    /// <summary>
    /// Has no fields, so each call to Send works only on its locals and on the objects passed in.
    /// </summary>
    internal class MessagesSender
    {
        /// <summary>
        /// Odesílá textové zprávy
        /// </summary>
        /// <param name="ownerHandle">Hande reference window</param>
        /// <param name="sytaNorMain">Třída aplikace</param>
        /// <param name="smsToSend">Textové sms k odeslání</param>
        /// <param name="inAutonomMode">Je aplikace v automatickém modu</param>
        /// <returns>Seznam odeslaných zpráv</returns>
        internal static List<MessageSms> Send(IntPtr ownerHandle, SytaNorMain sytaNorMain, List<MessageSms> smsToSend, bool inAutonomMode)
        {
            // Runs before the try block, so a null list fails here with an exception that goes
            // straight to the caller.
            TraceHelper.WriteLine(null, "+", "MessageSender.Send", smsToSend.Count.ToString());
            // Collects the messages whose server status is OK and is also the return value, so it
            // stays empty when the configuration is missing or nothing was accepted.
            List<MessageSms> toDelete = new List<MessageSms>();
            try
            {
                // A zero handle becomes a zero pointer; otherwise the pointer is rebuilt from the
                // handle's 32-bit value before a window wrapper is made for the message boxes.
                System.Windows.Forms.IWin32Window owner = UI.UIHelper.WindowFromHandle(ownerHandle.ToInt32() == 0 ? new IntPtr() : new IntPtr(ownerHandle.ToInt32()));
                // First check: if any of the three connection settings is empty, a Yes/No/Cancel
                // prompt appears. Only Yes leads to the settings dialog, while No and Cancel fall
                // through to the second check below.
                if (string.IsNullOrEmpty(sytaNorMain.ConfigurationUser.Configuration.Url) ||
                    string.IsNullOrEmpty(sytaNorMain.ConfigurationUser.Configuration.Login) ||
                    string.IsNullOrEmpty(sytaNorMain.ConfigurationUser.Configuration.Password))
                {
                    if (System.Windows.Forms.MessageBox.Show(owner, Localizer.Message("CONFIG_NOT_FILLED"), UI.UIHelper.IdProduct,
                        System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (sytaNorMain.GetPersistorIsReady())
                        {
                            // Admin mode is on only when the product user equals USER_ADMIN, and
                            // the SMS flag is cleared only for the product id
                            // PRODUCT_NAME_FOR_PCDOKTOR.
                            bool Administrator = sytaNorMain.ConfigurationProduct.User == LocalizerName.USER_ADMIN ? true : false;
                            bool IsSms = sytaNorMain.ConfigurationProduct.IdProduct == LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR ? false : true;
                            if (sytaNorMain.ConfigurationUser.ShowDialog(ownerHandle.ToInt32(), Administrator, IsSms) == System.Windows.Forms.DialogResult.OK)
                            {
                                // Settings are persisted only when the dialog returns OK.
                                sytaNorMain.GetPersistor().SaveToConfigSms(sytaNorMain.ConfigurationUser);
                            }
                        }
                    }
                }

                // Second check after the optional dialog; the ApplicationException is caught at
                // the bottom of this method, which shows it and returns the still empty list.
                if (string.IsNullOrEmpty(sytaNorMain.ConfigurationUser.Configuration.Url) ||
                    string.IsNullOrEmpty(sytaNorMain.ConfigurationUser.Configuration.Login) ||
                    string.IsNullOrEmpty(sytaNorMain.ConfigurationUser.Configuration.Password))
                {
                    throw new ApplicationException(Localizer.Exception("CONFIG_NOT_FILLED"));
                }
                // O2 uses the JSON request and response classes; every other provider value takes
                // the XML branch.
                if (sytaNorMain.ConfigurationUser.Configuration.Provider == SmsProvider.O2)
                {
                    // The 1-based batch number. With 45 messages the batches are 1, 2 and 3,
                    // holding 20, 20 and 5. The same number goes to MessageSmsAdd and to the
                    // response parser so replies can be matched to their batch.
                    int sendGroupIndex = 0;
                    // Number of messages in the current batch, reset to 0 after each send so the
                    // next message starts a new request.
                    int counter = 0;
                    // Counts every message added to a request; it is zero only when the input list
                    // is empty, which later picks the "nothing selected" message.
                    int selectedCount = 0;
                    // A fresh request object is created whenever counter is 0, so each batch is
                    // serialized on its own.
                    RequestJsonO2Sms requestJson = null;
                    SenderJsonO2 senderJson = new SenderJsonO2(sytaNorMain.ConfigurationUser.Configuration.Url);
                    for (int i = 0; i < smsToSend.Count; i++)
                    {
                        MessageSms sms = smsToSend[i];

                        if (counter == 0)
                        {
                            requestJson = new RequestJsonO2Sms();
                            sendGroupIndex++;
                        }
                        // The request is built from the text with the footer appended, and the
                        // original text is then restored so the caller's objects keep their plain
                        // text. The same swap is repeated when archiving, so the archive stores
                        // the footer version.
                        string textX = sms.Text;
                        sms.Text = sms.TextWithFooter(sytaNorMain.ConfigurationUser);
                        requestJson.MessageSmsAdd(sms, sendGroupIndex, sytaNorMain.ConfigurationUser);
                        sms.Text = textX;
                        counter++;
                        selectedCount++;
                        // A batch is flushed when it reaches 20 or at the last item. With 45
                        // messages, flushes happen at indexes 19, 39 and 44, so the short final
                        // batch is still sent.
                        if (counter >= 20 || i == smsToSend.Count - 1)
                        {
                            if (counter >= 1)
                            {
                                counter = 0;
                                TraceHelper.WriteLine(null, "", "MessageSender", "Send Json");
                                Newtonsoft.Json.Linq.JArray smsJson = requestJson.GetSmsJson();
                                if (senderJson.SendSms(sytaNorMain.ConfigurationUser.Configuration.Login, sytaNorMain.ConfigurationUser.Configuration.Password, smsJson))
                                {
                                    // The parser reads the raw server reply. inAutonomMode is only
                                    // passed on to the parsers; the message boxes in this method
                                    // are shown whatever its value.
                                    ResponseJsonO2Sms responseJson = new ResponseJsonO2Sms(senderJson.ResponseFromServerJson);
                                    responseJson.MessagesSmsJson(smsToSend, sendGroupIndex, inAutonomMode);
                                }
                                else
                                {
                                    Tools.UI.Common.FormBase.ShowError(null, Localizer.Exception("LIST_MESSEGES_NOT_SEND"));
                                    TraceHelper.WriteLine(null, "x", "MessageSender", Localizer.Exception("LIST_MESSEGES_NOT_SEND"));
                                    // Stops the whole loop after the first failed batch: later
                                    // messages are never added to a request, while batches already
                                    // sent keep their statuses and are still archived below.
                                    break;
                                }
                            }
                        }
                    }
                    TraceHelper.WriteLine(null, "", "MessageSender", "zjisteni co vse odeslo");

                    // Here both Error and None count as failures, so a message that never got an
                    // answer, for example one after a failed batch, adds to the count shown to the
                    // user.
                    int errorCount = 0;
                    foreach (MessageSms sms in smsToSend)
                    {
                        if (sms.ResponseStatusServer == CommonSms.StatusServerEnum.OK)
                        {
                            toDelete.Add(sms);
                        }
                        if (sms.ResponseStatusServer == CommonSms.StatusServerEnum.Error)
                        {
                            errorCount++;
                        }
                        if (sms.ResponseStatusServer == CommonSms.StatusServerEnum.None)
                        {
                            errorCount++;
                        }
                        
                    }

                    if (errorCount > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(owner, Localizer.Message("O2_CONNECTION_REFUSED", errorCount), UI.UIHelper.IdProduct,
                        System.Windows.Forms.MessageBoxButtons.OK);

                    }

                    TraceHelper.WriteLine(null, "", "MessageSender", "presun odeslanych zprav do archivu");
                    // With nothing accepted, the user is told either that sending failed or, when
                    // the input list was empty, that no message was selected.
                    if (toDelete.Count < 1)
                    {
                        if (selectedCount != 0)
                        {
                            System.Windows.Forms.MessageBox.Show(owner, Localizer.Message("O2_NOT_SEND_SMS"), UI.UIHelper.IdProduct,
                                System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(owner, Localizer.Message("O2_NOT_SELECT_SMS"), UI.UIHelper.IdProduct,
                                System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        // Each accepted message is archived with its footer text under the login
                        // and product identifiers, then removed from the queue by SmsId. If the
                        // persistor is not ready, both steps are skipped, but the message still
                        // stays in the returned list.
                        foreach (MessageSms sms in toDelete)
                        {
                            string textX = sms.Text;
                            sms.Text = sms.TextWithFooter(sytaNorMain.ConfigurationUser);
                            if (sytaNorMain.GetPersistorIsReady())
                            {
                                sytaNorMain.GetPersistor().SaveToArchiv(false, sms, sytaNorMain.ConfigurationUser.Configuration.Login, sytaNorMain.ConfigurationProduct.IdProduct,
                                                    sytaNorMain.ConfigurationProduct.IdDatabase, sytaNorMain.ConfigurationProduct.IdAmbulance);
                                sytaNorMain.GetPersistor().DeleteFromFronta(sms.SmsId);
                            }
                            sms.Text = textX;
                        }
                    }
                }
                else
                {
                    // Same batching as the O2 branch. A single XML request object, created once
                    // with the credentials, is used for every batch.
                    int count = 0;
                    int selectedCount = 0;
                    RequestXml smsXml = new RequestXml(sytaNorMain.ConfigurationUser.Configuration.Login, sytaNorMain.ConfigurationUser.Configuration.Password);
                    SenderXml senderXml = new SenderXml(sytaNorMain.ConfigurationUser.Configuration.Url);
                    for (int i = 0; i < smsToSend.Count; i++)
                    {
                        MessageSms sms = smsToSend[i];
                        
                        // The header is written at the start of each batch. Its failure throws a
                        // plain Exception, not an ApplicationException, so it is not caught below
                        // and reaches the caller.
                        if (count == 0 && (!smsXml.MessagesSmsHeaderXml()))
                        {
                            throw new Exception(Localizer.Exception("XML_HEAD_SEZNAMSMS_NOT_CREATED"));
                        }
                        string textX = sms.Text;
                        // Same footer swap as in the O2 branch, so the XML carries the footer
                        // while the message object keeps its plain text.
                        sms.Text = sms.TextWithFooter(sytaNorMain.ConfigurationUser);
                        smsXml.MessageSmsAdd(sms, sytaNorMain.ConfigurationUser);
                        sms.Text = textX;
                        count++;
                        selectedCount++;
                        if (count >= 20 || i == smsToSend.Count - 1)
                        {
                            if (count >= 1)
                            {
                                count = 0;
                                TraceHelper.WriteLine(null, "", "MessageSender", "Send xml");
                                if (senderXml.SendXML(smsXml.XmlDocument, null))
                                {
                                    ResponseXmlSms responseXml = new ResponseXmlSms(senderXml.ResponseFromServerXML);
                                    // Unlike the O2 parser, this one is given no batch number,
                                    // only the whole list.
                                    responseXml.MessagesSmsXml(smsToSend, inAutonomMode);
                                }
                                else
                                {
                                    Tools.UI.Common.FormBase.ShowError(null, Localizer.Exception("LIST_MESSEGES_NOT_SEND"));
                                    TraceHelper.WriteLine(null, "x", "MessageSender", Localizer.Exception("LIST_MESSEGES_NOT_SEND"));
                                    // As in the O2 branch, the first failed batch ends sending;
                                    // earlier batches keep their parsed statuses.
                                    break;
                                }
                            }
                        }
                    }
                    TraceHelper.WriteLine(null, "", "MessageSender", "zjisteni co vse odeslo");

                    int errorCount = 0;
                    // Only Error counts here; a None status is not tallied, so messages left
                    // without an answer raise no rejection message in this branch.
                    foreach (MessageSms sms in smsToSend)
                    {
                        if (sms.ResponseStatusServer == CommonSms.StatusServerEnum.OK)
                        {
                            toDelete.Add(sms);
                        }
                        if (sms.ResponseStatusServer == CommonSms.StatusServerEnum.Error)
                        {
                            errorCount++;
                        }
                    }

                    if (errorCount > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(owner, Localizer.Message("SERVER_REJECTED", errorCount), UI.UIHelper.IdProduct,
                        System.Windows.Forms.MessageBoxButtons.OK);

                    }

                    TraceHelper.WriteLine(null, "", "MessageSender", "presun odeslanych zprav do archivu");
                    // Same choice as in the O2 branch, using the non-O2 message texts.
                    if (toDelete.Count < 1)
                    {
                        if (selectedCount != 0)
                        {
                            System.Windows.Forms.MessageBox.Show(owner, Localizer.Message("NOT_SEND_ALL_SMS"), UI.UIHelper.IdProduct,
                                System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(owner, Localizer.Message("NOT_SELECTED_SMS"), UI.UIHelper.IdProduct,
                                System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        // Archiving and queue removal work exactly as in the O2 branch, including
                        // the footer swap and the persistor readiness check.
                        foreach (MessageSms sms in toDelete)
                        {
                            string textX = sms.Text;
                            sms.Text = sms.TextWithFooter(sytaNorMain.ConfigurationUser);
                            if (sytaNorMain.GetPersistorIsReady())
                            {
                                sytaNorMain.GetPersistor().SaveToArchiv(false, sms, sytaNorMain.ConfigurationUser.Configuration.Login, sytaNorMain.ConfigurationProduct.IdProduct,
                                                    sytaNorMain.ConfigurationProduct.IdDatabase, sytaNorMain.ConfigurationProduct.IdAmbulance);
                                sytaNorMain.GetPersistor().DeleteFromFronta(sms.SmsId);
                            }
                            sms.Text = textX;
                        }
                    }
                }
            }
            catch (ApplicationException exception)
            {
                // Any ApplicationException from the try block, including the missing-configuration
                // one, is shown and traced, and execution then continues to return whatever
                // toDelete already holds.
                SytaNor.Sms.Tools.UI.Common.FormBase.ShowError(null, exception);
                TraceHelper.WriteLine(null, "x", "MessageSender", exception);
            }
            // The exit trace records how many messages were accepted, which matches the size of
            // the returned list.
            TraceHelper.WriteLine(null, "-", "MessageSender.Send", toDelete.Count().ToString());
            return toDelete;
        }

    }
}
