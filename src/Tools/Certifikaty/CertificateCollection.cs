namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;
  using System.Collections.ObjectModel;

  /// <summary>
  /// Kolekce certifikátů
  /// </summary>
  public class CertificateCollection : Collection<Certificate>, ICertificateCollection
  {
    /// <summary>
    /// Certifikát je v kolekci, má-li některý stejného poskytovatele a výrobní číslo.
    /// </summary>
    public Boolean Contains(ICertificateInfo certificate)
    {
      return IndexOf(certificate) >= 0;
    }

    /// <summary>
    /// Index prvního certifikátu se stejným poskytovatelem a výrobním číslem, jinak -1.
    /// </summary>
    public int IndexOf(ICertificateInfo certificate)
    {
      if (certificate == null)
        return -1;

      for (int i = 0; i < Count; i++)
      {
        if (this[i].Issuer == certificate.Issuer &&
            String.Equals(this[i].SerialNumber, certificate.SerialNumber, StringComparison.OrdinalIgnoreCase))
        {
          return i;
        }
      }
      return -1;
    }
  }
}
