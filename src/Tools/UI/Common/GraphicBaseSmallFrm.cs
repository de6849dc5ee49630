/*
 * Draws a custom non-client frame for a small dialog-style form and turns clicks on that frame
 * into close, help and settings actions. NcHitTest sorts points, in the same coordinates as
 * Bounds, into caption, close, help or settings areas. The NcMouse handlers and ProcessCmdKey act
 * on those results. OnNcPaint paints the border, header, optional footer and background, excluding
 * each painted piece from the clip so later fills leave it alone. GetClientRectangle reserves the
 * same border, spacing, header and footer bands, so the client area sits inside the painted frame,
 * and subclasses change the look by overriding the header, footer, close-image and height members.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.Tools.UI.Common
{



	/// <summary>
	/// Derives from NcPaintFrm, which supplies the non-client hooks overridden here: OnNcPaint,
	/// NcHitTest, the OnNc mouse events and GetClientRectangle.
	/// </summary>
	public class GraphicBaseSmallFrm : NcPaintFrm
	{
		public GraphicBaseSmallFrm()
		{
			// Both constructors build the designer layout first and then set a white back color,
			// so white replaces any back color applied from resources.
			this.InitializeComponent();
			BackColor = DEFAULT_BACK_COLOR;
		}

		/// <summary>
		/// Passes the scaling factor to the base form and otherwise matches the parameterless
		/// constructor.
		/// </summary>
		public GraphicBaseSmallFrm(int formScalingFactor): base(formScalingFactor)
		{
			this.InitializeComponent();
			BackColor = DEFAULT_BACK_COLOR;
		}

		/// <summary>
		/// Empty by default, and OnNcPaint draws no caption text for a null or empty value.
		/// </summary>
		public virtual string Caption
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// OnNcPaint disposes whatever this returns once it has drawn it, so an override must
		/// return a bitmap the caller may dispose, not a shared instance; the same holds for
		/// CloseBitmap.
		/// </summary>
		public virtual Bitmap HeaderBitmap
		{
			get { return Properties.Resources.headerColor; }
		}

		/// <summary>
		/// Drawn centered in the footer strip, and only when FooterHeight is above zero.
		/// </summary>
		public virtual string Footer
		{
			get { return LocalizerName.FOOTER_TEXT; }
		}

		/// <summary>
		/// Heights of the header and footer strips and the close image; the large sibling
		/// GraphicBaseFrm overrides them.
		/// </summary>
		protected virtual int HeaderHeight
		{
			get { return HEADER_HEIGHT; }
		}

		/// <summary>
		/// Zero here, so GetClientRectangle reserves no footer band and OnNcPaint skips the footer
		/// drawing.
		/// </summary>
		protected virtual int FooterHeight
		{
			get { return FOOTER_HEIGHT; }
		}

		protected virtual Bitmap CloseBitmap
		{
			get { return Properties.Resources.close3_small; }
		}

		// Remove maximize box
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Clears the WS_MAXIMIZEBOX bit from the style the base produces and leaves all
				// other style bits as they are.
				cp.Style &= ~WS_MAXIMIZEBOX;
				return cp;
			}
		}

		bool _settingsButtonVisible;
		[System.ComponentModel.DefaultValue(false)]
		public bool SettingsButtonVisible
		{
			get
			{
				return _settingsButtonVisible;
			}
			set
			{
				// Only stores the flag; the hit handling and the next non-client paint read it,
				// and nothing here forces a repaint.
				if (SettingsButtonVisible != value)
				{
					_settingsButtonVisible = value;
				}
			}
		}

		public event System.ComponentModel.HandledEventHandler SettingsClick;

		/// <summary>
		/// Raised from OnNcMouseUp when the left button is released over the settings rectangle;
		/// the caller creates fresh args each time and never reads their Handled value afterwards.
		/// </summary>
		protected virtual void OnSettingsClick(System.ComponentModel.HandledEventArgs e)
		{
			if (SettingsClick != null)
			{
				SettingsClick(this, e);
			}
		}

		/// <summary>
		/// Taken from UIHelper.HelpUrl when the form is created; this and helpTopic are the two
		/// arguments that both the help click and F1 pass to ShowHelp.
		/// </summary>
		string helpUrl = UIHelper.HelpUrl;
		public string HelpUrl
		{
			get
			{
				return helpUrl;
			}
			set
			{
				helpUrl = value;
			}
		}

		string helpTopic = "";
        public string HelpTopic { get => helpTopic; set => helpTopic = value; }

        bool _helpButtonVisible;
		[System.ComponentModel.DefaultValue(false)]
		public bool HelpButtonVisible
		{
			get
			{
				return _helpButtonVisible;
			}
			set
			{
				if (HelpButtonVisible != value)
				{
					_helpButtonVisible = value;
				}
			}
		}

		/// <summary>
		/// Ignores e and shows help for the current helpUrl and helpTopic.
		/// </summary>
		protected virtual void OnHelpClick(System.ComponentModel.HandledEventArgs e)
		{
            ShowHelp(helpUrl, helpTopic);
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// F1 is handled only while the help button is visible, and returning true consumes the
			// key even when ShowHelp throws, because the exception is swallowed.
			if (keyData == Keys.F1 && HelpButtonVisible)
			{
				try
				{
					ShowHelp(helpUrl, helpTopic);
				}
				catch
				{
				}
				return true;
			}

            return base.ProcessCmdKey(ref msg, keyData);
		}

        protected override void OnNcMouseDown(NcMouseEventArgs e)
        {
            base.OnNcMouseDown(e);
            // Marks left presses on close, help or the visible settings button as handled; the
            // action itself runs on release in OnNcMouseUp, which repeats its own checks.
            if (e.Handled == false && e.Button == MouseButtons.Left)
            {
                if (e.HitTest == FormHitTest.HTCLOSE)
                {
                    e.Handled = true;
                }
                else if (e.HitTest == FormHitTest.HTHELP)
                {
                    e.Handled = true;
                }
                else if (SettingsButtonVisible && PointIsWithinSettingsButton(e.Location))
                {
                    e.Handled = true;
                }
            }
        }

        protected override void OnNcMouseUp(NcMouseEventArgs e)
		{
			base.OnNcMouseUp(e);
			// Acts only on an unhandled left release. Close needs no visibility flag, while help
			// and settings require theirs, and exceptions from the help and settings handlers are
			// swallowed so they do not propagate out of this handler.
			if (e.Handled == false && e.Button == MouseButtons.Left)
			{
				if (e.HitTest == FormHitTest.HTCLOSE)
				{
					e.Handled = true;
					Close();
				}
				else if (HelpButtonVisible && e.HitTest == FormHitTest.HTHELP)
				{
					e.Handled = true;

					try
					{
						OnHelpClick(new System.ComponentModel.HandledEventArgs());
					}
					catch
					{
					}
				}
				else if (SettingsButtonVisible && PointIsWithinSettingsButton(e.Location))
				{
					e.Handled = true;

					try
					{
						OnSettingsClick(new System.ComponentModel.HandledEventArgs());
					}
					catch
					{
					}
				}
			}
		}

		protected override void OnNcMouseMove(NcMouseEventArgs e)
		{
			base.OnNcMouseMove(e);
			// Shows the hand cursor only over an active button and otherwise leaves the cursor to
			// the base handler.
			if (e.HitTest == FormHitTest.HTCLOSE || (HelpButtonVisible && e.HitTest == FormHitTest.HTHELP) || (SettingsButtonVisible && PointIsWithinSettingsButton(e.Location)))
			{
				Cursor.Current = Cursors.Hand;
			}
		}

		protected override void OnNcMouseLeave(System.ComponentModel.HandledEventArgs e)
		{
			base.OnNcMouseLeave (e);
		}

		/// <summary>
		/// Shrinks the window rectangle by the same bands OnNcPaint draws. For bounds
		/// (0,0,300,200), the border gives (1,1,298,198) and left and right spacing give
		/// (6,1,288,198). The header then gives (6,21,288,178), top spacing (6,26,288,173), and
		/// bottom spacing with a zero footer gives (6,26,288,168).
		/// </summary>
		protected override Rectangle GetClientRectangle(Rectangle bounds)
		{
			// Borders
			bounds.Inflate(-BORDER_SIZE, -BORDER_SIZE);

			bounds.X += LEFT_SPACE;
			bounds.Width -= LEFT_SPACE;
			bounds.Width -= RIGHT_SPACE;
			// Header
			bounds.Y += HeaderHeight;
			bounds.Height -= HeaderHeight;

			// Top
			bounds.Y += TOP_SPACE;
			bounds.Height -= TOP_SPACE;

			// Bottom
			bounds.Height -= BOTTOM_SPACE;
			// Footer
			bounds.Height -= FooterHeight;
			return bounds;
		}

		internal override FormHitTest NcHitTest(Point point)
		{
			// Refines the base result only for client and caption hits; point is compared with
			// Bounds, so it must be in the same coordinates as Bounds.
			FormHitTest hitTest = base.NcHitTest(point);

			if (hitTest == FormHitTest.HTCLIENT)
			{
				// A point above the header's bottom edge (Bounds.Y + HeaderHeight + border, 21
				// pixels with the defaults) counts as caption. Settings is tested before help, and
				// neither visibility flag is checked here, so the mouse handlers do the filtering
				// on visibility.
				if (point.Y < Bounds.Y + HeaderHeight + BORDER_SIZE)
				{
					hitTest = FormHitTest.HTCAPTION;
				}
				else if (PointIsWithinSettingsButton(point))
				{
					hitTest = FormHitTest.HTOBJECT;
				}
				else
				{
					// HELP
					Rectangle rc = GetHelpButtonRectangle();
					if (rc.Contains(point))
					{
						hitTest = FormHitTest.HTHELP;
					}
				}
			}
			if (hitTest == FormHitTest.HTCAPTION)
			{
				// Only caption hits can become HTCLOSE, so the 64x64 close rectangle takes effect
				// only where it overlaps the header band in the top-right corner.
				if (GetCloseButtonRectangle().Contains(point))
				{
					hitTest = FormHitTest.HTCLOSE;
				}
			}
			return hitTest;
		}

		static readonly int BORDER_SIZE = 1;
		/// <summary>
		/// Hit size of the close area, which is larger than the painted close image, since that
		/// image is HeaderHeight tall.
		/// </summary>
		static readonly Size CLOSE_BUTTON_SIZE = new Size(64, 64);
		static readonly Point CAPTION_LOCATION = new Point(10, 40);
		static readonly Color DARK_BLUE_COLOR = Color.FromArgb(7, 124, 192);
		static readonly Color LIGHT_BLUE_COLOR = Color.FromArgb(223, 236, 251);
		static readonly Color DEFAULT_BACK_COLOR = Color.White;

		private const int LEFT_SPACE = 5;
		private const int RIGHT_SPACE = 5;
		private const int HEADER_HEIGHT = 20;
		private const int TOP_SPACE = 5;
		private const int BOTTOM_SPACE = 5;
		private const int FOOTER_HEIGHT = 0;
		private const int FOOTER_RIGHT_PADDING = 12;
		private const int CAPTION_HEIGHT = 15;
		private const int FOOTER_BUTTONS_SPACING = 5;
		private const int FOOTER_BUTTONS_LEFT_PADDING = 5;
		private const int WS_MAXIMIZEBOX = 0x00010000;   // Maximize

		private const int WS_MINIMIZEBOX = 0x00020000; // Minimize box
		private const int WS_THICKFRAME = 0x00040000; // The window has a sizing border. Same as WS_SIZEBOX;

		private const int WS_SIZEBOX = 0x00040000; // The window has a sizing border.
		private const int WS_SYSMENU = 0x00080000; // The window has a window menu on its title bar.
												   // The WS_CAPTION style must also be specified.

		private const int WS_BORDER = 0x800000;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Top-right square inside the border, in Bounds coordinates; for Bounds (100,100,300,200)
		/// it is (335,101,64,64).
		/// </summary>
		private System.Drawing.Rectangle GetCloseButtonRectangle()
		{
			Rectangle rc = Bounds;
			rc.X += (rc.Width - CLOSE_BUTTON_SIZE.Width - BORDER_SIZE);
			rc.Y += BORDER_SIZE;
			rc.Size = CLOSE_BUTTON_SIZE;
			return rc;
		}

		/// <summary>
		/// Bottom-left 32x32 square, inset by the border and LEFT_SPACE; for Bounds
		/// (100,100,300,200) it is (106,267,32,32).
		/// </summary>
		private System.Drawing.Rectangle GetHelpButtonRectangle()
		{
			System.Drawing.Size HELP_BUTTON_SIZE = new Size(32, 32);
			Rectangle rc = Bounds;
			rc.X += BORDER_SIZE + LEFT_SPACE;
			rc.Y += rc.Height - HELP_BUTTON_SIZE.Height - BORDER_SIZE;
			rc.Size = HELP_BUTTON_SIZE;
			return rc;
		}

		/// <summary>
		/// Same size, shifted right by its width plus LEFT_SPACE, giving (143,267,32,32) for the
		/// example above.
		/// </summary>
		private System.Drawing.Rectangle GetSettingsButtonRectangle()
		{
			Rectangle rect = GetHelpButtonRectangle();
			rect.Offset(rect.Width + LEFT_SPACE, 0);
			return rect;
		}

		private bool PointIsWithinSettingsButton(Point ptScreen)
		{
			return GetSettingsButtonRectangle().Contains(ptScreen);
		}

		protected override void OnNcPaint(PaintEventArgs e)
		{
			// Bounds in window coordinates
			Rectangle rcBounds = Bounds;
			// Subtracting Location puts the top-left corner at (0,0), the coordinates the
			// rectangles below are drawn in.
			rcBounds.Offset(-Location.X, -Location.Y);

			// Check paint intersection
			if (!rcBounds.IntersectsWith(e.ClipRectangle))
			{
				return;
			}

			// Border
			if (BORDER_SIZE > 0)
			{
				// Black while the frame is active, gray otherwise. Each edge is excluded from the
				// clip after it is filled, so the final background fill cannot paint over it.
				using (Brush brush = new SolidBrush((IsNcActive) ? Color.Black : Color.Gray))
				{
					Rectangle rcBorder;

					// Top
					rcBorder = new Rectangle(rcBounds.X, rcBounds.Y, rcBounds.Width, BORDER_SIZE);
					e.Graphics.FillRectangle(brush, rcBorder);
					e.Graphics.ExcludeClip(rcBorder);

					// Right
					rcBorder = new Rectangle(rcBounds.Right - BORDER_SIZE, rcBounds.Y, BORDER_SIZE, rcBounds.Height);
					e.Graphics.FillRectangle(brush, rcBorder);
					e.Graphics.ExcludeClip(rcBorder);

					// Bottom
					rcBorder = new Rectangle(rcBounds.X, rcBounds.Bottom - BORDER_SIZE, rcBounds.Width, BORDER_SIZE);
					e.Graphics.FillRectangle(brush, rcBorder);
					e.Graphics.ExcludeClip(rcBorder);

					// Left
					rcBorder = new Rectangle(rcBounds.X, rcBounds.Y, BORDER_SIZE, rcBounds.Height);
					e.Graphics.FillRectangle(brush, rcBorder);
					e.Graphics.ExcludeClip(rcBorder);
				}

				// From here on rcBounds is the area inside the border.
				rcBounds.Inflate(-BORDER_SIZE, -BORDER_SIZE);
			}

			Rectangle rcHeader, rcHeaderClose;

			// Header
			using (Bitmap bmpHeader = HeaderBitmap)
			{
				// Header width follows the bitmap's aspect ratio at HeaderHeight; a 200x40 image
				// gives scale 5 and width (int)(20*5+0.5) = 100, the added 0.5 rounding to the
				// nearest pixel.
				float fHeaderScale = (float)bmpHeader.Width / (float)bmpHeader.Height;
				Size headerSize = new System.Drawing.Size((int)(HeaderHeight * fHeaderScale + 0.5f), HeaderHeight);

				rcHeader = new Rectangle(rcBounds.Location, headerSize);
				if (rcHeader.IntersectsWith(e.ClipRectangle))
				{
					DrawImage(e.Graphics, bmpHeader, rcHeader);
				}
			}

			// Header Right
			using (Bitmap bmpHeaderRight = CloseBitmap)
			{
				float fHeaderRightScale = (float)bmpHeaderRight.Width / (float)bmpHeaderRight.Height;
				Size headerRightSize = new System.Drawing.Size((int)(HeaderHeight * fHeaderRightScale + 0.5f), HeaderHeight);

				rcHeaderClose = new Rectangle(rcBounds.Location, headerRightSize);
				// Right-aligns the close image against the inner right edge.
				rcHeaderClose.X = rcBounds.Right - rcHeaderClose.Width;
				if (rcHeaderClose.IntersectsWith(e.ClipRectangle))
				{
					DrawImage(e.Graphics, bmpHeaderRight, rcHeaderClose);
				}

				e.Graphics.ExcludeClip(rcHeaderClose);
			}

			// Header center
			Rectangle rcHeaderCenter = Rectangle.FromLTRB(rcHeader.Right, rcHeader.Top, rcHeaderClose.Left, rcHeader.Bottom);
			// Fills the gap between the header image and the close image with the stretched
			// headerColor resource; when the two images meet or overlap, the gap has no width and
			// is not drawn.
			if (rcHeader.Right < rcHeaderClose.Left)
			{
				using (Bitmap bmpHeaderCenter = Properties.Resources.headerColor)
				{
					if (rcHeaderCenter.IntersectsWith(e.ClipRectangle))
					{
						DrawImage(e.Graphics, bmpHeaderCenter, rcHeaderCenter);
					}
				}
			}

			if (Rectangle.Union(rcHeader, rcHeaderCenter).IntersectsWith(e.ClipRectangle) && string.IsNullOrEmpty(Caption) == false)
			{
				// With the default height the text y is (20 - 15) / 2 = 2, centering the 15-pixel
				// bold caption in the header; the previous rendering hint is restored afterwards.
				TextRenderingHint oldTextRendering = e.Graphics.TextRenderingHint;
				e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				using (Font fontHeader = new Font(FontFamily.GenericSansSerif, 15, FontStyle.Bold, GraphicsUnit.Pixel))
					e.Graphics.DrawString(Caption, fontHeader, Brushes.White, new Point(10, (rcHeader.Height - CAPTION_HEIGHT) / 2));
				e.Graphics.TextRenderingHint = oldTextRendering;
			}

			// Header pieces are excluded only after the caption has been drawn over them.
			e.Graphics.ExcludeClip(rcHeader);
			e.Graphics.ExcludeClip(rcHeaderCenter);

			// Footer
			Rectangle rcFooter = rcBounds;
			// The footer is a FooterHeight strip at the inner bottom edge. With the default height
			// of 0 it is empty, IntersectsWith returns false, and the gradient, footer text and
			// help and settings images are all skipped.
			rcFooter.Height = FooterHeight;
			rcFooter.Y = rcBounds.Bottom - rcFooter.Height;
			if (rcFooter.IntersectsWith(e.ClipRectangle))
			{
				Rectangle rcGradient = rcFooter;
				// The gradient rectangle starts one pixel above the strip and is one pixel taller
				// than the filled area.
				rcGradient.Y -= 1;
				rcGradient.Height += 1;
				using (LinearGradientBrush lgb = new LinearGradientBrush(rcGradient, LIGHT_BLUE_COLOR, DARK_BLUE_COLOR, LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(lgb, rcFooter);
				}

				DrawFooterText(e.Graphics, Footer, rcFooter, ContentAlignment.MiddleCenter);

				if (HelpButtonVisible)
				{
					Rectangle rcHelpButton = GetHelpButtonRectangle();
					// Help and settings rectangles come in Bounds coordinates, so they are shifted
					// into window coordinates and cut to the footer before drawing and clip
					// exclusion.
					rcHelpButton.Offset(-Location.X, -Location.Y);
					using (Bitmap bmpHelp = Properties.Resources.otaznik)
					{
						rcHelpButton.Intersect(rcFooter);
						if (rcHelpButton.IntersectsWith(e.ClipRectangle))
						{
							DrawImage(e.Graphics, bmpHelp, rcHelpButton);
						}
						e.Graphics.ExcludeClip(rcHelpButton);
					}
				}

				if (SettingsButtonVisible)
				{
					Rectangle rcSettingsButton = GetSettingsButtonRectangle();
					rcSettingsButton.Offset(-Location.X, -Location.Y);
					using (Bitmap bmpSettings = Properties.Resources.Settings)
					{
						rcSettingsButton.Intersect(rcFooter);
						if (rcSettingsButton.IntersectsWith(e.ClipRectangle))
						{
							DrawImage(e.Graphics, bmpSettings, rcSettingsButton);
						}
						e.Graphics.ExcludeClip(rcSettingsButton);
					}
				}
			}

			e.Graphics.ExcludeClip(rcFooter);

			// Background
			if (!e.Graphics.IsClipEmpty)
			{
				using (SolidBrush brush = new SolidBrush(Color.White))
				{
					e.Graphics.FillRectangle(brush, rcBounds);
				}
			}
		}

		/// <summary>
		/// Stretches the whole image into destRect; the TileFlipXY wrap mode makes edge samples
		/// mirror the image instead of blending with transparent pixels outside it.
		/// </summary>
		private void DrawImage(Graphics g, Image image, Rectangle destRect)
		{
			using (ImageAttributes ia = new ImageAttributes())
			{
				ia.SetWrapMode(WrapMode.TileFlipXY);
				g.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
			}
		}

		private void DrawFooterText(Graphics g, string text, Rectangle destRect, ContentAlignment textAlign)
		{
			// Maps ContentAlignment to a vertical lineAlignment and a horizontal alignment, and
			// any case not listed stays Near. So MiddleCenter gives Center for both, while TopLeft
			// gives Near for both.
			StringAlignment alignment = StringAlignment.Near;
			StringAlignment lineAlignment = StringAlignment.Near;
			switch (textAlign)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					lineAlignment = StringAlignment.Center;
					break;

				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					lineAlignment = StringAlignment.Far;
					break;
			}

			switch (textAlign)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					alignment = StringAlignment.Center;
					break;

				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					alignment = StringAlignment.Far;
					break;
			}


			TextRenderingHint oldTextRendering = g.TextRenderingHint;
			try
			{
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = alignment;
					format.LineAlignment = lineAlignment;
					// Keeps the text on a single line with no wrapping; the 9-point bold white
					// text is drawn antialiased, and the previous rendering hint is restored in
					// finally even if drawing throws.
					format.FormatFlags = StringFormatFlags.NoWrap;
					using (Font font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold))
					{
						using (SolidBrush brush = new SolidBrush(Color.White))
						{
							g.DrawString(text, font, brush, destRect, format);
						}
					}
				}
			}
			finally
			{
				g.TextRenderingHint = oldTextRendering;
			}
		}
		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components container when one exists, then lets the base
			// release its own resources.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicBaseSmallFrm));
			this.pnlContainer = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pnlContainer
			// 
			resources.ApplyResources(this.pnlContainer, "pnlContainer");
			this.pnlContainer.Name = "pnlContainer";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pnlContainer);
			this.Name = "GraphicBaseSmallFrm";
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Added to the form's controls in InitializeComponent, with its layout read from the
		/// form's resources; it is protected, so derived forms can reach it.
		/// </summary>
		protected System.Windows.Forms.Panel pnlContainer;
	}
}
