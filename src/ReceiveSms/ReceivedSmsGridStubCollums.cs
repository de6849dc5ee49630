/*
 * Sorted collection of IGridReceivedSms items that adds no members of its own.
 */
using System;
using System.Runtime.InteropServices;
using SytaNor.Sms.Tools.Collections;

namespace SytaNor.Sms.ReceiveSms
{
    [ComVisible(false)]
    [Guid("E0EB9647-7B85-4284-949E-BD440E4DD430")]
    internal class ReceivedSmsGridStubCollums : SortedCollection<IGridReceivedSms>
    {
    }
}
