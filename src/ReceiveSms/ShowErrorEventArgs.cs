using System;
using System.ComponentModel;

namespace SytaNor.Sms.ReceiveSms
{
  /// <summary>
  /// Chyba přijímače SMS určená uživateli (komunikace s poskytovatelem). Kdo ji zobrazí sám, nastaví Handled.
  /// </summary>
  public class ShowErrorEventArgs : HandledEventArgs
  {
    public ShowErrorEventArgs(Exception exception)
    {
      this.Exception = exception;
    }

    public Exception Exception { get; private set; }
  }
}
