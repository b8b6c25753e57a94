// Stand-in for the Infragistics tab control (not served by any registry): a Windows Forms
// TabControl whose tabs can be hidden, selected by their UltraTab and report the previous tab.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class SelectedTabChangedEventArgs : System.EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab tab, UltraTab previousSelectedTab)
        {
            Tab = tab;
            PreviousSelectedTab = previousSelectedTab;
        }

        public UltraTab Tab { get; }
        public UltraTab PreviousSelectedTab { get; }
    }

    public class UltraTab
    {
        private bool visible = true;
        internal UltraTabControl Owner;
        private UltraTabPageControl tabPage;

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set { tabPage = value; tabPage.Tab = this; }
        }

        public string Text
        {
            get { return tabPage.Text; }
            set { tabPage.Text = value; }
        }

        public bool Enabled
        {
            get { return tabPage.Enabled; }
            set { tabPage.Enabled = value; }
        }

        /// <summary>
        /// A hidden tab leaves the tab row and comes back at its place among the others.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; Owner?.ShowVisibleTabs(); }
        }
    }

    public class UltraTabPageControl : TabPage
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>
    /// Holds the controls shared by every tab; unused by the stand-in.
    /// </summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTabsCollection : List<UltraTab>
    {
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            this.owner = owner;
        }

        public new void AddRange(IEnumerable<UltraTab> tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.Owner = owner;
                Add(tab);
            }
            owner.ShowVisibleTabs();
        }
    }

    public class UltraTabControl : TabControl
    {
        private UltraTab previousTab;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs { get; }

        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public new UltraTab SelectedTab
        {
            get { return (base.SelectedTab as UltraTabPageControl)?.Tab; }
            set { base.SelectedTab = value?.TabPage; }
        }

        internal void ShowVisibleTabs()
        {
            int index = 0;
            foreach (UltraTab tab in Tabs)
            {
                bool shown = TabPages.Contains(tab.TabPage);
                if (tab.Visible && !shown)
                    TabPages.Insert(index, tab.TabPage);
                else if (!tab.Visible && shown)
                    TabPages.Remove(tab.TabPage);
                if (tab.Visible)
                    index++;
            }
            // Pages keep the shown state they were removed or moved with: only the selected one shows.
            foreach (TabPage page in TabPages)
                ((Control)page).Visible = page == base.SelectedTab;
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            UltraTab tab = SelectedTab;
            if (tab == previousTab)
                return;
            UltraTab previous = previousTab;
            previousTab = tab;
            SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(tab, previous));
        }
    }
}
