/*
 * A WinForms user control that shows a configuration detail control inside a rounded panel, with
 * OK, Cancel, About and Migration buttons below it. Most properties pass straight through to the
 * inner detail control, so the host reads and writes configuration values here while the detail
 * control holds them. The OK, Cancel and Migration buttons carry dialog results that close a modal
 * parent. A Migration click also records a flag that the host can read afterwards.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using SytaNor.Sms.InformationmessageBox;
using SytaNor.Sms.Migration;
using SytaNor.Sms.Tools.UI.Common;

#endregion Using Directives

namespace SytaNor.Sms.Configuration
{
    public class CtrConfig : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Starts false and becomes true only in the Migration click handler; nothing in this
        /// control resets it.
        /// </summary>
        private bool runMigrationFlag;
        private MigrationStatus actualMigrationStatus = MigrationStatus.NONE;

        private IContainer components;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnOK;
        private CtrConfigDetail controlConfigDetail;
        private RoundCornerPanel roundCornerPanelFill;
        private Button btnAboutApp;
        private Button btnMigration;

        #endregion Private Fields

        #region Constructors

        public CtrConfig()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The detail control is created in InitializeComponent, so these pass-through properties
        /// work from construction onward.
        /// </summary>
        internal XmlConfigurationUser XmlConfiguration
        {
            get { return controlConfigDetail.XmlConfiguration; }
            set { controlConfigDetail.XmlConfiguration = value; }
        }

        internal bool ChangePasswordEnabled
        {
            get { return controlConfigDetail.ChangePasswordEnabled; }
            set { controlConfigDetail.ChangePasswordEnabled = value; }
        }

        internal bool ChangeSendTimePlanSmsEnabled
        {
            get { return controlConfigDetail.ChangeSendTimePlanSmsEnabled; }
            set { controlConfigDetail.ChangeSendTimePlanSmsEnabled = value; }
        }

        internal MigrationStatus ActualMigrationStatus
        {
            set { actualMigrationStatus = value; }
        }

        internal bool RunMigrationFlag
        {
            get { return runMigrationFlag; }
        }

        internal bool SmsFromEbooking
        {
            get { return controlConfigDetail.SmsFromEbooking; }
            set { controlConfigDetail.SmsFromEbooking = value; }
        }

        internal bool SmsFromEbookingEnabled
        {
            get { return controlConfigDetail.SmsFromEbookingEnabled; }
            set { controlConfigDetail.SmsFromEbookingEnabled = value; }
        }

        internal int MaxAutonomSms
        {
            get { return controlConfigDetail.MaxAutonomSms; }
            set { controlConfigDetail.MaxAutonomSms = value; }
        }

        /// <summary>
        /// Write-only: the list goes straight to the detail control and cannot be read back through
        /// this control.
        /// </summary>
        internal List<string> Email
        {
            set { controlConfigDetail.Email = value; }
        }

        #endregion Properties

        #region Protected Methods

        /// <summary>
        /// Escape acts like Cancel, but only while Cancel is enabled. Returning true marks the key
        /// as handled; any other key, or Escape while Cancel is disabled, falls through to the base
        /// handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData == (Keys.Escape)) && (btnCancel.Enabled == true))
            {
                this.ParentForm.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Events Handlers

        /// <summary>
        /// The Migration button is hidden on every load, whatever visibility the applied resources
        /// gave it.
        /// </summary>
        private void CtrConfig_Load(object sender, EventArgs e)
        {
            this.btnMigration.Visible = false;
        }

        private void btnAboutApp_Click(object sender, EventArgs e)
        {
            // The text combines the executing assembly's version with the configured phone number,
            // so XmlConfiguration must be set before this button is clicked.
            InformationMessageBox.ShowModal(this, Localizer.Message("PRODUCT_VERSION_1", Assembly.GetExecutingAssembly().GetName().Version, XmlConfiguration.PhoneNumberMo), LocalizerName.INFORMATION_ABOUT_PRODUCT);
        }

        private void btnMigration_Click(object sender, EventArgs e)
        {
            // Clicking migration sets the flag, and the button's Cancel dialog result then
            // closes a modal parent dialog.
            runMigrationFlag = true;
        }
        #endregion Private Events Handlers

        #region Component Designer generated code

        /// <summary>
        /// Layout stays suspended while children are added and resources applied, then resumes for
        /// the panels and the control itself at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrConfig));
            this.pnlButtons = new Panel();
            this.btnMigration = new Button();
            this.btnAboutApp = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.controlConfigDetail = new CtrConfigDetail();
            this.roundCornerPanelFill = new RoundCornerPanel();
            this.pnlButtons.SuspendLayout();
            this.roundCornerPanelFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnMigration);
            this.pnlButtons.Controls.Add(this.btnAboutApp);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnMigration
            // 
            resources.ApplyResources(this.btnMigration, "btnMigration");
            this.btnMigration.BackColor = Color.FromArgb(141, 197, 230);
            this.btnMigration.DialogResult = DialogResult.Cancel;
            this.btnMigration.ForeColor = Color.FromArgb(20, 61, 90);
            this.btnMigration.Name = "btnMigration";
            this.btnMigration.UseVisualStyleBackColor = true;
            this.btnMigration.Click += new EventHandler(this.btnMigration_Click);
            // 
            // btnAboutApp
            // 
            resources.ApplyResources(this.btnAboutApp, "btnAboutApp");
            this.btnAboutApp.BackColor = Color.FromArgb(141, 197, 230);
            this.btnAboutApp.ForeColor = Color.FromArgb(20, 61, 90);
            this.btnAboutApp.Name = "btnAboutApp";
            this.btnAboutApp.UseVisualStyleBackColor = true;
            this.btnAboutApp.Click += new EventHandler(this.btnAboutApp_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = Color.FromArgb(141, 197, 230);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.FromArgb(20, 61, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = Color.FromArgb(141, 197, 230);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.ForeColor = Color.FromArgb(20, 61, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // controlConfigDetail
            // 
            resources.ApplyResources(this.controlConfigDetail, "controlConfigDetail");
            this.controlConfigDetail.Name = "controlConfigDetail";
            // 
            // roundCornerPanelFill
            // 
            this.roundCornerPanelFill.BackColor = Color.FromArgb(237, 244, 255);
            this.roundCornerPanelFill.BorderColor = Color.FromArgb(141, 197, 230);
            this.roundCornerPanelFill.Controls.Add(this.controlConfigDetail);
            this.roundCornerPanelFill.Controls.Add(this.pnlButtons);
            resources.ApplyResources(this.roundCornerPanelFill, "roundCornerPanelFill");
            this.roundCornerPanelFill.Name = "roundCornerPanelFill";
            // 
            // CtrConfig
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.White;
            this.Controls.Add(this.roundCornerPanelFill);
            this.Name = "CtrConfig";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.CtrConfig_Load);
            this.pnlButtons.ResumeLayout(false);
            this.roundCornerPanelFill.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
