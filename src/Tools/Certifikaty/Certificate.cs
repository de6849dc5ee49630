/*
 * Exposes read-only details of one X509Certificate2 for display and matching, and reads each value
 * from the wrapped certificate on every call. The wrapper can only be created inside the assembly
 * and always holds a non-null certificate. Other code in the assembly reaches the underlying
 * object through X509Certificate, for example to add it to a store.
 */
namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;
  using System.Security.Cryptography.X509Certificates;

  /// <summary>
  /// Certifikát (obaluje X509Certificate2)
  /// </summary>
  public class Certificate : ICertificate, ICertificateInfo
  {
    private readonly X509Certificate2 _certificate;

    internal Certificate(X509Certificate2 certificate)
    {
      if (certificate == null)
        throw new ArgumentNullException("certificate");

      _certificate = certificate;
    }

    /// <summary>
    /// Obalený certifikát
    /// </summary>
    internal X509Certificate2 X509Certificate
    {
      get { return _certificate; }
    }

    public String Subject
    {
      get { return _certificate.Subject; }
    }

    public String Issuer
    {
      get { return _certificate.Issuer; }
    }

    public String SubjectCN
    {
      // SimpleName with false reads the subject's simple name; with true it reads the issuer's.
      get { return _certificate.GetNameInfo(X509NameType.SimpleName, false); }
    }

    public String IssuerCN
    {
      get { return _certificate.GetNameInfo(X509NameType.SimpleName, true); }
    }

    public String KeyUsage
    {
      get
      {
        // The key-usage extension is looked up by its OID. When it is absent the result is empty;
        // otherwise it is the flag names joined by commas, such as "DigitalSignature,
        // KeyEncipherment".
        X509KeyUsageExtension extension = _certificate.Extensions["2.5.29.15"] as X509KeyUsageExtension;
        return extension == null ? String.Empty : extension.KeyUsages.ToString();
      }
    }

    public String EnhancedKeyUsage
    {
      get
      {
        X509EnhancedKeyUsageExtension extension = _certificate.Extensions["2.5.29.37"] as X509EnhancedKeyUsageExtension;
        if (extension == null)
          return String.Empty;

        string usages = String.Empty;
        // Each usage shows its friendly name when the platform knows one, else its dotted OID,
        // separated by ", "; no usages give an empty string.
        foreach (System.Security.Cryptography.Oid oid in extension.EnhancedKeyUsages)
        {
          if (usages.Length > 0)
            usages += ", ";
          usages += String.IsNullOrEmpty(oid.FriendlyName) ? oid.Value : oid.FriendlyName;
        }
        return usages;
      }
    }

    public String FriendlyName
    {
      get { return _certificate.FriendlyName; }
    }

    public DateTime NotAfter
    {
      get { return _certificate.NotAfter; }
    }

    public DateTime NotBefore
    {
      get { return _certificate.NotBefore; }
    }

    public bool HasPrivateKey
    {
      get { return _certificate.HasPrivateKey; }
    }

    public String SerialNumber
    {
      get { return _certificate.SerialNumber; }
    }

    public String Thumbprint
    {
      get { return _certificate.Thumbprint; }
    }
  }
}
