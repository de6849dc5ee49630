/*
 * Hosts the conversation-flow control in a scaled form and forwards configuration, the start
 * message, the deleted-message flag and the message XML to it. Preferences go through the base
 * form first and are then passed to the control. On each form resize, child redrawing is turned
 * off with WM_SETREDRAW. A 50 ms timer turns it back on and repaints once no resize has come for
 * 200 ms. The timer field is the state shared by the resize handler, the tick handler and the
 * Disposed handler.
 */
namespace SytaNor.Sms.ConversationFlow
{
	using SytaNor.Sms.Configuration;
	using SytaNor.Sms.Tools;
	using SytaNor.Sms.Tools.UI.Common;
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Xml;

	[ComVisible(false)]
	[Guid("1D999312-0E02-40F6-88FD-5B9BD17EDBB8")]
	public partial class ConversationFlowFrm : GraphicBaseFrm
	{
		/// <summary>
		/// Non-null only while redrawing is suspended, so a second resize in the same burst does
		/// not suspend it again.
		/// </summary>
		private Timer redrawDelayTimer;
		/// <summary>
		/// Time of the latest resize, which the tick compares against to detect a quiet period.
		/// </summary>
		private DateTime dtLastCtrConversationFlow1Resize;

		public ConversationFlowFrm() : base(UI.UIHelper.FormScalingFactor)
		{
			this.InitializeComponent();

			this.Disposed += new EventHandler(this.ConversationFlowFrm_Disposed);
		}

		public override Bitmap HeaderBitmap
		{
			get
			{
				// CZ gets one bitmap and any other language gets the _SK bitmap.
				if (this.UserConfiguration.Language == GuiEnviroment.CZ)
				{
					return SytaNor.Sms.Properties.Resources.SMS_FLOW;
				}
				return SytaNor.Sms.Properties.Resources.SMS_FLOW_SK;
			}
		}

		internal XmlConfigurationUser UserConfiguration { get; set; }

		internal SytaNorMain SytaNorMain
		{
			set
			{
				this.ctrConversationFlow1.SytaNorMain = value;
				// The value must not be null, because its ConfigurationUser is read; HeaderBitmap
				// relies on the UserConfiguration set here.
				this.UserConfiguration = value.ConfigurationUser.Configuration;
			}
		}

		internal object StartSms
		{
			get
			{
				return this.ctrConversationFlow1.StartSms;
			}
			set
			{
				this.ctrConversationFlow1.StartSms = value;
			}
		}

		internal bool ViewDeletedSms { set { ctrConversationFlow1.ViewDeletedSms = value; } }

		internal XmlDocument MessagesCollectionXml { set { ctrConversationFlow1.MessagesCollectionXml = value; } }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Runs after the base has raised Shown.
			this.ctrConversationFlow1.OnShown();
		}

		protected override FormPreferencesWrapper SaveUserPreferences()
		{
			TraceHelper.WriteLine(this, "+", "SaveUserPreferences");

			FormPreferencesWrapper fpw = null;
			try
			{
				fpw = base.SaveUserPreferences();

				// When the base yields null, the control adds nothing, nothing is saved and null
				// is returned.
				if (fpw != null)
				{
					this.ctrConversationFlow1.SaveUserPreferences(fpw);
					fpw.Save();
				}
			}
			catch (System.Exception exc)
			{
				// Failures are only traced, and fpw keeps whatever it held, so the base result is
				// still returned if the control's step threw.
				TraceHelper.WriteLine(this, "x", "SaveUserPreferences", exc);
			}

			TraceHelper.WriteLine(this, "-", "SaveUserPreferences");
			return fpw;
		}

		protected override FormPreferencesWrapper RestoreUserPreferences()
		{
			TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");

			FormPreferencesWrapper fpw = null;
			try
			{
				fpw = base.RestoreUserPreferences();

				if (fpw != null)
				{
					// The control reads its own settings from the same wrapper the base restored.
					this.ctrConversationFlow1.RestoreUserPreferences(fpw);
				}
			}
			catch (System.Exception exc)
			{
				TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", exc);
			}

			TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");
			return fpw;
		}

		private void ctrConversationFlow1_Resize(object sender, EventArgs e)
		{
			// Updated on every resize, even while the timer runs, which keeps pushing the repaint
			// later.
			dtLastCtrConversationFlow1Resize = DateTime.Now;

			// Only the first resize of a burst creates the timer and suspends drawing.
			if (redrawDelayTimer == null)
			{
				redrawDelayTimer = new Timer();
				foreach (Control ctr in ctrConversationFlow1.Controls)
				{
					// wParam zero stops each direct child from redrawing; reading Handle creates
					// the handle if it does not exist yet.
					NativeMethods.SendMessage(ctr.Handle, NativeMethods.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
				}
				redrawDelayTimer.Interval = 50;
				redrawDelayTimer.Tick += paintDelayTimer_Tick;
				redrawDelayTimer.Start();
			}
		}

		private void paintDelayTimer_Tick(object sender, EventArgs e)
		{
			// Example: after a resize at 0 ms, ticks near 50, 100 and 150 ms return here and the
			// tick near 200 ms proceeds; another resize at 120 ms moves that to about 320 ms.
			if (DateTime.Now.Subtract(dtLastCtrConversationFlow1Resize).TotalMilliseconds < 200d)
			{
				return;
			}

			redrawDelayTimer.Stop();
			redrawDelayTimer.Dispose();
			// Clearing the field lets the next resize start a new cycle.
			redrawDelayTimer = null;

			foreach (Control ctr in ctrConversationFlow1.Controls)
			{
				// Controls without a handle or already disposed are skipped.
				if (ctr.IsHandleCreated && !ctr.IsDisposed)
				{
					// wParam 1 turns redrawing back on, and Invalidate(true) also covers the
					// child's own children before Update paints at once.
					NativeMethods.SendMessage(ctr.Handle, NativeMethods.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
					ctr.Invalidate(true);
				}
			}
			ctrConversationFlow1.Update();
		}

		private void ConversationFlowFrm_Disposed(object sender, EventArgs e)
		{
			// Stops a pending timer so no tick runs against a disposed form.
			if (redrawDelayTimer != null)
			{
				redrawDelayTimer.Stop();
				redrawDelayTimer.Dispose();
				redrawDelayTimer = null;
			}
		}
	}
}
