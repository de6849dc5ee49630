/*
 * Drives the phrase dialog from end to end. Starter opens a database in the temp folder and
 * imports three phrases from XML. The dialog is shown with SytaNorMain taken from Inner(starter),
 * and a WhenShown callback clicks through the dialog while ShowDialog runs. The callback only
 * records the grid's names after each step; the asserts run once ShowDialog has returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SytaNor.Sms.PhraseDictionary;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// Phrases imported through Starter and kept in the phrase dialog as the send screen opens it.
    /// </summary>
    public class PhraseTests : TempFolder
    {
        private static List<string> Names(Control dialog)
        {
            // The names come from the grid's bound Phrase items. They are sorted so the asserts
            // don't depend on row order.
            var grid = Dialogs.Find<DataGridView>(dialog, "dataGridView");
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((Phrase)r.DataBoundItem).NamePhrase).OrderBy(n => n).ToList();
        }

        private static void Select(Control dialog, string name)
        {
            var grid = Dialogs.Find<DataGridView>(dialog, "dataGridView");
            // Setting CurrentCell selects the row. Single throws if the name is missing or appears
            // more than once.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Phrase)r.DataBoundItem).NamePhrase == name).Cells[0];
        }

        private static void Save(Control dialog, string name, string text)
        {
            // Clicks btnPridej, fills the detail control's name and text, then clicks btnUloz. An
            // empty name is used below to check that nothing gets saved.
            Dialogs.Find<Button>(dialog, "btnPridej").PerformClick();
            var detail = Dialogs.Find<CtrPhraseDictionaryDetail>(dialog, "ctrPhraseDictionaryDetail");
            detail.NamePhrase = name;
            detail.TextPhrase = text;
            Dialogs.Find<Button>(dialog, "btnUloz").PerformClick();
        }

        [Fact]
        public void ImportedPhrasesAreKeptEditedAndChosenInTheDialog()
        {
            using (var starter = new Starter())
            {
                starter.ProductName = "AMICUS|USER|" + Guid.NewGuid() + "|12";
                starter.OpenDB(this.folder);
                // The third phrase has an empty text. The assert on imported expects only the
                // first two, so that phrase must not be imported.
                starter.ImportPhrases(new MemoryStream(Encoding.UTF8.GetBytes("<Phrases><Phrase Name='Objednání' Text='Dobrý den, máte termín.'/>"
                    + "<Phrase Name='Zrušení' Text='Termín je zrušen.'/><Phrase Name='Prázdná' Text=''/></Phrases>")));

                List<string> imported = null, refused = null, saved = null, deleted = null;
                Phrase chosen;
                using (var dialog = new PhraseDictionaryFrm())
                {
                    dialog.SytaNorMain = Inner(starter);
                    Dialogs.WhenShown<PhraseDictionaryFrm>(f =>
                    {
                        imported = Names(f);
                        // Answers OK to the message box expected from the nameless save. btnNeuloz
                        // then drops the edit, and the grid must be unchanged.
                        Dialogs.Answer(DialogResult.OK);
                        Save(f, "", "Text bez názvu");
                        Dialogs.Find<Button>(f, "btnNeuloz").PerformClick();
                        refused = Names(f);
                        Save(f, "Nová", "Text nové fráze");
                        saved = Names(f);
                        Select(f, "Zrušení");
                        // The Yes answer is set before btnVymaz is clicked, so the delete
                        // confirmation accepts the deletion.
                        Dialogs.Answer(DialogResult.Yes);
                        Dialogs.Find<Button>(f, "btnVymaz").PerformClick();
                        deleted = Names(f);
                        Select(f, "Nová");
                        // btnVyber is expected to end the dialog with OK and leave the chosen
                        // phrase in SelectedPhrase.
                        Dialogs.Find<Button>(f, "btnVyber").PerformClick();
                    });
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                    chosen = dialog.SelectedPhrase;
                }

                Assert.Equal(new[] { "Objednání", "Zrušení" }, imported);
                Assert.Equal(imported, refused);
                Assert.Equal(new[] { "Nová", "Objednání", "Zrušení" }, saved);
                Assert.Equal(new[] { "Nová", "Objednání" }, deleted);
                Assert.Equal("Text nové fráze", chosen.TextPhrase);
            }
        }
    }
}
