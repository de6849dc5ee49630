/*
 * Adds no members of its own; it only applies this type's resource layout over
 * CtrValidFromValidToBase.
 */
using SytaNor.Sms.SendSms;

namespace SytaNor.Sms.PlanSms
{
    public partial class CtrValidFromValidTo : CtrValidFromValidToBase
    {
        #region constructor

        public CtrValidFromValidTo()
        {
            InitializeComponent();
        }

        #endregion


    }
}
