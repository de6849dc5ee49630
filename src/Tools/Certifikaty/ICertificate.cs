namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;

  /// <summary>
  /// Rozšiřuje rozhraní pro práci s certifikáty
  /// </summary>
  public interface ICertificate
  {

    /// <summary>
    /// Subjekt
    /// </summary>
    String Subject { get; }

    /// <summary>
    /// Poskytovatel
    /// </summary>
    String Issuer { get; }

    /// <summary>
    /// Jméno v certifikátu
    /// </summary>
    String SubjectCN { get; }

    /// <summary>
    /// Jméno poskytovatele
    /// </summary>
    String IssuerCN { get; }

    /// <summary>
    /// Usage
    /// </summary>
    String KeyUsage { get; }

    /// <summary>
    /// Rozšířený Usage
    /// </summary>
    String EnhancedKeyUsage { get; }

    /// <summary>
    /// Přátelské jméno
    /// </summary>
    String FriendlyName { get; }

    /// <summary>
    /// Platnost do
    /// </summary>
    DateTime NotAfter { get; }

    /// <summary>
    /// Platnoat od
    /// </summary>
    DateTime NotBefore { get; }

    /// <summary>
    /// Má soukrómý klíč
    /// </summary>
    bool HasPrivateKey { get; }

    /// <summary>
    /// Výrobní číslo
    /// </summary>
    String SerialNumber { get; }

    /// <summary>
    /// Hashovací otisk.
    /// </summary>
    String Thumbprint { get; }
  }

}
