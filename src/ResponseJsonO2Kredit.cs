/*
 * Reads the credit balance and a derived credit expiry date from an O2 JSON response held by the
 * base class.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SytaNor.Sms
{
    class ResponseJsonO2Kredit:ResponseJsonO2
    {
        public ResponseJsonO2Kredit(JObject responseJson) : base(responseJson)
        { }

        public string Kredit
        {
            get {
                string returnValue = "";
                
                JToken credit;
                // A missing "credit" field yields an empty string; a present token is converted
                // with the JToken string cast.
                if (responseJson.TryGetValue("credit", out credit))
                {
                    returnValue = (string)credit;
                }

                return returnValue;
            }
        }

        public DateTime? KreditExpDate
        {
            get
            {
                Tools.TraceHelper.WriteLine(this, "+", "KreditExpDate");

                DateTime? returnValue = null;
                try
                {
                    Int32? previousValue = null;
                    JArray ja = responseJson.GetValue("creditHistory") as JArray;
                    // Walks creditHistory in order and stops at the first entry whose value is
                    // lower than the one before; the result is the last accepted entry's date plus
                    // one year and one day. E.g. values 100, 200, 150 with dates D1, D2, D3 give
                    // D2 plus 1 year and 1 day.
                    foreach(JObject jo in ja.Children<JObject>())
                    {
                        JToken jt;
                        DateTime? kreditExpDate = null;
                        Int32? creditValue = null;

                        if(jo.TryGetValue("date", out jt))
                        {
                            kreditExpDate = (DateTime)jt;
                        }
                        if (jo.TryGetValue("value", out jt))
                        {
                            creditValue = (Int32)jt;
                        }

                        // The comparison is false while previousValue is still null, so the first
                        // entry is always taken.
                        if (previousValue > creditValue && previousValue != null && creditValue!=null)
                            break;
                        returnValue = kreditExpDate.Value.AddYears(1).AddDays(1);
                        previousValue = creditValue;
                    }
                }
                catch (Exception ex)
                {
                    // A missing array, missing date or bad cast is only traced; the property then
                    // returns the date accepted before the failure, or null.
                    Tools.TraceHelper.WriteLine(this, "x", "KreditExpDate", ex);
                }

                Tools.TraceHelper.WriteLine(this, "-", "KreditExpDate");

                return returnValue;
            }
        }
    }
}
