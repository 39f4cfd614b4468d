// Stand-in for the FarPoint.Web.Spread grid control, a commercial library that no registry serves.
// Only the members the page uses: the first sheet renders as an HTML table, the sheets are kept in view state, checkbox
// cells post their state back as the cell's Value, and SaveExcel writes an Excel 2003 XML workbook.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FarPoint.Web.Spread
{
    [Serializable]
    public class CheckBoxCellType
    {
        public bool AutoPostBack { get; set; }
    }

    [Serializable]
    public class Cell
    {
        public string Text = "";
        public object Value, Tag;
        public CheckBoxCellType CellType;
    }

    [Serializable]
    public class Cells
    {
        internal Dictionary<Tuple<int, int>, Cell> all = new Dictionary<Tuple<int, int>, Cell>();
        public Cell this[int row, int column]
        {
            get
            {
                var key = Tuple.Create(row, column);
                if (!all.ContainsKey(key)) all[key] = new Cell();
                return all[key];
            }
        }
    }

    [Serializable]
    public class ColumnHeader
    {
        public Cells Cells = new Cells();
    }

    [Serializable]
    public class SheetView
    {
        int rows, columns;
        public string SheetName { get; set; }
        public Cells Cells = new Cells();
        public ColumnHeader ColumnHeader = new ColumnHeader();
        public int RowCount { get { return rows; } set { rows = value; Trim(); } }
        public int ColumnCount { get { return columns; } set { columns = value; Trim(); } }

        void Trim()
        {
            foreach (var cells in new[] { Cells, ColumnHeader.Cells })
                foreach (var key in cells.all.Keys.Where(k => k.Item1 >= (cells == Cells ? rows : 1) || k.Item2 >= columns).ToList())
                    cells.all.Remove(key);
        }
    }

    public class SpreadCommandEventArgs : EventArgs
    {
        public string CommandName { get; set; }
        public object CommandArgument { get; set; }
    }

    public delegate void SpreadCommandEventHandler(object sender, SpreadCommandEventArgs e);

    public class FpSpread : WebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        List<SheetView> sheets = new List<SheetView>();
        /// <summary>
        /// These properties are only stored and nothing in this stub reads them.
        /// ActiveSheetViewIndex does not choose the sheet and currentPageIndex does not page,
        /// whereas the library uses both for what it shows.
        /// </summary>
        public bool ShowHeaderSelection { get; set; }
        public int ActiveSheetViewIndex { get; set; }
        public int currentPageIndex { get; set; }
        public string DesignString { get; set; }
        public bool EnableClientScript { get; set; }
        public event SpreadCommandEventHandler ButtonCommand;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<SheetView> Sheets { get { return sheets; } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), sheets);
        }

        protected override void LoadViewState(object state)
        {
            base.LoadViewState(((Pair)state).First);
            sheets = (List<SheetView>)((Pair)state).Second;
        }

        string Name(int row, int column) { return UniqueID + "$" + row + "_" + column; }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection posted)
        {
            SheetView sheet = sheets[0];
            for (int r = 0; r < sheet.RowCount; r++)
                for (int c = 0; c < sheet.ColumnCount; c++)
                    if (sheet.Cells[r, c].CellType != null) sheet.Cells[r, c].Value = posted[Name(r, c)] != null ? 1 : 0;
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        public void RaisePostBackEvent(string argument)
        {
            var rc = argument.Split(',');
            if (ButtonCommand != null)
                ButtonCommand(this, new SpreadCommandEventArgs { CommandName = "CheckBox", CommandArgument = sheets[0].Cells[int.Parse(rc[0]), int.Parse(rc[1])] });
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute("overflow", "auto");
        }

        /// <summary>
        /// Always draws sheet 0, whichever sheet is active, whereas the library draws its active
        /// sheet.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            SheetView sheet = sheets[0];
            writer.Write("<table border=\"1\" cellspacing=\"0\"><tr>");
            for (int c = 0; c < sheet.ColumnCount; c++) writer.Write("<th>" + Encode(sheet.ColumnHeader.Cells[0, c].Text) + "</th>");
            writer.Write("</tr>");
            for (int r = 0; r < sheet.RowCount; r++)
            {
                writer.Write("<tr>");
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    Cell cell = sheet.Cells[r, c];
                    writer.Write("<td>");
                    if (cell.CellType == null) writer.Write(Encode(cell.Text));
                    else writer.Write("<input type=\"checkbox\" name=\"" + Name(r, c) + "\"" + (Convert.ToInt32(cell.Value) == 1 ? " checked" : "")
                        + (cell.CellType.AutoPostBack ? " onclick=\"" + Page.ClientScript.GetPostBackEventReference(this, r + "," + c) + "\"" : "") + " />");
                    writer.Write("</td>");
                }
                writer.Write("</tr>");
            }
            writer.Write("</table>");
        }

        static string Encode(string text) { return System.Web.HttpUtility.HtmlEncode(text); }

        public void SaveExcel(Stream stream)
        {
            SheetView sheet = sheets[0];
            var w = new StreamWriter(stream);
            w.Write("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">"
                + "<Worksheet ss:Name=\"" + SecurityElement.Escape(sheet.SheetName ?? "Sheet1") + "\"><Table>");
            for (int r = -1; r < sheet.RowCount; r++)
            {
                w.Write("<Row>");
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    string text = r < 0 ? sheet.ColumnHeader.Cells[0, c].Text : sheet.Cells[r, c].Text;
                    decimal number;
                    w.Write("<Cell><Data ss:Type=\"" + (decimal.TryParse(text, out number) ? "Number" : "String") + "\">" + SecurityElement.Escape(text) + "</Data></Cell>");
                }
                w.Write("</Row>");
            }
            w.Write("</Table></Worksheet></Workbook>");
            w.Flush();
        }
    }
}
