/*
 * Fetches the scheduled messages of a date range from the booking service, building a new
 * plain-HTTP SOAP proxy for every call. The address comes from the stored server name and port
 * plus the ServerType member name, and the stored login info is handed to each new proxy.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using System.Xml;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms.eBooking
{
    /// <summary>
    /// Klient služby rezervačního systému (eBooking nebo eCommunication) na serveru z inicializačního
    /// dokumentu: http://serverName:serverPort/ a cesta služby podle typu serveru.
    /// </summary>
    internal class EBookingCli
    {
        internal enum ServerType
        {
            eBooking,
            eCommunication
        }

        private readonly string serverName;
        private readonly string serverPort;
        private readonly ILoginInfoClientSide loginInfo;
        private readonly ServerType serverType;

        internal EBookingCli(string serverName, string serverPort, ILoginInfoClientSide loginInfo, ServerType serverType)
        {
            this.serverName = serverName;
            this.serverPort = serverPort;
            this.loginInfo = loginInfo;
            this.serverType = serverType;
        }

        /// <summary>
        /// The scheduled SMS of the period from..to (whole days).
        /// </summary>
        internal XmlElement GetSchedulledMessages(DateTime from, DateTime to)
        {
            string address = string.Format("http://{0}:{1}/{2}/", this.serverName, this.serverPort, this.serverType);
            TraceHelper.WriteLine(this, "+", "GetSchedulledMessages", address);
            EBookingProxy eBookingProxy = new EBookingProxy(new BasicHttpBinding(), new EndpointAddress(address), this.loginInfo);
            // Invariant yyyy-MM-dd text drops the time of day, and the machine's culture cannot
            // change the format.
            XmlElement result = eBookingProxy.GetSchedulledMessages(from.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), to.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            // Nothing is kept between calls; each call opens and closes its own proxy.
            eBookingProxy.Close();
            TraceHelper.WriteLine(this, "-", "GetSchedulledMessages");
            return result;
        }
    }
}
