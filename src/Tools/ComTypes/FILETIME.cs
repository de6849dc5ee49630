namespace SytaNor.Sms.Tools.ComTypes
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Struktura FILETIME - 64bitová hodnota času
  /// </summary>
  [ComVisible(false)]
  public struct FILETIME
  {
    /// <summary>
    /// Dolní 32bitová část hodnoty
    /// </summary>
    public UInt32 dwLowDateTime;
    /// <summary>
    /// Horní 32bitová část hodnoty
    /// </summary>
    public UInt32 dwHighDateTime;    
  }
}
