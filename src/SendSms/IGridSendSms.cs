namespace SytaNor.Sms.SendSms
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Rozhraní pro prezentaci odesílané zprávy v nějaké gridové kontrole.
  /// </summary>
  [Guid("A12CEAE8-DD2E-4C13-955B-AE05F6335AE9")]
  [ComVisible(false)]
  public interface IGridSendSms
  {
    /// <summary>
    /// Id sms
    /// </summary>
    Guid SmsId { get; }

    /// <summary>
    /// Datum a čas odeslání zprávy
    /// </summary>
    DateTime DateTime { get; }

    /// <summary>
    /// Jméno tlf. čísla pacienta
    /// </summary>
    String NameTerm { get; }

    /// <summary>
    /// Mobilní tlf. číslo pacienta
    /// </summary>
    String MobileTerm { get; }

    /// <summary>
    /// Text zprávy
    /// </summary>
    String Text { get; }

    /// <summary>
    /// Počet znaků zprávy
    /// </summary>
    String CountSmsChars { get; }

    /// <summary>
    /// Počet SMS zpráv v textu
    /// </summary>
    Int32 CountSms { get; }

    /// <summary>
    /// Parametr protokolu ve kterém je sms zpráva odeslána
    /// </summary>
    CommonSms.ProtocolEnum Protocol { get; }

    /// <summary>
    /// Příznak výběru pro CheckBox
    /// </summary>
    Boolean Selected { get; set; }

    /// <summary>
    /// Příznak podle kterého se zjistí, zda sms od serveru odeslaná úspěšně.
    /// </summary>
    CommonSms.StatusServerEnum ResponseStatusServer { get; set; }

  }
}
