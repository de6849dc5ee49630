/*
 * Filter panel for a plan dialog. Three radio buttons choose today, an interval on the start of
 * validity, or an interval on its end, and only the picker pair for the chosen interval is
 * enabled. NaplanovaneObdobi reads and sets that choice, and the four date properties pass
 * straight through to the pickers. Each picker's Validated handler keeps its own pair ordered. On
 * load, OK and Cancel become the host form's accept and cancel buttons.
 */
using System;
using System.Windows.Forms;

namespace SytaNor.Sms.PlanSms
{
    public partial class CtrUserFilterPlan : UserControl
    {
        #region constructor

        public CtrUserFilterPlan()
        {
            InitializeComponent();
        }

        #endregion

        #region Base Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ParentForm is dereferenced without a check, so this control must be hosted on a form
            // when it loads.
            this.ParentForm.AcceptButton = this.btnOK;
            this.ParentForm.CancelButton = this.btnStorno;
            this.ParentForm.DialogResult = DialogResult.None; //je to tu kvůli ctrl+enter (aby se native nechoval)
        }

        #endregion

        #region Properties

        internal FiltrNaplanovaneObdobi NaplanovaneObdobi
        {
            get
            {
                // Dnes is the fallback whenever neither interval button is checked, and
                // rdbNaplanovane wins if it is checked.
                FiltrNaplanovaneObdobi ret = FiltrNaplanovaneObdobi.Dnes;
                if (rdbNaplanovane.Checked) ret = FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti;
                else if (rdbKonecPlatnosti.Checked) ret = FiltrNaplanovaneObdobi.IntervalKonecPlatnosti;
                return ret;
            }
            set
            {
                // Any value other than the two interval kinds checks rdbDnes.
                switch (value)
                {
                    case FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti:
                        rdbNaplanovane.Checked = true;
                        break;
                    case FiltrNaplanovaneObdobi.IntervalKonecPlatnosti:
                        rdbKonecPlatnosti.Checked = true;
                        break;
                    default:
                        rdbDnes.Checked = true;
                        break;
                }
                // Called explicitly because setting Checked to true on an already checked button
                // raises no CheckedChanged. For example, rdbDnes starts checked, so assigning Dnes
                // would otherwise leave the pickers in their initial enabled state.
                povolControls(value);
            }
        }

        /// <summary>
        /// These setters write the pickers directly, so they do not trigger the ordering in
        /// zavazbitIntervaly, which runs only on Validated. A value outside the picker's MinDate to
        /// MaxDate range throws.
        /// </summary>
        internal DateTime ValidFromBegin
        {
            get
            {
                return this.dtpValidFromBegin.Value;
            }
            set
            {
                this.dtpValidFromBegin.Value = value;
            }
        }

        internal DateTime ValidFromEnd
        {
            get
            {
                return this.dtpValidFromEnd.Value;
            }
            set
            {
                this.dtpValidFromEnd.Value = value;
            }
        }

        internal DateTime ValidToBegin
        {
            get
            {
                return this.dtpValidToBegin.Value;
            }
            set
            {
                this.dtpValidToBegin.Value = value;
            }
        }

        internal DateTime ValidToEnd
        {
            get
            {
                return this.dtpValidToEnd.Value;
            }
            set
            {
                this.dtpValidToEnd.Value = value;
            }
        }



        #endregion

        #region Events

        private void rdbNaplanovane_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the whole group through NaplanovaneObdobi rather than trusting the sender,
            // since this also fires when the button is being unchecked.
            povolControls(NaplanovaneObdobi);
        }

        private void rdbDnes_CheckedChanged(object sender, EventArgs e)
        {
            povolControls(NaplanovaneObdobi);
        }

        private void rdbKonecPlatnosti_CheckedChanged(object sender, EventArgs e)
        {
            povolControls(NaplanovaneObdobi);
        }

        #endregion

        #region Private

        /// <summary>
        /// Enables only the picker pair that belongs to the chosen filter. For Dnes or any other
        /// value, all four pickers are disabled.
        /// </summary>
        private void povolControls(FiltrNaplanovaneObdobi checkedControl)
        {
            switch (checkedControl)
            {
                case FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti:
                    dtpValidFromBegin.Enabled = true;
                    dtpValidFromEnd.Enabled = true;
                    dtpValidToBegin.Enabled = false;
                    dtpValidToEnd.Enabled = false;
                    break;
                case FiltrNaplanovaneObdobi.IntervalKonecPlatnosti:
                    dtpValidFromBegin.Enabled = false;
                    dtpValidFromEnd.Enabled = false;
                    dtpValidToBegin.Enabled = true;
                    dtpValidToEnd.Enabled = true;
                    break;
                default:
                    dtpValidFromBegin.Enabled = false;
                    dtpValidFromEnd.Enabled = false;
                    dtpValidToBegin.Enabled = false;
                    dtpValidToEnd.Enabled = false;
                    break;
            }
        }

        private void dtpValidFromBegin_Validated(object sender, EventArgs e)
        {
            zavazbitIntervaly(sender);
        }

        private void dtpValidFromEnd_Validated(object sender, EventArgs e)
        {
            zavazbitIntervaly(sender);
        }

        private void dtpValidToBegin_Validated(object sender, EventArgs e)
        {
            zavazbitIntervaly(sender);
        }

        private void dtpValidToEnd_Validated(object sender, EventArgs e)
        {
            zavazbitIntervaly(sender);
        }

        /// <summary>
        /// Keeps begin no later than end within the sender's pair by moving the other picker, never
        /// the one just edited. Example: setting from-begin to day 10 while from-end is day 5 moves
        /// from-end to day 10, and then setting from-end to day 3 pulls from-begin back to day 3.
        /// The comparison includes the time of day.
        /// </summary>
        private void zavazbitIntervaly(object sender)
        {
            if ((sender == dtpValidFromBegin) && (dtpValidFromBegin.Value > dtpValidFromEnd.Value))
            {
                dtpValidFromEnd.Value = dtpValidFromBegin.Value;
            }
            if ((sender == dtpValidFromEnd) && (dtpValidFromEnd.Value < dtpValidFromBegin.Value))
            {
                dtpValidFromBegin.Value = dtpValidFromEnd.Value;
            }
            if ((sender == dtpValidToBegin) && (dtpValidToBegin.Value > dtpValidToEnd.Value))
            {
                dtpValidToEnd.Value = dtpValidToBegin.Value;
            }
            if ((sender == dtpValidToEnd) && (dtpValidToEnd.Value < dtpValidToBegin.Value))
            {
                dtpValidToBegin.Value = dtpValidToEnd.Value;
            }
        }

        #endregion

    }
}
