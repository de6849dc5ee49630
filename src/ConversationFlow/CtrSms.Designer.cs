namespace SytaNor.Sms.ConversationFlow
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    internal partial class CtrSms : UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrSms));
            this.pnlLeftClean = new Panel();
            this.pnlLeftBmp = new Panel();
            this.picLeftEnvelope = new PictureBox();
            this.pnlRightClean = new Panel();
            this.pnlRightBmp = new Panel();
            this.picRightEnvelope = new PictureBox();
            this.pnlRoundView = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.lblTxtNamePac = new Label();
            this.lblTxtText = new Label();
            this.lblTxtDatum = new Label();
            this.pnlLeftBmp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.picLeftEnvelope).BeginInit();
            this.pnlRightBmp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.picRightEnvelope).BeginInit();
            this.pnlRoundView.SuspendLayout();
            this.SuspendLayout();
            //
            //pnlLeftClean
            //
            resources.ApplyResources(this.pnlLeftClean, "pnlLeftClean");
            this.pnlLeftClean.Name = "pnlLeftClean";
            //
            //pnlLeftBmp
            //
            this.pnlLeftBmp.BackColor = Color.FromArgb(237, 244, 255);
            this.pnlLeftBmp.Controls.Add(this.picLeftEnvelope);
            resources.ApplyResources(this.pnlLeftBmp, "pnlLeftBmp");
            this.pnlLeftBmp.Name = "pnlLeftBmp";
            //
            //picLeftEnvelope
            //
            this.picLeftEnvelope.BackColor = Color.FromArgb(237, 244, 255);
            this.picLeftEnvelope.Image = Properties.Resources.Sms_conversation_receive;
            resources.ApplyResources(this.picLeftEnvelope, "picLeftEnvelope");
            this.picLeftEnvelope.Name = "picLeftEnvelope";
            this.picLeftEnvelope.TabStop = false;
            //
            //pnlRightClean
            //
            resources.ApplyResources(this.pnlRightClean, "pnlRightClean");
            this.pnlRightClean.Name = "pnlRightClean";
            //
            //pnlRightBmp
            //
            this.pnlRightBmp.BackColor = Color.FromArgb(237, 244, 255);
            this.pnlRightBmp.Controls.Add(this.picRightEnvelope);
            resources.ApplyResources(this.pnlRightBmp, "pnlRightBmp");
            this.pnlRightBmp.Name = "pnlRightBmp";
            //
            //picRightEnvelope
            //
            this.picRightEnvelope.BackColor = Color.FromArgb(237, 244, 255);
            this.picRightEnvelope.Image = Properties.Resources.Sms_conversation_send;
            resources.ApplyResources(this.picRightEnvelope, "picRightEnvelope");
            this.picRightEnvelope.Name = "picRightEnvelope";
            this.picRightEnvelope.TabStop = false;
            //
            //pnlRoundView
            //
            this.pnlRoundView.BackColor = Color.White;
            this.pnlRoundView.BorderColor = Color.FromArgb(141, 197, 230);
            this.pnlRoundView.BorderRadius = 12;
            this.pnlRoundView.Controls.Add(this.lblTxtNamePac);
            this.pnlRoundView.Controls.Add(this.lblTxtText);
            this.pnlRoundView.Controls.Add(this.lblTxtDatum);
            resources.ApplyResources(this.pnlRoundView, "pnlRoundView");
            this.pnlRoundView.Name = "pnlRoundView";
            //
            //lblTxtNamePac
            //
            resources.ApplyResources(this.lblTxtNamePac, "lblTxtNamePac");
            this.lblTxtNamePac.ForeColor = Color.FromArgb(20, 61, 90);
            this.lblTxtNamePac.Name = "lblTxtNamePac";
            //
            //lblTxtText
            //
            resources.ApplyResources(this.lblTxtText, "lblTxtText");
            this.lblTxtText.ForeColor = Color.FromArgb(20, 61, 90);
            this.lblTxtText.Name = "lblTxtText";
            this.lblTxtText.Resize += new System.EventHandler(lblTxtText_Resize);
            //
            //lblTxtDatum
            //
            resources.ApplyResources(this.lblTxtDatum, "lblTxtDatum");
            this.lblTxtDatum.ForeColor = Color.FromArgb(20, 61, 90);
            this.lblTxtDatum.Name = "lblTxtDatum";
            //
            //CtrSms
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(237, 244, 255);
            this.Controls.Add(this.pnlRoundView);
            this.Controls.Add(this.pnlRightBmp);
            this.Controls.Add(this.pnlLeftBmp);
            this.Controls.Add(this.pnlRightClean);
            this.Controls.Add(this.pnlLeftClean);
            this.Name = "CtrSms";
            resources.ApplyResources(this, "$this");
            this.Resize += new EventHandler(CtrSms_Resize);
            this.pnlLeftBmp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.picLeftEnvelope).EndInit();
            this.pnlRightBmp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.picRightEnvelope).EndInit();
            this.pnlRoundView.ResumeLayout(false);
            this.pnlRoundView.PerformLayout();
            this.ResumeLayout(false);
        }

        private Tools.UI.Common.RoundCornerPanel pnlRoundView;
        private Label lblTxtDatum;
        private Label lblTxtText;
        private Label lblTxtNamePac;
        private Panel pnlLeftClean;
        private Panel pnlRightClean;
        private Panel pnlLeftBmp;
        private Panel pnlRightBmp;
        private PictureBox picLeftEnvelope;
        private PictureBox picRightEnvelope;
    }
}
