/*
 * A Windows Forms control that gathers filter conditions for a list of stored messages and tells
 * its host when to reload. Conditions include delivery status, a date range, mobile, name and text
 * search terms, a deleted flag, a mode flag and a user name, and the host reads them through the
 * internal read-only properties. The host is told by raising CtrFilterSet_LoadClick, either at
 * once from the load button or 3 seconds after the last change to a condition. Each change handler
 * passes through OnFilterConditionChanged, which restarts the shared timer, so a burst of edits
 * causes only one reload. The date pickers are checked only when they lose focus, and the user may
 * be asked to correct a reversed or overlong range.
 */
using SytaNor.Sms.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SytaNor.Sms.StoreSms
{
    /// <summary>
    /// Filter setting for store user.
    /// </summary>
    public class CtrStoreUserFilter : UserControl
    {
        /// <summary>
        /// Gates every change handler; it is false until the constructor has selected the first
        /// delivery status and again while FillListNameUser binds the user list, so that these
        /// code-driven changes do not start a reload.
        /// </summary>
        bool reactEvents; 
        /// <summary>
        /// Set once FillListNameUser has run; the host reads it through ListsFilled so it can tell
        /// whether the user list still needs loading.
        /// </summary>
        bool listsFilled;

        /// <summary>
        /// InitializeComponent must run first because it creates the controls and the three
        /// delivery status items; index 0 is then selected while reactEvents is still false, so no
        /// reload is queued.
        /// </summary>
        public CtrStoreUserFilter()
        {
            InitializeComponent();
            cmbDeliveryStatus.SelectedIndex = 0;
            reactEvents = true;
        }


        /// <summary>
        /// Raised with the button as sender on a manual load and with this control as sender when
        /// the timer fires; subscribers read the internal properties to build the query.
        /// </summary>
        public event EventHandler CtrFilterSet_LoadClick;

        /// <summary>
        /// Stopping the timer first drops any delayed reload that is pending, so a click right
        /// after an edit does not lead to a second load 3 seconds later.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            CtrFilterSet_LoadClick(sender, e); 
        }


        /// <summary>
        /// Debounces changes: the first change starts the 3-second timer and any later change
        /// restarts it. For example, edits at 0 s and 2 s give one load at about 5 s. Nothing
        /// happens in design mode or while reactEvents is false.
        /// </summary>
        protected virtual void OnFilterConditionChanged(EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) & reactEvents)
            {
                if (!timer1.Enabled)
                {
                    timer1.Enabled = true;
                }
                else
                {
                    timer1.Stop();
                    timer1.Start(); 
                }
            }
        }

        /// <summary>
        /// The timer is disabled before raising the event, so each burst of changes produces one
        /// load.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (CtrFilterSet_LoadClick != null)
            {
                CtrFilterSet_LoadClick(this, e);
            }
        }


        internal bool DeliveryStatusChecked
        {
            get
            {
                return this.Enabled; 
            }
        }

        /// <summary>
        /// Index of the chosen item among the three added in InitializeComponent; the constructor
        /// starts it at 0.
        /// </summary>
        internal int DeliveryStatusFilter
        {
            get
            {
                return cmbDeliveryStatus.SelectedIndex; 
            }
        }

        internal DateTime PeriodFrom
        {
            get
            {
                return dtpPeriodFrom.Value; 
            }
        }

        internal DateTime PeriodTo
        {
            get
            {
                return dtpPeriodTo.Value;
            }
        }

        internal bool MobileTermChecked
        {
            get
            {
                return chbMobileTerm.Checked; 
            }
        }

        /// <summary>
        /// Every space is removed, not just those at the ends, because the box accepts spaces
        /// (AllowSpace). For example, "+420 777 123" becomes "+420777123".
        /// </summary>
        internal string MobileTerm
        {
            get
            {
                return txtMobileTerm.Text.Replace(" ", "").Trim().ToUpper();
            }
        }

        internal bool NameTermChecked
        {
            get
            {
                return chbNameTerm.Checked; 
            }
        }

        internal string NameTerm
        {
            get
            {
                // Spaces are removed at the ends only, so " jan novak " becomes "JAN NOVAK".
                return txtNameTerm.Text.Trim().ToUpper(); 
            }
        }

        internal bool TextSmsChecked
        {
            get
            {
                return chbTextSms.Checked; 
            }
        }

        internal string TextSms
        {
            get
            {
                // Spaces are removed at the ends only.
                return txtTextSms.Text.Trim().ToUpper();
            }
        }


        internal bool DeletedChecked
        {
            get
            {
                return chbDeleted.Checked; 
            }
        }

        internal bool InAutonomMode
        {
            get
            {
                return chbInAutonomMode.Checked; 
            }
        }

        internal bool NameUserChecked
        {
            get
            {
                return chbNameUser.Checked; 
            }
        }

        /// <summary>
        /// Returns an empty string when no user is selected, for instance before FillListNameUser
        /// has bound a list.
        /// </summary>
        internal string NameUser
        {
            get
            {
                String s = ""; 
                if (cmbNameUser.SelectedValue != null)
                {
                    s = cmbNameUser.SelectedValue.ToString();
                }
                return s; 
            }
        }

        internal bool ListsFilled
        {
            get
            {
                return listsFilled; 
            }
        }

        /// <summary>
        /// reactEvents is cleared while DataSource is assigned because binding a list selects an
        /// item and raises SelectedIndexChanged, which would otherwise queue a reload.
        /// </summary>
        internal void FillListNameUser(IList<String> nameUsers)
        {
            listsFilled = true;
            reactEvents = false;
            cmbNameUser.DataSource = nameUsers;
            reactEvents = true; 
        }

        /// <summary>
        /// Each change handler uses the same guard. It skips design mode, a hidden or disabled
        /// control, and code-driven changes made while reactEvents is false.
        /// </summary>
        private void cmbDeliveryStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs()); 
            }
        }

        private void dtpPeriodFrom_ValueChanged(object sender, EventArgs e)
        {
        }

        private void dtpPeriodTo_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The text box is enabled or disabled even when the guard below blocks the reload, so the
        /// box always matches the check box.
        /// </summary>
        private void chbMobileTerm_CheckedChanged(object sender, EventArgs e)
        {
            if (chbMobileTerm.Checked)
            {
                txtMobileTerm.Enabled = true; 
            } 
            else
            {
                txtMobileTerm.Enabled = false; 
            }

            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs()); 
            }
        }

        private void txtMobileTerm_TextChanged(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }

        private void chbNameTerm_CheckedChanged(object sender, EventArgs e)
        {
            if (chbNameTerm.Checked)
            {
                txtNameTerm.Enabled = true; 
            }
            else
            {
                txtNameTerm.Enabled = false; 
            }

            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs()); 
            }
        }

        private void txtNameTerm_TextChanged(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }

        private void chbTextSms_CheckedChanged(object sender, EventArgs e)
        {
            if (chbTextSms.Checked)
            {
                txtTextSms.Enabled = true; 
            }
            else
            {
                txtTextSms.Enabled = false; 
            }

            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }

        private void txtTextSms_TextChanged(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }

        private void chbDeleted_CheckedChanged(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }

        private void chbInAutonomMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }


        private void chbNameUser_CheckedChanged(object sender, EventArgs e)
        {
            if (chbNameUser.Checked)
            {
                cmbNameUser.Enabled = true;
            }
            else
            {
                cmbNameUser.Enabled = false;
            }
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }

        private void cmbNameUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents)
            {
                OnFilterConditionChanged(new EventArgs());
            }
        }


        /// <summary>
        /// Runs when the From picker loses focus, since the ValueChanged handlers do nothing. If
        /// From is after To, it offers to set To one month after From. Declining leaves the
        /// reversed range in place and the rest of the checks still run.
        /// </summary>
        private void dtpPeriodFrom_Leave(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents && !IsDisposed)
            {
                if (dtpPeriodFrom.Value > dtpPeriodTo.Value)
                {
                    String pomstr = "WARNING_FILTR_DATUM_MATCH_OD";
                    object[] o = new object[] { (dtpPeriodFrom.Value.AddMonths(1)).ToString("dd.MM.yyyy") };
                    if (System.Windows.Forms.MessageBox.Show(Localizer.Message(pomstr, o), LocalizerMessage.QUESTION_MESSAGE, System.Windows.Forms.MessageBoxButtons.YesNo) ==
                     System.Windows.Forms.DialogResult.Yes)
                    {
                        dtpPeriodTo.Value = dtpPeriodFrom.Value.AddMonths(1);
                    }
                }

                // A range of three months or more is too long. For From 15.01 and To 20.04, From
                // plus 3 months is 15.04, which is not after 20.04, so the user is offered To =
                // 14.04. AddMonths clamps to the end of the month, so From 30.11 gives 28.02
                // (29.02 in leap years) and a proposed To one day earlier.
                if ((dtpPeriodFrom.Value.AddMonths(3)).CompareTo(dtpPeriodTo.Value) <= 0)
                {
                    DateTime datum_od = dtpPeriodFrom.Value.AddMonths(3);
                    DateTime datum_do = datum_od.AddDays(-1);
                    String pomstr = "WARNING_LONG_TIMEPERIOD";
                    object[] o = new object[] { (dtpPeriodFrom.Value).ToString("dd.MM.yyyy"), datum_do.ToString("dd.MM.yyyy") };
                    // The localized text holds a literal backslash-n, which is turned into a real
                    // line break for the message box.
                    if (System.Windows.Forms.MessageBox.Show(Localizer.Message(pomstr, o).Replace("\\n", "\n"), LocalizerMessage.QUESTION_MESSAGE, System.Windows.Forms.MessageBoxButtons.YesNo) ==
                      System.Windows.Forms.DialogResult.Yes)
                    {
                        dtpPeriodTo.Value = datum_do;
                        OnFilterConditionChanged(new EventArgs());
                    }
                    else
                    {
                        // On refusal, focus goes back to From and no reload is queued; leaving the
                        // picker again repeats the check.
                        dtpPeriodFrom.Focus();
                    }
                }
                else
                {
                    OnFilterConditionChanged(new EventArgs());
                }
            }
        }


        /// <summary>
        /// Mirrors the From handler from the To side. A reversed range leads to an offer of From =
        /// To minus one month, and an overlong range is shortened by moving From. For To 20.04 and
        /// From 10.01, To minus 3 months is 20.01, which is not before 10.01, so the user is
        /// offered From = 21.01.
        /// </summary>
        private void dtpPeriodTo_Leave(object sender, EventArgs e)
        {
            if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents && !IsDisposed)
            {
                if (dtpPeriodFrom.Value > dtpPeriodTo.Value)
                {
                    String pomstr = "WARNING_FILTR_DATUM_MATCH_DO";
                    object[] o = new object[] { (dtpPeriodTo.Value.AddMonths(-1)).ToString("dd.MM.yyyy") };
                    if (System.Windows.Forms.MessageBox.Show(Localizer.Message(pomstr, o), LocalizerMessage.QUESTION_MESSAGE, System.Windows.Forms.MessageBoxButtons.YesNo) ==
                    System.Windows.Forms.DialogResult.Yes)
                    {
                        dtpPeriodFrom.Value = dtpPeriodTo.Value.AddMonths(-1);
                    }
                }

                if ((dtpPeriodTo.Value.AddMonths(-3)).CompareTo(dtpPeriodFrom.Value) >= 0)
                {
                    DateTime datum_od = dtpPeriodTo.Value.AddMonths(-3);
                    DateTime datum_do = datum_od.AddDays(1);
                    String pomstr = "WARNING_LONG_TIMEPERIOD";
                    object[] o = new object[] { datum_do.ToString("dd.MM.yyyy"), (dtpPeriodTo.Value).ToString("dd.MM.yyyy") };
                    if (System.Windows.Forms.MessageBox.Show(Localizer.Message(pomstr, o).Replace("\\n", "\n"), LocalizerMessage.QUESTION_MESSAGE, System.Windows.Forms.MessageBoxButtons.YesNo) ==
                    System.Windows.Forms.DialogResult.Yes)
                    {
                        dtpPeriodFrom.Value = datum_do;
                        OnFilterConditionChanged(new EventArgs());
                    }
                    else
                    {
                        dtpPeriodTo.Focus();
                    }
                }
                else
                {
                    OnFilterConditionChanged(new EventArgs());
                }

            }
        }


        /// <summary>
        /// Sets a default range of the last seven days. These assignments queue no reload, because
        /// the ValueChanged handlers are empty and the range is only checked on Leave.
        /// </summary>
        private void CtrStoreUserFilter_Load(object sender, EventArgs e)
        {
            dtpPeriodTo.Value = DateTime.Today;
            dtpPeriodFrom.Value = DateTime.Today.AddDays(-7d);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer and the tooltip, so disposing it also stops any pending
            // delayed load.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, applies localized texts and layout from resources, and wires
        /// every handler. The timer Interval of 3000 ms set here is the debounce delay used by
        /// OnFilterConditionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrStoreUserFilter));
            this.cmbDeliveryStatus = new System.Windows.Forms.ComboBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dtpPeriodFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpPeriodTo = new System.Windows.Forms.DateTimePicker();
            this.chbMobileTerm = new System.Windows.Forms.CheckBox();
            this.chbNameTerm = new System.Windows.Forms.CheckBox();
            this.txtNameTerm = new System.Windows.Forms.TextBox();
            this.chbTextSms = new System.Windows.Forms.CheckBox();
            this.txtTextSms = new System.Windows.Forms.TextBox();
            this.chbDeleted = new System.Windows.Forms.CheckBox();
            this.chbNameUser = new System.Windows.Forms.CheckBox();
            this.cmbNameUser = new System.Windows.Forms.ComboBox();
            this.lblNadpis = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chbInAutonomMode = new System.Windows.Forms.CheckBox();
            this.txtMobileTerm = new SytaNor.Sms.Tools.NumericTextBox();
            this.SuspendLayout();
            // 
            // cmbDeliveryStatus
            // 
            this.cmbDeliveryStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeliveryStatus.Items.AddRange(new object[] {
            resources.GetString("cmbDeliveryStatus.Items"),
            resources.GetString("cmbDeliveryStatus.Items1"),
            resources.GetString("cmbDeliveryStatus.Items2")});
            resources.ApplyResources(this.cmbDeliveryStatus, "cmbDeliveryStatus");
            this.cmbDeliveryStatus.Name = "cmbDeliveryStatus";
            this.toolTip1.SetToolTip(this.cmbDeliveryStatus, resources.GetString("cmbDeliveryStatus.ToolTip"));
            this.cmbDeliveryStatus.SelectedIndexChanged += new System.EventHandler(this.cmbDeliveryStatus_SelectedIndexChanged);
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.BackColor = System.Drawing.Color.White;
            this.btnLoad.ForeColor = System.Drawing.Color.FromArgb(20, 61, 90);
            this.btnLoad.Image = SytaNor.Sms.Properties.Resources.Refresh;
            this.btnLoad.Name = "btnLoad";
            this.toolTip1.SetToolTip(this.btnLoad, resources.GetString("btnLoad.ToolTip"));
            this.btnLoad.UseVisualStyleBackColor = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dtpPeriodFrom
            // 
            this.dtpPeriodFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpPeriodFrom, "dtpPeriodFrom");
            this.dtpPeriodFrom.Name = "dtpPeriodFrom";
            this.toolTip1.SetToolTip(this.dtpPeriodFrom, resources.GetString("dtpPeriodFrom.ToolTip"));
            this.dtpPeriodFrom.ValueChanged += new System.EventHandler(this.dtpPeriodFrom_ValueChanged);
            this.dtpPeriodFrom.Leave += new System.EventHandler(this.dtpPeriodFrom_Leave);
            // 
            // dtpPeriodTo
            // 
            this.dtpPeriodTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpPeriodTo, "dtpPeriodTo");
            this.dtpPeriodTo.Name = "dtpPeriodTo";
            this.toolTip1.SetToolTip(this.dtpPeriodTo, resources.GetString("dtpPeriodTo.ToolTip"));
            this.dtpPeriodTo.ValueChanged += new System.EventHandler(this.dtpPeriodTo_ValueChanged);
            this.dtpPeriodTo.Leave += new System.EventHandler(this.dtpPeriodTo_Leave);
            // 
            // chbMobileTerm
            // 
            resources.ApplyResources(this.chbMobileTerm, "chbMobileTerm");
            this.chbMobileTerm.Name = "chbMobileTerm";
            this.toolTip1.SetToolTip(this.chbMobileTerm, resources.GetString("chbMobileTerm.ToolTip"));
            this.chbMobileTerm.UseVisualStyleBackColor = true;
            this.chbMobileTerm.CheckedChanged += new System.EventHandler(this.chbMobileTerm_CheckedChanged);
            // 
            // chbNameTerm
            // 
            resources.ApplyResources(this.chbNameTerm, "chbNameTerm");
            this.chbNameTerm.Name = "chbNameTerm";
            this.toolTip1.SetToolTip(this.chbNameTerm, resources.GetString("chbNameTerm.ToolTip"));
            this.chbNameTerm.UseVisualStyleBackColor = true;
            this.chbNameTerm.CheckedChanged += new System.EventHandler(this.chbNameTerm_CheckedChanged);
            // 
            // txtNameTerm
            // 
            resources.ApplyResources(this.txtNameTerm, "txtNameTerm");
            this.txtNameTerm.Name = "txtNameTerm";
            this.toolTip1.SetToolTip(this.txtNameTerm, resources.GetString("txtNameTerm.ToolTip"));
            this.txtNameTerm.TextChanged += new System.EventHandler(this.txtNameTerm_TextChanged);
            // 
            // chbTextSms
            // 
            resources.ApplyResources(this.chbTextSms, "chbTextSms");
            this.chbTextSms.Name = "chbTextSms";
            this.toolTip1.SetToolTip(this.chbTextSms, resources.GetString("chbTextSms.ToolTip"));
            this.chbTextSms.UseVisualStyleBackColor = true;
            this.chbTextSms.CheckedChanged += new System.EventHandler(this.chbTextSms_CheckedChanged);
            // 
            // txtTextSms
            // 
            resources.ApplyResources(this.txtTextSms, "txtTextSms");
            this.txtTextSms.Name = "txtTextSms";
            this.toolTip1.SetToolTip(this.txtTextSms, resources.GetString("txtTextSms.ToolTip"));
            this.txtTextSms.TextChanged += new System.EventHandler(this.txtTextSms_TextChanged);
            // 
            // chbDeleted
            // 
            resources.ApplyResources(this.chbDeleted, "chbDeleted");
            this.chbDeleted.Name = "chbDeleted";
            this.toolTip1.SetToolTip(this.chbDeleted, resources.GetString("chbDeleted.ToolTip"));
            this.chbDeleted.UseVisualStyleBackColor = true;
            this.chbDeleted.CheckedChanged += new System.EventHandler(this.chbDeleted_CheckedChanged);
            // 
            // chbNameUser
            // 
            resources.ApplyResources(this.chbNameUser, "chbNameUser");
            this.chbNameUser.Name = "chbNameUser";
            this.toolTip1.SetToolTip(this.chbNameUser, resources.GetString("chbNameUser.ToolTip"));
            this.chbNameUser.UseVisualStyleBackColor = true;
            this.chbNameUser.CheckedChanged += new System.EventHandler(this.chbNameUser_CheckedChanged);
            // 
            // cmbNameUser
            // 
            this.cmbNameUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbNameUser, "cmbNameUser");
            this.cmbNameUser.FormattingEnabled = true;
            this.cmbNameUser.Name = "cmbNameUser";
            this.toolTip1.SetToolTip(this.cmbNameUser, resources.GetString("cmbNameUser.ToolTip"));
            this.cmbNameUser.SelectedIndexChanged += new System.EventHandler(this.cmbNameUser_SelectedIndexChanged);
            // 
            // lblNadpis
            // 
            resources.ApplyResources(this.lblNadpis, "lblNadpis");
            this.lblNadpis.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            this.lblNadpis.Name = "lblNadpis";
            // 
            // chbInAutonomMode
            // 
            resources.ApplyResources(this.chbInAutonomMode, "chbInAutonomMode");
            this.chbInAutonomMode.Name = "chbInAutonomMode";
            this.toolTip1.SetToolTip(this.chbInAutonomMode, resources.GetString("chbInAutonomMode.ToolTip"));
            this.chbInAutonomMode.UseVisualStyleBackColor = true;
            this.chbInAutonomMode.CheckedChanged += new System.EventHandler(this.chbInAutonomMode_CheckedChanged);
            // 
            // txtMobileTerm
            // 
            this.txtMobileTerm.AllowSpace = true;
            resources.ApplyResources(this.txtMobileTerm, "txtMobileTerm");
            this.txtMobileTerm.Name = "txtMobileTerm";
            this.toolTip1.SetToolTip(this.txtMobileTerm, resources.GetString("txtMobileTerm.ToolTip"));
            this.txtMobileTerm.TextChanged += new System.EventHandler(this.txtMobileTerm_TextChanged);
            // 
            // CtrStoreUserFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.chbInAutonomMode);
            this.Controls.Add(this.lblNadpis);
            this.Controls.Add(this.cmbNameUser);
            this.Controls.Add(this.chbNameUser);
            this.Controls.Add(this.chbDeleted);
            this.Controls.Add(this.txtTextSms);
            this.Controls.Add(this.chbTextSms);
            this.Controls.Add(this.txtNameTerm);
            this.Controls.Add(this.chbNameTerm);
            this.Controls.Add(this.txtMobileTerm);
            this.Controls.Add(this.chbMobileTerm);
            this.Controls.Add(this.dtpPeriodTo);
            this.Controls.Add(this.dtpPeriodFrom);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.cmbDeliveryStatus);
            this.Name = "CtrStoreUserFilter";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CtrStoreUserFilter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbDeliveryStatus;
        private System.Windows.Forms.Button btnLoad;
        /// <summary>
        /// Shared by OnFilterConditionChanged, timer1_Tick and btnLoad_Click; while it is enabled,
        /// a delayed load is pending.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DateTimePicker dtpPeriodFrom;
        private System.Windows.Forms.DateTimePicker dtpPeriodTo;
        private System.Windows.Forms.CheckBox chbMobileTerm;
        private SytaNor.Sms.Tools.NumericTextBox txtMobileTerm;
        private System.Windows.Forms.CheckBox chbNameTerm;
        private System.Windows.Forms.TextBox txtNameTerm;
        private System.Windows.Forms.CheckBox chbTextSms;
        private System.Windows.Forms.TextBox txtTextSms;
        private System.Windows.Forms.CheckBox chbDeleted;
        private System.Windows.Forms.CheckBox chbNameUser;
        private System.Windows.Forms.ComboBox cmbNameUser;
        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chbInAutonomMode;

    }
}
