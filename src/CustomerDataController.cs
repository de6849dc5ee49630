/*
 * Caches the SMS customer-data XML document fetched from a customer-data service and serves single
 * values from it. CustomerDataItem reads the CustomerData property, which refetches only when
 * nothing is cached or the cached copy is within five minutes of its expiry. A refetch also needs
 * both this service and the parent's token service to be present. The customer ID sent to the
 * service comes from the parsed auth token, and the cache expiry is taken from the token's
 * expiration, so both depend on the parent's TokenController state.
 */
using System;
using System.Xml;
using cgm.lib.CustomerData;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms
{
    class CustomerDataController
    {
        /// <summary>
        /// Last document returned by the service; kept across calls and only replaced by a non-null
        /// result.
        /// </summary>
        private XmlDocument currentlyUsedCustomerData = null;
        private DateTime? currentlyUsedCustomerDataExpiration = null;
        private ICustomerDataParent customerDataParent;

        internal CustomerDataController(ICustomerDataParent customerDataParent)
        {
            this.customerDataParent = customerDataParent;
        }

        internal ICustomerDataService SmsCustomerDataService { get; set; }
        internal bool ServiceIsImplemented
        {
            get
            {
                TraceHelper.WriteLine(this, "+", "ServiceIsImplemented");
                bool result = this.SmsCustomerDataService != null;
                TraceHelper.WriteLine(this, "-", "ServiceIsImplemented|" + result);
                return result;
            }
        }

        private XmlDocument CustomerData
        {
            get {
                XmlDocument result = currentlyUsedCustomerData;
                // Refresh window: data counts as expired five minutes before its recorded expiry,
                // e.g. an expiry of 10:00 is treated as expired from 09:55 on.
                DateTime tolerance = DateTime.Now.AddMinutes(5);
                bool customerDataIsExpired = false;
                // With no expiry recorded, data is never considered expired, so it is refetched
                // only while nothing is cached.
                if (currentlyUsedCustomerDataExpiration.HasValue )
                {
                    customerDataIsExpired = currentlyUsedCustomerDataExpiration <= tolerance;
                    TraceHelper.WriteLine(this, string.Empty, "CustomerData.Get - CustomerDataIsExpired", customerDataIsExpired.ToString());
                }
                
                // Without either service the cached document is returned as is, even if expired,
                // or null if nothing was ever fetched.
                if ((currentlyUsedCustomerData == null || customerDataIsExpired) && this.ServiceIsImplemented && customerDataParent.TokenController.ServiceIsImplemented)
                {
                    string customerId = customerDataParent.TokenController.SmsTokenService.Parse(customerDataParent.TokenController.AuthToken).CorporateAccountSapId;

                    // The licence customer ID and the SMS filter are set on the shared service
                    // object before GetData, which then exposes the result through its
                    // CustomerData property.
                    this.SmsCustomerDataService.LicenceInfo.CustomerID = customerId;
                    this.SmsCustomerDataService.AddFilter("SMS");

                    this.SmsCustomerDataService.GetData();

                    XmlDocument service_CustomerData = this.SmsCustomerDataService.CustomerData;
                    // A null result keeps the previous document and expiry, so a stale copy can
                    // still be returned.
                    if (service_CustomerData != null)
                    {
                        currentlyUsedCustomerData = service_CustomerData;
                        currentlyUsedCustomerDataExpiration = customerDataParent.TokenController.TokenExpiration();
                    }

                    result = this.currentlyUsedCustomerData;
                }
                
                return result;
            }
        }
        
        internal string CustomerDataItem(string key)
        {
            TraceHelper.WriteLine(this, "+", "CustomerDataItem", string.Format("{0}", key));

            string result = string.Empty;

            XmlDocument xmlCD = this.CustomerData;
            if (xmlCD != null)
            {
                // The XPath is relative to the document node, so the root element must be "result"
                // with an "sms" child; e.g. key "x" reads result/sms/x, and a missing document,
                // node or blank text yields an empty string.
                XmlNode node = xmlCD.SelectSingleNode("result/sms/" + key);
                if (node != null)
                {
                    if (!string.IsNullOrWhiteSpace(node.InnerText))
                    {
                        result = node.InnerText.Trim();
                    }
                }
            }

            TraceHelper.WriteLine(this, "-", "CustomerDataItem", string.Format("{0}", result));

            return result;
        }
    }
}
