/*
 * Specializes SortedCollection for IGridPlanSms items and adds no members of its own.
 */
using SytaNor.Sms.Tools.Collections;

namespace SytaNor.Sms.PlanSms
{
    class CollectionMessagesSms : SortedCollection<IGridPlanSms>
    {
        public CollectionMessagesSms() : base()
        {
        }
    }
}
