namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;

  /// <summary>
  /// Rozšiřuje rozhraní pro pomocné metody vztahující se k certifikátům.
  /// </summary>
  internal interface ICertificateHelper
  {

    /// <summary>
    /// Načte certifikát z daného souboru a vrací ho jako instanci Certificate
    /// </summary>
    /// <param name="filePath">Cesta k soboru daného certifikátu</param>
    /// <returns>Certificate</returns>
    Certificate LoadCertificateFromFile(String filePath);

    /// <summary>
    /// Načte certifikát z daného streamu a vrací ho jako instanci Certificate
    /// </summary>
    /// <param name="stream">stream daný certifikát</param>
    /// <returns>Certificate</returns>
    Certificate LoadCertificateFromStream(System.IO.Stream stream);

    /// <summary>
    /// Vrací certifikát načtený z daného pole bajtů jako instanci Certificate
    /// </summary>
    /// <param name="buffer">Byte[]</param>
    /// <returns>Certificate</returns>
    Certificate CertificateFromByteArray(Byte[] buffer);

    /// <summary>
    /// Přidá daný certifikát do osobní úložiště certifikátů
    /// </summary>
    /// <param name="certificate">Certificate</param>
    void AddCertificateToPersonalStore(Certificate certificate);

    /// <summary>
    /// Smaže daný certifikát z osobní úložiště certifikátů
    /// </summary>
    /// <param name="certificateInfo">ICertificateInfo</param>
    void RemoveCertificateFromPersonalStore(ICertificateInfo certificateInfo);

    /// <summary>
    /// Vrací kolekci All (certifikáty z osobní úložiště certifikátů)
    /// </summary>
    /// <returns>CertificateCollection</returns>
    CertificateCollection LoadCertificatesFromPersonalStore();

    /// <summary>
    /// Vrací instanci CertificateInfo, zapouzdřující zadaný poskytovatel a výrobní číslo certifiátu.
    /// </summary>
    /// <param name="issuer">Poskytovatel</param>
    /// <param name="serialNumber">Výrobni číslo</param>
    /// <returns>CertificateInfo</returns>
    CertificateInfo CreateCertificateInfo(String issuer, String serialNumber);

    /// <summary>
    /// Vrací instanci SytaNor.Sms.Tools.Certifikaty.Certificate zapouzdřující daný certifikát
    /// </summary>
    /// <param name="certificate">X509Certificate</param>
    /// <returns>Certificate</returns>
    Certificate CertificateFromX509Certificate(System.Security.Cryptography.X509Certificates.X509Certificate certificate);

  }
}
