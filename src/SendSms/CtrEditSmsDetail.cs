/*
 * Lets the user edit one outgoing SMS through a name label, a numeric mobile number box, a message
 * box and a validity range control. The message box is a MessageTextBoxComponent that the
 * constructor creates after InitializeComponent and docks into pnlText. Every text change, and the
 * text and footer setters, go through SetPocetZnaku, which refreshes the character-count label
 * from the trimmed text plus the footer. Focus puts the caret in the mobile box or the message
 * box, depending on whether CommonSms.ControlMobileTermStatic leaves its flag raised.
 */
namespace SytaNor.Sms.SendSms
{
    using SytaNor.Sms.Configuration;
    using SytaNor.Sms.Tools;
    using SytaNor.Sms.Tools.UI.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    [ComVisible(false)]
    [GuidAttribute("3B86D57F-3C68-49D4-9ABC-C993A907EB27")]
    public class CtrEditSmsDetail : UserControl
    {
        private int footerLength = 0;
        private bool diacriticsSupported;

        private IContainer components = null;
        private Panel pnlNadpisyView;
        private Label lblPocetZnaku;
        private Label lblTxtPocetZnaku;
        private Label lblDetailZpravy;
        private RoundCornerPanel pnlRoundView;
        private Panel pnlUvnitrRoundViewNahore;
        private NumericTextBox txtMobileTerm;
        private Label lblMobil;
        private Label lblTxtNameTerm;
        private Label lblZprava;
        private Label lblName;
        private Panel pnlUvnitrRoundViewDole;
        private CtrValidFromValidTo ctrValidFromValidTo;
        private Panel pnlText;

        private MessageTextBoxComponent txtText { get; set; }
        /// <summary>
        /// The setter forwards the footer to the message box so that it shows the footer. The null
        /// check covers any assignment made before the constructor has created txtText.
        /// </summary>
        private string footerText
        {
            get
            {
                return _footerText;
            }
            set
            {
                _footerText = value;
                if (txtText != null)
                {
                    txtText.FooterText = value;
                }
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so the Length test in SetPocetZnaku works
        /// before any footer is applied.
        /// </summary>
        private string _footerText = string.Empty;

        #region Properties
        public string NameTerm{get{return this.lblTxtNameTerm.Text;} set { this.lblTxtNameTerm.Text = value; }}
        public string MobileTerm { get { return this.txtMobileTerm.Text; } set { this.txtMobileTerm.Text = value; } }
        /// <summary>
        /// The getter returns trimmed text. The setter recounts directly instead of relying only on
        /// the TextChanged handler.
        /// </summary>
        public String SmsText {
            get { return this.txtText.Text.Trim(); }
            set { 
                    this.txtText.Text = value; 
                    this.SetPocetZnaku(this.txtText.Text);
                }
        }

        public DateTime? ValidFrom {
            get { return this.ctrValidFromValidTo.ValidFrom; }
            set { this.ctrValidFromValidTo.ValidFrom = value; }
        }

        public DateTime? ValidTo {
            get { return this.ctrValidFromValidTo.ValidTo; }
            set { this.ctrValidFromValidTo.ValidTo = value; }
        }

        public int TopSmsBody { get { return this.pnlRoundView.Top; } }

        /// <summary>
        /// This property is write-only. True paints the mobile label red, and false gives it the
        /// name label's current colour.
        /// </summary>
        public bool IsMobileTermHighlighted
        {
            set
            {
                this.lblMobil.ForeColor = value ? Color.Red : this.lblTxtNameTerm.ForeColor;
                return;
            }
        }

        public bool Disposing { get; private set; }
        #endregion

        /// <summary>
        /// InitializeComponent has to run first, because it creates pnlText, which receives the
        /// message box. Any footer or diacritics setting must therefore be applied after
        /// construction.
        /// </summary>
        public CtrEditSmsDetail()
        {
            InitializeComponent();

            txtText = new MessageTextBoxComponent
            {
                Multiline = true,
                Dock = DockStyle.Fill
            };
            txtText.TextChanged += OnTextChanged_txtText;
            pnlText.Controls.Add(txtText);
        }


        /// <summary>
        /// The Disposing flag makes a second call return at once. The message box is disposed
        /// before the base control.
        /// </summary>
        public new void Dispose()
        {
            if (Disposing)
            {
                return;
            }
            Disposing = true;

            txtText?.Dispose();
            base.Dispose();
        }

        void OnTextChanged_txtText(object sender, EventArgs e)
        {
            SetPocetZnaku(((TextBox)sender).Text);
        }

        /// <summary>
        /// Counts the trimmed text, then a space and the footer when one is set. For example, a
        /// text of "  Hi " with the footer "Bye" is counted as "Hi Bye", and with no footer as
        /// "Hi".
        /// </summary>
        private void SetPocetZnaku(string textSms)
        {
            this.lblTxtPocetZnaku.Text = CommonSms.CountSmsCharsStatic(textSms.Trim() + (this.footerText.Length>0? " " +this.footerText: ""), this.diacriticsSupported);
        }

        /// <summary>
        /// Returns the result of base.Focus. The flag starts true and may be cleared through the
        /// ref parameter. While it stays true, the mobile box gets focus, otherwise the message
        /// body gets it.
        /// </summary>
        public Boolean Focus(SytaNor.Sms.Configuration.ConfigurationUser configurationUser, ConfigurationProduct configurationProduct)
        {
            Boolean result=base.Focus();
            Boolean zajimaneSeOMobilTerm = true;
            CommonSms.ControlMobileTermStatic(txtMobileTerm.Text, configurationProduct.RoamingEnabled, ref zajimaneSeOMobilTerm);
            if (zajimaneSeOMobilTerm)
                // Mobil nezadán / nevyplňený, dáme focus na číslo
                this.txtMobileTerm.Focus();
            else
                // Mobil vyplněný, dáme focus na tělo zprávy
                this.txtText.Focus();
            return result;
        }

        /// <summary>
        /// Uses the application-wide user and product configurations held by SytaNorMain.
        /// </summary>
        public Boolean Focus()
        {
            return Focus(SytaNorMain.UserConfiguration,SytaNorMain.ProductConfiguration);
        }

        private void txtMobileTerm_KeyDown(object sender, KeyEventArgs e)
        {
            // Consume return
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control && !e.Shift)
                e.Handled = true;
        }
 
        /// <summary>
        /// Marks a plain Enter as an input key so the form does not process it as a dialog key.
        /// KeyDown then swallows it. Enter combined with Alt, Ctrl or Shift passes through
        /// unchanged.
        /// </summary>
        private void txtMobileTerm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Consume return
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control && !e.Shift)
                e.IsInputKey = true;
        }


        /// <summary>
        /// Replaces the selected range with the phrase and then selects the inserted text. For
        /// example, "abcdef" with the selection from 2 to 4 becomes "ab" + phrase + "ef".
        /// </summary>
        public void InsertPhrase(String phrase)
        {
            int position = this.txtText.SelectionStart;
            StringBuilder sb = new StringBuilder();
            sb.Append(this.txtText.Text.Substring(0, position));
            sb.Append(phrase);
            sb.Append(this.txtText.Text.Substring(this.txtText.SelectionEnd));
            this.txtText.Text = sb.ToString();
            this.txtText.Select(position, phrase.Length);
        }

        /// <summary>
        /// Adds one to the trimmed footer length for the separating space, so a footer of " Bye "
        /// gives 4. This method leaves footerText unchanged.
        /// </summary>
        internal void SetFooterLength(ConfigurationUser configurationUser)
        {
            footerLength = 0;
            if (!string.IsNullOrWhiteSpace(configurationUser.Configuration.Footer))
                footerLength = configurationUser.Configuration.Footer.Trim().Length + 1;
            SetPocetZnaku(txtText.Text);
        }

        /// <summary>
        /// Clears the footer first, so a blank configured footer removes a previous one. A
        /// non-blank footer is trimmed and its length plus one is stored.
        /// </summary>
        internal void SetFooterAttributes(ConfigurationUser configurationUser )
        {
            footerText = "";
            footerLength = footerText.Length;
            if (!string.IsNullOrWhiteSpace(configurationUser.Configuration.Footer))
            {
                footerText = configurationUser.Configuration.Footer.Trim();
                footerLength = footerText.Length+1;
                txtText.FooterText = footerText;
            }
            SetPocetZnaku(txtText.Text);
        }

        /// <summary>
        /// Only stores the flag. The count label reflects it at the next recount.
        /// </summary>
        internal void SetDiacriticsSupported(ConfigurationUser configurationUser)
        {
            this.diacriticsSupported = configurationUser.Configuration.DiacriticsSupported;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources and opens the validity range at its widest span.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrEditSmsDetail));
            this.pnlNadpisyView = new Panel();
            this.lblPocetZnaku = new Label();
            this.lblTxtPocetZnaku = new Label();
            this.lblDetailZpravy = new Label();
            this.pnlRoundView = new RoundCornerPanel();
            this.pnlUvnitrRoundViewNahore = new Panel();
            this.txtMobileTerm = new NumericTextBox();
            this.lblMobil = new Label();
            this.lblTxtNameTerm = new Label();
            this.lblZprava = new Label();
            this.lblName = new Label();
            this.pnlUvnitrRoundViewDole = new Panel();
            this.ctrValidFromValidTo = new CtrValidFromValidTo();
            this.pnlText = new Panel();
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
            this.lblPocetZnaku.ForeColor = Color.FromArgb(0, 64, 160);
            this.lblPocetZnaku.Name = "lblPocetZnaku";
            // 
            // lblTxtPocetZnaku
            // 
            resources.ApplyResources(this.lblTxtPocetZnaku, "lblTxtPocetZnaku");
            this.lblTxtPocetZnaku.ForeColor = Color.FromArgb(0, 64, 160);
            this.lblTxtPocetZnaku.Name = "lblTxtPocetZnaku";
            // 
            // lblDetailZpravy
            // 
            resources.ApplyResources(this.lblDetailZpravy, "lblDetailZpravy");
            this.lblDetailZpravy.ForeColor = Color.FromArgb(0, 64, 160);
            this.lblDetailZpravy.Name = "lblDetailZpravy";
            // 
            // pnlRoundView
            // 
            this.pnlRoundView.BackColor = Color.White;
            this.pnlRoundView.BorderColor = Color.FromArgb(141, 197, 230);
            this.pnlRoundView.BorderRadius = 12;
            this.pnlRoundView.Controls.Add(this.pnlUvnitrRoundViewNahore);
            this.pnlRoundView.Controls.Add(this.pnlUvnitrRoundViewDole);
            resources.ApplyResources(this.pnlRoundView, "pnlRoundView");
            this.pnlRoundView.Name = "pnlRoundView";
            // 
            // pnlUvnitrRoundViewNahore
            // 
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.pnlText);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.txtMobileTerm);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblMobil);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtNameTerm);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblZprava);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblName);
            resources.ApplyResources(this.pnlUvnitrRoundViewNahore, "pnlUvnitrRoundViewNahore");
            this.pnlUvnitrRoundViewNahore.Name = "pnlUvnitrRoundViewNahore";
            // 
            // txtMobileTerm
            // 
            this.txtMobileTerm.AllowSpace = true;
            resources.ApplyResources(this.txtMobileTerm, "txtMobileTerm");
            this.txtMobileTerm.Name = "txtMobileTerm";
            this.txtMobileTerm.KeyDown += new KeyEventHandler(this.txtMobileTerm_KeyDown);
            this.txtMobileTerm.PreviewKeyDown += new PreviewKeyDownEventHandler(this.txtMobileTerm_PreviewKeyDown);
            // 
            // lblMobil
            // 
            resources.ApplyResources(this.lblMobil, "lblMobil");
            this.lblMobil.ForeColor = Color.FromArgb(20, 61, 90);
            this.lblMobil.Name = "lblMobil";
            // 
            // lblTxtNameTerm
            // 
            resources.ApplyResources(this.lblTxtNameTerm, "lblTxtNameTerm");
            this.lblTxtNameTerm.AutoEllipsis = true;
            this.lblTxtNameTerm.ForeColor = Color.FromArgb(20, 61, 90);
            this.lblTxtNameTerm.Name = "lblTxtNameTerm";
            // 
            // lblZprava
            // 
            resources.ApplyResources(this.lblZprava, "lblZprava");
            this.lblZprava.ForeColor = Color.FromArgb(20, 61, 90);
            this.lblZprava.Name = "lblZprava";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = Color.FromArgb(20, 61, 90);
            this.lblName.Name = "lblName";
            // 
            // pnlUvnitrRoundViewDole
            // 
            this.pnlUvnitrRoundViewDole.Controls.Add(this.ctrValidFromValidTo);
            resources.ApplyResources(this.pnlUvnitrRoundViewDole, "pnlUvnitrRoundViewDole");
            this.pnlUvnitrRoundViewDole.Name = "pnlUvnitrRoundViewDole";
            // 
            // ctrValidFromValidTo
            // 
            resources.ApplyResources(this.ctrValidFromValidTo, "ctrValidFromValidTo");
            this.ctrValidFromValidTo.Name = "ctrValidFromValidTo";
            this.ctrValidFromValidTo.ValidFrom = new DateTime(0L);
            this.ctrValidFromValidTo.ValidTo = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            // 
            // pnlText
            // 
            resources.ApplyResources(this.pnlText, "pnlText");
            this.pnlText.Name = "pnlText";
            // 
            // CtrEditSmsDetail
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlRoundView);
            this.Controls.Add(this.pnlNadpisyView);
            this.Name = "CtrEditSmsDetail";
            resources.ApplyResources(this, "$this");
            this.pnlNadpisyView.ResumeLayout(false);
            this.pnlRoundView.ResumeLayout(false);
            this.pnlUvnitrRoundViewNahore.ResumeLayout(false);
            this.pnlUvnitrRoundViewNahore.PerformLayout();
            this.pnlUvnitrRoundViewDole.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
