/*
 * Builds a printable HTML copy of a spread grid's first sheet, writing it into the ltgrid literal
 * and setting the title and date labels. The salary page calls Print on a filled grid and then
 * makes this control visible.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using FarPoint.Web.Spread;

public partial class Usercontrols_PrintMaster : UserControl
{
    // Shows the grid's header and rows, without its Select column, under the title and the date, and opens the print dialog.
    public void Print(FpSpread grid, string title)
    {
        SheetView sheet = grid.Sheets[0];
        var html = new StringBuilder("<table border=\"1\" cellspacing=\"0\">");
        // Row -1 writes the column headers as th cells. A data row whose cells all have empty text
        // is skipped, such as row 0 of the salary grids, which holds only the select-all checkbox.
        for (int r = -1; r < sheet.RowCount; r++)
        {
            if (r >= 0 && Enumerable.Range(0, sheet.ColumnCount).All(c => sheet.Cells[r, c].Text == "")) continue;
            html.Append("<tr>");
            for (int c = 0; c < sheet.ColumnCount; c++)
                if (sheet.ColumnHeader.Cells[0, c].Text != "Select")
                    html.Append(r < 0 ? "<th>" : "<td>").Append(HttpUtility.HtmlEncode(r < 0 ? sheet.ColumnHeader.Cells[0, c].Text : sheet.Cells[r, c].Text)).Append(r < 0 ? "</th>" : "</td>");
            html.Append("</tr>");
        }
        lbltitle.Text = title;
        lbldate.Text = "Date: " + DateTime.Now.ToString("dd/MM/yyyy");
        ltgrid.Text = html.Append("</table>").ToString();
        ScriptManager.RegisterStartupScript(this, GetType(), "print", "window.print();", true);
    }
}
