/*
 * Hosts the planned-SMS control in a dialog and passes data to it: the main object and the message
 * XML are forwarded to the control, and the list of sent messages is read back from it. The header
 * picture depends on the user's language setting, so SytaNorMain must be assigned before the
 * header is drawn. Saving and restoring preferences first let the base form build the preferences
 * wrapper, then let the control add or read its own settings in that same wrapper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

using SytaNor.Sms.Tools;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.PlanSms
{
    public partial class PlanSmsFrm : GraphicBaseFrm
    {
        /// <summary>
        /// The scaling factor goes to the base form before InitializeComponent creates
        /// ctrPlannedSms, so the child control exists only after this constructor body runs.
        /// </summary>
        public PlanSmsFrm()
            : base(UIHelper.FormScalingFactor)
        {
            this.InitializeComponent();
        }

        /*-------------------------------------------------------------------------------------------*/  
        #region Implementation

        internal XmlConfigurationUser UserConfiguration { get; set; }
        #endregion

        /*-------------------------------------------------------------------------------------------*/  
        #region Properties
        public override Bitmap HeaderBitmap
        {
            get
            {
                // Only CZ gets the SMS_PLANNED picture; every other language, including new
                // ones, falls back to SMS_PLANNED_SK.
                switch ( this.UserConfiguration.Language )
                {
                    case GuiEnviroment.CZ:
                        return SytaNor.Sms.Properties.Resources.SMS_PLANNED;

                    default: 
                        return SytaNor.Sms.Properties.Resources.SMS_PLANNED_SK;
                }
            }
        } /* HeaderBitmap */

        /// <summary>
        /// Write-only. The control gets the value before it is dereferenced here, so a null value
        /// reaches the control and then throws on ConfigurationUser.
        /// </summary>
        internal SytaNorMain SytaNorMain
        {
            set
            {
				this.ctrPlannedSms.SytaNorMain = value;
				// UserConfiguration is only assigned here, so HeaderBitmap throws a null reference
				// if read before SytaNorMain is set.
				this.UserConfiguration = value.ConfigurationUser.Configuration;
            }
        } /* SytaNorMain */

        /// <summary>
        /// Write-only pass-through; the form keeps no copy and only the control holds the document.
        /// </summary>
        internal System.Xml.XmlDocument MessagesCollectionXml
        {
            set
            {
                this.ctrPlannedSms.MessagesCollectionXml = value;
            }
        } /* MessagesCollectionXml */

        /// <summary>
        /// Read from the control on every get, so it reflects the control's current list.
        /// </summary>
        internal List<MessageSms> MessagesSmsSended
        {
            get
            {
                return this.ctrPlannedSms.MessagesSmsSended;
            }
        } /* MessagesSmsSended */
        #endregion

        /*-------------------------------------------------------------------------------------------*/  
        #region Implementation

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Called after base.OnShown, so the base's Shown handlers run before the control's own
            // startup.
            this.ctrPlannedSms.OnShown();
        } /* OnShown */
        #endregion

        /*-------------------------------------------------------------------------------------------*/  
        #region Initializing Form Layout

        protected override FormPreferencesWrapper SaveUserPreferences()
        {
            TraceHelper.WriteLine(this, "+", "SaveUserPreferences");

            FormPreferencesWrapper preferences = null;

            try
            {
                preferences = base.SaveUserPreferences();

                // A null wrapper from the base means there is nothing to store; the control is
                // skipped and null is returned.
                if (preferences != null)
                {
                    this.ctrPlannedSms.SaveUserPreferences(preferences);
                    // Saved once, only after the control has added its settings, so one save holds
                    // both.
                    preferences.Save();
                }
            }
            catch (Exception ex)
            {
                // Failures are only traced, not rethrown; the caller may still get the wrapper
                // even if the control or Save failed.
                TraceHelper.WriteLine(this, "x", "SaveUserPreferences", ex);
            }

            TraceHelper.WriteLine(this, "-", "SaveUserPreferences");

            return preferences;
        } /* SaveUserPreferences */


        protected override FormPreferencesWrapper RestoreUserPreferences()
        {
            TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");

            FormPreferencesWrapper preferences = null;

            try
            {
                preferences = base.RestoreUserPreferences();

                if (preferences != null)
                {
                    // Unlike saving, nothing is written back here; the control only reads its
                    // settings from the wrapper.
                    this.ctrPlannedSms.RestoreUserPreferences(preferences);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", ex);
            }

			TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");

            return preferences;
        } /* RestoreUserPreferences */
        #endregion

    } /* PlanSmsFrm */
}
