// Stand-in for the host program's service objects, which the host hands to Starter through
// SetTokenService and SetCustomerDataService: a token service that issues expiring tokens for one
// corporate account, and a customer-data service that tells whether roaming is allowed.
using System;
using System.Collections.Generic;
using System.Xml;
using cgm.lib.CustomerData;
using cgm.lib.Token;

namespace HostServices
{
    public class TokenService : valvivex.lib.Token.ITokenService
    {
        private readonly string corporateAccountSapId;
        private readonly Dictionary<string, DateTime> issued = new Dictionary<string, DateTime>();
        private string current;

        public TokenService(string corporateAccountSapId)
        {
            this.corporateAccountSapId = corporateAccountSapId;
        }

        public string DejToken(bool showUI)
        {
            if (this.current == null || this.issued[this.current] <= DateTime.Now)
            {
                return this.VyzadejToken(showUI);
            }
            return this.Reply(this.current);
        }

        public string VyzadejToken(bool showUI)
        {
            this.current = Guid.NewGuid().ToString("N");
            this.issued[this.current] = DateTime.Now.AddHours(1);
            return this.Reply(this.current);
        }

        /// <summary>Reads a whole reply (/data/token) or a bare token; an unknown token has no ValidTo.</summary>
        public TokenInfo Parse(string token)
        {
            if (token != null && token.TrimStart().StartsWith("<"))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(token);
                token = doc.SelectSingleNode("/data/token").InnerText;
            }
            DateTime validTo;
            bool known = token != null && this.issued.TryGetValue(token, out validTo);
            return new TokenInfo { ValidTo = known ? this.issued[token] : (DateTime?)null, CorporateAccountSapId = known ? this.corporateAccountSapId : null };
        }

        private string Reply(string token)
        {
            return string.Format("<data><token>{0}</token></data>", token);
        }
    }

    public class CustomerDataService : valvivex.lib.CustomerData.ICustomerDataService
    {
        private readonly bool roaming;
        private readonly List<string> filters = new List<string>();

        public CustomerDataService(bool roaming)
        {
            this.roaming = roaming;
            this.LicenceInfo = new LicenceInfo();
        }

        public LicenceInfo LicenceInfo { get; private set; }

        public XmlDocument CustomerData { get; private set; }

        public void AddFilter(string filter)
        {
            if (!this.filters.Contains(filter))
            {
                this.filters.Add(filter);
            }
        }

        /// <summary>Fills result/sms/roaming (A allowed, N not) when the SMS data was asked for.</summary>
        public void GetData()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement result = doc.CreateElement("result");
            doc.AppendChild(result);
            if (this.LicenceInfo.CustomerID != null && this.filters.Contains("SMS"))
            {
                XmlElement sms = doc.CreateElement("sms");
                result.AppendChild(sms);
                sms.AppendChild(doc.CreateElement("roaming")).InnerText = this.roaming ? "A" : "N";
            }
            this.CustomerData = doc;
        }
    }
}
