namespace SytaNor.Sms.Tools.Certifikaty
{
  using System;
  using System.Collections.Generic;
  using System.Collections;

  /// <summary>
  /// Rozhraní pro kolekci certifikátů
  /// </summary>
  public interface ICertificateCollection : ICollection
  {

    /// <summary>
    /// Vrací certifikát podle jeho indexu
    /// </summary>
    /// <param name="index">Index certifikátu</param>
    /// <returns>Certificate</returns>
    Certificate this[int index] { get;}

    /// <summary>
    /// Zjisťuje, zda daný certifikát je v kolekci a vrací true v opačném případě false
    /// </summary>
    /// <param name="certificate">ICertificateInfo</param>
    /// <returns>bool</returns>
    Boolean Contains(ICertificateInfo certificate);

    /// <summary>
    /// Vrací index certifiátu v kolekci
    /// </summary>
    /// <param name="certificate">ICertificateInfo</param>
    /// <returns>int</returns>
    int IndexOf(ICertificateInfo certificate);
  }
}
