/*
 * Shows a warning about when the SMS credit expires, or hides it, based on the date string in
 * KreditExpDate. Setting that property outside the designer reparses the date and restyles the
 * label and info icon, switching to the UI thread when needed. The text, foreground and background
 * are worked out first and applied in one step. Clicking the info icon opens an info page in the
 * CZ or SK variant, chosen by UserConfiguration, with the lowercased StaticAisType placed into the
 * query.
 */
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Tools;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SytaNor.Sms.SendSms
{
    public partial class CtrExpiraceKreditu : UserControl
    {
        /// <summary>
        /// The {0} placeholder receives SytaNorMain.StaticAisType in lower case; picBoxInfo_Click
        /// picks the SK variant only for an SK environment.
        /// </summary>
        private const string urlExpiraceKrediuInfoCZ = @"https://info.example/cz/blog/sms-credit/?utm_source=ais&utm_content={0}";
        private const string urlExpiraceKrediuInfoSK = @"https://info.example/sk/blog/sms-credit/?utm_source=ais&utm_content={0}";

        /// <summary>
        /// Label colours as the designer left them, used as the defaults on every restyle so a
        /// warning colour from an earlier date never sticks.
        /// </summary>
        Color foreColorOrigin;
        Color backColorOrigin;

        #region ctor

        public CtrExpiraceKreditu()
        {
            InitializeComponent();

            // Captured right after InitializeComponent so the saved colours are the designer
            // values and not ones set later by setControlsByKreditExpDate.
            this.foreColorOrigin = this.lblWarning.ForeColor;
            this.backColorOrigin = this.lblWarning.BackColor;
        }

        #endregion

        #region Property

        private string _kreditExpDate = string.Empty;
        public string KreditExpDate
        {
            get { return this._kreditExpDate; }
            set 
            { 
                this._kreditExpDate = value;
                // In the designer the value is only stored, so the label is not restyled while the
                // form is edited.
                if (this.DesignMode) { return;}
                setControlsByKreditExpDate();
            }
        }

        internal XmlConfigurationUser UserConfiguration { get; set; }

        #endregion

        #region method

        /// <summary>
        /// Picks one of six states, checked in order: unparseable date (hidden), expired, within 2
        /// days, within 7 days, within one month, later (hidden). For example, with today the 10th,
        /// an expiry on the 11th fails the expired test (10 &lt; 11) but passes the 2-day test (12
        /// &gt;= 11), giving the pale red background; an expiry on the 15th fails that (12 &lt; 15)
        /// but passes the 7-day test (17 &gt;= 15), giving pale yellow.
        /// </summary>
        private void setControlsByKreditExpDate() {
            bool visible = true;
            Color foreColor = this.foreColorOrigin;
            Color backColor = this.backColorOrigin;
            // Default text for the not-yet-expired bands: the localized prefix followed by the raw
            // date string.
            string text = string.Format(Localizer.Control("CREDIT_WILL_EXPIRE") + " {0}", this.KreditExpDate);

            DateTime expirace;
            // An empty or unparseable string falls through to the else branch, which hides both
            // the label and the icon.
            if(DateTime.TryParse(this.KreditExpDate, out expirace))
            {
                DateTime dnes = DateTime.Now;
                // Expired also covers expiry on today's date; only this branch changes the
                // foreground colour and the text.
                if (dnes.Date >= expirace) // kredit uz je expirovaný
                {
                    text = string.Format(Localizer.Control("CREDIT_EXPIRED"), this.KreditExpDate);
                    foreColor = Color.OrangeRed;
                    backColor = Color.White;
                }
                else
                {
                    // Each band recomputes the current time and moves it forward, so the bands
                    // nest: a date that passes the 2-day test never reaches the 7-day or month
                    // checks.
                    dnes = DateTime.Now;
                    dnes = dnes.AddDays(2);
                    if (dnes.Date >= expirace) // kredit bude expirovaný v nasledujucich dvoch dnoch
                    {
                        backColor = Color.FromArgb(255, 220, 220);
                    }
                    else
                    {
                        dnes = DateTime.Now;
                        dnes = dnes.AddDays(7);
                        if (dnes.Date >= expirace) // kredit bude expirovaný v nasledujucom tyzdni
                        {
                            backColor = Color.FromArgb(255, 255, 180);
                        }
                        else
                        {
                            dnes = DateTime.Now;
                            dnes = dnes.AddMonths(1);
                            // AddMonths keeps the calendar day where it can, so this band spans a
                            // calendar month, not a fixed count of days.
                            if (dnes.Date >= expirace) // kredit bude expirovaný v nasledujucom mesiaci
                            {
                                backColor = Color.FromArgb(220, 255, 220);
                            }
                            else
                            {
                                // Expiry more than a month away shows nothing at all, hiding the
                                // icon as well.
                                text = "";
                                visible = false;
                            }
                        }
                    }
                }
            }
            else
            {
                text = "";
                visible = false;
            }

            // All values were computed on the calling thread and are captured by the lambda;
            // Invoke runs it synchronously on the UI thread before the trace line runs.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.lblWarning.Text = text;
                    this.lblWarning.ForeColor = foreColor;
                    this.lblWarning.BackColor = backColor;
                    this.lblWarning.Visible = visible;
                    this.picBoxInfo.Visible = visible;
                }));
                TraceHelper.WriteLine(this, "", string.Format("setControlsByKreditExpDate-fromThreadNoUI|{0}|{1}|{2}|{3}", text, foreColor, backColor, visible));
            }
            else
            {
                this.lblWarning.Text = text;
                this.lblWarning.ForeColor = foreColor;
                this.lblWarning.BackColor = backColor;
                this.lblWarning.Visible = visible;
                this.picBoxInfo.Visible = visible;
            }
        }

        #endregion

        #region event

        private void picBoxInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // A null UserConfiguration falls to the CZ page, as does every environment other
                // than SK.
                if (this.UserConfiguration != null && this.UserConfiguration.Enviroment == SmsEnviroment.SK)
                {
                    Process.Start(string.Format(urlExpiraceKrediuInfoSK, SytaNorMain.StaticAisType.ToLower()));
                }
                else
                {
                    Process.Start(string.Format(urlExpiraceKrediuInfoCZ, SytaNorMain.StaticAisType.ToLower()));
                }

            }
            catch (Exception ex)
            {
                // Any failure, such as a null StaticAisType or a failed process launch, is only
                // traced, so the click never raises an exception into the UI.
                TraceHelper.WriteLine(null, "x", nameof(picBoxInfo_Click), ex);
            }
        }
        #endregion
    }
}
