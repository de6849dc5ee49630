namespace SytaNor.Sms.PhraseDictionary
{
  using System;

  /// <summary>
  /// Interface pro zobrazení fráze
  /// </summary>
  internal interface IGridPhraseDictionary
  {
    /// <summary>
    /// ID fráze
    /// </summary>
    Guid PhraseId { get; }

    /// <summary>
    /// Jméno fráze
    /// </summary>
    String NamePhrase { get; }

    /// <summary>
    /// Text fráze
    /// </summary>
    String TextPhrase { get; }

    /// <summary>
    /// Počet znaků atributu TextPhrase
    /// </summary>
    String CountSms { get; }
  }
}
