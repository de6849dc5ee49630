/*
 * Holds the credit figures from either gateway response as display strings and can serialize them
 * to a small XML document. The O2 JSON response fills the SMS count and, when present, an expiry
 * date; the XML response fills count and price. Fields a response does not provide stay empty
 * strings.
 */
using System;
using System.Xml;

namespace SytaNor.Sms.General
{
    class KreditInfo
    {
        private string smsCount = "";
        private string smsPrice = "";
        private string kreditExpDate = "";

        internal KreditInfo(ResponseJsonO2Kredit responseJsonO2Kredit)
        {
            smsCount = responseJsonO2Kredit.Kredit;
            DateTime? _kreditExpDate = responseJsonO2Kredit.KreditExpDate;
            if (_kreditExpDate.HasValue)
            {
                // The date is formatted with the current culture's short date pattern.
                kreditExpDate = _kreditExpDate.Value.ToShortDateString();
            }
        }

        internal KreditInfo(ResponseXmlKredit responseXmlKredit)
        {
            responseXmlKredit.KreditXml(out this.smsCount, out this.smsPrice);
        }

        internal string ExpDate
        {
            get { return kreditExpDate; }
        }

        internal string SmsCount
        {
            get { return smsCount; }
        }

        /// <summary>
        /// Builds a declaration and a KreditInfo root with SmsCount, SmsPrice and KreditExpDate
        /// children; unset values give empty elements. The price is exposed only here.
        /// </summary>
        internal XmlDocument ToXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node;

            node = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            doc.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "KreditInfo", "");
            doc.AppendChild(node);

            XmlNode node_1 = doc.CreateNode(XmlNodeType.Element, "SmsCount", "");
            node.AppendChild(node_1);
            node_1.InnerText = this.smsCount;

            XmlNode node_2 = doc.CreateNode(XmlNodeType.Element, "SmsPrice", "");
            node.AppendChild(node_2);
            node_2.InnerText = this.smsPrice;

            XmlNode node_3 = doc.CreateNode(XmlNodeType.Element, "KreditExpDate", "");
            node.AppendChild(node_3);
            node_3.InnerText = this.kreditExpDate;

            return doc;
        }
    }
}
