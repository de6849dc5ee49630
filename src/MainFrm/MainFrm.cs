/*
 * Hosts three SMS views (send, stored and received) as fill-docked controls that sit on top of one
 * another, with at most one of them visible at a time. The caller supplies the shared main object
 * and XML documents through write-through properties, and WhereBegin picks the first view. Each
 * view raises events asking to switch to another view, and the switch handlers carry the size and
 * splitter position across. Settings, preference saving and restoring, and the first-shown
 * behaviour are passed on to all three controls.
 */
using System;
using System.ComponentModel;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.UI;
using System.Windows.Forms;
using SytaNor.Sms.Tools;
using System.Diagnostics;
using System.Drawing;
using valvivex.lib;

namespace SytaNor.Sms.MainFrm
{
    /// <summary>
    /// Form shell whose own layout is only the three view controls; everything else comes from
    /// GraphicBaseFrm.
    /// </summary>
    public class MainFrm : GraphicBaseFrm
    {
        // of type SytaNorMain, but set in special way
        private SytaNorMain sytaNorMain;

        #region IContainer Members
        /// <summary>
        /// Designer container released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// The three views are internal so the hosting code can reach them; all are created in
        /// InitializeComponent.
        /// </summary>
        internal SytaNor.Sms.SendSms.CtrSendSms CtrSendSms;
        internal SytaNor.Sms.StoreSms.CtrStoreSms CtrStoreSms;
        internal SytaNor.Sms.ReceiveSms.CtrReceivedSms CtrReceivedSms;
        #endregion

        /// <summary>
        /// The base form receives the shared DPI scaling factor from UIHelper, which defaults to
        /// 100.
        /// </summary>
        public MainFrm()
            : base(SytaNor.Sms.UI.UIHelper.FormScalingFactor)
        {
            // Must run first, because the lines below use the controls it creates.
            this.InitializeComponent();

            // All views start hidden; WhereBegin or a switch event later makes one of them
            // visible.
            CtrSendSms.Visible = false;
            CtrStoreSms.Visible = false;
            CtrReceivedSms.Visible = false;
        
            // Every view can ask to switch to either of the other two, which gives six handler
            // links in all.
            this.CtrSendSms.OnCtrSendSms_ChangeTabToStoreSms += new EventHandler(ChangeTabToStoreSms);
            this.CtrSendSms.OnCtrSendSms_ChangeTabToReceivedSms += new EventHandler(ChangeTabToReceivedSms);
            this.CtrStoreSms.OnCtrStoreSms_ChangeTabToSendSms += new EventHandler(ChangeTabToSendSms); 
            this.CtrStoreSms.OnCtrStoreSms_ChangeTabToReceivedSms += new EventHandler(ChangeTabToReceivedSms);
            this.CtrReceivedSms.OnCtrReceivedSms_ChangeTabToStoreSms += new EventHandler(ChangeTabToStoreSms);
            this.CtrReceivedSms.OnCtrReceivedSms_ChangeTabToSendSms += new EventHandler(ChangeTabToSendSms); 
         
        }
                    

        public override Bitmap HeaderBitmap
        {
            // Header image drawn by the base form.
            get { return Sms.Properties.Resources.SMS_MAIN; }
        }

        /// <summary>
        /// Write-only: the same main object goes to all three views and is kept for
        /// Frm_SettingsClick, so it must be set before the settings button is used.
        /// </summary>
        internal SytaNorMain SytaNorMain
        {
            set
            {
                this.CtrSendSms.SytaNorMainObj = value;
                this.CtrStoreSms.SytaNorMainObj = value;
                this.CtrReceivedSms.SytaNorMain = value;

                this.sytaNorMain = value;
            }
        }

        internal System.Xml.XmlDocument MessagesCollectionXml
        {
            // Reads from the send view only, which holds the same document the setter gave to all
            // three.
            get { return CtrSendSms.MessagesCollectionXml; }
            set
            {
                // The same document reference is given to each view, so they all share one message
                // collection.
                CtrSendSms.MessagesCollectionXml = value;
                CtrStoreSms.MessagesCollectionXml = value;
                CtrReceivedSms.MessagesCollectionXml = value;
            }
        }

        internal System.Xml.XmlDocument MessagesViewXml
        {
            set
            {
                // Only the stored and received views take the view document; the send view has no
                // such property here.
                this.CtrStoreSms.MessagesViewXml = value;   
                this.CtrReceivedSms.MessagesViewXml = value;
            }
        }

        internal string WhereBegin
        {
            set
            {
                // The match ignores case and surrounding spaces, so " store " selects the stored
                // view; any other value, including an empty string, shows the send view.
                switch (value.ToUpper().Trim())
                {
                    case "STORE":
                        this.CtrSendSms.Visible = false;
                        this.CtrStoreSms.Visible = true;
                        this.CtrReceivedSms.Visible = false;
                        break;
                    case "RECEIVED":
                        this.CtrSendSms.Visible = false;
                        this.CtrStoreSms.Visible = false;
                        this.CtrReceivedSms.Visible = true;
                        break;
                    default:
                        this.CtrSendSms.Visible = true;
                        this.CtrStoreSms.Visible = false;
                        this.CtrReceivedSms.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Read in OnShown to decide whether the visible list view opens its last conversation.
        /// </summary>
        internal bool OpenLastConversationOnShown { get; set; }

        private void Frm_SettingsClick(object sender, System.ComponentModel.HandledEventArgs e)
        {
            // Stays None when the persistor is not ready, so the dialog is skipped and the views
            // are not notified.
            DialogResult result = DialogResult.None;

            try
            {
                if (sytaNorMain.GetPersistorIsReady())
                {
                    // Receiving is enabled for every product except the one whose id equals
                    // PRODUCT_NAME_FOR_PCDOKTOR.
                    bool enablsytaNorRecieving = (sytaNorMain.ConfigurationProduct.IdProduct != LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR);

                    // The dialog is owned by this form's handle, passed as Int32, and opens in
                    // admin mode only when the product user equals USER_ADMIN.
                    result = sytaNorMain.ConfigurationUser.ShowDialog(this.Handle.ToInt32(), 
		              	sytaNorMain.ConfigurationProduct.User == LocalizerName.USER_ADMIN, enablsytaNorRecieving);

                    if (result == DialogResult.OK)
                    {
                        this.Refresh();
                        // Configuration is saved only after the user confirms with OK.
                        sytaNorMain.GetPersistor().SaveToConfigSms(sytaNorMain.ConfigurationUser);
                    }
                }

                if (result == DialogResult.OK)
                {
                    // Each view reloads what depends on the user configuration.
                    this.CtrSendSms.ConfigurationUserChagend();
                    this.CtrStoreSms.ConfigurationUserChagend();
                    this.CtrReceivedSms.ConfigurationUserChagend();
                    this.Refresh();
                }

               // Runs for every outcome of the dialog, including Cancel, and reapplies localized
               // resources to the form's controls.
               applyResources(resManager, this.Controls);
            }
            catch (Exception ex)
            {
                // Errors are reported and traced but not rethrown, so a failed settings action
                // leaves the form open.
                ValvivexContainer.FailException(ex, "App_SettingsClickException", new StackTrace(true), null, null);
                TraceHelper.WriteLine(this, "x", 
			"Frm_SettingsClick", ex);
            }
        }

        /// nastaveni resource
        private void applyResources(System.ComponentModel.ComponentResourceManager resources, 
			Control.ControlCollection ctls)
        {
            // Walks only the direct children of the given collection; nested controls are not
            // visited.
            foreach (Control ctl in ctls)
            {
                this.resManager.ApplyResources(ctl, ctl.Name, culture);
                resources.ApplyResources(ctl, ctl.Name, culture);
                ctl.Refresh();
            }
        }

        /// <summary>
        /// The size comes from the stored view whichever view sent the event, and the splitter
        /// comes from the sender.
        /// </summary>
        private void ChangeTabToSendSms(object sender, EventArgs e)
        {
            this.CtrSendSms.Width = this.CtrStoreSms.Width;
            this.CtrSendSms.Height = this.CtrStoreSms.Height;
            // The splitter is set before the switch and again after it, so the shown view ends
            // with the sender's value even if showing it changes the splitter.
            this.CtrSendSms.SplitterDistance = findSplitterDistance(sender);

            this.CtrStoreSms.Visible = false;
            this.CtrSendSms.Visible = true;
            this.CtrReceivedSms.Visible = false;

            this.CtrSendSms.SplitterDistance = findSplitterDistance(sender);
        }
        private void ChangeTabToStoreSms(object sender, EventArgs e)
        {
            // Copies the send view's size, even when the request comes from the received view.
            this.CtrStoreSms.Width = this.CtrSendSms.Width;
            this.CtrStoreSms.Height = this.CtrSendSms.Height;
            this.CtrStoreSms.SplitterDistance = findSplitterDistance(sender);

            this.CtrSendSms.Visible = false;
            this.CtrStoreSms.Visible = true;
            this.CtrReceivedSms.Visible = false;

            this.CtrStoreSms.SplitterDistance = findSplitterDistance(sender);
        }

        private void ChangeTabToReceivedSms(object sender, EventArgs e)
        {
            // Size is taken from the send view; the splitter value comes from whichever view
            // raised the event.
            this.CtrReceivedSms.Width = this.CtrSendSms.Width;
            this.CtrReceivedSms.Height = this.CtrSendSms.Height;
            this.CtrReceivedSms.SplitterDistance = findSplitterDistance(sender);

            this.CtrSendSms.Visible = false;
            this.CtrStoreSms.Visible = false;
            this.CtrReceivedSms.Visible = true;

            this.CtrReceivedSms.SplitterDistance = findSplitterDistance(sender);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The send view is told it has been shown even when another view is the visible one.
            this.CtrSendSms.OnShown();

            // The received view takes priority over the stored view; when the send view is
            // visible, no conversation is opened.
            if (OpenLastConversationOnShown)
            {
                if (this.CtrReceivedSms.Visible) this.CtrReceivedSms.PerformConversationClick(true);
                else if (this.CtrStoreSms.Visible) this.CtrStoreSms.PerformConversationClick(true);
            }
        }

        // overrided to store user preferenced for associated components
        protected override FormPreferencesWrapper SaveUserPreferences()
        {
            // The "+" and "-" traces bracket the method, and "x" marks an exception.
            TraceHelper.WriteLine(this, "+", "SaveUserPreferences");

            FormPreferencesWrapper state = null;

            try
            {
                // When the base returns null, nothing is written and null is returned.
                state = base.SaveUserPreferences();

                if (state != null)
                {
                    this.Refresh();
                   
                
        
                            // Each view adds its own settings to the shared state object before
                            // the single Save below.
                            CtrSendSms.SaveUserPreferences(state);
                            CtrStoreSms.SaveUserPreferences(state);
                            CtrReceivedSms.SaveUserPreferences(state);
                    

                    // Saved once, after all three views have written their settings.
                    state.Save();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only traced, and the state is still returned, possibly partly
                // filled.
                TraceHelper.WriteLine(this, "x", "SaveUserPreferences", ex);
            }

            TraceHelper.WriteLine(this, "-", "SaveUserPreferences");

            return state;
        }

        // overrided to restore user preferenced for associated components
        protected override FormPreferencesWrapper RestoreUserPreferences()
        {
            TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");

            FormPreferencesWrapper state = null;

            try
            {
                // A null state from the base means no stored preferences, and the views keep their
                // defaults.
                state = base.RestoreUserPreferences();

                if (state != null)
                {
           
                            // The views read their settings from the same state object that
                            // SaveUserPreferences filled.
                            CtrSendSms.RestoreUserPreferences(state);
                            CtrStoreSms.RestoreUserPreferences(state);
                            CtrReceivedSms.RestoreUserPreferences(state);
               
                }
            }
            catch (Exception ex)
            {
                // A failure leaves any view not yet restored with its current settings.
                TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", ex);
            }

            TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");

            return state;
        }

        private int findSplitterDistance(object sender)
        {
            // 100 is returned when the sender is not one of the three views, for example a null
            // sender.
            int retVal = 100; //Default value
            if (sender is SytaNor.Sms.SendSms.CtrSendSms)
                retVal = ((SytaNor.Sms.SendSms.CtrSendSms)sender).SplitterDistance;
            else if (sender is SytaNor.Sms.StoreSms.CtrStoreSms)
                retVal = ((SytaNor.Sms.StoreSms.CtrStoreSms)sender).SplitterDistance;
            else if (sender is SytaNor.Sms.ReceiveSms.CtrReceivedSms)
                retVal = ((SytaNor.Sms.ReceiveSms.CtrReceivedSms)sender).SplitterDistance;
            // For a stored-view sender with splitter 390 this returns 390.
            return retVal;
        }
    
        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CtrSendSms = new SendSms.CtrSendSms();
            this.CtrStoreSms = new StoreSms.CtrStoreSms();
            this.CtrReceivedSms = new ReceiveSms.CtrReceivedSms();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Location = new System.Drawing.Point(889, 525);
            this.pnlContainer.Size = new System.Drawing.Size(0, 0);
            this.pnlContainer.Visible = false;

            //
            // CtrSendSms
            //
            this.CtrSendSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtrSendSms.Location = new System.Drawing.Point(0, 0);
            this.CtrSendSms.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.CtrSendSms.Name = "CtrSendSms";
            this.CtrSendSms.Size = new System.Drawing.Size(966, 602);
            this.CtrSendSms.SplitterDistance = 390;
            this.CtrSendSms.TabIndex = 1;

            //
            // CtrStoreSms
            //
            this.CtrStoreSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtrStoreSms.Location = new System.Drawing.Point(0, 0);
            this.CtrStoreSms.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.CtrStoreSms.Name = "CtrStoreSms";
            this.CtrStoreSms.Size = new System.Drawing.Size(966, 602);
            this.CtrStoreSms.SplitterDistance = 390;
            this.CtrStoreSms.TabIndex = 2;

            //
            //CtrReceivedSms
            //
            this.CtrReceivedSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtrReceivedSms.Location = new System.Drawing.Point(0, 0);
            this.CtrReceivedSms.Name = "CtrReceivedSms";
            this.CtrReceivedSms.Size = new System.Drawing.Size(966, 602);
            this.CtrReceivedSms.SplitterDistance = 388;
            this.CtrReceivedSms.TabIndex = 3;

            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(966, 602);

            this.Controls.Add(this.CtrSendSms);
            this.Controls.Add(this.CtrStoreSms);
            this.Controls.Add(this.CtrReceivedSms);

            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);

            this.HelpButtonVisible = true;
            this.HelpTopic = "cgmesky_aktivace.htm";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainFrm";
            this.SettingsButtonVisible = true;
            this.Text = "CGMesky";
            this.SettingsClick += new System.ComponentModel.HandledEventHandler(this.Frm_SettingsClick);
            this.Controls.SetChildIndex(this.CtrReceivedSms, 0);
            this.Controls.SetChildIndex(this.CtrStoreSms, 0);
            this.Controls.SetChildIndex(this.CtrSendSms, 0);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
