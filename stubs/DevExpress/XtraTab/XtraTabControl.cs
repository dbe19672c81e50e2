// Stand-in for the DevExpress WinForms controls (tab control and pages, DevExpress.XtraTab), built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>A page of an XtraTabControl.</summary>
    public class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        /// <summary>The tab control whose TabPages hold the page.</summary>
        public XtraTabControl TabControl
        {
            get { return Parent as XtraTabControl; }
        }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    /// <summary>
    /// Tabs on a System.Windows.Forms.TabControl. SelectedTabPage may be set before the page is
    /// added (as the designer does); the page is selected when it comes. SelectedPageChanged is
    /// raised when another page is selected, by the user or by code.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage pendingSelection;
        private XtraTabPage lastSelected;
        private int initCount;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        /// <summary>
        /// This stub has only the after-change event; DevExpress also raises SelectedPageChanging
        /// before the switch, whose handlers can cancel it.
        /// </summary>
        public event TabPageChangedEventHandler SelectedPageChanged;

        public new XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !base.TabPages.Contains(value))
                {
                    pendingSelection = value;
                    return;
                }
                pendingSelection = null;
                SelectedTab = value;
                RaiseIfChanged();
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set
            {
                SelectedIndex = value;
                RaiseIfChanged();
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            ApplyPendingSelection();
        }

        internal void ApplyPendingSelection()
        {
            if (pendingSelection != null && base.TabPages.Contains(pendingSelection))
                SelectedTabPage = pendingSelection;
            else
                RaiseIfChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RaiseIfChanged();
        }

        protected virtual void OnSelectedPageChanged(TabPageChangedEventArgs e)
        {
            var handler = SelectedPageChanged;
            if (handler != null)
                handler(this, e);
        }

        private void RaiseIfChanged()
        {
            var current = SelectedTabPage;
            if (current == lastSelected)
                return;
            var previous = lastSelected;
            lastSelected = current;
            OnSelectedPageChanged(new TabPageChangedEventArgs(previous, current));
        }
    }

    /// <summary>The pages of an XtraTabControl.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return Pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)Pages[index]; }
        }

        private TabControl.TabPageCollection Pages
        {
            get { return ((TabControl)owner).TabPages; }
        }

        public void Add(XtraTabPage page)
        {
            Pages.Add(page);
            owner.ApplyPendingSelection();
        }

        public void AddRange(XtraTabPage[] pages)
        {
            if (pages == null)
                return;
            Pages.AddRange(pages);
            owner.ApplyPendingSelection();
        }

        public void Remove(XtraTabPage page)
        {
            Pages.Remove(page);
        }

        public void RemoveAt(int index)
        {
            Pages.RemoveAt(index);
        }

        public void Clear()
        {
            Pages.Clear();
        }

        public bool Contains(XtraTabPage page)
        {
            return Pages.Contains(page);
        }

        public int IndexOf(XtraTabPage page)
        {
            return Pages.IndexOf(page);
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            foreach (TabPage page in Pages)
            {
                var xtraPage = page as XtraTabPage;
                if (xtraPage != null)
                    yield return xtraPage;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
