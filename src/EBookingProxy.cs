using SytaNor.Sms.eBooking;
using SytaNor.Sms.Tools;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class EBookingProxy : System.ServiceModel.ClientBase<cz.cgm.com.EBooking.IsytaNorServer>, cz.cgm.com.EBooking.IsytaNorServer {

    private const int DATA_RELATED_TIMEOUT_FACTOR_MS = 300;
    private const int DEFAULT_LONGER_TIMEOUT_SEC = 8;
    private const int DEFAULT_TIMEOUT_SEC = 5;
    private const int G2_SERVER_RELATED_INCRESED_TIMEOUT_SEC = 12;
    private const int G2_SERVER_RELATED_TIMEOUT_SEC = 8;
    private const int GENERATEESERVICESCALENDARDEFINITION_TIMEOUT_SECONDS = 60;
    private const int GETSCHEDULLEDMESSAGES_TIMEOUT = 16;

    public EBookingProxy(string endpointConfigurationName, string remoteAddress, ILoginInfoClientSide securityBehaviour)
        : base(endpointConfigurationName, remoteAddress) {
        if (securityBehaviour != null) {
            this.Endpoint.Behaviors.Add(new HeaderAddingClientBehavior(securityBehaviour));
        }
    }

    public EBookingProxy(Binding binding, EndpointAddress remoteAddress, ILoginInfoClientSide securityBehaviour)
        : base(binding, remoteAddress) {
        if (securityBehaviour != null) {
            this.Endpoint.Behaviors.Add(new HeaderAddingClientBehavior(securityBehaviour));
        }
    }

    public Version ServerVersion { get; set; }

    public XmlElement GetSchedulledMessages(string datumOd, string datumDo) {
        TraceHelper.WriteLine(this, "+", string.Format("GetSchedulledMessages|{0}|{1}", datumOd, datumDo));
        ((IClientChannel)this.Channel).OperationTimeout = TimeSpan.FromSeconds(GETSCHEDULLEDMESSAGES_TIMEOUT);
        XmlElement result = this.Channel.GetSchedulledMessages(datumOd, datumDo);
        TraceHelper.WriteLine(this, "-", string.Format("GetSchedulledMessages|{0}", result));
        return result;
    }
}
