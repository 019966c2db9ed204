/*
 * Hosts the application's documents as tabs in a TabbedDocs control and keeps a back/forward
 * history of the tabs that were shown. Tab-selection events append to the history list, and
 * ShowPreviousDocument and ShowNextDocument move a cursor through that list while recording is
 * switched off. Tab closing removes the closed tab from the history and shifts the cursor to
 * match. After each current-tab change, ButtonStateChanged reports the history entries on either
 * side of the cursor. ShowDocument either selects an existing tab with the same control type and
 * title, or builds a new control by reflection and adds it as a tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dratara.Windows.Forms;
using System.Reflection;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
	/// <summary>
	/// Zbiór okienek aplikacji.
	/// </summary>
	public partial class DocumentsContainer : UserControl
	{
		/// <summary>
		/// Raised on every current-tab change with the entries before and after the history cursor,
		/// so subscribers can enable or disable back and forward buttons.
		/// </summary>
		public event ButtonStateChangedEventHandler ButtonStateChanged;

		/// <summary>
		/// Tabs in the order they were shown. The selection handler only appends a tab when it
		/// differs from the last entry, so a tab can still appear more than once in the list.
		/// </summary>
		List<Dratara.Windows.Forms.TabbedDocsItem> _showHistory = new List<Dratara.Windows.Forms.TabbedDocsItem>();
        /// <summary>
        /// Index in _showHistory of the entry being shown. It is -1 until the first selection and
        /// becomes -1 again when closing tabs empties the list.
        /// </summary>
        int _currentPosShowHistory = -1;

        /// <summary>
        /// Set to false by ShowPreviousDocument and ShowNextDocument around their selection, so
        /// that selection is not appended to the history and does not move the cursor to the end.
        /// </summary>
        bool _handleSelectionChanged = true;

        /// <summary>
        /// Tworzy nowy obiekt.
        /// </summary>
		public DocumentsContainer()
		{
			InitializeComponent();
			tabbedDocs1.TabbedDocsItemClosing += new TabbedDocsItemClosingHandler(tabbedDocs1_TabbedDocsItemClosing);
            tabbedDocs1.TabbedDocsItemSelectionChanged += new TabbedDocsItemChangedHandler(tabbedDocs1_TabbedDocsItemSelectionChanged);
		}

        void tabbedDocs1_TabbedDocsItemSelectionChanged(TabbedDocsItemChangedEventArgs e)
        {
            switch (e.ChangeType)
            {
                case TabbedDocsItemChangeTypes.CurrentTabChanged:
                    if (_handleSelectionChanged)
                    {
                        // Forward entries are kept, not cut off. For example, with history [A,B,C]
                        // and the cursor at 0, selecting D gives [A,B,C,D] with the cursor at 3.
                        // Reselecting the last entry adds nothing but still moves the cursor to
                        // the end.
                        if (_showHistory.Count == 0 || (_showHistory.Count > 0 && _showHistory[_showHistory.Count - 1] != e.Item))
                            _showHistory.Add(e.Item);
                        _currentPosShowHistory = _showHistory.Count - 1;
                    }
                    DoButtonStateChanged();
					// Only the tab's first child is checked; ShowDocument puts the created control
					// there.
					if (e.Item.Controls[0] is IDocument)
						((IDocument)e.Item.Controls[0]).RefreshCurrentRow();
                    break;
            }
        }

        private void DoButtonStateChanged()
        {
            if (ButtonStateChanged != null)
            {
                TabbedDocsItem sd = this.SelectedDocument;
                TabbedDocsItem prevDoc = null;
                TabbedDocsItem nextDoc = null;
                // With no selected tab both neighbours stay null, which tells subscribers that
                // neither direction is available.
                if (sd != null)
                {
                    // For example, with history [A,B,C] and the cursor at 1, prevDoc is A and
                    // nextDoc is C.
                    if (_showHistory.Count > 0 && _currentPosShowHistory > 0)
                        prevDoc = _showHistory[_currentPosShowHistory - 1];
                    if (_showHistory.Count > 0 && _currentPosShowHistory < (_showHistory.Count - 1))
                        nextDoc = _showHistory[_currentPosShowHistory + 1];
                }
                ButtonStateChangedEventArgs args = new ButtonStateChangedEventArgs(prevDoc, nextDoc);
                ButtonStateChanged(this, args);
            }
        }

        public void ShowPreviousDocument()
        {
            // Does nothing at the first entry or when there is no history.
            if (SelectedDocument == null || _showHistory.Count == 0 || _currentPosShowHistory == 0)
                return;
            _handleSelectionChanged = false;
            _currentPosShowHistory--;
            // If the cursor was -1, the decrement makes it -2. The else branch then clamps it to 0
            // and selects nothing.
            if (_currentPosShowHistory >= 0 && _currentPosShowHistory < _showHistory.Count)
            {
                // The flag is restored right after the assignment, so only selection events raised
                // during the assignment skip history recording.
                SelectedDocument = _showHistory[_currentPosShowHistory];
                _handleSelectionChanged = true;
            }
            else
            {
                _currentPosShowHistory = 0;
                _handleSelectionChanged = true;
            }
        }

        public void ShowNextDocument()
        {
            // Does nothing at the last entry or when there is no history.
            if (SelectedDocument == null || _showHistory.Count == 0 || _currentPosShowHistory == (_showHistory.Count - 1))
                return;
            _handleSelectionChanged = false;
            _currentPosShowHistory++;
            if (_currentPosShowHistory > 0 && _currentPosShowHistory < _showHistory.Count)
            {
                SelectedDocument = _showHistory[_currentPosShowHistory];
                _handleSelectionChanged = true;
            }
            else
            {
                // Clamps the cursor to the last entry without changing the selection.
                _currentPosShowHistory = _showHistory.Count -1;
                _handleSelectionChanged = true;
            }
        }

        /// <summary>
        /// Counts the closed tab's occurrences before the cursor, removes every occurrence, then
        /// shifts the cursor back by that count. For example, with [A,B,A,C] and the cursor at 3
        /// (C), closing A gives [B,C] and cursor min(1,1)=1, still C. If the closed tab sits at the
        /// cursor, the cursor lands on the entry that followed it, capped at the last entry.
        /// </summary>
        void tabbedDocs1_TabbedDocsItemClosing(TabbedDocsItemClosingEventArgs e)
        {
            int removedBefore = 0;
            for (int i = 0; i < _currentPosShowHistory && i < _showHistory.Count; i++)
                if (_showHistory[i] == e.Item)
                    removedBefore++;
            while (_showHistory.Remove(e.Item)) ;
            _currentPosShowHistory = Math.Min(_currentPosShowHistory - removedBefore, _showHistory.Count - 1);
        }

        /// <summary>
        /// Pobiera kontrolkê TabbedDocs.
        /// </summary>
        [CLSCompliant(false)]
		public TabbedDocs TabbedDocs
		{
			get { return tabbedDocs1; }
		}

		/// <summary>
		/// Zamyka wszystkie otwarte okna.
		/// </summary>
		public void CloseAllTabbedDocs()
		{
            tabbedDocs1.Items.Clear();
		}

        /// <summary>
        /// Zamyka wszystkie otwarte okna poza oknem o podanym tytule.
        /// </summary>
        public void CloseAllTabbedDocs(string exceptFormWithCaption)
        {
            // Walks backwards so that removing a tab does not shift the indexes still to be
            // visited. Titles are compared exactly.
            for (int i = tabbedDocs1.Items.Count - 1; i >= 0; i--)
            {
                var item = tabbedDocs1.Items[i];
                if (item.Title != exceptFormWithCaption)
					tabbedDocs1.RemoveTab(item);
            }
        }

        /// <summary>
        /// Sprawdza, czy dana kontrolka (o podanej klasie i tytule) jest aktualenie otwarta. 
        /// </summary>
        /// <param name="controlType">Klasa kontrolki.</param>
        /// <param name="caption">Tytuæ.</param>
        /// <returns>Okno, jeœli istnieje. Wpp. null.</returns>
        [CLSCompliant(false)]
        public Dratara.Windows.Forms.TabbedDocsItem GetInstance(Type controlType, string caption)
        {
            foreach (Dratara.Windows.Forms.TabbedDocsItem item in tabbedDocs1.Items)
            {
                // Matches the exact runtime type of the first child control, not subclasses.
                var control = item.Controls[0];
                if (control.GetType().Equals(controlType) && item.Title == caption)
                    return item;
            }
            return null;
        }

		/// <summary>
		/// Pokazuje dokument danego rodzaju.
		/// </summary>
        [CLSCompliant(false)]
		public TabbedDocsItem ShowDocument(Type controlType, string caption)
		{
			return ShowDocument(controlType, caption, null);
		}

        /// <summary>
        /// Pobiera aktualnie wybrany dokument.
        /// </summary>
        [CLSCompliant(false)]
        public TabbedDocsItem SelectedDocument
        {
            get { return tabbedDocs1.SelectedItem; }
            set { tabbedDocs1.SelectedItem = value; }
        }

        /// <summary>
        /// Pokazuje dokument danego rodzaju.
        /// </summary>
        [CLSCompliant(false)]
        public TabbedDocsItem ShowDocument(Type controlType, string caption, params object[] parameters)
        {
			// Doubled ampersands are collapsed to a single one before the lookup, so the title
			// matches and the same text becomes the new tab's title.
			caption = caption.Replace("&&", "&");
            System.Threading.Thread.CurrentThread.CurrentCulture = Program.CurrentCultureInfo;
            MainForm.AddLogItem(LogItemType.Info, 31, caption);
            Dratara.Windows.Forms.TabbedDocsItem instance = GetInstance(controlType, caption);
            if (instance != null)
            {
                // Only for the caption equal to Strings.Misc.m770 does finding an open tab show a
                // message and call SetIndividualHistorycardOpen(true).
                if (caption == Strings.Misc.m770)
                {
                    MessageBox.Show(string.Format(Strings.Misc.m771, Environment.NewLine));
                    MainForm.SetIndividualHistorycardOpen(true);
                    MainForm.SetWaitCursor(false);
                }
                Application.CurrentCulture = Program.CurrentCultureInfo;
                tabbedDocs1.SelectedItem = instance;
                return instance;
            }
            else
            {
				MainForm.SetIndividualHistorycardOpen(false);
                Application.CurrentCulture = Program.CurrentCultureInfo;
                MainForm.StatusLabel.Text = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m225, 225, new object[] { caption });
                MainForm.RefreshStatus();
                // The wait cursor and status text set here are restored in the finally block, even
                // when construction throws.
                MainForm.SetWaitCursor(true);
                Control control;
                TabbedDocsItem tab;

                try
                {
                    // Null comes only from the two-argument overload. A params call with no extra
                    // arguments passes an empty array, which still takes the object[] constructor
                    // path.
                    if (parameters == null)
                    {
                        ConstructorInfo construcotInfo = controlType.GetConstructor(new Type[0]);
                        control = (Control)construcotInfo.Invoke(new object[0]);
                    }
                    else
                    {
                        ConstructorInfo construcotInfo = controlType.GetConstructor(new Type[] { typeof(object[]) });
                        if (construcotInfo != null)
                            control = (Control)construcotInfo.Invoke(new object[] { parameters });
                        else
                            throw new ArgumentException("Konstruktor podanej klasy nie implementuje wymaganego parametrów (object[])", "controlType");
                    }

                    control.Dock = DockStyle.Fill;
                    tab = new TabbedDocsItem(caption, control);
                    // If the control cannot be added, the tab is removed and null is returned. The
                    // finally block still restores the status text and cursor.
                    try
                    {
                        tabbedDocs1.AddTab(tab);
                        control.Select();
                    }
                    catch (Exception)
                    {
                        tabbedDocs1.RemoveTab(tab);
                        return null;
                    }
                }
                finally
                {
                    MainForm.StatusLabel.Text = Strings.Misc.m226;
                    MainForm.SetWaitCursor(false);
                }

                // Turns history recording back on so that selecting the new tab appends it to the
                // history.
                _handleSelectionChanged = true;

                tabbedDocs1.SelectedItem = tab;
                return tab;
            }
        }
	}

    /// <summary>
    /// Przechowuje informacje na temat aktualnego okna.
    /// </summary>
    public class ButtonStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor and read-only afterwards. Either value is null when there is
        /// no history entry in that direction.
        /// </summary>
        TabbedDocsItem _prevDoc;
        TabbedDocsItem _nextDoc;

        /// <summary>
        /// Tworzy nowy obiekt.
        /// </summary>
        /// <param name="prevDoc">Poprzednie okno (z historii).</param>
        /// <param name="nextDoc">Nastêpne okno (z historii).</param>
        [CLSCompliant(false)]
        public ButtonStateChangedEventArgs(TabbedDocsItem prevDoc, TabbedDocsItem nextDoc)
        {
            this._prevDoc = prevDoc;
            this._nextDoc = nextDoc;
        }

        /// <summary>
        /// Pobiera poprzednie okno (z historii).
        /// </summary>
        [CLSCompliant(false)]
        public TabbedDocsItem PrevDoc { get { return _prevDoc; } }

        /// <summary>
        /// Pobiera nastêpne okno (z historii).
        /// </summary>
        [CLSCompliant(false)]
        public TabbedDocsItem NextDoc { get { return _nextDoc; } }
    }
}
