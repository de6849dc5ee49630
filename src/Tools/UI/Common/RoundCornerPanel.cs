using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace SytaNor.Sms.Tools.UI.Common
{
    /// <summary>A rounded rectangle panel.</summary>
    /// <remarks>
    /// This control provides a panel with rounded corners. The background
    /// of the parent container is painted outside the rounded border.
    /// </remarks>
    public class RoundCornerPanel : Panel
    {
        #region Private fields

        /// <summary>
        /// Color.Empty as the default also makes ShouldSerializeBorderColor false for a panel whose
        /// color was never set.
        /// </summary>
        private static readonly Color DEFAULT_BORDER_COLOR = Color.Empty;
        private const int DEFAULT_BORDER_WIDTH = 1;
        private const int DEFAULT_BORDER_RADIUS = 10;

        private System.ComponentModel.IContainer components;
        private Color borderColor = DEFAULT_BORDER_COLOR;
        private int borderWidth = DEFAULT_BORDER_WIDTH;
        private int borderRadius = DEFAULT_BORDER_RADIUS;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <c>RoundCornerPanel</c> class.
        /// </summary>
        public RoundCornerPanel()
        {
            // A resize changes the rounded outline everywhere, so the whole control is repainted.
            // Double buffering hides the parent-then-panel painting done in OnPaintBackground.
            this.ResizeRedraw = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Not used but hidden.
        /// </summary>
        /// <seealso cref="Panel.BorderStyle"/>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(
                DesignerSerializationVisibility.Hidden)]
        [Obsolete("This property is not used in this control", true)]
        public new BorderStyle BorderStyle
        {
            // Obsolete with error set to true makes any compile-time use an error. The setter
            // ignores values, so the base border is never drawn.
            set { }
            get { return base.BorderStyle; }
        }

        /// <summary>
        /// Not used but hidden.
        /// </summary>
        /// <seealso cref="Panel.BackgroundImage"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(
                DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("This property is not used in this control", true)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// Not used but hidden.
        /// </summary>
        /// <seealso cref="Panel.BackgroundImageLayout"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(
                DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("This property is not used in this control", true)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Gets or sets the color of the panel border.
        /// </summary>
        [Category("Appearance")]
        [Description("Specifies color of the control border")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                // Invalidate is called only on a real change, which avoids repaint loops when the
                // designer assigns the same value.
                if (this.BorderColor != value)
                {
                    borderColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Determines whether the 
        /// <see cref="BorderColor"/>
        /// property needs to be serialized
        /// </summary>
        protected virtual bool ShouldSerializeBorderColor()
        {
            return this.BorderColor != DEFAULT_BORDER_COLOR;
        }

        /// <summary>
        /// Resets the property value to its default value.
        /// </summary>
        protected virtual void ResetBorderColor()
        {
            this.BorderColor = DEFAULT_BORDER_COLOR;
        }

        /// <summary>
        /// Gets or sets the width of the panel border.
        /// </summary>
        [Category("Appearance")]
        [Description("Specifies width of the control border")]
        public int BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                // A negative width throws and leaves the old value in place. Zero is accepted.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(
                        "value", "Value must be greater or equal to zero");
                if (this.BorderWidth != value)
                {
                    borderWidth = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Determines whether the 
        /// <see cref="BorderWidth"/>
        /// property needs to be serialized
        /// </summary>
        protected virtual bool ShouldSerializeBorderWidth()
        {
            return this.BorderWidth != DEFAULT_BORDER_WIDTH;
        }

        /// <summary>
        /// Resets the property value to its default value.
        /// </summary>
        protected virtual void ResetBorderWidth()
        {
            this.BorderWidth = DEFAULT_BORDER_WIDTH;
        }

        /// <summary>
        /// Gets or sets the panel corner radius.
        /// </summary>
        [Category("Appearance")]
        [Description("Specifies radius of the control corners")]
        public int BorderRadius
        {
            get
            {
                return borderRadius;
            }
            set
            {
                // A negative radius throws. Zero is accepted.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(
                        "value", "Value must be greater or equal to zero");
                if (this.BorderRadius != value)
                {
                    borderRadius = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Determines whether the 
        /// <see cref="BorderRadius"/>
        /// property needs to be serialized
        /// </summary>
        protected virtual bool ShouldSerializeBorderRadius()
        {
            return this.BorderRadius != DEFAULT_BORDER_RADIUS;
        }

        /// <summary>
        /// Resets the property value to its default value.
        /// </summary>
        protected virtual void ResetBorderRadius()
        {
            this.BorderRadius = DEFAULT_BORDER_RADIUS;
        }

        #endregion

        #region ScaleControl override

        /// <summary>
        /// This method is called when the form is scaled to resolution 
        /// changes.
        /// </summary>
        /// <remarks>Overriden method makes sure that border width
        /// and radius properties are scaled together with the form.</remarks>
        protected override void ScaleControl(
            System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            // get "average" scaling factor
            float sizeFactor = (factor.Width + factor.Height) / 2;
            // round to nearest number
            this.BorderRadius = (int)(this.BorderRadius * sizeFactor + .5F);
            // These assignments go through the setters, which invalidate the control. They run
            // before base so the new values are in place when the control is rescaled.
            this.BorderWidth = (int)(this.BorderWidth * sizeFactor + .5F);
            // default processing
            base.ScaleControl(factor, specified);
        }

        #endregion
        /// <summary>
        /// Overridden to provide rounded corner painting.
        /// </summary>
        /// <param name="e">An PaintEventArgs that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // fill with color of parent container
            PaintTransparentBackground(e.Graphics, ClientRectangle);

            // keep the border inside the control bounds
            float borderWidth = this.BorderWidth;
            // A pen is centered on the path, so moving the path in by half the border width keeps
            // the stroke inside the control. Example: width 100 and border 2 put the path from x =
            // 1 to x = 98.
            float rectXAdjust = borderWidth / 2;
            float rectYAdjust = borderWidth / 2;
            float rectWidthAdjust = this.Width - borderWidth - 1;
            float rectHeightAdjust = this.Height - borderWidth - 1;
            // Each corner arc is drawn in a square of twice the radius.
            float radius = this.BorderRadius;

            using (GraphicsPath path = new GraphicsPath())
            {
                // set up rounded corners
                path.AddLine(rectXAdjust + radius, 
                    rectYAdjust, rectXAdjust + rectWidthAdjust - radius - 1, 
                    rectYAdjust);
                // The arcs go clockwise from the top-right corner (270°) around to the top-left
                // corner (180° to 270°). Each arc starts where the previous line ends, so the
                // figure closes cleanly.
                if (radius > 0)
                    path.AddArc(rectXAdjust + rectWidthAdjust - radius * 2, 
                        rectYAdjust, radius * 2, radius * 2, 270, 90);
                path.AddLine(rectXAdjust + rectWidthAdjust, rectYAdjust + radius + 1, 
                    rectXAdjust + rectWidthAdjust, 
                    rectYAdjust + rectHeightAdjust - radius - 2);
                if (radius > 0)
                    path.AddArc(rectXAdjust + rectWidthAdjust - radius * 2, 
                        rectYAdjust + rectHeightAdjust - radius * 2, radius * 2, 
                        radius * 2, 0, 90);
                path.AddLine(rectXAdjust + rectWidthAdjust - radius - 2, 
                    rectYAdjust + rectHeightAdjust, rectXAdjust + radius + 1, 
                    rectYAdjust + rectHeightAdjust);
                if (radius > 0)
                    path.AddArc(rectXAdjust, rectYAdjust + rectHeightAdjust - radius * 2, 
                        radius * 2, radius * 2, 90, 90);
                path.AddLine(rectXAdjust, rectYAdjust + rectHeightAdjust - radius - 1, 
                    rectXAdjust, rectYAdjust + radius);
                if (radius > 0)
                    path.AddArc(rectXAdjust, rectYAdjust, radius * 2, radius * 2, 
                        180, 90);
                path.CloseFigure();

                GraphicsState state = null;
                try
                {
                    // The graphics state is saved so that the smoothing mode does not leak into
                    // child painting or OnPaint.
                    state = e.Graphics.Save();
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

                    // fill path
                    using (Brush brush = new SolidBrush(this.BackColor))
                    {
                        // The fill comes before the outline so the border stroke stays on top.
                        e.Graphics.FillPath(brush, path);
                    }

                    // draw path
                    using (Pen pen = new Pen(BorderColor, borderWidth))
                    {
                        e.Graphics.DrawPath(pen, path);
                    }
                }
                finally
                {
                    if (state != null)
                    {
                        e.Graphics.Restore(state);
                    }
                } // state
            }//GraphicsPath
        }

        /// <summary>
        /// Paints the transparent background.
        /// </summary>
        /// <param name="g">The graphics used for painting</param>
        /// <param name="clipRectangle">The clipping rectangle</param>
        private void PaintTransparentBackground(
            Graphics g, Rectangle clipRectangle)
        {
            Control parent = this.Parent;

            if (parent != null)
            {
                // ClientRectangle is moved into the parent's client coordinates so it can be
                // clipped against the parent area.
                clipRectangle.Offset(this.Location);

                // if the panel is overlapping with its parent, then get the
                // portion of parent drawing area that is shown on the panel and
                // paint it over the panel graphics
                clipRectangle.Intersect(parent.ClientRectangle);
                // An empty intersection means the panel lies outside the parent's client area, so
                // nothing of the parent is painted.
                if (clipRectangle.Width > 0 && clipRectangle.Height > 0)
                {
                    // offset coordinates
                    g.TranslateTransform(-this.Left, -this.Top);

                    using (PaintEventArgs e = new PaintEventArgs(
                        g, clipRectangle))
                    {
                        // paint parent background
                        this.InvokePaintBackground(parent, e);

                        // paint parent control
                        this.InvokePaint(parent, e);
                    }

                    // restore graphics
                    g.TranslateTransform(this.Left, this.Top);
                }
            }
            else
            {
                // color with background color (something happens wrong and 
                // this line is needed because the panel layer is drawn 
                // sometimes on the clipping region before background is drawn)
                g.FillRectangle(SystemBrushes.Control, clipRectangle);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
