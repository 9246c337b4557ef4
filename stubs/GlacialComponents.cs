// Stand-in for the GlacialList control library (GlacialComponents.Controls), which no package
// registry serves. GlacialList is a ListView in details view that shows the columns and rows the
// project adds; the look-and-feel settings the designer code gives it are kept and not drawn.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
    public enum GLActivatedEmbeddedTypes { None }
    public enum GLControlStyles { Normal }
    public enum GLGridLines { gridBoth }
    public enum GLGridLineStyles { gridSolid }
    public enum GLGridTypes { gridOnExists }
    public enum SortTypes { None }

    public class GLColumn
    {
        public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
        public bool CheckBoxes { get; set; }
        public int ImageIndex { get; set; }
        public string Name { get; set; }
        public bool NumericSort { get; set; }
        public string Text { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public int Width { get; set; }
    }

    public class GLSubItem
    {
        public Color BackColor { get; set; }
        public bool Checked { get; set; }
        public bool ForceText { get; set; }
        public Color ForeColor { get; set; }
        public HorizontalAlignment ImageAlignment { get; set; }
        public int ImageIndex { get; set; }
        public string Text { get; set; }
    }

    public class GLItem
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color RowBorderColor { get; set; }
        public int RowBorderSize { get; set; }
        public string Text { get; set; }
        public List<GLSubItem> SubItems { get; } = new List<GLSubItem>();
    }

    public class GLColumnCollection
    {
        private readonly GlacialList owner;

        internal GLColumnCollection(GlacialList owner) { this.owner = owner; }

        public void AddRange(GLColumn[] columns)
        {
            foreach (GLColumn column in columns)
            {
                owner.BaseColumns.Add(column.Name, column.Text, column.Width);
                // One column with CheckBoxes turns on a check box at the start of every row,
                // whereas GlacialList shows check boxes in that column's own cells.
                if (column.CheckBoxes) owner.CheckBoxes = true;
            }
        }
    }

    public class GLItemCollection
    {
        private readonly GlacialList owner;

        internal GLItemCollection(GlacialList owner) { this.owner = owner; }

        /// <summary>Each item becomes a row of its sub-items' texts, checked as its first sub-item is.</summary>
        public void AddRange(GLItem[] items)
        {
            foreach (GLItem item in items)
            {
                // Only the sub-item texts and the item colours reach the row; sub-item colours,
                // images and the row border are dropped, though GlacialList draws them.
                ListViewItem row = new ListViewItem(item.SubItems.ConvertAll(s => s.Text).ToArray());
                row.BackColor = item.BackColor;
                row.ForeColor = item.ForeColor;
                row.Checked = item.SubItems.Count > 0 && item.SubItems[0].Checked;
                owner.BaseItems.Add(row);
            }
        }
    }

    public class GlacialList : ListView
    {
        public GlacialList()
        {
            View = View.Details;
            Columns = new GLColumnCollection(this);
            Items = new GLItemCollection(this);
        }

        internal ColumnHeaderCollection BaseColumns => base.Columns;
        internal ListViewItemCollection BaseItems => base.Items;

        public new GLColumnCollection Columns { get; }
        public new GLItemCollection Items { get; }

        public bool AllowColumnResize { get; set; }
        public bool AllowMultiselect { get => MultiSelect; set => MultiSelect = value; }
        public Color AlternateBackground { get; set; }
        public bool AlternatingColors { get; set; }
        public bool AutoHeight { get; set; }
        public bool BackgroundStretchToFit { get; set; }
        public GLControlStyles ControlStyle { get; set; }
        public Color GridColor { get; set; }
        public new GLGridLines GridLines { get; set; }
        public GLGridLineStyles GridLineStyle { get; set; }
        public GLGridTypes GridTypes { get; set; }
        public int HeaderHeight { get; set; }
        public bool HeaderVisible
        {
            get => HeaderStyle != ColumnHeaderStyle.None;
            set => HeaderStyle = value ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
        }
        public bool HeaderWordWrap { get; set; }
        public bool HotColumnTracking { get; set; }
        public bool HotItemTracking { get; set; }
        public Color HotTrackingColor { get; set; }
        public bool HoverEvents { get; set; }
        public int HoverTime { get; set; }
        public ImageList ImageList { get => SmallImageList; set => SmallImageList = value; }
        public int ItemHeight { get; set; }
        public bool ItemWordWrap { get; set; }
        public bool Selectable { get; set; }
        public Color SelectedTextColor { get; set; }
        public Color SelectionColor { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowFocusRect { get; set; }
        public SortTypes SortType { get; set; }
        public Color SuperFlatHeaderColor { get; set; }
    }
}
