/*
 * Sorted collection of phrase grid rows; adds no members of its own.
 */
namespace SytaNor.Sms.PhraseDictionary
{
	using SytaNor.Sms.Tools.Collections;

	internal class CollectionPhrases : SortedCollection<IGridPhraseDictionary>
	{
		public CollectionPhrases() { }
	}
}
