namespace SytaNor.Sms.ReceiveSms
{
    partial class CtrReceivedSmsDetail
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrReceivedSmsDetail));
            this.pnlTextulkyView = new System.Windows.Forms.Panel();
            this.lblDetailZpravy = new System.Windows.Forms.Label();
            this.pnlRoundView = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlUvnitrRoundViewNahore = new System.Windows.Forms.Panel();
            this.picZoom = new System.Windows.Forms.PictureBox();
            this.pnlUvnitrRoundViewDole = new System.Windows.Forms.Panel();
            this.lblDeliveryDate = new System.Windows.Forms.Label();
            this.lblTxtReceivedTime = new System.Windows.Forms.Label();
            this.lblServerUserName = new System.Windows.Forms.Label();
            this.lblTxtServerUserName = new System.Windows.Forms.Label();
            this.lblTxtText = new System.Windows.Forms.Label();
            this.lblZprava = new System.Windows.Forms.Label();
            this.lblTxtMobileOriginate = new System.Windows.Forms.Label();
            this.lblMobil = new System.Windows.Forms.Label();
            this.lblTxtNamePac = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlTextulkyView.SuspendLayout();
            this.pnlRoundView.SuspendLayout();
            this.pnlUvnitrRoundViewNahore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZoom)).BeginInit();
            this.pnlUvnitrRoundViewDole.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlTextulkyView
            //
            this.pnlTextulkyView.Controls.Add(this.lblDetailZpravy);
            resources.ApplyResources(this.pnlTextulkyView, "pnlTextulkyView");
            this.pnlTextulkyView.Name = "pnlTextulkyView";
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
            resources.ApplyResources(this.pnlRoundView, "pnlRoundView");
            this.pnlRoundView.Name = "pnlRoundView";
            //
            // pnlUvnitrRoundViewNahore
            //
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.picZoom);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.pnlUvnitrRoundViewDole);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtText);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblZprava);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtMobileOriginate);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblMobil);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtNamePac);
            this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblName);
            resources.ApplyResources(this.pnlUvnitrRoundViewNahore, "pnlUvnitrRoundViewNahore");
            this.pnlUvnitrRoundViewNahore.Name = "pnlUvnitrRoundViewNahore";
            //
            // picZoom
            //
            resources.ApplyResources(this.picZoom, "picZoom");
            this.picZoom.Image = global::SytaNor.Sms.Properties.Resources.zoomin16x16;
            this.picZoom.Name = "picZoom";
            this.picZoom.TabStop = false;
            this.picZoom.Click += new System.EventHandler(this.picZoom_Click);
            //
            // pnlUvnitrRoundViewDole
            //
            this.pnlUvnitrRoundViewDole.Controls.Add(this.lblDeliveryDate);
            this.pnlUvnitrRoundViewDole.Controls.Add(this.lblTxtReceivedTime);
            this.pnlUvnitrRoundViewDole.Controls.Add(this.lblServerUserName);
            this.pnlUvnitrRoundViewDole.Controls.Add(this.lblTxtServerUserName);
            resources.ApplyResources(this.pnlUvnitrRoundViewDole, "pnlUvnitrRoundViewDole");
            this.pnlUvnitrRoundViewDole.Name = "pnlUvnitrRoundViewDole";
            //
            // lblDeliveryDate
            //
            resources.ApplyResources(this.lblDeliveryDate, "lblDeliveryDate");
            this.lblDeliveryDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            //
            // lblTxtReceivedTime
            //
            resources.ApplyResources(this.lblTxtReceivedTime, "lblTxtReceivedTime");
            this.lblTxtReceivedTime.AutoEllipsis = true;
            this.lblTxtReceivedTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtReceivedTime.Name = "lblTxtReceivedTime";
            //
            // lblServerUserName
            //
            resources.ApplyResources(this.lblServerUserName, "lblServerUserName");
            this.lblServerUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblServerUserName.Name = "lblServerUserName";
            //
            // lblTxtServerUserName
            //
            resources.ApplyResources(this.lblTxtServerUserName, "lblTxtServerUserName");
            this.lblTxtServerUserName.AutoEllipsis = true;
            this.lblTxtServerUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtServerUserName.Name = "lblTxtServerUserName";
            //
            // lblTxtText
            //
            resources.ApplyResources(this.lblTxtText, "lblTxtText");
            this.lblTxtText.AutoEllipsis = true;
            this.lblTxtText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtText.Name = "lblTxtText";
            this.lblTxtText.DoubleClick += new System.EventHandler(this.lblTxtText_DoubleClick);
            //
            // lblZprava
            //
            resources.ApplyResources(this.lblZprava, "lblZprava");
            this.lblZprava.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblZprava.Name = "lblZprava";
            //
            // lblTxtMobileOriginate
            //
            resources.ApplyResources(this.lblTxtMobileOriginate, "lblTxtMobileOriginate");
            this.lblTxtMobileOriginate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtMobileOriginate.Name = "lblTxtMobileOriginate";
            //
            // lblMobil
            //
            resources.ApplyResources(this.lblMobil, "lblMobil");
            this.lblMobil.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblMobil.Name = "lblMobil";
            //
            // lblTxtNamePac
            //
            resources.ApplyResources(this.lblTxtNamePac, "lblTxtNamePac");
            this.lblTxtNamePac.AutoEllipsis = true;
            this.lblTxtNamePac.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblTxtNamePac.Name = "lblTxtNamePac";
            //
            // lblName
            //
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblName.Name = "lblName";
            //
            // CtrReceivedSmsDetail
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlRoundView);
            this.Controls.Add(this.pnlTextulkyView);
            this.Name = "CtrReceivedSmsDetail";
            resources.ApplyResources(this, "$this");
            this.pnlTextulkyView.ResumeLayout(false);
            this.pnlRoundView.ResumeLayout(false);
            this.pnlUvnitrRoundViewNahore.ResumeLayout(false);
            this.pnlUvnitrRoundViewNahore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZoom)).EndInit();
            this.pnlUvnitrRoundViewDole.ResumeLayout(false);
            this.pnlUvnitrRoundViewDole.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTextulkyView;
        private System.Windows.Forms.Label lblDetailZpravy;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundView;
        private System.Windows.Forms.Panel pnlUvnitrRoundViewNahore;
        private System.Windows.Forms.Label lblTxtText;
        private System.Windows.Forms.Label lblZprava;
        private System.Windows.Forms.Label lblTxtMobileOriginate;
        private System.Windows.Forms.Label lblMobil;
        private System.Windows.Forms.Label lblTxtNamePac;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel pnlUvnitrRoundViewDole;
        private System.Windows.Forms.Label lblDeliveryDate;
        private System.Windows.Forms.Label lblTxtReceivedTime;
        private System.Windows.Forms.Label lblServerUserName;
        private System.Windows.Forms.Label lblTxtServerUserName;
        private System.Windows.Forms.PictureBox picZoom;
    }
}
