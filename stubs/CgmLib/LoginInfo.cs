// Stand-in for the maker's outside library (cgm.lib, cgm.lib.cgmserver, cgm.lib.service): the marker
// interfaces of the login and server-invoker objects that the module hands to the database client.
// The module reads none of their members, so they are empty.
namespace cgm.lib
{
    public interface IGlobalApplicationConfiguration
    {
    }
}

namespace cgm.lib.cgmserver
{
    public interface ICgmserverInvokerCore
    {
    }

    public interface ICgmserverInvokerCore2
    {
    }
}

namespace cgm.lib.service
{
    public interface ILoginInfo
    {
    }

    public interface ILoginInfoGlobal
    {
    }
}
