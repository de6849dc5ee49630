namespace SytaNor.Sms.ReceiveSms
{
  using System;
  using System.Runtime.InteropServices;
 
  /// <summary>
  /// Rozhraní pro zobrazení přijatych sms
  /// </summary>
  [Guid("69C71D6C-9240-4B65-AD5D-336752BD8B33")]
  [ComVisible(false)]
  internal interface IGridReceivedSms
  {
    /// <summary>
    /// Id sms
    /// </summary>
    Guid SmsId { get; }

    /// <summary>
    /// Čas příjmu serveru.
    /// </summary>
    DateTime ReceiveTimeKonzulta { get;  }

    /// <summary>
    /// Čas příjmu serveru CGM.
    /// </summary>
    DateTime ReceiveTimeCGM { get; }

    /// <summary>
    /// Přijaté telefoní číslo
    /// </summary>
    String MobileOriginate { get; }

    /// <summary>
    /// Jméno pacienta
    /// </summary>
    String NamePac { get; }

    /// <summary>
    /// Text zprávy
    /// </summary>
    String Text { get; }

    /// <summary>
    /// Login name uživatele
    /// </summary>
    String ServerUserName { get; }

    /// <summary>
    /// Viditelnost
    /// </summary>
    Boolean Deleted { get; }
  }
}
