// Stand-in for FarPoint.Web.Spread (commercial, not served): FpSpread shows its first sheet as an HTML
// table and keeps the cells in view state. Only the members that the page, DAccess2 and PrintMaster call.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FarPoint.Web.Spread
{
    [ParseChildren(true)]
    public class FpSpread : WebControl
    {
        readonly List<SheetView> sheets = new List<SheetView>();

        public FpSpread() : base(HtmlTextWriterTag.Table) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<SheetView> Sheets { get { return sheets; } }

        protected override object SaveViewState()
        {
            var state = new List<object> { base.SaveViewState() };
            foreach (SheetView sheet in sheets)
                state.Add(new object[] { sheet.cells.Save(), sheet.columnHeader.cells.Save() });
            return state.ToArray();
        }

        protected override void LoadViewState(object savedState)
        {
            var state = (object[])savedState;
            base.LoadViewState(state[0]);
            for (int i = 1; i < state.Length && i <= sheets.Count; i++)
            {
                var sheet = (object[])state[i];
                sheets[i - 1].cells.Load(sheet[0]);
                sheets[i - 1].columnHeader.cells.Load(sheet[1]);
            }
        }

        /// <summary>
        /// Only the first sheet is drawn, as a plain table of encoded cell texts under one header
        /// row, unlike FarPoint Spread, which draws an interactive grid with its own scripts and
        /// command bar.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            SheetView sheet = sheets[0];
            for (int row = -1; row < sheet.RowCount; row++)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                for (int column = 0; column < sheet.ColumnCount; column++)
                {
                    writer.RenderBeginTag(row < 0 ? HtmlTextWriterTag.Th : HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(row < 0 ? sheet.ColumnHeader.Cells[0, column].Text : sheet.Cells[row, column].Text);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }

    // The texts of a grid of cells.
    public class CellGrid
    {
        string[,] texts = new string[0, 0];

        internal int RowCount { get { return texts.GetLength(0); } }

        internal int ColumnCount { get { return texts.GetLength(1); } }

        public Cell this[int row, int column] { get { return new Cell(texts, row, column); } }

        internal void Resize(int rows, int columns)
        {
            var old = texts;
            texts = new string[rows, columns];
            for (int row = 0; row < rows && row < old.GetLength(0); row++)
                for (int column = 0; column < columns && column < old.GetLength(1); column++)
                    texts[row, column] = old[row, column];
        }

        internal object Save()
        {
            var flat = new string[texts.Length];
            for (int i = 0; i < flat.Length; i++)
                flat[i] = texts[i / ColumnCount, i % ColumnCount] ?? "";
            return new object[] { RowCount, ColumnCount, flat };
        }

        internal void Load(object saved)
        {
            var state = (object[])saved;
            var flat = (string[])state[2];
            texts = new string[(int)state[0], (int)state[1]];
            for (int i = 0; i < flat.Length; i++)
                texts[i / ColumnCount, i % ColumnCount] = flat[i];
        }
    }

    public class Cell
    {
        readonly string[,] texts;
        readonly int row, column;

        internal Cell(string[,] texts, int row, int column)
        {
            this.texts = texts;
            this.row = row;
            this.column = column;
        }

        public string Text
        {
            get { return texts[row, column] ?? ""; }
            set { texts[row, column] = value; }
        }
    }

    public class ColumnHeader
    {
        internal readonly CellGrid cells = new CellGrid();

        public CellGrid Cells { get { return cells; } }
    }

    public class SheetView
    {
        internal readonly CellGrid cells = new CellGrid();
        internal readonly ColumnHeader columnHeader = new ColumnHeader();

        public string SheetName { get; set; }

        public CellGrid Cells { get { return cells; } }

        public ColumnHeader ColumnHeader { get { return columnHeader; } }

        public RowCollection Rows { get { return new RowCollection(this); } }

        public int RowCount
        {
            get { return cells.RowCount; }
            set { cells.Resize(value, cells.ColumnCount); }
        }

        public int ColumnCount
        {
            get { return cells.ColumnCount; }
            set
            {
                cells.Resize(cells.RowCount, value);
                columnHeader.cells.Resize(1, value);
            }
        }
    }

    public class RowCollection
    {
        readonly SheetView sheet;

        internal RowCollection(SheetView sheet) { this.sheet = sheet; }

        public int Count { get { return sheet.RowCount; } }

        // The grid is shown read-only, so every row is locked already.
        public Row this[int index] { get { return new Row(); } }
    }

    public class Row
    {
        /// <summary>
        /// RowCollection hands out a new Row for each index, so setting Locked here is kept nowhere
        /// and changes nothing, unlike FarPoint Spread, where locking a row marks its cells
        /// read-only.
        /// </summary>
        public bool Locked { get; set; }
    }
}
