/*
 * Carries the issuer and serial-number pair that CertificateCollection.IndexOf compares, the
 * issuer exactly and the serial number ignoring case; both values are kept as given, null
 * included.
 */
namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;

  /// <summary>
  /// Identifikace certifikátu poskytovatelem a výrobním číslem
  /// </summary>
  public class CertificateInfo : ICertificateInfo
  {
    private readonly String _issuer;
    private readonly String _serialNumber;

    public CertificateInfo(String issuer, String serialNumber)
    {
      _issuer = issuer;
      _serialNumber = serialNumber;
    }

    public String Issuer
    {
      get { return _issuer; }
    }

    public String SerialNumber
    {
      get { return _serialNumber; }
    }
  }
}
