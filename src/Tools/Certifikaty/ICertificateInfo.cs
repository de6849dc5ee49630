namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;

  /// <summary>
  /// Rozšiřuje rozhraní o informaci o certifikátu
  /// </summary>
  public interface ICertificateInfo
  {
    /// <summary>
    /// Poskytovatel
    /// </summary>
    String Issuer { get; }

    /// <summary>
    /// Výrobní číslo
    /// </summary>
    String SerialNumber { get; }
  }

}
