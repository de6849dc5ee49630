namespace SytaNor.Sms.Tools
{
  using System;

  /// <summary>
  /// Typ vyjimky 
  /// </summary>
  public enum TypeException
  {
    /// <summary>
    /// Zadna vyjimka
    /// </summary>
    None = 0,
    /// <summary>
    /// Chyba serveru
    /// </summary>
    VypadekSite = 1
  }

  /// <summary>
  /// Rozšiřuje rozhraní o Errorprovider
  /// </summary>
  public interface IErrorProvider
  {
    /// <summary>
    /// Reprezentuje frames volání metod na stacku (bez mezer)
    /// </summary>
    String CallStack { get; }

    /// <summary>
    /// Vrací URL s odkazem na doplňující nápovědu
    /// </summary>
    String HelpLink { get; }

    /// <summary>
    /// Vrací popis vyjímky
    /// </summary>
    String Message { get; }

    /// <summary>
    /// Vrací název aplikace nebo objektu, ve kterémmá vyjímka svůj požadavek.
    /// </summary>
    String Target { get; }

    /// <summary>
    /// Nastaví/Vrací systémovou vyjímku
    /// </summary>
    Exception Exception { get; }

    /// <summary>
    /// Nastaví systémovou vyjímku
    /// </summary>
    /// <param name="e">Vyjímka</param>
    void SetException(Exception e);

    /// <summary>
    /// Vrací typ vyjímky
    /// </summary>
    TypeException TypVyjimky { get; }
  }
}
