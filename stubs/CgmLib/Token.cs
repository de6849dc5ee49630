// Stand-in for the maker's outside library (cgm.lib.Token): the contract of the host's token service,
// which the host hands in through ITokenClient.SetTokenService. Only the members the module calls.
using System;

namespace cgm.lib.Token
{
    /// <summary>The host's token service: the replies of DejToken/VyzadejToken are XML with /data/token.</summary>
    public interface ITokenService
    {
        /// <summary>Gives the current token.</summary>
        string DejToken(bool showUI);

        /// <summary>Requests a fresh token.</summary>
        string VyzadejToken(bool showUI);

        /// <summary>Reads a token reply or a bare token.</summary>
        TokenInfo Parse(string token);
    }

    /// <summary>What Parse reads out of a token.</summary>
    public class TokenInfo
    {
        public DateTime? ValidTo { get; set; }

        public string CorporateAccountSapId { get; set; }
    }

    /// <summary>A plug-in that accepts the host's token service.</summary>
    public interface ITokenClient
    {
        void SetTokenService(object tokenService);
    }
}

namespace valvivex.lib.Token
{
    /// <summary>The library's other name for cgm.lib.Token.ITokenService.</summary>
    public interface ITokenService : cgm.lib.Token.ITokenService
    {
    }

    /// <summary>The library's other name for cgm.lib.Token.ITokenClient.</summary>
    public interface ITokenClient : cgm.lib.Token.ITokenClient
    {
    }
}
