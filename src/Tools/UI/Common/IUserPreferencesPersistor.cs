namespace SytaNor.Sms.Tools.UI.Common
{
  using System;

  /// <summary>
  /// Rozhraní pro implementaci preference uživatele
  /// </summary>
  public interface IUserPreferencesPersistor
  {
    /// <summary>
    /// Položka user preferences podle zadaného klíče a jména
    /// </summary>
    /// <param name="key">Klíč</param>
    /// <param name="name">Jméno</param>
    /// <returns>String</returns>
    String this[String key, String name] { set; get; }

    /// <summary>
    /// Uloží user preferences.
    /// </summary>
    void Save();

    /// <summary>
    /// Vymaže všechny user preferences.
    /// </summary>
    void DeleteAll();
  }
}
