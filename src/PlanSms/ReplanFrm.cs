/*
 * A modal dialog that hosts CtrReplan and exposes its ValidFrom and ValidTo dates. Its caption
 * defaults to the localized replan caption, it uses the shared header bitmap and it has an empty
 * footer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SytaNor.Sms.Tools.Collections;
using SytaNor.Sms.UI;
using SytaNor.Sms.Tools.UI.Common;

namespace SytaNor.Sms.PlanSms
{
    public partial class ReplanFrm : GraphicBaseFrm
    {
        string caption = LocalizerControl.FORMCAPTION_REPLAN;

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

        public ReplanFrm(string caption)
            : base(SytaNor.Sms.UI.UIHelper.FormScalingFactor)
        {
            // Controls are built first, so the ctrReplan passthroughs below work right after
            // construction. A null or empty caption keeps the default.
            InitializeComponent();
            if (!string.IsNullOrEmpty(caption))
            {
                this.caption = caption;
            }
        }

        /// <summary>
        /// Reads and writes go straight to the hosted control and keep no copy here. A value read
        /// after the dialog closes is whatever the user left in the control.
        /// </summary>
        internal DateTime ValidFrom
        {
            get
            {
                return ctrReplan.ValidFrom;
            }
            set
            {
                ctrReplan.ValidFrom = value;
            }
        }

        internal DateTime ValidTo
        {
            get
            {
                return ctrReplan.ValidTo;
            }
            set
            {
                ctrReplan.ValidTo = value;
            }
        }
    }
}
