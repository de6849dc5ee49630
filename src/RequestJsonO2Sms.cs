/*
 * Builds the JSON array of outgoing SMS for one send request. Each MessageSmsAdd call normalizes
 * the number, optionally strips diacritics, picks the textId and send time, and appends one SmsO2
 * entry to a growing array. It also writes that entry's array index and the caller's group index
 * back onto the MessageSms, so the reply can later be paired with it. GetSmsJson serializes the
 * whole array once all messages are added, so one instance collects one request.
 */
using static SytaNor.Sms.CommonSms;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;
using System;
using System.Configuration;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace SytaNor.Sms
{
    internal class RequestJsonO2Sms
    {
        /// <summary>
        /// Grows by one element per successful MessageSmsAdd; positions here become SendArrayIndex
        /// values, so entries must not be reordered or removed before the reply is matched.
        /// </summary>
        private SmsO2[] smsO2Array = new SmsO2[] { };

        /// <summary>
        /// Returns false if any step throws, for example on a null MobileTerm or Text; no field is
        /// checked separately.
        /// </summary>
        public bool MessageSmsAdd(MessageSms messageSms, int sendGroupIndex, ConfigurationUser configurationUser)
        {
            TraceHelper.WriteLine(this, "+", "MessageSmsAdd");
            bool f_Ok = true;
            try
            {
                SmsO2 smsO2 = new SmsO2();

                // Spaces are dropped and each plus becomes 00, so "+420 123 456 789" turns into
                // "00420123456789" (14 characters) and neither length check below fires.
                string number = messageSms.MobileTerm.Replace(" ", "").Replace("+", "00");
                if (number.Length == 9)
                {
                    // domaci cislo bez predvolby
                    number = ((configurationUser.Configuration.Enviroment == SmsEnviroment.SK ? "00421" : "00420") + number);
                }
                // A 12-digit number is taken to carry a country code without the 00, e.g.
                // "420123456789" gains "00"; lengths other than 9 and 12 pass through unchanged.
                if (number.Length == 12)
                {
                    number = "00" + number;
                }
                smsO2.bNumber = number;

                string smsText = messageSms.Text;
                // When diacritics are not supported, RemoveDiacritics turns "č" into "c", and the
                // ASCII round trip then replaces anything still outside ASCII, such as "€", with
                // "?".
                if (!configurationUser.Configuration.DiacriticsSupported)
                {
                    smsText = RemoveDiacritics(messageSms.Text);
                    // Kromě odstranění diakritiky je z důvodu přenosu textu ve správném kódu nutné provést
                    // konverzi do ASCII
                    byte[] textAsciiBytes = Encoding.ASCII.GetBytes(smsText);
                    smsText = Encoding.ASCII.GetString(textAsciiBytes);
                }
                smsO2.text = smsText;

                // Numbers starting with neither prefix get an empty textId, as does every number
                // when receiving is allowed; only the remaining case sends the trimmed
                // PhoneNumberMo.
                bool cisloSmsZeZahranici = !number.StartsWith("00420") && !number.StartsWith("00421");
                if (configurationUser.Configuration.ReceiveAllowed | cisloSmsZeZahranici)
                {
                    smsO2.textId = "";
                }
                else
                {
                    smsO2.textId = configurationUser.Configuration.PhoneNumberMo.Trim();
                }
                smsO2.messageType = "SMS";
                smsO2.aNumber = "";

                int ri;



                // ValidFrom on tomorrow or later schedules the SMS: its date plus SendTimePlanSms,
                // read as local time, is converted to UTC and sent as whole Unix seconds. E.g.
                // tomorrow with an 08:00 setting gives tomorrow 08:00 local, sent as the seconds
                // since the epoch in UTC.
                if (messageSms.ValidFrom.Date >= DateTime.Now.Date.AddDays(1))  // naplanovana na dalsi den
                {
                    DateTime sendPlanDate = messageSms.ValidFrom.Date.Add(configurationUser.Configuration.SendTimePlanSms);
                    DateTime sendPlanDateGmtZulu = TimeZoneInfo.ConvertTimeToUtc(sendPlanDate);
                    DateTime netUnixStart = new DateTime(1970, 1, 1, 0, 0, 0);
                    string time = Convert.ToString(Convert.ToInt64((sendPlanDateGmtZulu - netUnixStart).TotalSeconds));
                    smsO2.sendAt = time;
                    messageSms.SendPlan = sendPlanDate;
                }
                else  // nenaplanovano, presuneme casove razitko na ted
                {
                    // Anything for today or earlier is sent at once: sendAt stays empty and
                    // SendPlan records the current time.
                    DateTime sendPlanDate = System.DateTime.Now;
                    smsO2.sendAt = "";
                    messageSms.SendPlan = sendPlanDate;
                }
                Array.Resize(ref smsO2Array, smsO2Array.Length + 1);
                ri = smsO2Array.Length - 1;
                smsO2Array[ri] = smsO2;
                // These two indexes are what ResponseJsonO2Sms.MessagesSmsJson uses to find this
                // message again in the reply.
                messageSms.SendArrayIndex = ri;
                messageSms.SendGroupIndex = sendGroupIndex;
            }
            catch
            {
                f_Ok = false;
            }
            return f_Ok;
        }

        public JArray GetSmsJson()
        {
            return JArray.Parse(JsonConvert.SerializeObject(smsO2Array));
        }





        /// <summary>
        /// Decomposes to FormD so an accented letter splits into base letter plus combining mark,
        /// drops non-spacing marks, modifier symbols and modifier letters, then recomposes;
        /// characters with no decomposition, such as "ł", stay unchanged.
        /// </summary>
        private static string RemoveDiacritics(string text)
        {
            // Jednorázový převod textu do ASCII s odstraněním diakritiky
            // Útvar z https://stackoverflow.com/questions/249087/how-do-i-remove-diacritics-accents-from-a-string-in-net
            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();
            foreach (var c in normalizedString)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                switch (unicodeCategory)
                {
                    case UnicodeCategory.NonSpacingMark:
                    case UnicodeCategory.ModifierSymbol:
                        continue;   // uložit se nebudou
                    default:
                        if (unicodeCategory != UnicodeCategory.ModifierLetter)
                        {
                            stringBuilder.Append(c);
                        }
                        break;
                }
            }
            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }
    }


    /// <summary>
    /// Property names are the JSON keys of one request entry, so renaming them changes the
    /// serialized request; empty strings are sent as empty values, not omitted.
    /// </summary>
    public class SmsO2
    {
        public string aNumber { get; set; }
        public string textId { get; set; }
        public string bNumber { get; set; }
        public string messageType { get; set; }
        public string text { get; set; }
        public string sendAt { get; set; }
    }
}
