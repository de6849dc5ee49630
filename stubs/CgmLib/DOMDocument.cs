// Stand-in for the MSXML COM interop (NETMSXML2): only DOMDocument.load, which the module calls when a
// host passes a DOMDocument where a result stream is expected.
namespace NETMSXML2
{
    public interface DOMDocument
    {
        bool load(object xmlSource);
    }
}
