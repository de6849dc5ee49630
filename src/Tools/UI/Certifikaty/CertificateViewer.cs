/*
 * Shows a short summary of one certificate in the labels of a flow layout panel. Setting
 * Certificate calls UpdateControls, which writes lines by position in the panel's Controls order
 * and blanks every label after the last line written. SetControlBold switches the first label
 * between the panel's font and a bold copy, disposing only fonts it created.
 */
using System;
using System.Windows.Forms;
using SytaNor.Sms.Tools.Certifikaty;

namespace SytaNor.Sms.Tools.UI.Certifikaty
{
    public class CertificateViewer : UserControl
    {
      
        private Certificate certificate;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        public CertificateViewer()
        {
            InitializeComponent();

            // Called here so a fresh control already shows the no-certificate text.
            this.UpdateControls();
        }

        public Certificate Certificate
        {
            get
            {
                return certificate;
            }
            set
            {
                certificate = value;
                this.UpdateControls();
            }
        }

        private void UpdateControls()
        {
            // Index into flowLayoutPanel.Controls; the order is the order InitializeComponent adds
            // the labels, not their names.
            int currentControlNumber = 0;


            Certificate certificate = this.Certificate;
            if (certificate == null)
            {
				this.SetControlBold(currentControlNumber, true);
                this.SetControlText(currentControlNumber++, LocalizerName.NO_CERTIFICATE_SELECTED);
            }
            else
            {
                // Example: with a friendly name, four lines are written (name in bold, subject,
                // issuer, expiry) and the last two labels are blanked; without one, the first
                // label is set to regular and holds the subject, so three lines are written.
                if (!string.IsNullOrEmpty(certificate.FriendlyName))
                {
				   this.SetControlBold(currentControlNumber, true);
                   this.SetControlText(currentControlNumber++, certificate.FriendlyName);
                }
                else
                {
                    this.SetControlBold(currentControlNumber, false);
                }
				
                this.SetControlText(currentControlNumber++, LocalizerName.SUBJECT_CN_ + " " + certificate.SubjectCN);
                this.SetControlText(currentControlNumber++, LocalizerName.ISSUER_CN_ + " " + certificate.IssuerCN);
                // ToShortDateString formats with the current culture.
                this.SetControlText(currentControlNumber++, LocalizerName.NOT_AFTER_ + " " + certificate.NotAfter.ToShortDateString());
            }

            // Set all other fields as empty
            while (currentControlNumber < this.flowLayoutPanel.Controls.Count)
            {
                // Clears text left over from a previously shown certificate.
                this.flowLayoutPanel.Controls[currentControlNumber].Text = string.Empty;

                currentControlNumber++;
            }
		}
		
		private void SetControlText(int controlNumber, string text)
        {
			// There is no bounds check; controlNumber must be below the panel's six controls.
			this.flowLayoutPanel.Controls[controlNumber].Text = text;
		}
		
        private void SetControlBold(int controlNumber, bool bold)
        {
            System.Windows.Forms.Control control = this.flowLayoutPanel.Controls[controlNumber];
			System.Drawing.Font oldFont = control.Font;
            if (bold)
            {
				// A new font is made only when the style actually changes, so repeated updates do
				// not allocate fonts.
				if (!oldFont.Bold)
				{
                	control.Font = new System.Drawing.Font(this.flowLayoutPanel.Font, System.Drawing.FontStyle.Bold);
					// The panel's font is shared and must not be disposed; only a bold font
					// created here is owned by the label.
					if (oldFont != this.flowLayoutPanel.Font)
					{
						oldFont.Dispose();
					}
                }
            }
			else
			{
				if (oldFont.Bold)
				{
					control.Font = this.flowLayoutPanel.Font;
					if (oldFont != this.flowLayoutPanel.Font)
					{
						oldFont.Dispose();
					}
				}
			}
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// The Controls.Add order here (label1, label2, label3, label5, label6, label4) fixes which
        /// label UpdateControls fills at each index.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateViewer));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.Add(this.label1);
            this.flowLayoutPanel.Controls.Add(this.label2);
            this.flowLayoutPanel.Controls.Add(this.label3);
            this.flowLayoutPanel.Controls.Add(this.label5);
            this.flowLayoutPanel.Controls.Add(this.label6);
            this.flowLayoutPanel.Controls.Add(this.label4);
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // CertificateViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "CertificateViewer";
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
