/*
 * Declares the COM IStream interface and its STATSTG record, so managed code can call streams
 * handed over by COM.
 */
namespace SytaNor.Sms.Tools.ComTypes
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Rozhraní COM streamu (IStream)
  /// </summary>
  [ComImport]
  [Guid("0000000c-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IStream
  {
    /// <summary>
    /// The methods must stay in this order, because an IUnknown-based COM import is called by slot
    /// position. SizeParamIndex points at cb, which sets how many bytes are marshalled.
    /// </summary>
    void Read([Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] Byte[] pv, int cb, IntPtr pcbRead);
    void Write([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] Byte[] pv, int cb, IntPtr pcbWritten);
    void Seek(Int64 dlibMove, int dwOrigin, IntPtr plibNewPosition);
    void SetSize(Int64 libNewSize);
    void CopyTo(IStream pstm, Int64 cb, IntPtr pcbRead, IntPtr pcbWritten);
    void Commit(int grfCommitFlags);
    void Revert();
    void LockRegion(Int64 libOffset, Int64 cb, int dwLockType);
    void UnlockRegion(Int64 libOffset, Int64 cb, int dwLockType);
    void Stat(out STATSTG pstatstg, int grfStatFlag);
    void Clone(out IStream ppstm);
  }

  /// <summary>
  /// Struktura STATSTG - informace o streamu
  /// </summary>
  [ComVisible(false)]
  public struct STATSTG
  {
    /// <summary>
    /// The fields follow the native STATSTG layout in order, and the name arrives as a
    /// wide-character string.
    /// </summary>
    [MarshalAs(UnmanagedType.LPWStr)]
    public String pwcsName;
    public int type;
    public Int64 cbSize;
    public FILETIME mtime;
    public FILETIME ctime;
    public FILETIME atime;
    public int grfMode;
    public int grfLocksSupported;
    public Guid clsid;
    public int grfStateBits;
    public int reserved;
  }
}
