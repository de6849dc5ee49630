namespace SytaNor.Sms.Migration
{
  /// <summary>
  /// Stav zprávy z migrační schránky.
  /// </summary>
  internal enum MigrationStatus
  {
    /// <summary>
    /// Zpráva není migrační.
    /// </summary>
    NONE = 0,

    /// <summary>
    /// Zpráva je neplatná.
    /// </summary>
    FALSE = 1,

    /// <summary>
    /// Zpráva je platná.
    /// </summary>
    TRUE = 2,

    /// <summary>
    /// Zpráva je již zpracována.
    /// </summary>
    ALREADYDONE = 3
  }
}
