/*
 * Pops up a topmost notice in the bottom-right corner of the primary screen that lists newly
 * received SMS, without taking focus. The caller sets SytaNorMain, UserNotificationdata, the
 * last-error fields and LstReceivedSms before showing the form. The list setter rebuilds up to
 * eleven row controls. OnShown then stacks the rows, shows the warning icon when an error time was
 * given, places the form and starts the fade-in timer. The open button sends an XML request
 * through the main object to open the received-messages view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using cgm.lib;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Properties;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.ReceiveSms
{
    public partial class NofificationAreaFrm : GraphicBaseSmallFrm                
    {
        private const int WS_EX_TOPMOST = 0x00000008;

        private SytaNorMain sytaNorMain;
        
        /// <summary>
        /// Fade progress in percent, from 0 to 100, which timerFade_Tick turns into Opacity.
        /// </summary>
        private float opacityCounter = 0f;

        private List<ReceivedSmsGridStub> lstReceivedSms;

        /// <summary>
        /// Row controls currently inside roundCornerPanel1, kept so the next list assignment can
        /// remove them and OnShown can lay them out.
        /// </summary>
        private List<Control> lstControlsSms = new List<Control>();

        private UserNotificationData userNotificationdata;
        private DateTime? dtLastAppException;
        private Exception lastAppException;

        public NofificationAreaFrm() : base(UIHelper.FormScalingFactor)
        {
            // The form starts fully transparent, and the fade timer started in OnShown raises the
            // opacity.
            this.Opacity = 0;
            this.InitializeComponent();
        }

        public override Bitmap HeaderBitmap
        {
            get { return global::SytaNor.Sms.Properties.Resources.Sms_notification; }
        }

        protected override bool ShowWithoutActivation
        {
            // The popup appears without taking focus from the window the user is working in.
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Make this a topmost window so it will always be visible.
                CreateParams p = base.CreateParams;
                p.ExStyle |= WS_EX_TOPMOST;
                return p;
            }
        }

        internal XmlConfigurationUser UserConfiguration { get; set; }

        internal SytaNorMain SytaNorMain
        {
            set
            {
                // The value is dereferenced to read its user configuration, so it must not be
                // null.
                this.sytaNorMain = value;
                this.UserConfiguration = value.ConfigurationUser.Configuration;
            }
        }

        internal List<ReceivedSmsGridStub> LstReceivedSms
        {
            set
            {
                this.lstReceivedSms = value;

                // lstControlsSms is cleared here, so only the new controls are laid out in
                // OnShown.
                foreach (Control control in this.lstControlsSms)
                {
                    this.roundCornerPanel1.Controls.Remove(control);
                }
                this.lstControlsSms.Clear();

                // Two or more messages get the plural header, and one message or an empty list
                // gets the singular header.
                if (lstReceivedSms.Count >= 2)
                {
                    this.lblHeaderNovaSms.Text = LocalizerControl.NEW_ANY_SMS;
                }
                else
                {
                    this.lblHeaderNovaSms.Text = LocalizerControl.NEW_ONE_SMS;
                }

                // n counts rows as they are added. Rows 1 to 10 show "name: text", or just the
                // text when the name is blank. Row 11 sums up the rest and ends the loop. Example:
                // 15 messages give ten rows plus "... (5x)", because 15 - (11 - 1) = 5.
                int n = 0;
                foreach (ReceivedSmsGridStub received in lstReceivedSms)
                {
                    n++;
                    CtrNotificationSmsDetail ctr = new CtrNotificationSmsDetail();
                    {
                        if (n <= 10)
                        {
                            ctr.TextSms = received.NamePac;
                            if (!string.IsNullOrWhiteSpace(ctr.TextSms)) ctr.TextSms += ": ";
                            ctr.TextSms += received.Text;
                        }
                        else
                        {
                            ctr.TextSms = string.Format("... " + Localizer.Message("AND_MORE") + " ({0}x)", this.lstReceivedSms.Count - (n - 1));
                        }
                    }
                    this.roundCornerPanel1.Controls.Add(ctr);
                    lstControlsSms.Add(ctr);
                    if (n > 10)
                    {
                        break;
                    }
                }
            }
        }

        internal UserNotificationData UserNotificationdata
        {
            set { this.userNotificationdata = value; }
        }

        internal DateTime? DtLastAppException
        {
            set { this.dtLastAppException = value; }
        }

        internal Exception LastAppException
        {
            set { this.lastAppException = value; }
        }

        /// <summary>
        /// Any exception is reported and traced so it does not escape the Shown event.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);

                // Caps the form at 98% of the primary working area, so 1920x1040 becomes 1881x1019
                // after truncation.
                this.MaximumSize = new System.Drawing.Size((int)((double)System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width * 0.98d), (int)((double)System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height * 0.98d));

                //rozpozice panelu se zpravami
                int top = this.roundCornerPanel1.Padding.Top;

                // Padding.Top serves as both the first offset and the gap between rows. With
                // padding 5 and rows 20 high, the tops are 5, 30 and 55.
                foreach (Control ctrMessage in lstControlsSms)
                {
                    ctrMessage.Left = this.roundCornerPanel1.Padding.Left;
                    ctrMessage.Top = top;
                    top += ctrMessage.Height;
                    top += this.roundCornerPanel1.Padding.Top;
                }

                //skrýt krouživý rámeek pokud je prázdný
                if (lstControlsSms.Count == 0) this.roundCornerPanel1.Visible = false;

                //warning?
                this.picWarning.Visible = this.dtLastAppException != null;
                if (this.dtLastAppException != null)
                {
                    string textWarn = "{0} - " + "Chyba při komunikaci s poskytovatelem SMS zpráv nebo s při zpracování dat";
                    // The tooltip puts the error time in front of the fixed warning text.
                    this.toolTip1.SetToolTip(this.picWarning, string.Format(textWarn, this.dtLastAppException));
                }

                //efekty
                this.opacityCounter = 0;
                // The counter is reset first, so every showing fades in from transparent. At 75 ms
                // per tick and 5% per step, full opacity takes 20 ticks, about 1.5 s.
                this.timerFade.Enabled = true;

                //pozice v pravém dolním rohu
                this.SetDesktopLocation(Screen.PrimaryScreen.WorkingArea.Width - (8 + this.Width),
                    Screen.PrimaryScreen.WorkingArea.Height - (8 + this.Height));
            }
            catch (Exception ex)
            {
                CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true), null, null);
                TraceHelper.WriteLine(this, "x", "OnShown", ex);
            }
        }

        protected override FormPreferencesWrapper SaveUserPreferences()
        {
            // Both preference overrides return null, so no preferences wrapper is produced for
            // this popup.
            return null;
        }

        protected override FormPreferencesWrapper RestoreUserPreferences()
        {
            return null;
        }

        private void timerFade_Tick(object sender, EventArgs e)
        {
            try
            {
                // While the counter is below 100, each tick adds 5 and sets Opacity to
                // counter/100. The tick after it reaches 100 stops the timer and fixes Opacity at
                // 1.
                if (this.opacityCounter < 100)
                {
                    this.opacityCounter += 5f;
                    this.Opacity = this.opacityCounter / 100f;
                }
                else
                {
                    this.timerFade.Enabled = false;
                    this.Opacity = 1;
                }
            }
            catch (Exception ex)
            {
                // The fade stops and the form is made fully opaque, so an error cannot leave it
                // partly transparent.
                this.timerFade.Enabled = false;
                CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true), null, null);
                TraceHelper.WriteLine(this, "x", "timerFade_Tick", ex);
                this.Opacity = 1;
            }
        }

        private void btnOtevri_Click(object sender, EventArgs e)
        {
            try
            {
                TraceHelper.WriteLine(this, "+", "btnOtevri_Click");

                // The request asks to open the RECEIVED form and fills only IdUser and NameUser.
                // NameUser is XML-escaped so its characters cannot break the single-quoted
                // attribute. userNotificationdata must be set before the button is clicked.
                string request = @"<?xml version='1.0' encoding='utf-8'?>" +
"<Sms>" +
"  <Form Open='RECEIVED'/>\r\n" +
" <NewSms IdPac='0' IdUser='" + this.userNotificationdata.IdUser.ToString() + "' NameUser='" + System.Security.SecurityElement.Escape(this.userNotificationdata.NameUser) + "' SurnamePac='' ForenamePac='' MobileTerm='' Text='' InsurancePac=''/>\r\n" +
" <DataArray/>" +
"</Sms>";

                using (System.IO.MemoryStream _req = new System.IO.MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(request)))
                {
                    using (System.IO.MemoryStream _rsp = new System.IO.MemoryStream())
                    {
                        // The response stream exists only to satisfy the call and is not read.
                        sytaNorMain.sendOrViewSMS(SmsMode.SendSms, this.userNotificationdata.DlgOwnerHandle, _req, _rsp);
                    }
                }
                TraceHelper.WriteLine(this, "-", "btnOtevri_Click");
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException is shown to the user as an error. Any other exception
                // goes to FailException.
                FormBase.ShowError(null, ex);
                TraceHelper.WriteLine(this, "x", "btnOtevri_Click", ex);
            }
            catch (Exception ex)
            {
                CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true), null, null);
                TraceHelper.WriteLine(this, "x", "btnOtevri_Click", ex);
            }
        }

        private void picWarning_Click(object sender, EventArgs e)
        {
            // Shows the stored error time and the exception formatted through its ToString, which
            // includes the message and stack trace.
            MessageBox.Show(string.Format("{0}" + 
                "\nChyba při komunikaci s poskytovatelem SMS zpráv nebo s při zpracování dat:" +
                "\n\n{1}", this.dtLastAppException, this.lastAppException),
                    LocalizerMessage.O2_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
