namespace SytaNor.Sms.ConversationFlow
{
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;

    public partial class ConversationFlowFrm
    {
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private CtrConversationFlow ctrConversationFlow1;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ConversationFlowFrm));
            this.ctrConversationFlow1 = new CtrConversationFlow();
            this.SuspendLayout();
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            //
            //ctrConversationFlow1
            //
            resources.ApplyResources(this.ctrConversationFlow1, "ctrConversationFlow1");
            ctrConversationFlow1.Name = "ctrConversationFlow1";
            ctrConversationFlow1.SplitterDistance = 414;
            ctrConversationFlow1.StartSms = null;
            //
            //ConversationFlowFrm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(ctrConversationFlow1);
            this.HelpButtonVisible = true;
            this.HelpTopic = "cgmesky_fraze.htm";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConversationFlowFrm";
            this.Resize += new System.EventHandler(ctrConversationFlow1_Resize);
            this.Controls.SetChildIndex(pnlContainer, 0);
            this.Controls.SetChildIndex(ctrConversationFlow1, 0);
            this.ResumeLayout(false);
        }
    }
}
