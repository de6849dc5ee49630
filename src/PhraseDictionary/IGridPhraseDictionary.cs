using System;

namespace SytaNor.Sms.PhraseDictionary
{
	using SytaNor.Sms.Tools.Collections;

	/// <summary>
	/// Grid row contract; CountSms is display text, not a number.
	/// </summary>
	public interface IGridPhraseDictionary : ISortableByKey<string>
	{
		Guid PhraseId { get; }
		string NamePhrase { get; }
		string TextPhrase { get; }
		string CountSms { get; }
	}
}
