/*
 * A user control that holds a filter for planned messages: a period type and two date ranges, one
 * on the start of validity and one on the end. It shows a localized summary of that filter in
 * lblPopis. The button opens UserFilterNaplanovaneFrm with the current values. When the user
 * confirms, it takes the new values back, refreshes the summary and raises CtrFilterSet_LoadClick.
 * Each property setter also refreshes the summary, so code that sets the filter directly keeps the
 * label in step.
 */
using System;
using System.Windows.Forms;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.PlanSms
{
    public partial class CtrSendUserFilter : UserControl
    {
        /// <summary>
        /// Raised with a null sender and null arguments after the user confirms new values in the
        /// dialog.
        /// </summary>
        internal event EventHandler CtrFilterSet_LoadClick;

        FiltrNaplanovaneObdobi naplanovaneObdobiTyp;
        /// <summary>
        /// All four bounds start at the moment the control is constructed, until a caller or the
        /// dialog replaces them.
        /// </summary>
        DateTime validFromBegin = DateTime.Now;
        DateTime validFromEnd = DateTime.Now;
        DateTime validToBegin = DateTime.Now;
        DateTime validToEnd = DateTime.Now;
        
        public CtrSendUserFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Like the date properties below, setting this stores the value and rebuilds the summary
        /// text at once. Setting all five in a row rebuilds the label five times.
        /// </summary>
        internal FiltrNaplanovaneObdobi NaplanovaneObdobiTyp
        {
            get
            {
                return naplanovaneObdobiTyp;
            }
            set
            {
                naplanovaneObdobiTyp = value;
                SetPopisFiltru();
            }
        }

        internal DateTime ValidFromBegin
        {
            get
            {
                return validFromBegin;
            }
            set
            {
                validFromBegin = value;
                SetPopisFiltru();
            }
        }

        internal DateTime ValidFromEnd
        {
            get
            {
                return validFromEnd;
            }
            set
            {
                validFromEnd = value;
                SetPopisFiltru();
            }
        }


        internal DateTime ValidToBegin
        {
            get
            {
                return validToBegin;
            }
            set
            {
                validToBegin = value;
                SetPopisFiltru();
            }
        }

        internal DateTime ValidToEnd
        {
            get
            {
                return validToEnd;
            }
            set
            {
                validToEnd = value;
                SetPopisFiltru();
            }
        }

        private void btnNastavOmezeni_Click(object sender, EventArgs e)
        {
            // An empty caption makes the dialog keep its default localized caption.
            using (var dlgUserFilter = new UserFilterNaplanovaneFrm(""))
            {
                dlgUserFilter.NaplanovaneObdobi = naplanovaneObdobiTyp;
                dlgUserFilter.ValidFromBegin = validFromBegin;
                dlgUserFilter.ValidFromEnd = validFromEnd;
                dlgUserFilter.ValidToBegin = validToBegin;
                dlgUserFilter.ValidToEnd = validToEnd;
                // The dialog is shown modally, owned by the window found from this control's
                // handle. The fields change only when the result is OK.
                if (dlgUserFilter.ShowDialog(UIHelper.WindowFromHandle(this.Handle)) == DialogResult.OK)
                {
                    // The fields are assigned directly rather than through the properties, so the
                    // label is rebuilt once below instead of once per value.
                    naplanovaneObdobiTyp = dlgUserFilter.NaplanovaneObdobi;
                    validFromBegin = dlgUserFilter.ValidFromBegin;
                    validFromEnd = dlgUserFilter.ValidFromEnd;
                    validToBegin = dlgUserFilter.ValidToBegin;
                    validToEnd = dlgUserFilter.ValidToEnd;

                    SetPopisFiltru();
                    CtrFilterSet_LoadClick(null, null);
                }
            }
        }

        /// <summary>
        /// Picks a localized text by period type and passes the matching range's bounds as short
        /// date strings in the current culture. Any other period type leaves the label empty.
        /// </summary>
        private void SetPopisFiltru()
        {
            string s = "";
            if (naplanovaneObdobiTyp == FiltrNaplanovaneObdobi.Dnes)
            {
                s = Localizer.Control("TODAY_SEND");
            }
            else if (naplanovaneObdobiTyp == FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti)
            {
                s = Localizer.Control("SEND_PLANED", new object[] { validFromBegin.ToShortDateString(), validFromEnd.ToShortDateString() });
            }
            else if (naplanovaneObdobiTyp == FiltrNaplanovaneObdobi.IntervalKonecPlatnosti)
            {
                s = Localizer.Control("SEND_TODAY", new object[] { ValidToBegin.ToShortDateString(), validToEnd.ToShortDateString() });
            }
            lblPopis.Text = s;
        }
    }
}
