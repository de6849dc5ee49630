/*
 * Loads certificates from files, streams, byte arrays or existing X509Certificate objects, and
 * reads, adds to and removes from the current user's personal store. Every store operation opens
 * its own X509Store and closes it in a finally block, so no store handle outlives a call. Lookups
 * load the whole store into a CertificateCollection and match on issuer and serial number, so
 * removal goes by that pair rather than by object identity.
 */
namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;
  using System.IO;
  using System.Security.Cryptography.X509Certificates;

  /// <summary>
  /// Pomocné metody pro certifikáty; osobní úložiště je úložiště My aktuálního uživatele.
  /// </summary>
  internal class CertificateHelper : ICertificateHelper
  {
    public Certificate LoadCertificateFromFile(String filePath)
    {
      return new Certificate(new X509Certificate2(filePath));
    }

    public Certificate LoadCertificateFromStream(Stream stream)
    {
      // The stream is read from its current position to its end, buffered, and then handed to
      // CertificateFromByteArray.
      using (MemoryStream memory = new MemoryStream())
      {
        stream.CopyTo(memory);
        return CertificateFromByteArray(memory.ToArray());
      }
    }

    public Certificate CertificateFromByteArray(Byte[] buffer)
    {
      return new Certificate(new X509Certificate2(buffer));
    }

    public void AddCertificateToPersonalStore(Certificate certificate)
    {
      X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
      store.Open(OpenFlags.ReadWrite);
      try
      {
        store.Add(certificate.X509Certificate);
      }
      finally
      {
        store.Close();
      }
    }

    public void RemoveCertificateFromPersonalStore(ICertificateInfo certificateInfo)
    {
      Certificate certificate = FindCertificateWithinPersonalStore(certificateInfo);
      // When nothing in the store matches there is nothing to remove, and the call returns
      // quietly.
      if (certificate == null)
        return;

      X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
      store.Open(OpenFlags.ReadWrite);
      try
      {
        // Remove gets the instance read from the store itself, found by issuer and serial number.
        store.Remove(certificate.X509Certificate);
      }
      finally
      {
        store.Close();
      }
    }

    public CertificateCollection LoadCertificatesFromPersonalStore()
    {
      CertificateCollection certificates = new CertificateCollection();
      X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
      store.Open(OpenFlags.ReadOnly);
      try
      {
        foreach (X509Certificate2 certificate in store.Certificates)
        {
          certificates.Add(new Certificate(certificate));
        }
      }
      finally
      {
        store.Close();
      }
      return certificates;
    }

    public CertificateInfo CreateCertificateInfo(String issuer, String serialNumber)
    {
      return new CertificateInfo(issuer, serialNumber);
    }

    public Certificate CertificateFromX509Certificate(X509Certificate certificate)
    {
      return new Certificate(new X509Certificate2(certificate));
    }

    /// <summary>
    /// Certifikát z osobního úložiště se stejným poskytovatelem a výrobním číslem, jinak null.
    /// </summary>
    public Certificate FindCertificateWithinPersonalStore(ICertificateInfo certificateInfo)
    {
      if (certificateInfo == null)
        return null;

      // The whole store is read on each call; when there are duplicates, the first match in store
      // order wins.
      CertificateCollection certificates = LoadCertificatesFromPersonalStore();
      int index = certificates.IndexOf(certificateInfo);
      return index < 0 ? null : certificates[index];
    }
  }
}
