/*
 * Reads Phrases/Phrase elements with Name and Text attributes from an XML document and saves each
 * as a new phrase with a fresh id. Saving uses the main object's persistor, which must be set
 * through SytaNorMain before Import runs.
 */
namespace SytaNor.Sms.PhraseDictionary
{
	using SytaNor.Sms.Tools;
	using System;
	using System.Xml;

	internal class PhraseImporter
	{
		private SytaNorMain sytaNorMain;
		internal SytaNorMain SytaNorMain
		{
			set { this.sytaNorMain = value; }

		}
		internal void Import(XmlDocument PhrasesXml)
		{
			TraceHelper.WriteLine(this, "+", "Import");
			foreach (XmlElement phrase in PhrasesXml.SelectNodes("Phrases/Phrase"))
			{
				string name = phrase.GetAttribute("Name");
				if (String.IsNullOrEmpty(name))
				{
					name = "";
				}
				string text = phrase.GetAttribute("Text");
				if (String.IsNullOrEmpty(name))
				{
					name = "";
				}
				Phrase newPhrase = null;
				// Elements with an empty or absent Text are skipped; a missing name becomes an
				// empty string.
				if (!String.IsNullOrEmpty(text))
				{
					newPhrase = new Phrase(name, text);
					this.SavePhrase(newPhrase);
				}
			}
			TraceHelper.WriteLine(this, "-", "Import");
		}

		private void SavePhrase(Phrase phrase)
		{
			TraceHelper.WriteLine(this, "+", "SavePhrase");
			// When the persistor is not ready, the phrase is not saved and no error is reported.
			if (this.sytaNorMain.GetPersistorIsReady())
			{
				this.sytaNorMain.GetPersistor().SaveToPhrases(phrase, this.sytaNorMain.ConfigurationProduct.IdProduct.Trim(), this.sytaNorMain.ConfigurationProduct.IdDatabase, this.sytaNorMain.ConfigurationProduct.IdAmbulance.Trim());

			}
			TraceHelper.WriteLine(this, "-", "SavePhrase");

		}
	}
}
