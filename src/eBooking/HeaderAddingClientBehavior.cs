/*
 * Acts as a WCF endpoint behavior that registers itself as a client message inspector, so every
 * outgoing request to the booking service carries the client's login details as SOAP headers. Only
 * ApplyClientBehavior and BeforeSendRequest do work; the remaining interface members are empty
 * because nothing is needed on the service side, in validation or on replies.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace SytaNor.Sms.eBooking
{
    /// <summary>
    /// Přidá ke každému volání služby rezervačního systému přihlašovací údaje klienta jako hlavičky SOAP.
    /// </summary>
    internal class HeaderAddingClientBehavior : IEndpointBehavior, IClientMessageInspector
    {
        /// <summary>
        /// The same namespace as the ServiceContract of IsytaNorServer.
        /// </summary>
        private const string HEADER_NAMESPACE = "http://cz.cgm.com/";

        private readonly ILoginInfoClientSide loginInfo;

        public HeaderAddingClientBehavior(ILoginInfoClientSide loginInfo)
        {
            this.loginInfo = loginInfo;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Registering this instance as the inspector is what makes BeforeSendRequest run for
            // each request sent through the endpoint.
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Nine headers are added in a fixed order, and the values are read from loginInfo at
            // each send, so a change to the login info shows on the next request.
            this.AddHeader(request, "ClientId", this.loginInfo.ClientId);
            this.AddHeader(request, "ClientVer", this.loginInfo.ClientVer);
            this.AddHeader(request, "CompName", this.loginInfo.CompName);
            this.AddHeader(request, "AisDbId", this.loginInfo.AisDbId);
            this.AddHeader(request, "AisType", this.loginInfo.AisType);
            this.AddHeader(request, "AisUrl", this.loginInfo.AisUrl);
            this.AddHeader(request, "AisUserId", this.loginInfo.AisUserId);
            this.AddHeader(request, "AisAuthUserId", this.loginInfo.AisAuthUserId);
            this.AddHeader(request, "G2ExtendedInfo", this.loginInfo.G2ExtendedInfo);
            // No correlation state is returned because AfterReceiveReply does nothing with the
            // reply.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        // Values go as text; a missing one as an empty text.
        private void AddHeader(Message request, string name, object value)
        {
            // Invariant formatting turns the Guid and int values into text that is the same on
            // every machine.
            request.Headers.Add(MessageHeader.CreateHeader(name, HEADER_NAMESPACE, Convert.ToString(value, CultureInfo.InvariantCulture)));
        }
    }
}
