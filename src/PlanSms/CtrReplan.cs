/*
 * Dialog body that wraps a CtrValidFromValidTo editor with OK and Cancel buttons and exposes its
 * two dates as plain DateTime values. On load it makes those buttons the host form's accept and
 * cancel buttons.
 */
using System;
using System.Windows.Forms;

namespace SytaNor.Sms.PlanSms
{
    public partial class CtrReplan : UserControl
    {
        #region constructor

        public CtrReplan()
        {
            InitializeComponent();
        }

        #endregion

        #region Base Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ParentForm is dereferenced without a check, so the control must already sit on a
            // form when it loads.
            this.ParentForm.AcceptButton = this.btnOK;
            this.ParentForm.CancelButton = this.btnStorno;
            this.ParentForm.DialogResult = DialogResult.None; //je to tu kvůli ctrl+enter (aby se native nechoval)
        }

        #endregion

        #region Properties

        internal DateTime ValidFrom
        {
            get
            {
                // .Value unwraps the child's date, so reading this requires the child to hold one.
                return ctrValidFromValidTo.ValidFrom.Value;
            }
            set
            {
                ctrValidFromValidTo.ValidFrom = value;
            }
        }

        internal DateTime ValidTo
        {
            get
            {
                return ctrValidFromValidTo.ValidTo.Value;
            }
            set
            {
                ctrValidFromValidTo.ValidTo = value;
            }
        }

        #endregion
    }
}
