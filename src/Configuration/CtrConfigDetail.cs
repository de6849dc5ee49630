/*
 * User control that lays out one XmlConfigurationUser's settings as label and editor rows in a
 * two-column table. Setting XmlConfiguration keeps the reference and fills the controls; reading
 * it writes the current control values back into that same instance and returns it. The e-booking
 * flag, the limit and the e-mail list are separate properties kept only in their controls, and the
 * admin-only parts are switched by ChangePasswordEnabled and ChangeSendTimePlanSmsEnabled.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using SytaNor.Sms.Tools;

#endregion Using Directives

namespace SytaNor.Sms.Configuration
{
    /// <summary>
    /// Edits the settings of one XmlConfigurationUser; the values go back into that instance when
    /// XmlConfiguration is read.
    /// </summary>
    public class CtrConfigDetail : UserControl
    {
        #region Private Fields

        /// <summary>
        /// The caller's instance, not a copy; the XmlConfiguration getter overwrites its values.
        /// </summary>
        private XmlConfigurationUser xmlConfiguration;
        private bool changePasswordEnabled;

        private IContainer components;
        private TableLayoutPanel tblValues;
        private Label lblLogin;
        private TextBox txtLogin;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnChangePassword;
        private Label lblUrl;
        private TextBox txtUrl;
        private Label lblProvider;
        private ComboBox cmbProvider;
        private Label lblEnviroment;
        private ComboBox cmbEnviroment;
        private Label lblLanguage;
        private ComboBox cmbLanguage;
        private Label lblFooter;
        private TextBox txtFooter;
        private CheckBox chkDiacriticsSupported;
        private Label lblPhoneNumberMo;
        private TextBox txtPhoneNumberMo;
        private CheckBox chkReceiveAllowed;
        private Label lblSendTimePlanSms;
        private DateTimePicker dtpSendTimePlanSms;
        private CheckBox chkSmsFromEbooking;
        private Label lblMaxAutonomSms;
        private NumericUpDown numMaxAutonomSms;
        private Label lblEmail;
        private TextBox txtEmail;

        #endregion Private Fields

        #region Constructors

        public CtrConfigDetail()
        {
            this.InitializeComponent();

            // The combos hold the boxed enum values, so the setter's SelectedItem can match a
            // value and the getter's cast can unbox it.
            foreach (object item in Enum.GetValues(typeof(SmsProvider))) this.cmbProvider.Items.Add(item);
            foreach (object item in Enum.GetValues(typeof(SmsEnviroment))) this.cmbEnviroment.Items.Add(item);
            foreach (object item in Enum.GetValues(typeof(GuiEnviroment))) this.cmbLanguage.Items.Add(item);
        }

        #endregion Constructors

        #region Properties

        internal XmlConfigurationUser XmlConfiguration
        {
            get
            {
                // Before a configuration is set, the getter returns null and leaves the controls
                // alone; if a combo has no selection, its unboxing cast throws.
                if (this.xmlConfiguration != null)
                {
                    this.xmlConfiguration.Login = this.txtLogin.Text;
                    this.xmlConfiguration.Password = this.txtPassword.Text;
                    this.xmlConfiguration.Url = this.txtUrl.Text;
                    this.xmlConfiguration.Provider = (SmsProvider)this.cmbProvider.SelectedItem;
                    this.xmlConfiguration.Enviroment = (SmsEnviroment)this.cmbEnviroment.SelectedItem;
                    this.xmlConfiguration.Language = (GuiEnviroment)this.cmbLanguage.SelectedItem;
                    this.xmlConfiguration.Footer = this.txtFooter.Text;
                    this.xmlConfiguration.DiacriticsSupported = this.chkDiacriticsSupported.Checked;
                    this.xmlConfiguration.PhoneNumberMo = this.txtPhoneNumberMo.Text;
                    this.xmlConfiguration.ReceiveAllowed = this.chkReceiveAllowed.Checked;
                    // Only the time of day is kept, so the picker's date part does not matter.
                    this.xmlConfiguration.SendTimePlanSms = this.dtpSendTimePlanSms.Value.TimeOfDay;
                }
                return this.xmlConfiguration;
            }
            set
            {
                // The reference is stored first and the following lines read from value, so value
                // must not be null.
                this.xmlConfiguration = value;
                this.txtLogin.Text = value.Login;
                this.txtPassword.Text = value.Password;
                this.txtUrl.Text = value.Url;
                this.cmbProvider.SelectedItem = value.Provider;
                this.cmbEnviroment.SelectedItem = value.Enviroment;
                this.cmbLanguage.SelectedItem = value.Language;
                this.txtFooter.Text = value.Footer;
                this.chkDiacriticsSupported.Checked = value.DiacriticsSupported;
                this.txtPhoneNumberMo.Text = value.PhoneNumberMo;
                this.chkReceiveAllowed.Checked = value.ReceiveAllowed;
                // The span is added to today's date: 07:30 shows as 07:30, while 1.02:00:00 lands
                // on tomorrow at 02:00 and is read back as 02:00.
                this.dtpSendTimePlanSms.Value = DateTime.Today.Add(value.SendTimePlanSms);
            }
        }

        internal bool ChangePasswordEnabled
        {
            get { return this.changePasswordEnabled; }
            set
            {
                this.changePasswordEnabled = value;
                // The button starts hidden in the designer, so only a true value shows it.
                this.btnChangePassword.Visible = value;
            }
        }

        internal bool ChangeSendTimePlanSmsEnabled
        {
            get { return this.dtpSendTimePlanSms.Enabled; }
            // Disabling only blocks editing; the getter still reads the picker's value.
            set { this.dtpSendTimePlanSms.Enabled = value; }
        }

        internal bool SmsFromEbooking
        {
            get { return this.chkSmsFromEbooking.Checked; }
            set { this.chkSmsFromEbooking.Checked = value; }
        }

        internal bool SmsFromEbookingEnabled
        {
            get { return this.chkSmsFromEbooking.Enabled; }
            set { this.chkSmsFromEbooking.Enabled = value; }
        }

        internal int MaxAutonomSms
        {
            get { return (int)this.numMaxAutonomSms.Value; }
            // Value is decimal; with Maximum int.MaxValue the cast back fits, and a value outside
            // Minimum..Maximum throws.
            set { this.numMaxAutonomSms.Value = value; }
        }

        internal List<string> Email
        {
            // Write-only display: null clears the box, and a list [a, b] shows as "a, b" in a
            // read-only text box.
            set { this.txtEmail.Text = value == null ? "" : string.Join(", ", value); }
        }

        #endregion Properties

        #region Protected Methods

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

        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            TraceHelper.WriteLine(this, "+", "btnChangePassword_Click");

            // The dialog gets the current, unsaved text of the URL, login and password boxes; on
            // OK only the password box changes, and the new password reaches the configuration
            // when XmlConfiguration is next read.
            using (ChngPasswordFrm chngPasswordFrm = new ChngPasswordFrm(null))
            {
                chngPasswordFrm.Url = this.txtUrl.Text;
                chngPasswordFrm.Login = this.txtLogin.Text;
                chngPasswordFrm.Password = this.txtPassword.Text;
                if (chngPasswordFrm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtPassword.Text = chngPasswordFrm.NewPassword;
                }
            }

            TraceHelper.WriteLine(this, "-", "btnChangePassword_Click");
        }

        #endregion Private Events Handlers

        #region Component Designer generated code

        /// <summary>
        /// Fifteen rows with a 200-pixel label column and a stretching editor column; the button
        /// and the check boxes sit alone in column 1 on rows 2, 8, 10 and 12. The numeric box is
        /// wrapped in BeginInit and EndInit while its Maximum is raised to int.MaxValue.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrConfigDetail));
            this.tblValues = new TableLayoutPanel();
            this.lblLogin = new Label();
            this.txtLogin = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnChangePassword = new Button();
            this.lblUrl = new Label();
            this.txtUrl = new TextBox();
            this.lblProvider = new Label();
            this.cmbProvider = new ComboBox();
            this.lblEnviroment = new Label();
            this.cmbEnviroment = new ComboBox();
            this.lblLanguage = new Label();
            this.cmbLanguage = new ComboBox();
            this.lblFooter = new Label();
            this.txtFooter = new TextBox();
            this.chkDiacriticsSupported = new CheckBox();
            this.lblPhoneNumberMo = new Label();
            this.txtPhoneNumberMo = new TextBox();
            this.chkReceiveAllowed = new CheckBox();
            this.lblSendTimePlanSms = new Label();
            this.dtpSendTimePlanSms = new DateTimePicker();
            this.chkSmsFromEbooking = new CheckBox();
            this.lblMaxAutonomSms = new Label();
            this.numMaxAutonomSms = new NumericUpDown();
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.tblValues.SuspendLayout();
            ((ISupportInitialize)(this.numMaxAutonomSms)).BeginInit();
            this.SuspendLayout();
            // 
            // tblValues
            // 
            this.tblValues.ColumnCount = 2;
            this.tblValues.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.tblValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblValues.Controls.Add(this.lblLogin, 0, 0);
            this.tblValues.Controls.Add(this.txtLogin, 1, 0);
            this.tblValues.Controls.Add(this.lblPassword, 0, 1);
            this.tblValues.Controls.Add(this.txtPassword, 1, 1);
            this.tblValues.Controls.Add(this.btnChangePassword, 1, 2);
            this.tblValues.Controls.Add(this.lblUrl, 0, 3);
            this.tblValues.Controls.Add(this.txtUrl, 1, 3);
            this.tblValues.Controls.Add(this.lblProvider, 0, 4);
            this.tblValues.Controls.Add(this.cmbProvider, 1, 4);
            this.tblValues.Controls.Add(this.lblEnviroment, 0, 5);
            this.tblValues.Controls.Add(this.cmbEnviroment, 1, 5);
            this.tblValues.Controls.Add(this.lblLanguage, 0, 6);
            this.tblValues.Controls.Add(this.cmbLanguage, 1, 6);
            this.tblValues.Controls.Add(this.lblFooter, 0, 7);
            this.tblValues.Controls.Add(this.txtFooter, 1, 7);
            this.tblValues.Controls.Add(this.chkDiacriticsSupported, 1, 8);
            this.tblValues.Controls.Add(this.lblPhoneNumberMo, 0, 9);
            this.tblValues.Controls.Add(this.txtPhoneNumberMo, 1, 9);
            this.tblValues.Controls.Add(this.chkReceiveAllowed, 1, 10);
            this.tblValues.Controls.Add(this.lblSendTimePlanSms, 0, 11);
            this.tblValues.Controls.Add(this.dtpSendTimePlanSms, 1, 11);
            this.tblValues.Controls.Add(this.chkSmsFromEbooking, 1, 12);
            this.tblValues.Controls.Add(this.lblMaxAutonomSms, 0, 13);
            this.tblValues.Controls.Add(this.numMaxAutonomSms, 1, 13);
            this.tblValues.Controls.Add(this.lblEmail, 0, 14);
            this.tblValues.Controls.Add(this.txtEmail, 1, 14);
            resources.ApplyResources(this.tblValues, "tblValues");
            this.tblValues.Name = "tblValues";
            this.tblValues.RowCount = 15;
            // 
            // lblLogin
            // 
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.Name = "lblLogin";
            // 
            // txtLogin
            // 
            resources.ApplyResources(this.txtLogin, "txtLogin");
            this.txtLogin.Name = "txtLogin";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnChangePassword
            // 
            resources.ApplyResources(this.btnChangePassword, "btnChangePassword");
            this.btnChangePassword.BackColor = System.Drawing.Color.FromArgb(141, 197, 230);
            this.btnChangePassword.ForeColor = System.Drawing.Color.FromArgb(20, 61, 90);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.UseVisualStyleBackColor = true;
            this.btnChangePassword.Visible = false;
            this.btnChangePassword.Click += new EventHandler(this.btnChangePassword_Click);
            // 
            // lblUrl
            // 
            resources.ApplyResources(this.lblUrl, "lblUrl");
            this.lblUrl.Name = "lblUrl";
            // 
            // txtUrl
            // 
            resources.ApplyResources(this.txtUrl, "txtUrl");
            this.txtUrl.Name = "txtUrl";
            // 
            // lblProvider
            // 
            resources.ApplyResources(this.lblProvider, "lblProvider");
            this.lblProvider.Name = "lblProvider";
            // 
            // cmbProvider
            // 
            resources.ApplyResources(this.cmbProvider, "cmbProvider");
            this.cmbProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProvider.Name = "cmbProvider";
            // 
            // lblEnviroment
            // 
            resources.ApplyResources(this.lblEnviroment, "lblEnviroment");
            this.lblEnviroment.Name = "lblEnviroment";
            // 
            // cmbEnviroment
            // 
            resources.ApplyResources(this.cmbEnviroment, "cmbEnviroment");
            this.cmbEnviroment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEnviroment.Name = "cmbEnviroment";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // lblFooter
            // 
            resources.ApplyResources(this.lblFooter, "lblFooter");
            this.lblFooter.Name = "lblFooter";
            // 
            // txtFooter
            // 
            resources.ApplyResources(this.txtFooter, "txtFooter");
            this.txtFooter.Name = "txtFooter";
            // 
            // chkDiacriticsSupported
            // 
            resources.ApplyResources(this.chkDiacriticsSupported, "chkDiacriticsSupported");
            this.chkDiacriticsSupported.Name = "chkDiacriticsSupported";
            this.chkDiacriticsSupported.UseVisualStyleBackColor = true;
            // 
            // lblPhoneNumberMo
            // 
            resources.ApplyResources(this.lblPhoneNumberMo, "lblPhoneNumberMo");
            this.lblPhoneNumberMo.Name = "lblPhoneNumberMo";
            // 
            // txtPhoneNumberMo
            // 
            resources.ApplyResources(this.txtPhoneNumberMo, "txtPhoneNumberMo");
            this.txtPhoneNumberMo.Name = "txtPhoneNumberMo";
            // 
            // chkReceiveAllowed
            // 
            resources.ApplyResources(this.chkReceiveAllowed, "chkReceiveAllowed");
            this.chkReceiveAllowed.Name = "chkReceiveAllowed";
            this.chkReceiveAllowed.UseVisualStyleBackColor = true;
            // 
            // lblSendTimePlanSms
            // 
            resources.ApplyResources(this.lblSendTimePlanSms, "lblSendTimePlanSms");
            this.lblSendTimePlanSms.Name = "lblSendTimePlanSms";
            // 
            // dtpSendTimePlanSms
            // 
            resources.ApplyResources(this.dtpSendTimePlanSms, "dtpSendTimePlanSms");
            this.dtpSendTimePlanSms.CustomFormat = "HH:mm";
            this.dtpSendTimePlanSms.Format = DateTimePickerFormat.Custom;
            this.dtpSendTimePlanSms.Name = "dtpSendTimePlanSms";
            this.dtpSendTimePlanSms.ShowUpDown = true;
            // 
            // chkSmsFromEbooking
            // 
            resources.ApplyResources(this.chkSmsFromEbooking, "chkSmsFromEbooking");
            this.chkSmsFromEbooking.Name = "chkSmsFromEbooking";
            this.chkSmsFromEbooking.UseVisualStyleBackColor = true;
            // 
            // lblMaxAutonomSms
            // 
            resources.ApplyResources(this.lblMaxAutonomSms, "lblMaxAutonomSms");
            this.lblMaxAutonomSms.Name = "lblMaxAutonomSms";
            // 
            // numMaxAutonomSms
            // 
            resources.ApplyResources(this.numMaxAutonomSms, "numMaxAutonomSms");
            this.numMaxAutonomSms.Maximum = int.MaxValue;
            this.numMaxAutonomSms.Name = "numMaxAutonomSms";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            // 
            // CtrConfigDetail
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblValues);
            this.Name = "CtrConfigDetail";
            resources.ApplyResources(this, "$this");
            this.tblValues.ResumeLayout(false);
            this.tblValues.PerformLayout();
            ((ISupportInitialize)(this.numMaxAutonomSms)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
