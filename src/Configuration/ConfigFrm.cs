/*
 * Dialog form that places a CtrConfig in the inherited container panel, sizes itself with the UI
 * helper's form scaling factor and shows a header image chosen by language: CZ gets one bitmap,
 * every other language the other.
 */
using System.Drawing;
using SytaNor.Sms.Properties;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.Configuration
{
    /// <summary>
    /// Dialog hosting CtrConfig; its OK and Cancel buttons close it with their DialogResult.
    /// </summary>
    public class ConfigFrm : GraphicBaseFrm
    {
        private System.ComponentModel.IContainer components;
        internal CtrConfig ctrConfig;

        private GuiEnviroment language;

        public ConfigFrm(GuiEnviroment language) : base(UIHelper.FormScalingFactor)
        {
            // Stored before InitializeComponent runs, because HeaderBitmap reads it to pick the
            // header image.
            this.language = language;

            InitializeComponent();
        }

        public override Bitmap HeaderBitmap
        {
            get { return language == GuiEnviroment.CZ ? Resources.SMS_KONF : Resources.SMS_KONF_SK; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigFrm));
            this.ctrConfig = new SytaNor.Sms.Configuration.CtrConfig();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.ctrConfig);
            // 
            // ctrConfig
            // 
            resources.ApplyResources(this.ctrConfig, "ctrConfig");
            this.ctrConfig.Name = "ctrConfig";
            // 
            // ConfigFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigFrm";
            this.ShowInTaskbar = false;
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
