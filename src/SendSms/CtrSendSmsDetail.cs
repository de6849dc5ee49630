/*
 * Shows a read-only summary of an SMS before sending: recipient name and number, message text,
 * scheduled sending window and a character count. The configuration methods store the footer and
 * diacritics flag, and SetPocetZnaku counts the message together with that footer. SmsText shows
 * the footer under the message on its own line. ValidFrom and ValidTo each rebuild the schedule
 * label from both stored dates, so either can be set first.
 */
using SytaNor.Sms.Configuration;
using System;
using System.Windows.Forms;

namespace SytaNor.Sms.SendSms
{
	[System.Runtime.InteropServices.Guid("DA12E629-3375-457A-A3C0-8B85C82B0D0E")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CtrSendSmsDetail : System.Windows.Forms.UserControl
	{
		#region Dizajn

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel pnlNadpisyView;
		#region Obalovadlo
		private System.Windows.Forms.Panel pnlUvnitrRoundViewDole;
		private System.Windows.Forms.Label lblTxtNaplanovaneOdeslani;
		private System.Windows.Forms.Label lblNaplanovaneOdeslani;
		private System.Windows.Forms.Panel pnlUvnitrRoundViewNahore;
		private System.Windows.Forms.Label lblTxtMobileTerm;
		private System.Windows.Forms.Label lblMobil;
		private System.Windows.Forms.Label lblTxtNameTerm;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblTxtText;
		private System.Windows.Forms.Label lblZprava;
		#endregion
		private System.Windows.Forms.Label lblDetailZpravy;
		private System.Windows.Forms.Label lblPocetZnaku;
		private System.Windows.Forms.Label lblTxtPocetZnaku;
		private Sms.Tools.UI.Common.RoundCornerPanel pnlRoundView;
		#endregion

		#region properties
		public string NameTerm
		{
			get { return this.lblTxtNameTerm.Text; }
			set { this.lblTxtNameTerm.Text = value; }
		}

		public string MobileTerm
		{
			get { return this.lblTxtMobileTerm.Text; }
			set { this.lblTxtMobileTerm.Text = value; }
		}

        /// <summary>
        /// footerLength is the trimmed footer length plus one for the separator, or 0 without a
        /// footer; SmsText appends the footer only when it is above zero.
        /// </summary>
        private int footerLength = 0;
        private string footerText = "";
        private bool diacriticsSupported = false;

        /// <summary>
        /// The getter returns the trimmed label text, which includes the appended footer whenever
        /// one was added.
        /// </summary>
        public string SmsText
		{
			get { return this.lblTxtText.Text.Trim(); }
			set
			{
				this.lblTxtText.Text = value;
                // Counted before the footer is appended, because SetPocetZnaku adds the footer
                // itself; counting after would include it twice.
                this.SetPocetZnaku(this.lblTxtText.Text);
				if (this.footerLength > 0)
				{
					this.lblTxtText.Text = this.lblTxtText.Text + Environment.NewLine + this.footerText;
				}
			}
		}

        private DateTime? validFrom = null;
        public DateTime? ValidFrom
        {
            get { return this.validFrom; }
            set
            {
                this.validFrom = value;
                // Both dates are passed each time, so the label always reflects the latest pair,
                // and either may be null.
                this.lblTxtNaplanovaneOdeslani.Text = MessageSms.SestavNaplanovaneOdeslaniString(this.validFrom, this.validTo);
            }
        }

        private DateTime? validTo = null;
        public DateTime? ValidTo
        {
            get { return this.validTo; }
            set
            {
                this.validTo = value;
                this.lblTxtNaplanovaneOdeslani.Text = MessageSms.SestavNaplanovaneOdeslaniString(this.validFrom, this.validTo);
            }
        }

		public bool IsMobileTermHighlighted
		{
			set
			{
				if (true == value)
				{
					this.lblMobil.ForeColor = System.Drawing.Color.Red;
				}
				else
				{
					// Switching the highlight off copies the name value's colour rather than a
					// saved one.
					this.lblMobil.ForeColor = this.lblTxtNameTerm.ForeColor;
				}
			}
		}
		#endregion

		#region ctor

		public CtrSendSmsDetail()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Turns off mnemonic handling so an '&' in the SMS text is shown as written instead of
			// being taken as an access-key marker.
			this.lblTxtText.UseMnemonic = false;
		}
        #endregion

        #region Method
        private void SetPocetZnaku(string textSms)
        {
            // The counted string is the trimmed message, then a space and the footer when one
            // exists. For example, message "Ahoj " with footer "Sig" is counted as "Ahoj Sig"; the
            // diacritics flag is passed on to the counter.
            this.lblTxtPocetZnaku.Text = CommonSms.CountSmsCharsStatic(textSms.Trim() + (this.footerText.Length > 0 ? " " + this.footerText : ""), this.diacriticsSupported);
        }

        /// <summary>
        /// Updates only footerLength; footerText keeps whatever value it already had.
        /// </summary>
        [Obsolete]
        internal void SetFooterLength(ConfigurationUser configurationUser)
        {
            this.footerLength = 0;
            if (false == String.IsNullOrWhiteSpace(configurationUser.Configuration.Footer))
            {
                this.footerLength = configurationUser.Configuration.Footer.Trim().Length + 1;
            }
            this.SetPocetZnaku(this.lblTxtText.Text);
        }

        /// <summary>
        /// Resets both footer fields first so a blank or whitespace footer clears an earlier one.
        /// For example, footer " Sig " becomes "Sig" with footerLength 4. The count is then
        /// refreshed from the current label text.
        /// </summary>
        internal void SetFooterAttributes(ConfigurationUser configurationUser)
        {
			this.footerText = "";
			this.footerLength = this.footerText.Length;
            if (false == String.IsNullOrWhiteSpace(configurationUser.Configuration.Footer))
            {
				this.footerText = configurationUser.Configuration.Footer.Trim();
				this.footerLength = this.footerText.Length + 1;
			}
            this.SetPocetZnaku(this.lblTxtText.Text);
        }

        /// <summary>
        /// Only stores the flag; the count is not refreshed, so it takes effect on the next SmsText
        /// or footer call.
        /// </summary>
        internal void SetDiacriticsSupported(ConfigurationUser configurationUser)
        {
            this.diacriticsSupported = configurationUser.Configuration.DiacriticsSupported;
        }
        #endregion


        #region Dizajn
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrSendSmsDetail));
            this.pnlNadpisyView = new System.Windows.Forms.Panel();
            this.lblPocetZnaku = new System.Windows.Forms.Label();
            this.lblTxtPocetZnaku = new System.Windows.Forms.Label();
            this.lblDetailZpravy = new System.Windows.Forms.Label();
            this.pnlRoundView = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlUvnitrRoundViewNahore = new System.Windows.Forms.Panel();
            this.lblTxtText = new System.Windows.Forms.Label();
            this.lblTxtMobileTerm = new System.Windows.Forms.Label();
            this.lblMobil = new System.Windows.Forms.Label();
            this.lblTxtNameTerm = new System.Windows.Forms.Label();
            this.lblZprava = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlUvnitrRoundViewDole = new System.Windows.Forms.Panel();
            this.lblTxtNaplanovaneOdeslani = new System.Windows.Forms.Label();
            this.lblNaplanovaneOdeslani = new System.Windows.Forms.Label();
            this.pnlNadpisyView.SuspendLayout();
            this.pnlRoundView.SuspendLayout();
            this.pnlUvnitrRoundViewNahore.SuspendLayout();
            this.pnlUvnitrRoundViewDole.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNadpisyView
            // 
            this.pnlNadpisyView.Controls.Add(this.lblPocetZnaku);
            this.pnlNadpisyView.Controls.Add(this.lblTxtPocetZnaku);
            this.pnlNadpisyView.Controls.Add(this.lblDetailZpravy);
            resources.ApplyResources(this.pnlNadpisyView, "pnlNadpisyView");
            this.pnlNadpisyView.Name = "pnlNadpisyView";
            // 
            // lblPocetZnaku
            // 
            resources.ApplyResources(this.lblPocetZnaku, "lblPocetZnaku");
            this.lblPocetZnaku.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblPocetZnaku.Name = "lblPocetZnaku";
            // 
            // lblTxtPocetZnaku
            // 
            resources.ApplyResources(this.lblTxtPocetZnaku, "lblTxtPocetZnaku");
            this.lblTxtPocetZnaku.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblTxtPocetZnaku.Name = "lblTxtPocetZnaku";
            // 
            // lblDetailZpravy
            // 
            resources.ApplyResources(this.lblDetailZpravy, "lblDetailZpravy");
            this.lblDetailZpravy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblDetailZpravy.Name = "lblDetailZpravy";
            // 
            // pnlRoundView
            // 
            this.pnlRoundView.BackColor = System.Drawing.Color.White;
            this.pnlRoundView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlRoundView.BorderRadius = 12;
            this.pnlRoundView.Controls.Add(this.pnlUvnitrRoundViewNahore);
            this.pnlRoundView.Controls.Add(this.pnlUvnitrRoundViewDole);
            resources.ApplyResources(this.pnlRoundView, "pnlRoundView");
            this.pnlRoundView.Name = "pnlRoundView";
            // 
            // pnlUvnitrRoundViewNahore
            // 
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtText);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtMobileTerm);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblMobil);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtNameTerm);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblZprava);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblName);
            resources.ApplyResources(this.pnlUvnitrRoundViewNahore, "pnlUvnitrRoundViewNahore");
            this.pnlUvnitrRoundViewNahore.Name = "pnlUvnitrRoundViewNahore";
            // 
            // lblTxtText
            // 
            resources.ApplyResources(this.lblTxtText, "lblTxtText");
            this.lblTxtText.AutoEllipsis = true;
            this.lblTxtText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtText.Name = "lblTxtText";
            // 
            // lblTxtMobileTerm
            // 
            resources.ApplyResources(this.lblTxtMobileTerm, "lblTxtMobileTerm");
            this.lblTxtMobileTerm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtMobileTerm.Name = "lblTxtMobileTerm";
            // 
            // lblMobil
            // 
            resources.ApplyResources(this.lblMobil, "lblMobil");
            this.lblMobil.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblMobil.Name = "lblMobil";
            // 
            // lblTxtNameTerm
            // 
            resources.ApplyResources(this.lblTxtNameTerm, "lblTxtNameTerm");
            this.lblTxtNameTerm.AutoEllipsis = true;
            this.lblTxtNameTerm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtNameTerm.Name = "lblTxtNameTerm";
            // 
            // lblZprava
            // 
            resources.ApplyResources(this.lblZprava, "lblZprava");
            this.lblZprava.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblZprava.Name = "lblZprava";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblName.Name = "lblName";
            // 
            // pnlUvnitrRoundViewDole
            // 
            this.pnlUvnitrRoundViewDole.Controls.Add(this.lblTxtNaplanovaneOdeslani);
            this.pnlUvnitrRoundViewDole.Controls.Add(this.lblNaplanovaneOdeslani);
            resources.ApplyResources(this.pnlUvnitrRoundViewDole, "pnlUvnitrRoundViewDole");
            this.pnlUvnitrRoundViewDole.Name = "pnlUvnitrRoundViewDole";
            // 
            // lblTxtNaplanovaneOdeslani
            // 
            resources.ApplyResources(this.lblTxtNaplanovaneOdeslani, "lblTxtNaplanovaneOdeslani");
            this.lblTxtNaplanovaneOdeslani.AutoEllipsis = true;
            this.lblTxtNaplanovaneOdeslani.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtNaplanovaneOdeslani.Name = "lblTxtNaplanovaneOdeslani";
            // 
            // lblNaplanovaneOdeslani
            // 
            resources.ApplyResources(this.lblNaplanovaneOdeslani, "lblNaplanovaneOdeslani");
            this.lblNaplanovaneOdeslani.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblNaplanovaneOdeslani.Name = "lblNaplanovaneOdeslani";
            // 
            // CtrSendSmsDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlRoundView);
            this.Controls.Add(this.pnlNadpisyView);
            this.Name = "CtrSendSmsDetail";
            resources.ApplyResources(this, "$this");
            this.pnlNadpisyView.ResumeLayout(false);
            this.pnlRoundView.ResumeLayout(false);
            this.pnlUvnitrRoundViewNahore.ResumeLayout(false);
            this.pnlUvnitrRoundViewNahore.PerformLayout();
            this.pnlUvnitrRoundViewDole.ResumeLayout(false);
            this.pnlUvnitrRoundViewDole.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
