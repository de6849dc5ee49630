/*
 * A dialog form that hosts the password-change control. It passes the server address, login and
 * current password into that control, then lets the caller read back the new password once the
 * dialog closes. The form itself only adds a header, a caption and an empty footer to the graphic
 * base form; validation and the server call live in the hosted control.
 */
using SytaNor.Sms.Tools.UI.Common;
using System.Windows.Forms;

namespace SytaNor.Sms.Configuration
{
    public class ChngPasswordFrm : GraphicBaseFrm
    {
        private System.ComponentModel.IContainer components;
        private CtrChngPassword ctrChngPassword;

        public override string Caption
        {
            get { return caption; }
        }
        public override System.Drawing.Bitmap HeaderBitmap
        {
            get { return Properties.Resources.headerColor; }
        }
        public override string Footer
        {
            get { return ""; }
        }

        /// <summary>
        /// Field initializers run before the base constructor, so Caption already returns this
        /// localized text during base construction; a non-empty constructor argument replaces it
        /// afterwards.
        /// </summary>
        private string caption = Localizer.Control("CHANGE_PASSWORD");

        public ChngPasswordFrm(string caption) : base(UI.UIHelper.FormScalingFactor)
        {
            if (!string.IsNullOrEmpty(caption))
            {
                this.caption = caption;
            }

            InitializeComponent();
        }

        internal string Url
        {
            set
            {
                ctrChngPassword.Url = value;
            }
        }

        internal string Login
        {
            set
            {
                ctrChngPassword.Login = value;
            }
        }

        internal string Password
        {
            set
            {
                ctrChngPassword.OldPassword = value;
            }
        }

        internal string NewPassword
        {
            get
            {
                return ctrChngPassword.NewPassword;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChngPasswordFrm));
            this.ctrChngPassword = new SytaNor.Sms.Configuration.CtrChngPassword();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.ctrChngPassword);
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            // 
            // ctrChngPassword
            // 
            this.ctrChngPassword.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ctrChngPassword, "ctrChngPassword");
            this.ctrChngPassword.Name = "ctrChngPassword";
            // 
            // ChngPasswordFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.HelpButtonVisible = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChngPasswordFrm";
            this.ShowInTaskbar = false;
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
