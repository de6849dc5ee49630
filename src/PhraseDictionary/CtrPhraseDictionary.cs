/*
 * Lists phrases in a grid bound to phrasesInGrid, shows the current row in
 * ctrPhraseDictionaryDetail, and switches between view mode and add or edit mode. SytaNorMain has
 * to be set before OnShown, because loading, saving and deleting all go through its persistor,
 * scoped by the configured product, database and ambulance IDs. The mode is held in isAdd and
 * isEdit, which only viewEdit sets, and adjustDetail refreshes the detail only in view mode. After
 * a save or delete the grid is reloaded and re-sorted by the remembered column and order. That
 * sort state is persisted by SaveUserPreferences and RestoreUserPreferences, together with the
 * column layout and the splitter position.
 */
namespace SytaNor.Sms.PhraseDictionary
{
	using cgm.lib;
	using SytaNor.Sms.GridSupport;
	using SytaNor.Sms.Tools;
	using SytaNor.Sms.Tools.Helpers;
	using SytaNor.Sms.Tools.UI.Common;
	using SytaNor.Sms.Tools.XML;
	using SytaNor.Sms.UI;
	using System;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// Slovník frází: seznam, přidání, úprava, smazání a výběr fráze do SMS
	/// </summary>
	[ComVisible(false)]
	public partial class CtrPhraseDictionary : UserControl
	{
		/// <summary>
		/// Keys in FormPreferencesWrapper. If a value is renamed, settings stored under the old key
		/// are no longer found.
		/// </summary>
		private const string _PHRASES_COLUMN_INFO_KEY = "PhrasesColumnInfoKey";
		private const string _PHRASES_COLUMN_SCALING_FACTOR = "PhrasesScalingFactor";
		private const string _PHRASES_SPLITTER_DISTANCE = "PhrasesSplitterDistance";
		private const string _PHRASES_SORT_ORDER = "PhrasesSortOrder";
		private const string _PHRASES_SORT_COLUMN = "PhrasesSortColumn";

		private SytaNorMain sytaNorMain;
		private Phrase selectedPhrase;
		/// <summary>
		/// At most one of these is true. btnUloz_Click reads isAdd to choose between creating a new
		/// phrase and updating the current row.
		/// </summary>
		private bool isAdd;
		private bool isEdit;

		/// <summary>
		/// The name stays empty until the user sorts. dataGridView_Sorted keeps it current, and
		/// loadData reapplies it after every fill.
		/// </summary>
		private string sortColumnNameGrid = "";
		private SortOrder sortColumnOrderGrid = SortOrder.Ascending;

		public CtrPhraseDictionary()
		{
			InitializeComponent();

			// Scales the designer widths by FormScalingFactor as a percentage, e.g. factor 125
			// turns a width of 100 into 125.
			for (int i = 0; i < this.dataGridView.ColumnCount; i++)
			{
				this.dataGridView.Columns[i].Width = (int)(UIHelper.FormScalingFactor * 0.01 * this.dataGridView.Columns[i].Width);
			}
		}

		internal SytaNorMain SytaNorMain
		{
			set { this.sytaNorMain = value; }
		}

		/// <summary>
		/// Fráze vybraná tlačítkem Vybrat nebo dvojklikem; null, když se dialog zavřel bez výběru.
		/// </summary>
		internal Phrase SelectedPhrase
		{
			get { return this.selectedPhrase; }
		}

		/// <summary>
		/// SplitterDistance - umožňuje načítat a nastavit umístění oddělovače desky.
		/// </summary>
		public int SplitterDistance
		{
			get { return this.splitContainer.SplitterDistance; }
			set { this.splitContainer.SplitterDistance = value; }
		}

		internal void OnShown()
		{
			TraceHelper.WriteLine(this, "+", "OnShown");
			try
			{
				// Makes Escape trigger the close button.
				this.ParentForm.CancelButton = this.btnZavri;
				// Guid.Empty asks for no particular phrase, so no row is explicitly made current.
				this.loadData(Guid.Empty);
				this.viewEdit("VIEW");
				this.dataGridView.Focus();
			}
			catch (Exception ex)
			{
				CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				TraceHelper.WriteLine(this, "x", "OnShown", ex);
			}
			TraceHelper.WriteLine(this, "-", "OnShown");
		}

		/// <summary>
		/// Loads the phrases of the product, database and ambulance; the phrase with currentId
		/// becomes the current row, otherwise the first one.
		/// </summary>
		private void loadData(Guid currentId)
		{
			TraceHelper.WriteLine(this, "+", "LoadData");
			// Cleared outside the try, so a failed load or a persistor that is not ready leaves an
			// empty grid rather than stale rows.
			this.phrasesInGrid.Clear();
			try
			{
				if (this.sytaNorMain.GetPersistorIsReady())
				{
					this.phrasesInGrid.FillFromArray(this.sytaNorMain.GetPersistor().LoadDataFromPhrases(this.sytaNorMain.ConfigurationProduct.IdProduct.Trim(), this.sytaNorMain.ConfigurationProduct.IdDatabase, this.sytaNorMain.ConfigurationProduct.IdAmbulance.Trim()));
				}
			}
			catch (Exception ex)
			{
				CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				TraceHelper.WriteLine(this, "x", "LoadData", ex);
			}

			// Runs even when loading failed, so the grid keeps the user's sort order after each
			// reload.
			this.dataGridView.Sort(this.sortColumnNameGrid, this.sortColumnOrderGrid, this.namePhraseDataGridViewTextBoxColumn);
			// The loop does not stop at a match, so if several rows share the id, the last one
			// becomes current.
			foreach (DataGridViewRow row in this.dataGridView.Rows)
			{
				if (((Phrase)row.DataBoundItem).PhraseId == currentId)
				{
					this.dataGridView.CurrentCell = row.Cells[0];
				}
			}
			// Called explicitly because the current cell may not change during a reload, and then
			// CurrentCellChanged would not refresh the detail.
			this.adjustDetail();
			TraceHelper.WriteLine(this, "-", "LoadData");
		}

		private Phrase currentPhrase()
		{
			// Null when the grid is empty; callers check for it before using the phrase.
			if (this.dataGridView.CurrentRow == null)
			{
				return null;
			}
			return (Phrase)this.dataGridView.CurrentRow.DataBoundItem;
		}

		private void adjustDetail()
		{
			// In add or edit mode the detail holds the user's typing, and it must not be replaced
			// when the current row changes.
			if (!this.isAdd && !this.isEdit)
			{
				Phrase phrase = this.currentPhrase();
				this.ctrPhraseDictionaryDetail.NamePhrase = phrase != null ? phrase.NamePhrase : "";
				this.ctrPhraseDictionaryDetail.TextPhrase = phrase != null ? phrase.TextPhrase : "";
			}
		}

		private void posunButton()
		{
			// The save buttons sit beside the body of the detail, as on the received screen.
			int edetail = this.btnNeuloz.Top - this.btnUloz.Top;
			this.btnUloz.Top = this.splitContainer.SplitterDistance + this.ctrPhraseDictionaryDetail.TopPhraseBody;
			this.btnNeuloz.Top = this.btnUloz.Top + edetail;
		}

		/// <summary>
		/// Only "ADD" and "EDIT" turn on an edit mode; any other string, such as "VIEW", gives view
		/// mode. Flags are set before adjustDetail so that the detail is refreshed only in view
		/// mode.
		/// </summary>
		private void viewEdit(string viewEdit)
		{
			this.posunButton();
			this.isAdd = viewEdit == "ADD";
			this.isEdit = viewEdit == "EDIT";
			bool edit = this.isAdd || this.isEdit;
			// With no phrases, select, edit and delete are disabled but add stays enabled.
			bool hasRows = this.phrasesInGrid.Count > 0;

			this.btnVyber.Visible = !edit;
			this.btnVyber.Enabled = !edit && hasRows;
			this.btnPridej.Visible = !edit;
			this.btnUprav.Visible = !edit;
			this.btnUprav.Enabled = !edit && hasRows;
			this.btnVymaz.Visible = !edit;
			this.btnVymaz.Enabled = !edit && hasRows;
			this.btnUloz.Visible = edit;
			this.btnNeuloz.Visible = edit;
			// Disabling the grid while editing keeps the current row fixed, which btnUloz_Click
			// relies on to take the PhraseId of the phrase being edited.
			this.dataGridView.Enabled = !edit;

			this.ctrPhraseDictionaryDetail.IsNamePhraseHighlighted = false;
			this.ctrPhraseDictionaryDetail.IsTextPhraseHighlighted = false;
			this.ctrPhraseDictionaryDetail.IsEdit = edit;
			this.adjustDetail();
		}

		private void btnVyber_Click(object sender, EventArgs e)
		{
			TraceHelper.WriteLine(this, "+", "btnVyber_Click");
			// Setting DialogResult on the parent form closes a modal dialog. On an empty grid
			// nothing happens and SelectedPhrase stays null.
			this.selectedPhrase = this.currentPhrase();
			if (this.selectedPhrase != null)
			{
				this.ParentForm.DialogResult = DialogResult.OK;
			}
			TraceHelper.WriteLine(this, "-", "btnVyber_Click");
		}

		private void btnPridej_Click(object sender, EventArgs e)
		{
			this.viewEdit("ADD");
			// Cleared by hand because viewEdit("ADD") skips adjustDetail, so the fields would
			// otherwise still show the current phrase.
			this.ctrPhraseDictionaryDetail.NamePhrase = "";
			this.ctrPhraseDictionaryDetail.TextPhrase = "";
			this.ctrPhraseDictionaryDetail.Focus();
		}

		private void btnUprav_Click(object sender, EventArgs e)
		{
			if (this.currentPhrase() != null)
			{
				this.viewEdit("EDIT");
				this.ctrPhraseDictionaryDetail.Focus();
			}
		}

		private void btnUloz_Click(object sender, EventArgs e)
		{
			TraceHelper.WriteLine(this, "+", "btnUloz_Click");
			try
			{
				Phrase phrase;
				if (this.isAdd)
				{
					phrase = new Phrase(this.ctrPhraseDictionaryDetail.NamePhrase, this.ctrPhraseDictionaryDetail.TextPhrase);
				}
				else
				{
					// Editing keeps the PhraseId of the current row, so the persistor receives the
					// existing phrase with the new name and text.
					phrase = new Phrase(this.currentPhrase().PhraseId, this.ctrPhraseDictionaryDetail.NamePhrase, this.ctrPhraseDictionaryDetail.TextPhrase);
				}

				string message;
				if (!phrase.isValid(out message))
				{
					// isValid checks the name first, so the text is marked only for a named phrase.
					this.ctrPhraseDictionaryDetail.IsNamePhraseHighlighted = String.IsNullOrEmpty(phrase.NamePhrase);
					this.ctrPhraseDictionaryDetail.IsTextPhraseHighlighted = !String.IsNullOrEmpty(phrase.NamePhrase);
					MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.ctrPhraseDictionaryDetail.Focus();
				}
				else
				{
					// If the persistor is not ready, nothing is saved, but the grid is still
					// reloaded and view mode restored.
					if (this.sytaNorMain.GetPersistorIsReady())
					{
						this.sytaNorMain.GetPersistor().SaveToPhrases(phrase, this.sytaNorMain.ConfigurationProduct.IdProduct.Trim(), this.sytaNorMain.ConfigurationProduct.IdDatabase, this.sytaNorMain.ConfigurationProduct.IdAmbulance.Trim());
					}
					// Reloading with the saved phrase's id makes that phrase the current row again
					// after the re-sort.
					this.loadData(phrase.PhraseId);
					this.viewEdit("VIEW");
					this.dataGridView.Focus();
				}
			}
			catch (Exception ex)
			{
				CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				TraceHelper.WriteLine(this, "x", "btnUloz_Click", ex);
			}
			TraceHelper.WriteLine(this, "-", "btnUloz_Click");
		}

		private void btnNeuloz_Click(object sender, EventArgs e)
		{
			this.viewEdit("VIEW");
			this.dataGridView.Focus();
		}

		private void btnVymaz_Click(object sender, EventArgs e)
		{
			TraceHelper.WriteLine(this, "+", "btnVymaz_Click");
			try
			{
				// One confirmation covers all selected rows; each is then deleted by its PhraseId.
				if (this.dataGridView.SelectedRows.Count > 0
					&& MessageBox.Show(Localizer.Message("CONFIRM_DELETE"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
					{
						if (this.sytaNorMain.GetPersistorIsReady())
						{
							this.sytaNorMain.GetPersistor().DeleteFromPhrases(((Phrase)row.DataBoundItem).PhraseId);
						}
					}
					// The deleted rows are gone, so the reload asks for no particular row.
					this.loadData(Guid.Empty);
					this.viewEdit("VIEW");
				}
				this.dataGridView.Focus();
			}
			catch (Exception ex)
			{
				CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				TraceHelper.WriteLine(this, "x", "btnVymaz_Click", ex);
			}
			TraceHelper.WriteLine(this, "-", "btnVymaz_Click");
		}

		private void dataGridView_CurrentCellChanged(object sender, EventArgs e)
		{
			this.adjustDetail();
		}

		private void dataGridView_DoubleClick(object sender, EventArgs e)
		{
			// Only a double-click on a cell or a row header selects a phrase; clicks on column
			// headers or empty space are ignored.
			DataGridView.HitTestInfo hitTestInfo = this.dataGridView.HitTest(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
			if (hitTestInfo.Type == DataGridViewHitTestType.Cell || hitTestInfo.Type == DataGridViewHitTestType.RowHeader)
			{
				this.btnVyber_Click(this.btnVyber, EventArgs.Empty);
			}
		}

		private void dataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && !e.Alt && !e.Control && !e.Shift)
			{
				this.btnVyber_Click(this.btnVyber, EventArgs.Empty);
				e.Handled = true;
			}
			// Delete works only while the delete button is enabled, i.e. in view mode with at
			// least one phrase.
			if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift && this.btnVymaz.Enabled)
			{
				this.btnVymaz_Click(this.btnVymaz, EventArgs.Empty);
				e.Handled = true;
			}
		}

		private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			TraceHelper.WriteLine(this, "x", "dataGridView_DataError", e.Exception);
			CgmContainer.FailException(e.Exception, "DataGridView_DispatcherUnhandledException", new StackTrace(true));
		}

		private void dataGridView_Sorted(object sender, EventArgs e)
		{
			// Recorded for loadData to reapply and for SaveUserPreferences to store.
			this.sortColumnNameGrid = this.dataGridView.SortedColumn.Name;
			this.sortColumnOrderGrid = this.dataGridView.SortOrder;
		}

		private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Keeps the save and cancel buttons level with the phrase body as the splitter moves.
			this.posunButton();
		}

		internal void SaveUserPreferences(FormPreferencesWrapper w)
		{
			if (w != null)
			{
				TraceHelper.WriteLine(this, "+", "SaveUserPreferences");
				try
				{
					ColumnInfoCol gridColumnInfo = this.dataGridView.GetColumnInfo();
					// Null is stored when the grid returns no column info.
					string columnInfo = null;
					if (gridColumnInfo != null && gridColumnInfo.Count > 0)
					{
						columnInfo = new XmlPersistor<ColumnInfoCol>(gridColumnInfo).ToXml();
					}

					w[_PHRASES_COLUMN_INFO_KEY] = columnInfo;
					// Storing the current scaling factor lets RestoreUserPreferences rescale
					// widths and the splitter under a different factor.
					w[_PHRASES_COLUMN_SCALING_FACTOR] = ConversionHelper.ToString(UIHelper.FormScalingFactor);
					w[_PHRASES_SORT_ORDER] = ConversionHelper.ToString(this.sortColumnOrderGrid);
					w[_PHRASES_SORT_COLUMN] = this.sortColumnNameGrid;
					w[_PHRASES_SPLITTER_DISTANCE] = ConversionHelper.ToString(this.SplitterDistance);
				}
				catch (Exception ex)
				{
					TraceHelper.WriteLine(this, "x", "SaveUserPreferences", ex);
				}
				TraceHelper.WriteLine(this, "-", "SaveUserPreferences");
			}
		}

		internal void RestoreUserPreferences(FormPreferencesWrapper w)
		{
			if (w != null)
			{
				TraceHelper.WriteLine(this, "+", "RestoreUserPreferences");
				try
				{
					// A missing or unparsable value leaves 0, which turns off all rescaling below.
					int columnScalingFactor = 0;
					Int32.TryParse(w[_PHRASES_COLUMN_SCALING_FACTOR], out columnScalingFactor);

					string info = w[_PHRASES_COLUMN_INFO_KEY];
					if (!String.IsNullOrEmpty(info))
					{
						ColumnInfoCol gridColumnInfo = XmlPersistor<ColumnInfoCol>.CreateObjectFromXml(info);
						if (gridColumnInfo != null)
						{
							if (columnScalingFactor != 0 && columnScalingFactor != UIHelper.FormScalingFactor)
							{
								foreach (ColumnInfoObj c in gridColumnInfo)
								{
									// Example: width 200 saved at factor 100 and restored at
									// factor 150 gives 150 × 200 / 100 = 300.
									c.Width = (int)(UIHelper.FormScalingFactor * (float)c.Width / (float)columnScalingFactor);
								}
							}
							this.dataGridView.ApplyColumnInfo(gridColumnInfo);
						}
					}

					string splitterDistance = w[_PHRASES_SPLITTER_DISTANCE];
					if (!String.IsNullOrEmpty(splitterDistance))
					{
						int newSplitterDistance = ConversionHelper.ToInt32(splitterDistance);
						if (columnScalingFactor != 0 && columnScalingFactor != UIHelper.FormScalingFactor)
						{
							newSplitterDistance = (int)((float)UIHelper.FormScalingFactor * (float)newSplitterDistance / (float)columnScalingFactor);
						}
						// Values outside 30 to Height − 50 are ignored, and the designer's
						// splitter position stays.
						if (newSplitterDistance >= 30 && newSplitterDistance <= this.Height - 50)
						{
							this.SplitterDistance = newSplitterDistance;
						}
					}

					// The restored sort takes effect only at the next loadData, so it shows on
					// first display only if restored before OnShown.
					this.sortColumnOrderGrid = ConversionHelper.ToSortOrder(w[_PHRASES_SORT_ORDER]);
					this.sortColumnNameGrid = w[_PHRASES_SORT_COLUMN];
				}
				catch (Exception ex)
				{
					TraceHelper.WriteLine(this, "x", "RestoreUserPreferences", ex);
				}
				TraceHelper.WriteLine(this, "-", "RestoreUserPreferences");
			}
		}
	}
}
