/*
 * Turns the provider's reply listing received messages into ReceivedSms objects. ListSmsReceived
 * walks every DataItem node, reads its child elements through Value, and fills one object per
 * item. Items without an SmsId are dropped, and a missing or malformed receive time becomes
 * DateTime.MinValue instead of failing the whole list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace SytaNor.Sms.ReceiveSms
{
  /// <summary>
  /// Odpověď XML protokolu na požadavek "UserReceiveSMS": seznam došlých SMS
  /// /SmsServices/DataArray/DataItem{SmsId, MobileOriginate, MobileTerminate, Text, ReceiveTime yyyyMMddHHmmss}.
  /// </summary>
  internal class ResponseXmlReceived : ResponseXml
  {
    public ResponseXmlReceived(XmlDocument responseXml)
      : base(responseXml)
    {
    }

    public List<ReceivedSms> ListSmsReceived()
    {
      List<ReceivedSms> smsReceivedList = new List<ReceivedSms>();
      foreach (XmlNode dataItemNode in this.responseXml.SelectNodes("/SmsServices/DataArray/DataItem"))
      {
        // Items without SmsId cannot be acknowledged, so they are skipped.
        string smsId = this.Value(dataItemNode, "SmsId");
        if (string.IsNullOrEmpty(smsId))
        {
          continue;
        }
        DateTime receiveTime;
        // ReceiveTime must be exactly 14 digits, year down to second; a missing element reaches
        // here as an empty string and fails the parse.
        if (!DateTime.TryParseExact(this.Value(dataItemNode, "ReceiveTime"), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out receiveTime))
        {
          receiveTime = DateTime.MinValue;
        }
        ReceivedSms receivedSms = new ReceivedSms();
        receivedSms.FillFromKonzulta(this.Value(dataItemNode, "MobileOriginate"), this.Value(dataItemNode, "Text"), smsId, receiveTime, this.Value(dataItemNode, "MobileTerminate"));
        smsReceivedList.Add(receivedSms);
      }
      return smsReceivedList;
    }

    /// <summary>
    /// A missing child element reads as an empty string, never null.
    /// </summary>
    private string Value(XmlNode dataItemNode, string name)
    {
      XmlNode xmlNode = dataItemNode.SelectSingleNode(name);
      return xmlNode == null ? string.Empty : xmlNode.InnerText;
    }
  }
}
