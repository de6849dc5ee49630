/*
 * Tests pieces of the UI framework. These are the sort-by-text collection ColumnInfoCol, the round
 * trip of a grid's column layout through XmlPersistor, UserPreferences files written and reread
 * under a Czech culture, message boxes that show and paint, and the frame hit-testing and settings
 * button of GraphicBaseFrm. The UI tests run inside CollectUiErrors, which gathers every exception
 * raised through Application.ThreadException while its action runs and asserts the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SytaNor.Sms.GridSupport;
using SytaNor.Sms.InformationmessageBox;
using SytaNor.Sms.Messagemaxbox;
using SytaNor.Sms.Tools.Helpers;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools.XML;
using Xunit;

namespace SytaNor.Sms.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void SortedCollectionSortsByItsSortTextAgainWhenTheTextIsSetAgain()
        {
            ColumnInfoCol columns = new ColumnInfoCol();
            foreach (int width in new[] { 30, 10, 20 })
                columns.Add(new ColumnInfoObj { Name = "c" + width, Width = width });

            // The sort text names a property followed by a direction, and reading it back returns
            // the same text.
            columns.Sort = "Width DESC";
            Assert.Equal("Width DESC", columns.Sort);
            Assert.Equal(new[] { 30, 20, 10 }, columns.Select(c => c.Width));

            // CtrSendSms puts an added row in place by assigning the sort text back.
            columns.Add(new ColumnInfoObj { Name = "c40", Width = 40 });
            // The added column was appended at the end; assigning the same text again sorts the
            // collection anew.
            columns.Sort = columns.Sort;
            Assert.Equal(new[] { 40, 30, 20, 10 }, columns.Select(c => c.Width));

            columns.Sort = "Name ASC";
            // Names sort as text, so c10, c20, c30 and c40 give widths 10, 20, 30 and 40.
            Assert.Equal(new[] { 10, 20, 30, 40 }, columns.Select(c => c.Width));
        }

        [Fact]
        public void GridColumnLayoutSurvivesXmlPersistor()
        {
            using (Grid saved = NewGrid())
            using (Grid restored = NewGrid())
            {
                saved.Columns["a"].Width = 123;
                saved.Columns["b"].Visible = false;
                saved.Columns["c"].Width = 45;

                // ToXml is reached through the IXmlPersist interface, and the XML is parsed back
                // into a new ColumnInfoCol for the second grid.
                string xml = ((IXmlPersist)new XmlPersistor<ColumnInfoCol>(saved.GetColumnInfo())).ToXml();
                restored.ApplyColumnInfo(XmlPersistor<ColumnInfoCol>.CreateObjectFromXml(xml));

                // Columns are matched by name and compared on width, visibility and display order.
                foreach (DataGridViewColumn column in saved.Columns)
                {
                    DataGridViewColumn other = restored.Columns[column.Name];
                    Assert.Equal(column.Width, other.Width);
                    Assert.Equal(column.Visible, other.Visible);
                    Assert.Equal(column.DisplayIndex, other.DisplayIndex);
                }
            }
        }

        private static Grid NewGrid()
        {
            Grid grid = new Grid();
            foreach (string name in new[] { "a", "b", "c" })
                grid.Columns.Add(name, name);
            return grid;
        }

        [Fact]
        public void UserPreferencesSurviveSaveAndNewInstanceInAnyCulture()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Czech culture uses a comma as its decimal separator, so the float value only
            // survives if the conversions do not depend on the culture. The old culture is put
            // back in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            try
            {
                UserPreferences preferences = new UserPreferences(file);
                preferences["MainFrm", "RelativeBounds"] = ConversionHelper.ToString(new Rectangle(-8, 20, 800, 600));
                preferences["MainFrm", "DPI"] = ConversionHelper.ToString(new SizeF(9600.25f, 12000f));
                // The value holds quotes, a CR LF pair and markup, and it must come back
                // unchanged.
                preferences["MainFrm", "ColumnInfo"] = "<a b=\"1\">\r\n</a>";
                preferences.Save();

                UserPreferences reread = new UserPreferences(file);
                Assert.Equal(new Rectangle(-8, 20, 800, 600), ConversionHelper.ToRectangle(reread["MainFrm", "RelativeBounds"]));
                Assert.Equal(new SizeF(9600.25f, 12000f), ConversionHelper.ToSizeF(reread["MainFrm", "DPI"]));
                Assert.Equal("<a b=\"1\">\r\n</a>", reread["MainFrm", "ColumnInfo"]);
                // The sort order was never set, so ToSortOrder gets no entry and must give None.
                Assert.Equal(SortOrder.None, ConversionHelper.ToSortOrder(reread["MainFrm", "SortOrder"]));

                // Setting null removes the entry; DeleteAll removes everything.
                reread["MainFrm", "DPI"] = null;
                reread.Save();
                // A new instance reads the file, which shows that Save wrote the removal.
                Assert.Null(new UserPreferences(file)["MainFrm", "DPI"]);
                Assert.NotNull(new UserPreferences(file)["MainFrm", "RelativeBounds"]);
                reread.DeleteAll();
                // DeleteAll is not followed by Save, yet a new instance finds nothing, so
                // DeleteAll already clears the file.
                Assert.Null(new UserPreferences(file)["MainFrm", "RelativeBounds"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
            }
        }

        [Fact]
        public void MessageBoxesOpenAndPaint()
        {
            List<Exception> errors = CollectUiErrors(() =>
            {
                // The callback is registered first because ShowModal blocks. Its 600-character
                // text exercises a long message.
                Dialogs.WhenShown<MessageMaxBox>(PaintAndClose);
                MessageMaxBox.ShowModal(null, new string('x', 600), "Zpráva");
                Dialogs.WhenShown<InformationMessageBox>(PaintAndClose);
                InformationMessageBox.ShowModal(null, "Informace", "Informace");
            });

            Assert.Empty(errors);
        }

        [Fact]
        public void GraphicBaseFrmPaintsItsFrameAndItsFooterSettingsButtonRaisesSettingsClick()
        {
            // Both start as HTNOWHERE, so the asserts fail if the Shown handler never ran.
            FormHitTest header = FormHitTest.HTNOWHERE, settings = FormHitTest.HTNOWHERE;
            bool settingsClicked = false;
            List<Exception> errors = CollectUiErrors(() =>
            {
                using (TestFrm frm = new TestFrm())
                {
                    frm.SettingsClick += delegate { settingsClicked = true; };
                    frm.Shown += delegate
                    {
                        Rectangle bounds = frm.Bounds;
                        // This point lies just above the bottom edge, near the left of the footer,
                        // where the settings button is drawn.
                        Point settingsButton = new Point(bounds.X + 1 + 5 + 37 + 16, bounds.Bottom - 1 - 16);
                        // The first message's result is read as a hit-test code. A point 40 px
                        // below the top edge must count as the caption.
                        header = (FormHitTest)(int)frm.Send(0x0084, 0, new Point(bounds.X + 100, bounds.Y + 40));
                        settings = (FormHitTest)(int)frm.Send(0x0084, 0, settingsButton);
                        // Sending the same point again, this time with HTOBJECT as wParam, raises
                        // SettingsClick.
                        frm.Send(0x00A2, (int)FormHitTest.HTOBJECT, settingsButton);
                        frm.Send(0x0085, 0, Point.Empty);
                        frm.Close();
                    };
                    frm.ShowDialog();
                }
            });

            Assert.Empty(errors);
            Assert.Equal(FormHitTest.HTCAPTION, header);
            Assert.Equal(FormHitTest.HTOBJECT, settings);
            Assert.True(settingsClicked);
        }

        private class TestFrm : GraphicBaseFrm
        {
            public TestFrm()
            {
                // Both buttons are made visible so that the footer contains the settings button
                // this test hit-tests.
                AutoPersistBounds = false;
                HelpButtonVisible = true;
                SettingsButtonVisible = true;
            }

            public IntPtr Send(int msg, int wParam, Point screen)
            {
                // Screen coordinates are packed as in lParam, with Y in the high 16 bits and X
                // masked to the low 16. For example, (100, 40) gives 0x00280064, and the mask
                // keeps a negative X such as -8 (0xFFF8) out of the high word.
                Message m = Message.Create(Handle, msg, new IntPtr(wParam), new IntPtr((screen.Y << 16) | (screen.X & 0xFFFF)));
                // WndProc is called directly, bypassing the message queue, so the result is in
                // m.Result as soon as the call returns.
                WndProc(ref m);
                return m.Result;
            }
        }

        private static List<Exception> CollectUiErrors(Action action)
        {
            List<Exception> errors = new List<Exception>();
            ThreadExceptionEventHandler handler = (sender, e) => errors.Add(e.Exception);
            Application.ThreadException += handler;
            try
            {
                action();
            }
            finally
            {
                // The handler is removed in finally so that later tests do not add to this list.
                Application.ThreadException -= handler;
            }
            return errors;
        }

        private static void PaintAndClose(Form form)
        {
            // Refresh paints at once, so any paint error surfaces before the form closes.
            form.Refresh();
            form.Close();
        }
    }
}
