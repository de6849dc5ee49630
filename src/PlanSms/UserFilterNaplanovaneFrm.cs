/*
 * A modal dialog that wraps CtrUserFilterPlan. It passes the period type and the four range bounds
 * through to that control. CtrSendUserFilter sets these properties before ShowDialog and reads
 * them back after OK, so this form stores none of the values itself. Its caption comes from a
 * localized resource unless the constructor gets a non-empty one.
 */
using System;
using System.Drawing;
using SytaNor.Sms.Tools.UI.Common;

namespace SytaNor.Sms.PlanSms
{
    public partial class UserFilterNaplanovaneFrm : GraphicBaseFrm
    {
        /// <summary>
        /// Resolved through Localizer when the form is constructed, before the constructor body can
        /// replace it.
        /// </summary>
        string caption = Localizer.Control("FORMCAPTION_USERFILTERNAPLANOVANE");

        public override string Caption
        {
            get
            {
                return caption;
            }
        }


        public override Bitmap HeaderBitmap
        {
            get
            {
                return Properties.Resources.headerColor;
            }
        }

        public override string Footer
        {
            get
            {
                return "";
            }
        }

        public UserFilterNaplanovaneFrm(string caption)
            : base(SytaNor.Sms.UI.UIHelper.FormScalingFactor)
        {
            // The caption is swapped before the controls are built. A null or empty argument, such
            // as the "" that CtrSendUserFilter passes, keeps the localized default.
            if (!string.IsNullOrEmpty(caption))
            {
                this.caption = caption;
            }
            InitializeComponent();
        }

        
        /// <summary>
        /// The period type decides which of the two ranges below the summary in CtrSendUserFilter
        /// uses.
        /// </summary>
        internal FiltrNaplanovaneObdobi NaplanovaneObdobi
        {
            get
            {
                return ctrUserFilterNaplanovane.NaplanovaneObdobi;
            }
            set
            {
                ctrUserFilterNaplanovane.NaplanovaneObdobi = value;
            }
        }

        /// <summary>
        /// This property and ValidFromEnd bound the start-of-validity range. Like every property
        /// here, they forward to the hosted control.
        /// </summary>
        internal DateTime ValidFromBegin
        {
            get
            {
                return ctrUserFilterNaplanovane.ValidFromBegin;
            }
            set
            {
                ctrUserFilterNaplanovane.ValidFromBegin = value;
            }
        }

        internal DateTime ValidFromEnd
        {
            get
            {
                return ctrUserFilterNaplanovane.ValidFromEnd;
            }
            set
            {
                ctrUserFilterNaplanovane.ValidFromEnd = value;
            }
        }


        /// <summary>
        /// This property and ValidToEnd bound the end-of-validity range. Values set before the
        /// dialog is shown appear as the control's starting state.
        /// </summary>
        internal DateTime ValidToBegin
        {
            get
            {
                return ctrUserFilterNaplanovane.ValidToBegin;
            }
            set
            {
                ctrUserFilterNaplanovane.ValidToBegin = value;
            }
        }

        internal DateTime ValidToEnd
        {
            get
            {
                return ctrUserFilterNaplanovane.ValidToEnd;
            }
            set
            {
                ctrUserFilterNaplanovane.ValidToEnd = value;
            }
        }
    }
}
