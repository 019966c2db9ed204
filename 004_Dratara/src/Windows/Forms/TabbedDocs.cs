/*
 * Keeps documents as tab pages, one TabbedDocsItem per document, in a TabControl, and reads the
 * open tabs straight from the control's TabPages instead of keeping a second list. Clear, a middle
 * click and a double click on a tab header all close through RemoveTab. RemoveTab raises
 * TabbedDocsItemClosing while the page is still present, moves focus off it, then removes and
 * disposes it. Selection changes raise TabbedDocsItemSelectionChanged, which also fires when the
 * tab that is already current is selected again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dratara.Windows.Forms
{
    public enum TabbedDocsItemChangeTypes { CurrentTabChanged }

    public class TabbedDocsItemClosingEventArgs : EventArgs
    {
        public TabbedDocsItemClosingEventArgs(TabbedDocsItem item) { Item = item; }
        public TabbedDocsItem Item { get; private set; }
    }

    public class TabbedDocsItemChangedEventArgs : EventArgs
    {
        public TabbedDocsItemChangedEventArgs(TabbedDocsItemChangeTypes changeType, TabbedDocsItem item)
        {
            ChangeType = changeType;
            Item = item;
        }
        public TabbedDocsItemChangeTypes ChangeType { get; private set; }
        public TabbedDocsItem Item { get; private set; }
    }

    public delegate void TabbedDocsItemClosingHandler(TabbedDocsItemClosingEventArgs e);
    public delegate void TabbedDocsItemChangedHandler(TabbedDocsItemChangedEventArgs e);

    /// <summary>
    /// One document tab; its content is its first control.
    /// </summary>
    public class TabbedDocsItem : TabPage
    {
        public TabbedDocsItem(string title, Control content)
        {
            Text = title;
            Controls.Add(content);
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool Selected
        {
            // False while the page sits in no TabControl, for example before AddTab, since Parent
            // is then null or some other control.
            get { return Parent is TabControl && ((TabControl)Parent).SelectedTab == this; }
        }
    }

    /// <summary>
    /// The open tabs, in the order they stand.
    /// </summary>
    public class TabbedDocsItemCollection : IEnumerable<TabbedDocsItem>
    {
        private readonly TabbedDocs _owner;

        internal TabbedDocsItemCollection(TabbedDocs owner) { _owner = owner; }

        public int Count { get { return _owner.TabPages.Count; } }

        /// <summary>
        /// The cast throws InvalidCastException if a page that is not a TabbedDocsItem reached
        /// TabPages other than through AddTab.
        /// </summary>
        public TabbedDocsItem this[int index] { get { return (TabbedDocsItem)_owner.TabPages[index]; } }

        public void Clear()
        {
            // Walks backwards because each RemoveTab shrinks TabPages: going forward over tabs A,
            // B, C, i = 0 removes A, B moves to index 0, i = 1 removes C, and i = 2 is past the
            // end, so B stays.
            for (int i = Count - 1; i >= 0; i--)
                _owner.RemoveTab(this[i]);
        }

        public IEnumerator<TabbedDocsItem> GetEnumerator()
        {
            // A copy, so a tab may be closed while the tabs are walked.
            List<TabbedDocsItem> items = new List<TabbedDocsItem>();
            foreach (TabPage page in _owner.TabPages)
                items.Add((TabbedDocsItem)page);
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// Documents in tabs. A middle click or a double click on a tab closes it.
    /// </summary>
    public class TabbedDocs : TabControl, ISupportInitialize
    {
        private readonly TabbedDocsItemCollection _items;

        public event TabbedDocsItemClosingHandler TabbedDocsItemClosing;
        public event TabbedDocsItemChangedHandler TabbedDocsItemSelectionChanged;

        public TabbedDocs()
        {
            // The collection holds this control so that Count, the indexer and the enumerator
            // always reflect the current TabPages.
            _items = new TabbedDocsItemCollection(this);
            Dock = DockStyle.Fill;
        }

        public TabbedDocsItemCollection Items { get { return _items; } }

        public TabbedDocsItem SelectedItem
        {
            get { return SelectedTab as TabbedDocsItem; }
            set
            {
                // Selecting the tab that is already current (the first tab added) is reported
                // too, so the documents' history records it.
                if (value != null && SelectedTab == value)
                    OnSelectedIndexChanged(EventArgs.Empty);
                else
                    SelectedTab = value;
            }
        }

        public void AddTab(TabbedDocsItem item)
        {
            TabPages.Add(item);
        }

        public void RemoveTab(TabbedDocsItem item)
        {
            // A second call for the same item returns here, so the closing event fires once and
            // Dispose is not reached twice.
            if (!TabPages.Contains(item))
                return;
            // Handlers run while the item is still in TabPages and not yet disposed, so its
            // content and Title can still be read; the event arguments carry no way to cancel the
            // close.
            if (TabbedDocsItemClosing != null)
                TabbedDocsItemClosing(new TabbedDocsItemClosingEventArgs(item));
            // The active control leaves the closing page first: mono moves it on while the page
            // is removed, and then reads a selected tab that is no longer there.
            for (Control c = Parent; c != null; c = c.Parent)
                if (c is ContainerControl && item.Contains(((ContainerControl)c).ActiveControl))
                    ((ContainerControl)c).ActiveControl = this;
            TabPages.Remove(item);
            // Disposing the page disposes its content control as well, as a child control.
            item.Dispose();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // SelectedItem is null once the last tab has closed, and then no event is raised.
            if (SelectedItem != null && TabbedDocsItemSelectionChanged != null)
                TabbedDocsItemSelectionChanged(new TabbedDocsItemChangedEventArgs(TabbedDocsItemChangeTypes.CurrentTabChanged, SelectedItem));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Middle)
                CloseTabAt(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // No button check, so a double click with any mouse button closes the tab under the
            // pointer.
            CloseTabAt(e.Location);
        }

        private void CloseTabAt(System.Drawing.Point location)
        {
            // GetTabRect and e.Location share the control's client coordinates; the first header
            // that contains the point is closed, and a point outside every header closes nothing.
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(location))
                {
                    RemoveTab(_items[i]);
                    return;
                }
        }

        /// <summary>
        /// Both methods are empty: the control defers no work between designer initialization
        /// calls.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }
    }
}
