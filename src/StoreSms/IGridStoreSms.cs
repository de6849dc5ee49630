namespace SytaNor.Sms.StoreSms
{
  using System;

  /// <summary>
  /// Rozhraní pro zobrazní uložené sms.
  /// </summary>
  public interface IGridStoreSms
  {
    /// <summary>
    /// Unique ID sms zprávy v tabulce.
    /// </summary>
    Guid SmsId { get;}

    /// <summary>
    /// Datum a čas uložení sms zprávy do archivu.
    /// </summary>
    DateTime DateTime { get;}

    /// <summary>
    /// Jméno příjemce
    /// </summary>
    String NameTerm { get;}

    /// <summary>
    /// Mobilní telefoní číslo příjemce sms zprávy
    /// </summary>
    String MobileTerm { get; }

    /// <summary>
    /// Text sms zprávy
    /// </summary>
    String Text { get;}

    /// <summary>
    /// Délka textu v SMS zprávě ve znacích
    /// </summary>
    String CountSmsChars { get;}

    /// <summary>
    /// Příznak odeslání sms
    /// </summary>
    Int32 StatusSms { get; set; }

    /// <summary>
    /// Datum a čas posledního update statusu zprávy
    /// </summary>
    DateTime DateTimeStatus { get; set; }

    /// <summary>
    /// Jméno uživatele, který sms odeslal
    /// </summary>
    String NameUser { get;}   

    /// <summary>
    /// Login name uživatele, ktery odeslal sms
    /// </summary>
    String ServerUserName { get; }

    /// <summary>
    /// Viditelnost zprávy
    /// </summary>
    Boolean Deleted { get; }
  }
}
