/*
 * Lets the user pick an optional start date and an optional validity span in days, and turns them
 * into a ValidFrom/ValidTo pair. Setting either property stores the value, then nastavPlatnosti
 * rebuilds both checkboxes, the date picker and the day count from both stored values, and
 * povolControls enables the inputs. The getters read the controls, not the stored fields. Dates
 * before today or more than MAXPREDSTIH years ahead are replaced by defaults.
 */
using System;
using System.Windows.Forms;

namespace SytaNor.Sms.SendSms
{
	public class CtrValidFromValidToBase : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected System.Windows.Forms.NumericUpDown nudValidFor;
		protected System.Windows.Forms.DateTimePicker dtpValidFrom;
		protected System.Windows.Forms.CheckBox chkValidTo;
		protected System.Windows.Forms.CheckBox chkValidFrom;
		protected System.Windows.Forms.Label lblNapisDnis;

		#region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrValidFromValidToBase));
            this.nudValidFor = new System.Windows.Forms.NumericUpDown();
            this.dtpValidFrom = new System.Windows.Forms.DateTimePicker();
            this.chkValidTo = new System.Windows.Forms.CheckBox();
            this.chkValidFrom = new System.Windows.Forms.CheckBox();
            this.lblNapisDnis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudValidFor)).BeginInit();
            this.SuspendLayout();
            // 
            // nudValidFor
            // 
            resources.ApplyResources(this.nudValidFor, "nudValidFor");
            this.nudValidFor.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudValidFor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudValidFor.Name = "nudValidFor";
            this.nudValidFor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dtpValidFrom
            // 
            this.dtpValidFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpValidFrom, "dtpValidFrom");
            this.dtpValidFrom.Name = "dtpValidFrom";
            // 
            // chkValidTo
            // 
            resources.ApplyResources(this.chkValidTo, "chkValidTo");
            this.chkValidTo.Name = "chkValidTo";
            this.chkValidTo.UseVisualStyleBackColor = true;
            this.chkValidTo.CheckedChanged += new System.EventHandler(this.chkValidTo_CheckedChanged);
            // 
            // chkValidFrom
            // 
            resources.ApplyResources(this.chkValidFrom, "chkValidFrom");
            this.chkValidFrom.Name = "chkValidFrom";
            this.chkValidFrom.UseVisualStyleBackColor = true;
            this.chkValidFrom.CheckedChanged += new System.EventHandler(this.chkValidFrom_CheckedChanged);
            // 
            // lblNapisDnis
            // 
            resources.ApplyResources(this.lblNapisDnis, "lblNapisDnis");
            this.lblNapisDnis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.lblNapisDnis.Name = "lblNapisDnis";
            // 
            // CtrValidFromValidToBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblNapisDnis);
            this.Controls.Add(this.nudValidFor);
            this.Controls.Add(this.dtpValidFrom);
            this.Controls.Add(this.chkValidTo);
            this.Controls.Add(this.chkValidFrom);
            this.Name = "CtrValidFromValidToBase";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.nudValidFor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region properties
		/// <summary>
		/// Upper bound, in years from now, for a start date that is kept and for an end date that
		/// is checked.
		/// </summary>
		private const int MAXPREDSTIH = 5;

		/// <summary>
		/// Last value passed in by the caller; read only by nastavPlatnosti, while the getter reads
		/// the controls.
		/// </summary>
		private System.Nullable<DateTime> validFrom;
		/// <summary>
		/// Od kedy má platiť
		/// </summary>
		public System.Nullable<DateTime> ValidFrom
		{
			get
			{
				// With the start box unchecked the result is DateTime.MinValue, never null; when
				// checked it is the picker's date with no time part.
				DateTime vf = DateTime.MinValue;
				if (this.chkValidFrom.Checked)
				{
					vf = this.dtpValidFrom.Value.Date;
				}
				return vf;
			}
			set
			{
				this.validFrom = value;
				this.nastavPlatnosti();
				this.povolControls();
			}
		}

		private System.Nullable<DateTime> validTo;
		/// <summary>
		/// Do kedy má platiť
		/// </summary>
		public System.Nullable<DateTime> ValidTo
		{
			get
			{
				DateTime vt = DateTime.MaxValue;
				if (this.chkValidTo.Checked)
				{
					// The getter can change the control: a value at or below zero is raised to 1
					// before it is used.
					if (this.nudValidFor.Value <= 0)
					{
						this.nudValidFor.Value = 1;
					}

					if (this.chkValidFrom.Checked)
					{
						// The span counts the start day itself and ends one second before
						// midnight. For example, start on the 10th with 3 days gives the 12th at
						// 23:59:59; without a start date, today is the first day.
						vt = this.dtpValidFrom.Value.Date.AddDays((double)this.nudValidFor.Value - 1).AddHours(23).AddMinutes(59).AddSeconds(59);
					}
					else
					{
						vt = DateTime.Now.Date.AddDays((double)this.nudValidFor.Value - 1).AddHours(23).AddMinutes(59).AddSeconds(59);
					}
				}
				return vt;
			}
			set
			{
				this.validTo = value;
				this.nastavPlatnosti();
				this.povolControls();
			}
		}

		/// <summary>
		/// Checkbox changes made here fire CheckedChanged, which runs povolControls, and the
		/// setters call it again afterwards.
		/// </summary>
		private void nastavPlatnosti()
		{
			#region predvolim default
			this.chkValidTo.Checked = false;
			this.chkValidFrom.Checked = false;

			if (this.validFrom.HasValue)
			{
				// A start of today or later checks the box; a date past the MAXPREDSTIH limit is
				// kept checked but the picker falls back to today.
				if (this.validFrom.Value.Date >= DateTime.Now.Date)
				{
                    this.chkValidFrom.Checked = true;
                    if (this.validFrom.Value.Date < DateTime.Now.AddYears(MAXPREDSTIH))
                    {
                        this.dtpValidFrom.Value = this.validFrom.Value.Date;
                    }
                    else
                    {
                        this.dtpValidFrom.Value = DateTime.Now.Date;
                    }
                }
				else
				{
					// Past start dates leave the box unchecked and put today in the picker, which
					// the MinDate set in the constructor also requires.
					this.dtpValidFrom.Value = DateTime.Now.Date;
				}
			}
			else
			{
				this.dtpValidFrom.Value = DateTime.Now.Date;
			}

			// zadane od ... do

			// zadany vstup
			if (this.validTo.HasValue)
			{
				// The end box is checked only for an end date from today up to MAXPREDSTIH years
				// ahead; otherwise it stays unchecked.
				if ((this.validTo.Value.Date >= DateTime.Now.Date))
                {
                    if (this.validTo.Value.Date <= DateTime.Now.AddYears(MAXPREDSTIH).Date)
                    {
                        this.chkValidTo.Checked = true;
                    }
                    else
                    {
                        this.chkValidTo.Checked = false;
                    }
                }
                else
                {
                    this.chkValidTo.Checked = false;
                }
            }
			else
			{
				this.chkValidTo.Checked = false;
			}

			// spravim nastavenie
			if (this.chkValidTo.Checked)
			{
				// The reference is the later of today and the stored start date; an end date
				// before it resets the count to 1.
				DateTime reference = DateTime.Now.Date;
				if (this.validFrom.HasValue)
				{
					if (this.validFrom.Value.Date > reference)
					{
						reference = this.validFrom.Value.Date;
					}
				}

				if (this.validTo.HasValue)
				{
					if (this.validTo.Value.Date >= reference)
					{
						if ((this.validTo.Value.Date - reference).TotalDays < 1780)
						{
							// The count is measured from the picker's date, inclusive of both
							// ends. For example, with no start date, today the 10th and an end on
							// the 14th, it is 4 + 1 = 5, and the ValidTo getter then gives the
							// 14th at 23:59:59 again.
							this.nudValidFor.Value = (decimal)(this.validTo.Value.Date - this.dtpValidFrom.Value.Date).TotalDays + 1;
						}
						else
						{
							this.nudValidFor.Value = 1;
						}
					}
					else
					{
						this.nudValidFor.Value = 1;
					}
				}
				else
				{
                    this.nudValidFor.Value = 1;
				}
            }
			else
			{
				// With no usable end date the count defaults to 3 days, shown disabled.
				this.nudValidFor.Value = 3;
			}
			#endregion
		}
		#endregion

		#region ctor
		private void chkValidFrom_CheckedChanged(object sender, System.EventArgs e)
		{
			this.povolControls();
		}

		private void chkValidTo_CheckedChanged(object sender, System.EventArgs e)
		{
			this.povolControls();
		}

		/// <summary>
		/// Each input is enabled exactly when its checkbox is checked.
		/// </summary>
		private void povolControls()
		{
			if (this.chkValidFrom.Checked)
			{
				this.dtpValidFrom.Enabled = true;
			}
			else
			{
				this.dtpValidFrom.Enabled = false;
			}

			if (this.chkValidTo.Checked)
			{
				this.nudValidFor.Enabled = true;
			}
			else
			{
				this.nudValidFor.Enabled = false;
			}
        }
		#endregion

		/// <summary>
		/// After InitializeComponent, the picker's MinDate is set to today, so no earlier date can
		/// be set or chosen in it.
		/// </summary>
		public CtrValidFromValidToBase()
		{
			// This call is required by the Windows Forms Designer.
			this.InitializeComponent();
			// sem bude dopadat min datum
			this.dtpValidFrom.MinDate = DateTime.Now.Date;
		}
	}
}
