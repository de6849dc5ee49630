namespace SytaNor.Sms.ConversationFlow
{
  /// <summary>
  /// Typový výčet pro rozlišení typu sms ve vláknu
  /// </summary>
  internal enum EnumSmsTypes
  {
    /// <summary>
    /// Příchozí sms
    /// </summary>
    Prichozi = 0,

    /// <summary>
    /// Odchozí sms
    /// </summary>
    Odchozi = 1
  }
}
