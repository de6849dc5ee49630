using System;

namespace SytaNor.Sms.eBooking
{
    /// <summary>
    /// Přihlašovací údaje klienta, které se posílají s každým voláním služby rezervačního systému.
    /// </summary>
    public interface ILoginInfoClientSide
    {
        string ClientId { get; }

        string ClientVer { get; }

        string CompName { get; }

        Guid AisDbId { get; }

        string AisType { get; }

        string AisUrl { get; }

        int AisUserId { get; }

        string AisAuthUserId { get; }

        string G2ExtendedInfo { get; }
    }
}
