/*
 * Shared static UI helpers. The DPI scaling factor and the product id are plain static fields read
 * by forms, and the product id chooses the window icon. A single user-preferences persistor is
 * created lazily and cached. Deleting the preferences clears that cache, so the next request
 * builds a new persistor. HelpUrl builds the help file path and, for a mapped network drive, turns
 * the drive letter into a UNC path through WNetGetConnection. The remaining helpers paint a grid
 * cell with an icon and text, detect design mode, and show the hidden-SMS warning.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Tools.UI.Common;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

namespace SytaNor.Sms.UI
{
    /// <summary>
    /// Static holder; the caches in the static fields last for the life of the process.
    /// </summary>
    static class UIHelper
    {
        // Scaling factor for handling DPI settings
        public static int FormScalingFactor = 100; // default 100%

            /// <summary>
            /// Compared in GetDefaultIcon; it stays empty until it is set, and then the AMICUS icon
            /// is used.
            /// </summary>
            public static String IdProduct = "";
            /// <summary>
            /// When not empty, HelpUrl returns this value instead of the computed path.
            /// </summary>
            public static string ProductHelpFile = "";


        /// <summary>
        /// Fills remoteName with the network name for a local drive name such as "X:"; length goes
        /// in and out as a character count. HelpUrl decides success from whether the buffer is
        /// still empty.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);

        /// Apply visual settings (controls and styles)
        public static void ApplyVisualSettings()
        {
            Application.EnableVisualStyles();
        }
                     /// <summary>
                     /// Builds the persistor on first use and returns the cached one afterwards. If
                     /// the constructor throws, the error is traced, null is returned and the field
                     /// stays null, so the next call tries again.
                     /// </summary>
                     public static IUserPreferencesPersistor GetUserPreferencesPersistor()
                   	{
                       	if(userPreferencesPersistor == null)
                   		{
                       		try
                   			{
                                userPreferencesPersistor = new UserPreferences("UserPreferencesSytaNor.xml");
                   			}
                       		catch(Exception ex)
                   			{
                      		    TraceHelper.WriteLine(null, "x", "UIhelper.UserPreferencesPersistor()",  ex);
                   			}
                        }

                       	return userPreferencesPersistor;
                   	}

                      	public static void DeleteUserPreferences()
                       	{
                            try
                       		{
				        // A persistor is created only so that its stored data can be deleted.
				        if(userPreferencesPersistor == null) userPreferencesPersistor = new UserPreferences("UserPreferencesSytaNor.xml");

                        		userPreferencesPersistor.DeleteAll();
                       			// Clearing the cache makes the next GetUserPreferencesPersistor
                       			// call build a fresh persistor; if DeleteAll throws, the old one
                       			// stays cached.
                       			userPreferencesPersistor = null;
                       		}
                       		catch(Exception ex)
                       		{
                           		TraceHelper.WriteLine(null, "x", "UIhelper.DeleteUserPreferences",  ex);
                       		}
                      	}

        /// Converts window handle encapsulated in IntPtr to IWin32Window instance
        public static IWin32Window WindowFromHandle(IntPtr handle)
        {
            // A zero handle has no window, so null is returned.
            if(handle == IntPtr.Zero) return null;

            // Looks for a managed control first; NativeWindow.FromHandle returns null when no
            // NativeWindow is attached, so the result may still be null.
            IWin32Window handleWindow = Control.FromHandle(handle);
            if(handleWindow == null)
            {
                // control for the handle was not found, lets create NativeWindow
                handleWindow = NativeWindow.FromHandle(handle);
            }
            return handleWindow;
        }

        // Ikona pro produkty ...
        public static System.Drawing.Icon GetDefaultIcon()
        {
            // The first matching product id wins; an unknown or empty id falls through to the
            // AMICUS icon.
            if (IdProduct == LocalizerName.PRODUCT_NAME_FOR_AMICUS)
                {
                    return Sms.Properties.Resources.AMICUS;
                }
             else if (IdProduct == LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR)
                {
                    return Sms.Properties.Resources.PCDOKTOR;
                }
             else if (IdProduct == LocalizerName.PRODUCT_NAME_FOR_PCDENT)
                {
                    return Sms.Properties.Resources.PCDENT;
                }
             else if (IdProduct == LocalizerName.PRODUCT_NAME_FOR_MEDICUS)
                {
                    return Sms.Properties.Resources.MEDICUS;
                }
             else if (IdProduct == LocalizerName.PRODUCT_NAME_FOR_DENTIST)
                {
                    return Sms.Properties.Resources.DENTIST;
                }
             else if (IdProduct == LocalizerName.PRODUCT_NAME_FOR_ADAM)
                {
                    return Sms.Properties.Resources.ADAM;
                }
           return Sms.Properties.Resources.AMICUS;
        }

        public static void PaintDataGridViewCell(DataGridViewCellPaintingEventArgs e, Icon icon, string text, 
		Font font)
        {
            // Only data cells are custom-painted; header cells (index -1) keep default painting
            // because Handled stays false for them.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Setting Handled stops the grid from painting the cell over this drawing.
                e.Handled = true;

                bool selected = ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected);

                // Draw background
                e.PaintBackground(e.ClipBounds, selected);
                // Mono's PaintBackground leaves out the selection colour the text below is drawn on.
                if (selected)
                {
                    using (Brush selectionBrush = new SolidBrush(e.CellStyle.SelectionBackColor))
                    {
                        // The fill stops one pixel short of the right and bottom edges, matching
                        // the shrunk bounds below.
                        e.Graphics.FillRectangle(selectionBrush, e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                    }
                }

                // Cell bounds
                Rectangle cellBounds = e.CellBounds;
                // Keeps all drawing inside the cell, leaving its last pixel column and row
                // untouched.
                cellBounds.Width -= 1;
                cellBounds.Height -= 1;

                // Apply cell padding
                cellBounds.Offset(e.CellStyle.Padding.Left, e.CellStyle.Padding.Top);
                // Example: a 100x20 cell becomes 99x19, and padding of 2 on each side moves it by
                // (2,2) and leaves 95x15.
                cellBounds.Width = cellBounds.Width - e.CellStyle.Padding.Horizontal;
                cellBounds.Height = cellBounds.Height - e.CellStyle.Padding.Vertical;

                Rectangle layoutRect = cellBounds;

                // Draw icon if it should be displayed
                if (icon != null)
                {
                    // With a 15-pixel-high area, the icon box moves 4 right and 1 down and becomes
                    // a 13x13 square.
                    layoutRect.Offset(4, 1);
                    layoutRect.Height -= 2;
                    layoutRect.Width = layoutRect.Height;
                    e.Graphics.DrawIcon(icon, layoutRect);
                }

                // Draw text if it is not empty
                if (!String.IsNullOrEmpty(text))
                {
                    // display only first line
                    text = text.Replace("" + Environment.NewLine, " ");

                    // Example: with cell X 2 and width 95, the icon ends at Right 19, so the text
                    // starts at X 24; the width stays 95 until the intersect clips it to 73 at the
                    // cell's right edge.
                    Rectangle textRect = cellBounds;

                    // If the icon is displayed ajust text rectangle so the text is not displayed over it
                    if (icon != null) textRect.X = layoutRect.Right + 5;

                    // Intersect with bounds
                    textRect.Intersect(cellBounds);

                    // The text colour follows the selection state, matching the background painted
                    // above.
                    using (SolidBrush sb = new SolidBrush((selected) ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor))
                    {
                        using (StringFormat sf = new StringFormat())
                        {
                            // One line, vertically centred, with an ellipsis when it does not fit.
                            sf.Alignment = StringAlignment.Near;
                            sf.LineAlignment = StringAlignment.Center;
                            sf.FormatFlags = StringFormatFlags.NoWrap;
                            sf.Trimming = StringTrimming.EllipsisCharacter;

                            // Draw the text on that part of the image
                            e.Graphics.DrawString(text, font, sb, textRect, sf);
                        }
                    }
                }
            }
        }

        // return true when ctrl is part of control in design mode
        internal static bool IsDesignMode(Control control)
        {
            if (control == null)
            {
                // A null control throws ArgumentNullException with the name "ctrl".
                throw new System.ArgumentNullException("ctrl");
            }

            // first, check to see if the control containing ctrl knows if it's being
            // hosted in a runtime or design-time environment
            for (; control != null; control = control.Parent)
            {
                // The nearest sited ancestor decides; the loop ends at the top of the parent
                // chain.
                if (control.Site != null)
                {
                    return control.Site.DesignMode;
                }
            }

            // next, check if .Net application is hosting it's own controls
            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;

            // fallback - use process name
            // here the ctrl is not added in any parent chain so we can't get information from ISite.
            // using current process name is best guess.
            using (Process currentProcess = Process.GetCurrentProcess())
            {
                // A process named "devenv", in any letter case, counts as design time.
                if (String.Equals(currentProcess.ProcessName.Trim(), "devenv", StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            // Reached only when no site, license mode or process name pointed to design time.
            return false;
        }

        /// <summary>
        /// Example: a current directory of X:\apps\sms on a network drive gives the remote name,
        /// then \apps\sms\, then sytanor.chm. A directory of X:\ gives the remote name followed by
        /// \sytanor.chm.
        /// </summary>
        internal static string HelpUrl
        {
            get
            {
                string helpFileUrl = helpFile;

                try
                {
                    string currentDiretory = System.IO.Directory.GetCurrentDirectory();
                    string root = System.IO.Directory.GetDirectoryRoot(currentDiretory);
                    DriveInfo deviceInfo = new DriveInfo(root);

                    // detect network drive and convert it into UNC path
                    if (deviceInfo.DriveType == DriveType.Network && currentDiretory.Substring(1, 1) == @":" && currentDiretory.Substring(2, 1) == @"\")
                    {
                        StringBuilder uncPath = new StringBuilder(255);
                        int size = uncPath.Capacity;

                        // Passes the drive part of the root, such as "X:".
                        WNetGetConnection(root.Substring(0, 2), uncPath, ref size);
                        if (uncPath.Length == 0)
                        {
                            // Thrown only to leave the try block; the catch below traces it, and
                            // the plain helpFile name is returned.
                            throw new System.Exception(Localizer.Exception("WNETCONNECTION_ERROR", root));
                        }

                        helpFileUrl = uncPath.ToString() + @"\" + currentDiretory.Substring(3) + ((currentDiretory.EndsWith(@"\")) ? "" : @"\") + helpFile;
                    }

                   // Lies inside the try block, so an earlier failure also skips this override.
                   if (!string.IsNullOrEmpty(ProductHelpFile))
                            helpFileUrl = ProductHelpFile;
                }
                catch(Exception ex)
                {
                    TraceHelper.WriteLine(null, "x", "HelpUrl", ex);
                }

                TraceHelper.WriteLine(null, "-", "Help file je " + helpFileUrl);

                // Either the plain relative file name, the UNC path, or ProductHelpFile.
                return helpFileUrl;
            }
        }

        public static void ShowSmsZmiziMessageBox(int pocet)
        {
            string message;
            // A count of 1 selects the single-message warning; any other value selects the general
            // one.
            if (pocet == 1) message = Localizer.Message("WARNING_HIDDEN_SMS_ONE");
            else message = Localizer.Message("WARNING_HIDDEN_SMS_ANY");
            // Empty caption and exclamation icon; the method blocks until the user clicks OK.
            MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Relative file name used when the current directory is not on a network drive.
        /// </summary>
        private static string helpFile = "sytanor.chm";

        /// <summary>
        /// Cache behind GetUserPreferencesPersistor; DeleteUserPreferences resets it to null.
        /// </summary>
        private static IUserPreferencesPersistor userPreferencesPersistor = null;
    }

}
