/*
 * Lets the user pick one certificate from a list that shows each entry's subject simple name, with
 * a viewer below showing the details of the current pick. The caller fills the list through
 * Certificates, may preselect through SelectedCertificate, shows the dialog, and reads
 * SelectedCertificate back. OK and Cancel close it with the matching DialogResult, and so do Enter
 * and Escape.
 */
using System;
using System.Windows.Forms;
using SytaNor.Sms.Tools.Certifikaty;

namespace SytaNor.Sms.Tools.UI.Certifikaty
{
    /// <summary>
    /// Dialog listing certificates by subject; the chosen one is shown in detail below the list.
    /// </summary>
    internal class SelectCertificateFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstCertificates;
        private CertificateViewer certificateViewer;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// An empty caption keeps the default title.
        /// </summary>
        public SelectCertificateFrm(string caption)
        {
            InitializeComponent();

            if (!string.IsNullOrEmpty(caption))
            {
                this.Text = caption;
            }
        }

        public CertificateCollection Certificates
        {
            set
            {
                // The list is rebuilt each time, and a null collection leaves it empty.
                lstCertificates.Items.Clear();
                if (value != null)
                {
                    foreach (Certificate certificate in value)
                    {
                        lstCertificates.Items.Add(certificate);
                    }
                }
            }
        }

        /// <summary>
        /// The certificate selected in the list; setting one that is not listed clears the
        /// selection.
        /// </summary>
        public Certificate SelectedCertificate
        {
            get
            {
                return lstCertificates.SelectedItem as Certificate;
            }
            set
            {
                // Clearing first means a certificate that is not listed leaves nothing selected.
                lstCertificates.SelectedIndex = -1;
                if (value != null)
                {
                    for (int i = 0; i < lstCertificates.Items.Count; i++)
                    {
                        Certificate certificate = (Certificate)lstCertificates.Items[i];
                        // Matching is by thumbprint, so an equal certificate held in another
                        // instance, such as one read afresh from a store, is still found.
                        if (certificate.Thumbprint == value.Thumbprint)
                        {
                            lstCertificates.SelectedIndex = i;
                            break;
                        }
                    }
                }
                // This is set explicitly because SelectedIndexChanged does not fire when the index
                // ends where it started, for example when it stays at -1.
                certificateViewer.Certificate = SelectedCertificate;
            }
        }

        private void lstCertificates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the viewer in step when the user changes the selection; a cleared selection
            // passes null.
            certificateViewer.Certificate = SelectedCertificate;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCertificateFrm));
            this.lstCertificates = new System.Windows.Forms.ListBox();
            this.certificateViewer = new SytaNor.Sms.Tools.UI.Certifikaty.CertificateViewer();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstCertificates
            // 
            resources.ApplyResources(this.lstCertificates, "lstCertificates");
            this.lstCertificates.DisplayMember = "SubjectCN";
            this.lstCertificates.Name = "lstCertificates";
            this.lstCertificates.SelectedIndexChanged += new System.EventHandler(this.lstCertificates_SelectedIndexChanged);
            // 
            // certificateViewer
            // 
            resources.ApplyResources(this.certificateViewer, "certificateViewer");
            this.certificateViewer.Name = "certificateViewer";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectCertificateFrm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lstCertificates);
            this.Controls.Add(this.certificateViewer);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCertificateFrm";
            this.ShowInTaskbar = false;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
