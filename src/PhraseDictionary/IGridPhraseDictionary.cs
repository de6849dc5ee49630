using System;

namespace SytaNor.Sms.PhraseDictionary
{
	/// <summary>
	/// Interface pro zobrazení fráze (řádek gridu); CountSms je text pro zobrazení, ne číslo.
	/// </summary>
	public interface IGridPhraseDictionary
	{
		/// <summary>
		/// ID fráze
		/// </summary>
		Guid PhraseId { get; }

		/// <summary>
		/// Jméno fráze
		/// </summary>
		string NamePhrase { get; }

		/// <summary>
		/// Text fráze
		/// </summary>
		string TextPhrase { get; }

		/// <summary>
		/// Počet znaků atributu TextPhrase
		/// </summary>
		string CountSms { get; }
	}
}
