/*
 * Names a SortedCollection of IGridStoreSms rows without adding members.
 */
namespace SytaNor.Sms.StoreSms
{
    using SytaNor.Sms.Tools.Collections;

    internal class StoredSmsGridStubCollums : SortedCollection<IGridStoreSms> { }
}
