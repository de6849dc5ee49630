/*
 * A user control that collects a new password twice, checks it locally and asks the server to
 * change it, using the address, login and old password pushed in beforehand by the hosting form.
 * On load it wires itself into its parent form: OK and Storno become the form's Enter and Esc
 * buttons, and a FormClosing handler is attached. A successful server change sets the parent's
 * DialogResult to OK, after which the host reads NewPassword.
 */
using System;
using System.Windows.Forms;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms.Configuration
{
    public class CtrChngPassword : UserControl
    {
        private bool cancelClosing = false;

        private System.ComponentModel.IContainer components;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel roundCornerPanelFill;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnStorno;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundValues;
        private System.Windows.Forms.Panel pnlValues;
        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.TextBox txtNewPassConfirmation;
        private System.Windows.Forms.Label lblNewPassConfirmation;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.Label lblLogin;
        private String lblLoginDefault = "";

        private String url = "";
        private String login = "";
        private String oldPassword = "";
        public CtrChngPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The control needs a parent form when it loads; without one, these ParentForm assignments
        /// throw.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ParentForm.AcceptButton = btnOK;
            // btnStorno carries DialogResult.Cancel, so Esc and the Storno button close the dialog
            // as cancelled without any validation or server call.
            this.ParentForm.CancelButton = btnStorno;
            this.ParentForm.DialogResult = DialogResult.None;
            this.ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
        }

        void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cancelClosing)
            {
                cancelClosing = false;
                e.Cancel = true;
            }
        }

        internal string Url
        {
            set
            {
                url = value;
            }
        }

        internal string Login
        {
            set
            {
                login = value;
                // The label shows the login through the localized ACOUNTNAME text, so setting
                // Login both stores the value for the server call and updates what the user sees.
                lblLogin.Text = Localizer.Control("ACOUNTNAME", value);
            }
        }

        internal string OldPassword
        {
            set
            {
                oldPassword = value;
            }
        }
        internal string NewPassword
        {
            get
            {
                // Returns the raw text box content, untrimmed, exactly as it was sent to the
                // server.
                return txtNewPassword.Text;
            }
        }

        /// <summary>
        /// btnOK sets no DialogResult of its own: the form closes with OK only once the server has
        /// changed the password, so a failed validation or change leaves it open for correction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnOK_Click");

            String outMessage = "";
            if (!isValid(out outMessage))
            {
                MessageBox.Show(outMessage, LocalizerMessage.O2_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TraceHelper.WriteLine(this, "-", "btnOK_Click", outMessage);
                return;
            }

            SenderJsonO2 senderJsonO2 = new SenderJsonO2(url);
            // The untrimmed new password goes to the server with the stored login and old
            // password; Url, Login and OldPassword must be set before the click, or their empty
            // defaults are sent.
            if (!senderJsonO2.ChangePassword(login, oldPassword, txtNewPassword.Text))
            {
                TraceHelper.WriteLine(this, "-", "btnOK_Click", "cancelClosing");
                return;
            }
            this.ParentForm.DialogResult = DialogResult.OK;
            TraceHelper.WriteLine(this, "-", "btnOK_Click");
        }

        private bool isValid(out String message)
        {
            message = "";
            // Trim is used only for the emptiness test: "   " is rejected, but " abc" passes and
            // is sent with its spaces.
            if (String.IsNullOrEmpty(txtNewPassword.Text.Trim()))
            {
                message = string.Format(Localizer.Message("ITEM_REQUIRED", lblNewPassword.Text));
                return false;
            }
            // The confirmation must match exactly, ordinal and case-sensitive, so "Abc" and "abc"
            // are reported as different.
            if (txtNewPassword.Text != txtNewPassConfirmation.Text)
            {
                message = Localizer.Message("WARNING_DIFF_PASS");
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrChngPassword));
            this.roundCornerPanelFill = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlRoundValues = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlValues = new System.Windows.Forms.Panel();
            this.txtNewPassConfirmation = new System.Windows.Forms.TextBox();
            this.lblNewPassConfirmation = new System.Windows.Forms.Label();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblNadpis = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            this.roundCornerPanelFill.SuspendLayout();
            this.pnlRoundValues.SuspendLayout();
            this.pnlValues.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // roundCornerPanelFill
            // 
            this.roundCornerPanelFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.roundCornerPanelFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.roundCornerPanelFill.Controls.Add(this.pnlRoundValues);
            this.roundCornerPanelFill.Controls.Add(this.pnlButtons);
            resources.ApplyResources(this.roundCornerPanelFill, "roundCornerPanelFill");
            this.roundCornerPanelFill.Name = "roundCornerPanelFill";
            // 
            // pnlRoundValues
            // 
            this.pnlRoundValues.BackColor = System.Drawing.Color.White;
            this.pnlRoundValues.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlRoundValues.Controls.Add(this.pnlValues);
            resources.ApplyResources(this.pnlRoundValues, "pnlRoundValues");
            this.pnlRoundValues.Name = "pnlRoundValues";
            // 
            // pnlValues
            // 
            this.pnlValues.Controls.Add(this.txtNewPassConfirmation);
            this.pnlValues.Controls.Add(this.lblNewPassConfirmation);
            this.pnlValues.Controls.Add(this.txtNewPassword);
            this.pnlValues.Controls.Add(this.lblNewPassword);
            this.pnlValues.Controls.Add(this.lblLogin);
            this.pnlValues.Controls.Add(this.lblNadpis);
            resources.ApplyResources(this.pnlValues, "pnlValues");
            this.pnlValues.Name = "pnlValues";
            // 
            // txtNewPassConfirmation
            // 
            resources.ApplyResources(this.txtNewPassConfirmation, "txtNewPassConfirmation");
            this.txtNewPassConfirmation.BackColor = System.Drawing.SystemColors.Window;
            this.txtNewPassConfirmation.Name = "txtNewPassConfirmation";
            // 
            // lblNewPassConfirmation
            // 
            resources.ApplyResources(this.lblNewPassConfirmation, "lblNewPassConfirmation");
            this.lblNewPassConfirmation.Name = "lblNewPassConfirmation";
            // 
            // txtNewPassword
            // 
            resources.ApplyResources(this.txtNewPassword, "txtNewPassword");
            this.txtNewPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtNewPassword.Name = "txtNewPassword";
            // 
            // lblNewPassword
            // 
            resources.ApplyResources(this.lblNewPassword, "lblNewPassword");
            this.lblNewPassword.Name = "lblNewPassword";
            // 
            // lblLogin
            // 
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.Name = "lblLogin";
            // 
            // lblNadpis
            // 
            this.lblNadpis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            resources.ApplyResources(this.lblNadpis, "lblNadpis");
            this.lblNadpis.Name = "lblNadpis";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnStorno);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.UseVisualStyleBackColor = true;
            // 
            // CtrChngPassword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.roundCornerPanelFill);
            this.Name = "CtrChngPassword";
            resources.ApplyResources(this, "$this");
            this.roundCornerPanelFill.ResumeLayout(false);
            this.pnlRoundValues.ResumeLayout(false);
            this.pnlValues.ResumeLayout(false);
            this.pnlValues.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
