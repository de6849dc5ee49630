namespace SytaNor.Sms.Tools.Convert
{
  using System;

  /// <summary>
  /// Rozšiřuje rozhraní o konvertor
  /// </summary>
  public interface IConvertor
  {
    /// <summary>
    /// Metoda zajišťuje konvertování převodu zvoleného datumů podle daného formátu 
    /// </summary>
    /// <param name="datum">Hůdnota sytaNor/konzulta datumu</param>
    /// <param name="format">Datum formátu hodnoty</param>
    /// <returns>String</returns>
    String DateToString(DateTime datum, String format);

    /// <summary>
    /// Metoda zajištující převod hodnoty daného datumu z sytaNor/konzulta do datetime
    /// </summary>
    /// <param name="datum">Hodnota sytaNor/konzulta datumu</param>
    /// <param name="format">Datum formátu hodnoty</param>
    /// <returns>DateTime</returns>
    DateTime StringToDate(String datum, String format);

    /// <summary>
    /// Metoda zajišťuje převod logické hodnoty na string
    /// </summary>
    /// <param name="value">Boolean</param>
    /// <returns>String</returns>
    String BoolToString(Boolean value);

    /// <summary>
    /// Metoda zajišťuje převod logické hodnoty do boolean
    /// </summary>
    /// <param name="value">Logická hodnota z sytaNor/konzulta aplikace</param>
    /// <returns>Boolean</returns>
    Boolean StringToBool(String value);
  }
}
