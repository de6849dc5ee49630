using System.ServiceModel;
using System.Xml;

namespace cz.cgm.com.EBooking
{
    /// <summary>
    /// Kontrakt služby rezervačního systému: jediná operace, kterou volá EBookingProxy.
    /// </summary>
    [ServiceContract(Namespace = "http://cz.cgm.com/")]
    public interface IsytaNorServer
    {
        /// <summary>
        /// Naplánované (virtuální) SMS za období; data jako text yyyy-MM-dd.
        /// </summary>
        [OperationContract]
        XmlElement GetSchedulledMessages(string datumOd, string datumDo);
    }
}
