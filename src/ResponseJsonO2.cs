/*
 * Parses the JSON replies to send and receive requests. ResponseJsonO2Received turns a "messages"
 * array of incoming SMS into ReceivedSms objects, repairing text that arrived as UTF-16 bytes
 * spread one per character and masking control characters. ResponseJsonO2Sms pairs each entry of a
 * send reply, by position, with the MessageSms whose SendArrayIndex and SendGroupIndex were set
 * when the request was built, storing the external id and an OK or Error status.
 * ResponseJsonO2SmsList maps delivery status text to numeric codes. Both parsers swallow
 * exceptions: the receiver logs them and returns what it collected, the sender returns false.
 */
using static SytaNor.Sms.CommonSms;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.SendSms;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms
{
    internal abstract class ResponseJsonO2
    {
        /// <summary>
        /// Holds the parsed reply; both subclasses read its top-level "messages" array.
        /// </summary>
        protected JObject responseJson;
        public ResponseJsonO2(JObject responseJson)
        {
            this.responseJson = responseJson;
        }
    }

    internal class ResponseJsonO2Received : ResponseJsonO2
    {
        public ResponseJsonO2Received(JObject responseJson) : base(responseJson)
        {
        }

        /// <summary>
        /// Fields missing from a message keep their defaults, empty text and DateTime.MinValue, so
        /// a ReceivedSms is still produced. If "messages" is absent or a cast fails, the exception
        /// is logged and the list built so far is returned, never null.
        /// </summary>
        public List<ReceivedSms> ListSmsReceived(SmsEnviroment enviroment)
        {
            TraceHelper.WriteLine(this, "+", "ListSmsReceived");
            List<ReceivedSms> smsReceivedList = new List<ReceivedSms>();
            try
            {
                JArray messages = (JArray)responseJson.GetValue("messages");

                foreach (JObject message in messages.Children<JObject>())
                {
                    JToken valueToken;

                    string idInApplication = "";
                    string sender = "";
                    string recipient = "";
                    string messageText = "";
                    DateTime receiveTime = DateTime.MinValue;

                    if (message.TryGetValue("messageId", out valueToken)) { idInApplication = (string)valueToken; }
                    if (message.TryGetValue("aNumber", out valueToken)) { sender = (string)valueToken; }
                    if (message.TryGetValue("bNumber", out valueToken)) { recipient = (string)valueToken; }
                    if (message.TryGetValue("messageType", out valueToken)) { string messageType = (string)valueToken; }
                    if (message.TryGetValue("text", out valueToken))
                    {
                        string rawText = (string)valueToken;
                        // Repair must run before masking: the stray zero characters of mis-decoded
                        // UTF-16 are control characters and would otherwise become "?" and hide
                        // the pattern.
                        string detectedText = FixUtf16Text(rawText);
                        if (!string.Equals(detectedText, rawText, StringComparison.Ordinal))
                        {
                            TraceHelper.WriteLine(this, "", "ListSmsReceived", $"messageId={idInApplication}|detekovan a opraven rozsypany UTF-16 text na UTF-8");
                        }

                        messageText = ReplaceNonPrintableChars(detectedText, '?');
                        if (!string.Equals(messageText, detectedText, StringComparison.Ordinal))
                        {
                            TraceHelper.WriteLine(this, "", "ListSmsReceived", $"messageId={idInApplication}|nahrazeny netisknutelne znaky v textu");
                        }
                    }
                    if (message.TryGetValue("receivedAt", out valueToken))
                    {
                        // receivedAt is Unix seconds in UTC; e.g. 86400 gives one day after the
                        // epoch in UTC, which is then shifted to the machine's local zone.
                        Int32 receivedValue = (Int32)valueToken;   // Datum a cas ve formatu Unix
                        DateTime netUnixStart = new DateTime(1970, 1, 1, 0, 0, 0);
                        receiveTime = TimeZoneInfo.ConvertTimeFromUtc(netUnixStart.AddSeconds(receivedValue), TimeZoneInfo.Local);
                    }
                    if (message.TryGetValue("read", out valueToken)) { string read = (string)valueToken; }
                    ReceivedSms receivedSms = new ReceivedSms();
                    receivedSms.FillFromO2(sender, messageText, idInApplication, receiveTime, recipient, enviroment);
                    smsReceivedList.Add(receivedSms);
                }
            }
            catch (Exception exception)
            {
                TraceHelper.WriteLine(this, "x", "ListSmsReceived", exception);
            }
            TraceHelper.WriteLine(this, "-", "ListSmsReceived");
            return smsReceivedList;
        }

        /// <summary>
        /// Detects text whose every character is a single byte value and where roughly every other
        /// one is zero, the shape UTF-16 takes when its bytes are read one per character. Pairs are
        /// counted from the start: if at least 60% of pairs have zero first and more have zero
        /// first than second, it is big-endian; the mirror case is little-endian. E.g. "\0A\0B" has
        /// 2 pairs, both zero-first, so 2 ≥ 1.2 and it decodes to "AB".
        /// </summary>
        private static string FixUtf16Text(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Length < 2)
            {
                return text;
            }

            // Pokud už JSON vrátil normální BMP znaky mimo byte rozsah, nechej text beze změny.
            foreach (char character in text)
            {
                // A character above 255 cannot be one byte, so the text is taken as already
                // properly decoded.
                if (character > 255)
                {
                    return text;
                }
            }

            int zeroHighBytes = 0;
            int zeroLowBytes = 0;
            int pairCount = text.Length / 2;

            for (int i = 0; i + 1 < text.Length; i += 2)
            {
                if (text[i] == 0)
                {
                    zeroHighBytes++;
                }
                if (text[i + 1] == 0)
                {
                    zeroLowBytes++;
                }
            }

            Encoding utf16 = null;

            // Typický rozsypany UTF-16BE ASCII: 00 41 00 42 ...
            if (zeroHighBytes >= pairCount * 0.6 && zeroHighBytes > zeroLowBytes)
            {
                utf16 = Encoding.BigEndianUnicode;
            }
            // Typický rozsypany UTF-16LE ASCII: 41 00 42 00 ...
            else if (zeroLowBytes >= pairCount * 0.6 && zeroLowBytes > zeroHighBytes)
            {
                utf16 = Encoding.Unicode;
            }

            if (utf16 == null)
            {
                return text;
            }

            // Bezpečné obalení: využijeme codepoints | 0..255 a až tehdy dekódujeme UTF-16.
            byte[] bytes = new byte[text.Length];
            // Each character is known to be 0..255, so the byte cast loses nothing and the bytes
            // rebuild the original UTF-16 stream for decoding.
            for (int i = 0; i < text.Length; i++)
            {
                bytes[i] = (byte)text[i];
            }

            return utf16.GetString(bytes);
        }

        /// <summary>
        /// Tab, CR and LF are kept; every other control character, including NUL, becomes the
        /// replacement, so the length is unchanged.
        /// </summary>
        private static string ReplaceNonPrintableChars(string text, char replacement)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            StringBuilder builder = new StringBuilder(text.Length);

            foreach (char character in text)
            {
                if (char.IsControl(character) && character != '\t' && character != '\r' && character != '\n')
                {
                    builder.Append(replacement);
                }
                else
                {
                    builder.Append(character);
                }
            }

            return builder.ToString();
        }
    }

    internal class ResponseJsonO2Sms : ResponseJsonO2
    {
        public ResponseJsonO2Sms(JObject responseJson) : base(responseJson)
        {
        }

        /// <summary>
        /// Pairs the Nth reply entry with the MessageSms in the given send group whose
        /// SendArrayIndex is N, so it relies on the reply listing entries in request order. Only
        /// status "entered", compared case-insensitively after trimming, counts as OK. Entries with
        /// no matching message are skipped; on an exception, messages updated so far keep their new
        /// values and false is returned.
        /// </summary>
        public bool MessagesSmsJson(List<MessageSms> messagesSms, int sendGroupIndex, bool inAutonomMode)
        {
            TraceHelper.WriteLine(this, "+", "MessagesSmsJson");
            bool f_ok = true;
            try
            {
                int arrayIndex = 0;
                JArray messages = (JArray)responseJson.GetValue("messages");
                foreach (JObject message in messages.Children<JObject>())
                {
                    string messageId = "";
                    string status = "";

                    JToken valueToken;
                    if (message.TryGetValue("messageId", out valueToken))
                    {
                        messageId = (string)valueToken;
                    }
                    if (message.TryGetValue("status", out valueToken))
                    {
                        status = (string)valueToken;
                    }

                    foreach (MessageSms messageSms in messagesSms)
                    {
                        if (messageSms.SendGroupIndex == sendGroupIndex && messageSms.SendArrayIndex == arrayIndex)
                        {
                            messageSms.SmsIdExternal = messageId;
                            messageSms.IdProvider = SmsProvider.O2;
                            if (status.ToUpper().Trim() == "entered".ToUpper())
                            {
                                messageSms.ResponseStatusServer = StatusServerEnum.OK;
                            }
                            else
                            {
                                messageSms.ResponseStatusServer = StatusServerEnum.Error;
                            }
                            messageSms.InAutonomMode = inAutonomMode;
                            break;
                        }
                    }
                    // The index advances for every reply entry, matched or not, keeping positions
                    // aligned with the request array.
                    arrayIndex = arrayIndex + 1;
                }
            }
            catch
            {
                f_ok = false;
            }
            return f_ok;
        }
    }

    internal static class ResponseJsonO2SmsList
    {
        /// <summary>
        /// Maps the O2 status text of one SMS to the StatusDeliverySms codes: entered, scheduled
        /// and sent keep waiting (-1), delivered 0, undelivered 1, rejected 2, expired 3, canceled
        /// (or a cancelled SMS not delivered) 5, any other text 11 (unknown, asked again).
        /// </summary>
        public static int GetStatusByServerText(string status, bool isCanceled)
        {
            string text = (status ?? "").Trim().ToLower();
            // Delivered is tested before the cancel flag, so a cancelled SMS reported delivered
            // still maps to 0; a null status becomes empty text and yields 11 unless cancelled.
            if (text == "delivered") return 0;
            if (isCanceled || text == "canceled") return 5;
            switch (text)
            {
                case "entered":
                case "scheduled":
                case "sent":
                    return StoreSms.StatusDeliverySms.NotDefined;
                case "undelivered": return 1;
                case "rejected": return 2;
                case "expired": return 3;
                default: return 11;
            }
        }
    }
}
