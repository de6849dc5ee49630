/*
 * Shows the closing summary of a finished account migration as HTML in an embedded browser, with
 * buttons to print it or close the dialog. The caller fills the write-only properties, and OnLoad
 * then renders them once through GetInfoFinalHtmlText, so every value must be set before the
 * control loads. Link clicks inside the page are cancelled and handed to the operating system.
 * Printing renders the same HTML again in a separate hidden browser.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Resources;

namespace SytaNor.Sms.Migration
{
    // UserControl zobrazujici informace pro celou migraci.
    public partial class CtrInfoFinal : UserControl
    {
        /// <summary>
        /// Values the caller sets through the write-only properties below; until then they keep
        /// these defaults, so an unset value shows as empty text in the page.
        /// </summary>
        private bool lordaViaNewAccount = false;
        private string userEmailWithInfo = "";
        private string o2UserName = "";
        private string o2Password = "";
        private string lordaViaUserName = "";
        private string lordaViaPassword = "";

        public CtrInfoFinal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Needs a ParentForm at load time, because the dialog's accept button and result are set
        /// on it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ParentForm.AcceptButton = btnOK;
            // The result is reset to None so the dialog stays open until btnOK, whose DialogResult
            // is OK, closes it.
            ParentForm.DialogResult = DialogResult.None;

            // The HTML is built only here, so property values assigned after load never reach the
            // displayed page.
            ctlWebBrowser.DocumentText = GetInfoFinalHtmlText();
        }

        internal string UserEmailWithInfo
        {
            set
            {
                userEmailWithInfo = value;
            }
        }

        internal string O2UserName
        {
            set
            {
                o2UserName = value;
            }
        }

        internal string O2Password
        {
            set
            {
                o2Password = value;
            }
        }

        internal bool LordaViaNewAccount
        {
            set
            {
                lordaViaNewAccount = value;
            }
        }

        internal string LordaViaUserName
        {
            set
            {
                lordaViaUserName = value;
            }
        }

        internal string LordaViaPassword
        {
            set
            {
                lordaViaPassword = value;
            }
        }

        private string GetInfoFinalHtmlText()
        {
            string txt = "";
            txt = txt + "<html>";

            txt = txt + "<style type=\"text/css\"><!-- body  { font-family:sans-serif; font-size: 14px;} a { color:blue; font-weight: bolder; } a:link {color:blue;}  a:visited {color:navy;} a:hover {color:navy;} --></style > ";

            // o2
            txt = txt + "<body>";
            txt = txt + "<b>Migrace účtu byla úspěšně dokončena.</b><br/>";
            txt = txt + "<br/>";
            txt = txt + "<b>Vaše nové přístupové údaje do modulu ExampleSMS jsou:</b><br/>";
            txt = txt + "jméno účtu - @O2USERNAME@<br/>";
            txt = txt + "heslo - @O2PASSWORD@<br/>";
            txt = txt + "Tyto údaje už byly automaticky zadány do Vašeho ambulantního SW.<br/>";
            txt = txt + "<br/>";

            // portal
            if (lordaViaNewAccount)
            {
                txt = txt + "<b>Vaše přístupové údaje na portál <a href=\"www.portal.example\">www.portal.example</a> jsou:</b> jméno účtu: @LORDAVIAUSERNAME@ , heslo: @LORDAVIAPASSWORD@<br/>";
                txt = txt + "Tyto údaje slouží k přístupu na webový portál, kde můžete dobíjet svůj kredit.";
            }
            else
            {
                txt = txt + "<b>Vaše přihlašovací jméno na portál <a href=\"www.portal.example\">www.portal.example</a> je:</b> @LORDAVIAUSERNAME@<br/>";
                txt = txt + "Na webovém portálu Portál Example můžete dobíjet svůj kredit.";
            }
            txt = txt + " Také v něm naleznete všechny důležité informace o Vašem ambulantním systému a spoustu informací z oblasti zdravotnictví.<br/>";
            txt = txt + "<br/>";

            // obe
            txt = txt + "Všechny výše uvedené informace byly také zaslány na Váš email <a href=\"mailto:@USERMAIL@\">@USERMAIL@</a><br/>";

            if (!lordaViaNewAccount)
            {
                txt = txt + "<br/>";
                txt = txt + "&emsp; &emsp; &emsp; &emsp; &emsp; <a href=\"https://www.portal.example/zapomenute-heslo/\">Zapomněli jste heslo do webového portálu Portál Example?</a><br/>";
            }

            txt = txt + "<br/>";
            txt = txt + "Nyní můžete toto okno uzavřít.<br/>";
            txt = txt + "<br/>";
            txt = txt + "Váš tým Example<br/>";
            txt = txt + "</body></html>";

            txt = txt.Replace("@USERMAIL@", WebUtility.HtmlEncode(userEmailWithInfo));
            txt = txt.Replace("@O2USERNAME@", WebUtility.HtmlEncode(o2UserName));
            txt = txt.Replace("@O2PASSWORD@", WebUtility.HtmlEncode(o2Password));
            txt = txt.Replace("@LORDAVIAUSERNAME@", WebUtility.HtmlEncode(lordaViaUserName));
            txt = txt.Replace("@LORDAVIAPASSWORD@", WebUtility.HtmlEncode(lordaViaPassword));

            return txt;
        }

        /// <summary>
        /// Setting DocumentText starts a navigation while Document is still null, so that load goes
        /// through. Any later navigation, such as a clicked link, is cancelled and opened
        /// externally instead.
        /// </summary>
        private void ctlWebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            try
            {
                if (ctlWebBrowser.Document != null)
                {
                    e.Cancel = true;
                    // A scheme-less href resolves relative to about:, so "about:" is stripped and
                    // the bare address is passed on. A mailto: URL has no such prefix and passes
                    // through unchanged.
                    System.Diagnostics.Process.Start(e.Url.AbsoluteUri.Replace("about:", ""));
                }
            }
            catch (Exception ex)
            {
                // A failure to start the external handler is only traced; the click then does
                // nothing.
                SytaNor.Sms.Tools.TraceHelper.WriteLine(null, "x", "ctlWebBrowser_Navigating", ex);
            }
        }

        /// <summary>
        /// The page loads asynchronously, so printing waits for DocumentCompleted. Each click
        /// creates its own browser, which PrintDocument then releases.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            WebBrowser wb = new WebBrowser();
            wb.DocumentText = GetInfoFinalHtmlText();
            wb.DocumentCompleted += PrintDocument;
        }

        /// <summary>
        /// The sender is the temporary browser from btnPrint_Click. It is disposed right after the
        /// print dialog returns.
        /// </summary>
        private void PrintDocument(Object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ((WebBrowser)sender).ShowPrintDialog();
            ((WebBrowser)sender).Dispose();
        }
    }
}
