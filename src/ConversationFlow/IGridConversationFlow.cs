namespace SytaNor.Sms.ConversationFlow
{
  using System;
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// Rozhraní pro zobrazení vlákna konverzace
  /// </summary>
  [Guid("5D31C14F-8F71-46DF-A441-AC030C428908")]
  [ComVisible(false)]
  internal interface IGridConversationFlow
  {
    /// <summary>
    /// Objekt sms
    /// </summary>
    object Sms { get; }

    /// <summary>
    /// Datum a čas odeslání.
    /// </summary>
    DateTime ResponseTime { get; }
  }
}
