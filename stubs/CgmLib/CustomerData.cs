// Stand-in for the maker's outside library (cgm.lib.CustomerData): the contract of the host's
// customer-data service, which the host hands in through ICustomerDataClient.SetCustomerDataService.
// Only the members the module calls.
using System.Xml;

namespace cgm.lib.CustomerData
{
    /// <summary>The host's customer-data service: GetData fills CustomerData (result/sms/...) for the filters added.</summary>
    public interface ICustomerDataService
    {
        LicenceInfo LicenceInfo { get; }

        void AddFilter(string filter);

        void GetData();

        XmlDocument CustomerData { get; }
    }

    /// <summary>Whose data GetData fetches.</summary>
    public class LicenceInfo
    {
        public string CustomerID { get; set; }
    }

    /// <summary>A plug-in that accepts the host's customer-data service.</summary>
    public interface ICustomerDataClient
    {
        void SetCustomerDataService(object customerDataService);
    }
}

namespace valvivex.lib.CustomerData
{
    /// <summary>The library's other name for cgm.lib.CustomerData.ICustomerDataService.</summary>
    public interface ICustomerDataService : cgm.lib.CustomerData.ICustomerDataService
    {
    }

    /// <summary>The library's other name for cgm.lib.CustomerData.ICustomerDataClient.</summary>
    public interface ICustomerDataClient : cgm.lib.CustomerData.ICustomerDataClient
    {
    }
}
