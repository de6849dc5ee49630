namespace SytaNor.Sms.Tools.UI.Certifikaty
{
  /// <summary>
  /// Rozšiřuje rozhraní pro pomocné metody ui vztahující se k certifikátům
  /// </summary>
  public interface ICertificateHelper
  {
    /// <summary>
    /// Vybere certifikát z dané kolekce; pokud vyhovuje více certifikátů, 
    /// zobrazí se dialog k výběru certifikátu.
    /// Metoda pokud je certifikát nalezen jej vrací jako Certificate jinak vrací null.
    /// </summary>
    /// <param name="certificateCollection">Kolekce certifikátu, ze kterých se vybere daný certifikát</param>
    /// <param name="preferredCertificate">Preferovaný certifikát</param>
    /// <param name="dlgOwnerHandle">Handle  okna - vlastník dialogu pro výběr certifikátu</param>
    /// <returns>Certificate</returns>
    SytaNor.Sms.Tools.Certifikaty.Certificate SelectCertificate(SytaNor.Sms.Tools.Certifikaty.CertificateCollection certificateCollection, SytaNor.Sms.Tools.Certifikaty.ICertificateInfo preferredCertificate, int dlgOwnerHandle);

    /// <summary>
    /// Zobrazí dialog pro výběr daného certifikátu z lokálního úložiště certifikátů.
    /// </summary>
    /// <param name="preferredCertificate">Preferovaný certifikát</param>
    /// <param name="caption">Titulek dialogu</param>
    /// <param name="dlgOwnerHandle">Handle  okna - majitele dialogu pro výběr certifikáta</param>
    /// <returns>Certifikáty</returns>
    SytaNor.Sms.Tools.Certifikaty.Certificate SelectCertificateFromPersonalStore(SytaNor.Sms.Tools.Certifikaty.ICertificateInfo preferredCertificate, string caption, int dlgOwnerHandle);
  }
}
