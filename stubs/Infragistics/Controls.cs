// Stand-ins for the Infragistics grid, editors, group box and panel (not served by any registry),
// built on the Windows Forms controls they resemble.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// Look of one grid cell, written straight into the cell's style.
    /// </summary>
    public class Appearance
    {
        private readonly DataGridViewCellStyle style;

        public Appearance(DataGridViewCellStyle style)
        {
            this.style = style;
        }

        public Color ForeColor
        {
            get { return style.ForeColor; }
            set { style.ForeColor = value; }
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridCell
    {
        public UltraGridCell(DataGridViewCell cell)
        {
            Appearance = new Appearance(cell.Style);
        }

        public Appearance Appearance { get; }
    }

    public class UltraGridRow
    {
        public UltraGridRow(DataGridViewRow row)
        {
            Cells = row.Cells.Cast<DataGridViewCell>().Select(c => new UltraGridCell(c)).ToArray();
        }

        public UltraGridCell[] Cells { get; }
    }

    public class UltraGrid : DataGridView
    {
        public new UltraGridRow[] Rows
        {
            get { return base.Rows.Cast<DataGridViewRow>().Select(r => new UltraGridRow(r)).ToArray(); }
        }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraDateTimeEditor : DateTimePicker
    {
        public System.DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraGroupBox : GroupBox
    {
    }

    public class UltraPanel : Panel
    {
        /// <summary>
        /// The panel's own area, where its child controls go.
        /// </summary>
        public Control ClientArea
        {
            get { return this; }
        }
    }
}
