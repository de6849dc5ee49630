/*
 * Shows the SMS credit as a label with a tooltip and an optional red highlight. Text, tooltip and
 * highlight setters can be called from any thread: each checks InvokeRequired and, off the UI
 * thread, runs the change synchronously through Invoke and writes a trace line. The highlight
 * keeps the label's earlier colour so that switching it off restores that colour. SmsKredit is a
 * plain value kept alongside the label and does not change what is shown.
 */
using SytaNor.Sms.Tools;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SytaNor.Sms.SendSms
{
    public partial class CtrKredit : UserControl
    {
        #region ctor

        public CtrKredit()
        {
            InitializeComponent();
        }
        #endregion

        #region Property

        /// <summary>
        /// The getter reads the label directly, with no marshalling to the UI thread.
        /// </summary>
        public string TextKredit
        {
            get
            {
                return this.lblKredit.Text;
            }
            set
            {
                // Off the UI thread the assignment is marshalled with a blocking Invoke, then
                // traced with the value; on the UI thread it is set directly without a trace.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.lblKredit.Text = value;
                    }));
                    TraceHelper.WriteLine(this, "", $"TextKredit-set-fromThreadNoUI|{value}");
                }
                else
                {
                    this.lblKredit.Text = value;
                }
            }
        }

        /// <summary>
        /// Write-only; the tooltip is attached to lblKredit, so hovering the credit text shows it.
        /// </summary>
        public string TextKreditTooltip
        {
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.toolTip1.SetToolTip(this.lblKredit, value);
                    }));
                    TraceHelper.WriteLine(this, "", $"TextKreditTooltip-set-fromThreadNoUI|{value}");
                }
                else
                {
                    this.toolTip1.SetToolTip(this.lblKredit, value);
                }
            }
        }

        /// <summary>
        /// v primitive ktory bol povodne v package bol definovany ako Integer (-1 pre Not_Specified)
        /// to je hodnota zo serveru. Kedze sa v aplikacii pouziva ako kredit, sms_kredit alebo kredit_sk
        /// borlo toto vsetko zjednotene a pouzivat tu premennu
        /// </summary>
        public int SmsKredit { get; set; } = -1;

        /// <summary>
        /// colorTextoriginal holds the label colour from before the highlight was switched on and
        /// is what the label returns to when the highlight is switched off.
        /// </summary>
        private bool isKreditHighlighted;
        private Color colorTextoriginal;
        /// <summary>
        /// Vyzaraznenie celeho Kreditu! - Text celeho labelu sa zobrazi cervenou
        /// </summary>
        public bool IsKreditHighlighted
        {
            get
            {
                return this.isKreditHighlighted;
            }
            set
            {
                // The colour is saved only while not highlighted, so setting true twice in a row
                // keeps the first saved colour instead of saving red.
                if (false == this.isKreditHighlighted)
                {
                    this.colorTextoriginal = this.lblKredit.ForeColor;
                }
                this.isKreditHighlighted = value;
                if (true == this.isKreditHighlighted)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.lblKredit.ForeColor = Color.Red;
                        }));
                        TraceHelper.WriteLine(this, "", $"IsKreditHighlighted-set-fromThreadNoUI|{Color.Red}");
                    }
                    else
                    {
                        this.lblKredit.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // Copied into a local so the lambda passed to Invoke uses the value read at
                    // this moment.
                    Color color = this.colorTextoriginal;
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.lblKredit.ForeColor = color;
                        }));
                        TraceHelper.WriteLine(this, "", $"IsKreditHighlighted-set-fromThreadNoUI|{color}");
                    }
                    else
                    {
                        this.lblKredit.ForeColor = color;
                    }
                }
            }
        }
        #endregion
    }
}
