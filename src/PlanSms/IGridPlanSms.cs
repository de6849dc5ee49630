namespace SytaNor.Sms.PlanSms
{
  using System;

  /// <summary>
  /// Rozhraní pro plánované sms
  /// </summary>
  public interface IGridPlanSms
  {
    /// <summary>
    /// ID zprávy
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
    /// Datum od platnosti zprávy
    /// </summary>
    DateTime ValidFrom { get; }

    /// <summary>
    /// Datum do platnosti zprávy
    /// </summary>
    DateTime ValidTo { get; }

    /// <summary>
    /// Datum a čas naplánovaného odeslání ve formátu stringu
    /// </summary>
    String NaplanovaneOdeslaniString { get; }
  }
}
