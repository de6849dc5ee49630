/*
 * Phrase record with an id, a name and a text, exposed as a grid row. Values are trimmed on read
 * and on write. isValid checks the name before the text, so only the first problem's message is
 * returned.
 */
namespace SytaNor.Sms.PhraseDictionary
{
	using System;

	public class Phrase : IGridPhraseDictionary
	{
		private Guid phraseId;
		private string namePhrase = "";
		private string textPhrase = "";

		public Phrase(Guid phraseId, string name, string text)
		{
			this.phraseId = phraseId;
			namePhrase = name;
			textPhrase = text;
		}

		public Phrase(string name, string text)
		{
			phraseId = Guid.NewGuid();
			namePhrase = name;
			textPhrase = text;
		}

		public Guid PhraseId { get { return phraseId; } }

		public string NamePhrase
		{
			get { return namePhrase.Trim(); }
			set { namePhrase = value.Trim(); }
		}

		public string TextPhrase
		{
			get { return textPhrase.Trim(); }
			set { textPhrase = value.Trim(); }
		}

		public string CountSms
		{
			// Returns display text from CommonSms for the trimmed text length, not a raw number.
			get { return CommonSms.CountSmsCharsStatic(textPhrase.Trim().Length); }
		}

		public bool isValid(out string message)
		{
			message = "";
			bool result = true;

			if (result && String.IsNullOrEmpty(namePhrase.Trim()))
			{
				message = Localizer.Message("FRAZE_EMPTY_NAZEV");
				result = false;
			}

			if (result && String.IsNullOrEmpty(textPhrase.Trim()))
			{
				message = Localizer.Message("FRAZE_EMTY_VALUE");
				result = false;
			}

			return result;
		}
	}
}
