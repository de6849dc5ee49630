/*
 * Collects filter conditions in a panel and tells a subscriber when to load data. Every edit of a
 * filter control goes through OnFilterConditionChanged, which starts or restarts timer1. When the
 * timer ticks with no newer edit, CtrFilterSet_LoadDataClick is raised. The load button raises the
 * event at once and cancels any pending tick. The owner reads the current conditions through the
 * internal properties, which normalise the text input. The date pickers record their value on
 * Enter and compare it on Leave, so only a real change counts as an edit.
 */
using System;
using System.Windows.Forms;

using SytaNor.Sms.Tools;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.ReceiveSms {
  public partial class CtrReceiveUserFilter : UserControl {
    /// <summary>
    /// Each value equals the index of the matching cmbFilterPac item, so the order of the combo box
    /// items must stay in step with these numbers.
    /// </summary>
    internal enum FilterPacOptions {
      JEN_PAC = 0,
      VSICHNI = 1
    }

    //********************************************************
    //********************************************************
    #region Private Data
    //********************************************************
    private DateTime? dtpRecPeriodFrom_LastValue = null;
    /// <summary>
    /// Holds the value each picker had when it gained focus; it stays null until the first Enter,
    /// and the Leave handlers skip the change check while it is null.
    /// </summary>
    private DateTime? dtpRecPeriodTo_LastValue   = null;
    /// <summary>
    /// Stays false during construction so that events raised while initial values are set do not
    /// start timer1; OnFilterConditionChanged and both Leave handlers ignore events while it is
    /// false.
    /// </summary>
    private bool reactEvents                     = false; 
    #endregion Private Data


    //********************************************************
    //********************************************************
    #region Contructors
    //********************************************************
    public CtrReceiveUserFilter() {
      InitializeComponent();

      // Setting index 1 raises SelectedIndexChanged, but because reactEvents is still false, no
      // load is scheduled.
      this.FilterPacOption = FilterPacOptions.VSICHNI;

      this.reactEvents = true;
    }
    #endregion Contructors
    
    
    //********************************************************
    //********************************************************
    #region Event Handlers
    //********************************************************

    private void CtrReceiveUserFilter_Load(object sender, EventArgs e) {
      // Sets the default range to the month ending today, for example 15.03 to 15.04 when today is
      // 15.04. Only Enter and Leave of the pickers are hooked, so these assignments schedule no
      // load.
      dtpRecPeriodTo.Value   = DateTime.Today;
      dtpRecPeriodFrom.Value = DateTime.Today.AddMonths(-1);
    }

    private void btnLoad_Click(object sender, EventArgs e) {
      // Cancels any pending delayed load so that a manual load is not followed by a second one.
      // The event is raised with the button as sender, whereas the timer path passes this control.
      timer1.Enabled  = false;

      if (CtrFilterSet_LoadDataClick != null) {
        CtrFilterSet_LoadDataClick(sender, e);
      }
    }

    protected virtual void OnFilterConditionChanged(EventArgs e) {
      // Debounces edits: the first edit enables timer1 (2000 ms interval), and each further edit
      // before the tick stops and restarts it. Typing a value therefore keeps postponing the load
      // until two seconds pass with no edit. A hidden, disabled or still-constructing control
      // schedules nothing.
      if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents) {
        if (!timer1.Enabled) {
          timer1.Enabled = true;
        }
        else {
          timer1.Stop();
          timer1.Start();
        }
      }
    }

    private void timer1_Tick(object sender, EventArgs e) {
      // Disabling the timer first makes the load run once per burst of edits rather than every two
      // seconds.
      timer1.Enabled = false;

      if (CtrFilterSet_LoadDataClick != null) {
        CtrFilterSet_LoadDataClick(this, e);
      }
    }
    #endregion Event Handlers


    //********************************************************
    //********************************************************
    #region Public and internal Properties
    //********************************************************
    public event EventHandler CtrFilterSet_LoadDataClick;


    internal bool FilterPacVisibility {
      get { 
        return cmbFilterPac.Visible; 
      }
      set { 
        cmbFilterPac.Visible = value;
      }
    }

    internal FilterPacOptions FilterPacOption {
      get {
        FilterPacOptions fpo = FilterPacOptions.JEN_PAC;
        
        // Any index other than 1, including -1 when nothing is selected, reads as JEN_PAC.
        if (cmbFilterPac.SelectedIndex == (int)FilterPacOptions.VSICHNI) {
          fpo = FilterPacOptions.VSICHNI;
        }

        return fpo;
      }
      set {
        // Any value other than VSICHNI selects index 0.
        int i = (int)FilterPacOptions.JEN_PAC;

        if      (value == FilterPacOptions.VSICHNI) { i = (int)FilterPacOptions.VSICHNI; }

        cmbFilterPac.SelectedIndex = i;
      }
    }

    internal bool MobileOriginateChecked {
      get { 
        return chbMobileOriginate.Checked; 
      }
    }
    internal string MobileOriginate {
      get {
        // Every space is removed before trimming and upper-casing, so " 12 34 " becomes "1234";
        // Trim then strips only other whitespace such as tabs.
        return txtMobileOriginate.Text.Replace(" ", "").Trim().ToUpper();
      }
    }

    internal bool NamePacChecked {
      get { 
        return chbNamePac.Checked; 
      }
    }
    internal string NamePac {
      get { 
        // Unlike MobileOriginate, inner spaces are kept; only the ends are trimmed before
        // upper-casing.
        return txtNamePac.Text.Trim().ToUpper(); 
      }
    }

    internal bool DeletedIncChecked {
      get { 
        return chbDeletedInc.Checked; 
      }
    }

    internal bool FilterRecPeriodVisibility {
      get { 
        // True only when both pickers are shown.
        return dtpRecPeriodFrom.Visible && dtpRecPeriodTo.Visible; 
      }
      set { 
        dtpRecPeriodFrom.Visible = value;
        dtpRecPeriodTo.Visible   = value;
      }
    }
    internal DateTime PeriodFrom {
      get {
        return dtpRecPeriodFrom.Value;
      }
    }

    internal DateTime PeriodTo {
      get {
        return dtpRecPeriodTo.Value;
      }
    }
    #endregion Public and internal Properties




    //********************************************************
    //********************************************************
    #region Event Handlers
    //********************************************************
    //****************************************************
    private void cmbFilterPac_SelectedIndexChanged(object sender, EventArgs e) {
      OnFilterConditionChanged(new EventArgs());
    }
    //****************************************************
    private void chbMobileOriginate_CheckedChanged(object sender, EventArgs e) {
      // The text box is usable only while its check box is ticked. The edit is signalled either
      // way, because the owner also reads the Checked state.
      if (chbMobileOriginate.Checked) {
        txtMobileOriginate.Enabled = true;
      }
      else {
        txtMobileOriginate.Enabled = false;
      }

      OnFilterConditionChanged(new EventArgs());
    }

    private void txtMobileOriginate_TextChanged(object sender, EventArgs e) {
      OnFilterConditionChanged(new EventArgs());
    }

    //****************************************************
    private void chbNamePac_CheckedChanged(object sender, EventArgs e) {
      if (chbNamePac.Checked) {
        txtNamePac.Enabled = true;
      }
      else {
        txtNamePac.Enabled = false;
      }

      OnFilterConditionChanged(new EventArgs());
    }

    private void txtNamePac_TextChanged(object sender, EventArgs e) {
      OnFilterConditionChanged(new EventArgs());
    }

    //****************************************************
    private void chbDeletedInc_CheckedChanged(object sender, EventArgs e) {
      OnFilterConditionChanged(new EventArgs());
    }

    //****************************************************
    private void dtpRecPeriodFrom_Enter(object sender, EventArgs e) {
      // Remembers the value on focus so that Leave can tell whether the date actually changed.
      dtpRecPeriodFrom_LastValue = dtpRecPeriodFrom.Value;
    }

    private void dtpRecPeriodFrom_Leave(object sender, EventArgs e) {
      // Skips all checks while the control is disposed, hidden, disabled or still being
      // constructed, so no dialog appears in those states.
      if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents && !this.IsDisposed) {
        // ако е сложена начална дата, по голяма от крайната, то се стрвща крайната като начална + 1 месец
        if (dtpRecPeriodFrom.Value > dtpRecPeriodTo.Value) {
          const string WARNING_FILTR_DATUM_MATCH_OD = "WARNING_FILTR_DATUM_MATCH_OD";
          object[] wfdmo_object = new object[1];

          // The proposed end date is one month after the start: a start of 15.03 offers 15.04.
          // AddMonths clamps to the month end, so 31.01 gives 28.02 or 29.02. Answering No leaves
          // the range reversed.
          wfdmo_object[0] = dtpRecPeriodFrom.Value.AddMonths(1).ToString("dd.MM.yyyy");
          if (MessageBox.Show(Localizer.Message(WARNING_FILTR_DATUM_MATCH_OD, wfdmo_object),
                    LocalizerMessage.QUESTION_MESSAGE, MessageBoxButtons.YesNo) == DialogResult.Yes) {
            dtpRecPeriodTo.Value = dtpRecPeriodFrom.Value.AddMonths(1);
          }
        }

        // The nullable comparison is true only when the start date differs from the value saved on
        // Enter; a Leave without an earlier Enter raises nothing.
        if (dtpRecPeriodFrom_LastValue.HasValue && dtpRecPeriodFrom_LastValue != dtpRecPeriodFrom.Value) {
          OnFilterConditionChanged(new EventArgs());
        }
      }
    }

    //****************************************************
    private void dtpRecPeriodTo_Enter(object sender, EventArgs e) {
      dtpRecPeriodTo_LastValue = dtpRecPeriodTo.Value;
    }

    private void dtpRecPeriodTo_Leave(object sender, EventArgs e) {
      if (!UIHelper.IsDesignMode(this) && this.Visible && this.Enabled && reactEvents && !this.IsDisposed) {
        // ако е сложена крайна дата, по малка от началната, то се стрвща началната като крайна - 1 месец
        if (dtpRecPeriodFrom.Value > dtpRecPeriodTo.Value) {
          const string WARNING_FILTR_DATUM_MATCH_DO = "WARNING_FILTR_DATUM_MATCH_DO";
          object[] wfdmd_object = new object[1];

          // Mirrors the start-date case by offering the end date minus one month as the new start;
          // an end of 31.03 gives 28.02 or 29.02 after clamping.
          wfdmd_object[0] = dtpRecPeriodTo.Value.AddMonths(-1).ToString("dd.MM.yyyy");
          if (MessageBox.Show(Localizer.Message(WARNING_FILTR_DATUM_MATCH_DO, wfdmd_object),
                    LocalizerMessage.QUESTION_MESSAGE, MessageBoxButtons.YesNo) == DialogResult.Yes) {
            dtpRecPeriodFrom.Value = dtpRecPeriodTo.Value.AddMonths(-1);
          }
        }

        // Schedules a load only when the end date differs from the value saved on Enter.
        if (dtpRecPeriodTo_LastValue.HasValue && dtpRecPeriodTo_LastValue != dtpRecPeriodTo.Value) { 
          OnFilterConditionChanged(new EventArgs());
        }
      }
    }
    #endregion Event Handlers
  }
}
