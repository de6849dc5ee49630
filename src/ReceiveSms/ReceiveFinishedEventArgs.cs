using System;

namespace SytaNor.Sms.ReceiveSms
{
  /// <summary>
  /// Přijímač SMS dokončil jedno stažení došlých SMS.
  /// </summary>
  public class ReceiveFinishedEventArgs : EventArgs
  {
  }
}
