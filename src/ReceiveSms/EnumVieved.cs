namespace SytaNor.Sms.ReceiveSms
{
  /// <summary>
  /// Enum pro příznak "Viewed"
  /// </summary>
  public enum EnumVieved
  {
    /// <summary>
    /// Pozice enumu v fitru zprávy
    /// </summary>
    Yes = 1,
    /// <summary>
    /// Pozice enumu v fitru zprávy
    /// </summary>
    No = 0
  }
}
