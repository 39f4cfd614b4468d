/*
 * Builds a pay report from filter pickers (department, designation, category, allowance and
 * deduction heads), a From-To month range and a column chooser. load runs one query over monthly
 * pay and folds its rows into one Pay per staff and month. Go fills FpMonthOverall with a row per
 * month (consolidated) or a row per staff, and each row carries its key in the Select checkbox's
 * Tag. Generate reads the ticked keys and either lists the chosen months' staff in FpSalaryReport
 * or streams an HTML salary certificate download for the chosen staff. Months travel as one
 * integer, year * 12 + month - 1. Filter changes call clear, which hides the grids and export
 * controls until Go runs again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using FarPoint.Web.Spread;

public partial class Original_Salary_Details : System.Web.UI.Page
{
    DAccess dataAccess = new DAccess();
    /// <summary>
    /// Maps each head name to its report column. It stays null until column() first needs it, and
    /// then it is loaded once for the current request.
    /// </summary>
    Dictionary<string, string> mapping;
    /// <summary>
    /// These are ORDER BY clauses picked by ddlorder.SelectedIndex and spliced into load's query
    /// text. The dropdown's items must stay in the same order as this array.
    /// </summary>
    static readonly string[] orders = { "dp.dept_name", "dp.priority, dg.priority", "s.print_priority1", "s.print_priority2", "s.account_no", "s.priority" };
    /// <summary>
    /// These grid headers are filled by position from the first five columns of load's query
    /// (staff_code, staff_name, dept_name, desig_name, category_name). Both lists must keep the
    /// same order.
    /// </summary>
    static readonly string[] staffColumns = { "Staff Code", "Staff Name", "Department", "Designation", "Category" };

    // the pay of one staff for one month (year * 12 + month - 1): the staff's details and the money columns
    class Pay
    {
        /// <summary>
        /// Holds the first query row read for this staff month. Only its staff columns are used;
        /// its head and amount columns belong to that one row.
        /// </summary>
        public DataRow Staff;
        public int Month;
        /// <summary>
        /// Maps a money column to its amount. It holds the fixed pay columns and the totals set in
        /// load, plus one entry per column that a head had an amount for.
        /// </summary>
        public Dictionary<string, decimal> Amount = new Dictionary<string, decimal>();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request. Postbacks keep the lists and their ticks as they
        // are.
        if (IsPostBack) return;
        // Both year lists start with every pay year. The To list is narrowed later, when a From
        // year is picked.
        years(ddlfyear, 0);
        years(ddltyear, 0);
        foreach (DropDownList ddl in new[] { ddlfmonth, ddltmonth })
        {
            // The value "0" means no month is picked, and check() rejects it before any report is
            // built.
            ddl.Items.Add(new ListItem("---Select---", "0"));
            for (int m = 1; m <= 12; m++) ddl.Items.Add(new ListItem(CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(m), m.ToString()));
        }
        bind(chkdept, chklsdept, txtdept, lbldept, "select dept_name, dept_code from department order by priority");
        bind(chkdesign, chklsdesign, txtdesign, lbldesign, "select desig_name, desig_code from designation order by priority");
        bind(chkcategory, chklscategory, txtcategory, lblcategory, "select category_name, category_code from category order by category_name");
        // Heads use their name as both text and value, because monthly_pay_head and the mapping
        // lookup are keyed by head_name.
        bind(chkallowance, chklsallowance, txtallowance, lblallowance, "select head_name, head_name from salary_head where head_type = 'A' order by head_name");
        bind(chkdeduction, chklsdeduction, txtdeduction, lbldeduction, "select head_name, head_name from salary_head where head_type = 'D' order by head_name");
        // Sets the defaults of two radio choices: consolidated reporting, and head columns rather
        // than mapped columns.
        rbconsolidate.Checked = rdbindividual.Checked = true;
        // Every report column starts out shown; show() hides a column only when its item is
        // unticked.
        foreach (ListItem li in chklscolumn.Items) li.Selected = true;
        lblstaff.Visible = txtstaff.Visible = pstaff.Visible = false;
        clear();
    }

    void years(DropDownList ddl, int from)
    {
        // Clearing first is needed because the To list is rebuilt each time the From year changes.
        ddl.Items.Clear();
        foreach (DataRow r in dataAccess.select("select distinct pay_year from monthly_pay where pay_year >= @p0 order by pay_year", from).Rows) ddl.Items.Add(r[0].ToString());
    }

    /// <summary>
    /// Loads a picker's items from a two-column query (text, value), then ticks them all through
    /// pick, so a new page starts with everything in scope.
    /// </summary>
    void bind(CheckBox all, CheckBoxList ls, TextBox txt, Label lbl, string sql)
    {
        foreach (DataRow r in dataAccess.select(sql).Rows) ls.Items.Add(new ListItem(r[0].ToString(), r[1].ToString()));
        all.Checked = true;
        pick(all, ls, txt, lbl, true);
    }

    // a picker: Select All ticks or unticks every item; the box shows the count; Select All is ticked when all items are
    void pick(CheckBox all, CheckBoxList ls, TextBox txt, Label lbl, bool selectAll)
    {
        // Only the Select All handlers pass true. An item click leaves the items as they are and
        // only resyncs Select All and the count.
        if (selectAll) foreach (ListItem li in ls.Items) li.Selected = all.Checked;
        int n = ticked(ls).Length;
        // With 3 of 5 items ticked, Select All is unticked and the box reads the label text plus "
        // (3)". With none ticked it reads "---Select---".
        all.Checked = n == ls.Items.Count;
        txt.Text = n == 0 ? "---Select---" : lbl.Text + " (" + n + ")";
        clear();
    }

    /// <summary>
    /// Returns the values of the ticked items in list order, or an empty array when nothing is
    /// ticked.
    /// </summary>
    string[] ticked(CheckBoxList ls) { return ls.Items.Cast<ListItem>().Where(li => li.Selected).Select(li => li.Value).ToArray(); }

    void clear()
    {
        // Hiding the grids, the print views, Generate and the export controls means nothing can be
        // exported or generated from a grid built with older filters.
        FpMonthOverall.Visible = FpSalaryReport.Visible = Printmaster1.Visible = Printcontrol.Visible = btngenerate.Visible = false;
        lblexcel1.Visible = txtexcel1.Visible = btnexcel1.Visible = btnprint1.Visible = false;
        lblexcel.Visible = txtexcel.Visible = btnexcel.Visible = btnprintmaster.Visible = false;
        txtexcel1.Text = txtexcel.Text = "";
    }

    protected void chkdept_ChekedChange(object sender, EventArgs e) { pick(chkdept, chklsdept, txtdept, lbldept, true); }
    protected void chklsdept_SelectedIndexChanged(object sender, EventArgs e) { pick(chkdept, chklsdept, txtdept, lbldept, false); }
    protected void chkdesign_ChekedChange(object sender, EventArgs e) { pick(chkdesign, chklsdesign, txtdesign, lbldesign, true); }
    protected void chklsdesign_SelectedIndexChanged(object sender, EventArgs e) { pick(chkdesign, chklsdesign, txtdesign, lbldesign, false); }
    protected void chkcategory_ChekedChange(object sender, EventArgs e) { pick(chkcategory, chklscategory, txtcategory, lblcategory, true); }
    protected void chklscategory_SelectedIndexChanged(object sender, EventArgs e) { pick(chkcategory, chklscategory, txtcategory, lblcategory, false); }
    protected void chkstaff_ChekedChange(object sender, EventArgs e) { pick(chkstaff, chklsstaff, txtstaff, lblstaff, true); }
    protected void chklsstaff_SelectedIndexChanged(object sender, EventArgs e) { pick(chkstaff, chklsstaff, txtstaff, lblstaff, false); }
    protected void chlallowance_CheckedChanged(object sender, EventArgs e) { pick(chkallowance, chklsallowance, txtallowance, lblallowance, true); }
    protected void chkallowance_SelectedIndexChanged(object sender, EventArgs e) { pick(chkallowance, chklsallowance, txtallowance, lblallowance, false); }
    protected void chkdeduction_CheckedChanged(object sender, EventArgs e) { pick(chkdeduction, chklsdeduction, txtdeduction, lbldeduction, true); }
    protected void chklsdeduction_SelectedIndexChanged(object sender, EventArgs e) { pick(chkdeduction, chklsdeduction, txtdeduction, lbldeduction, false); }

    protected void ddlfyear_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Limits To years to the chosen From year or later. The To list then selects its first
        // item, which is that From year.
        years(ddltyear, int.Parse(ddlfyear.SelectedValue));
        clear();
    }

    protected void ddlfmonth_SelectedIndexChanged(object sender, EventArgs e) { clear(); }
    protected void ddltyear_SelectedIndexChanged(object sender, EventArgs e) { clear(); }
    protected void ddltmonth_SelectedIndexChanged(object sender, EventArgs e) { clear(); }
    protected void rbreport_SelectedIndexChanged(object sender, EventArgs e) { clear(); }
    protected void chklscolumn_SelectedIndexChanged(object sender, EventArgs e) { clear(); }

    // Generate reads the format itself
    protected void ddl_formatewiseSelectIndexChange(object sender, EventArgs e) { }

    /// <summary>
    /// Counts months in one integer: year 2023 and month 3 give 2023 * 12 + 3 - 1 = 24278.
    /// Consecutive months differ by 1 across year ends, so months compare and range simply.
    /// </summary>
    int month(DropDownList year, DropDownList month) { return int.Parse(year.SelectedValue) * 12 + int.Parse(month.SelectedValue) - 1; }

    /// <summary>
    /// Reverses the encoding: 24278 % 12 + 1 = 3 gives "Mar", and 24278 / 12 = 2023, so the result
    /// is "Mar 2023".
    /// </summary>
    static string name(int month) { return CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(month % 12 + 1) + " " + month / 12; }

    int[] range()
    {
        int from = month(ddlfyear, ddlfmonth);
        // Gives every month from From to To inclusive, so Nov 2022 to Feb 2023 gives four values.
        // Callers run check() first, because a To before From gives a negative count, which
        // Enumerable.Range rejects with an exception.
        return Enumerable.Range(from, month(ddltyear, ddltmonth) - from + 1).ToArray();
    }

    string check()
    {
        // Returns the first failing rule's message, or "" when the filters are usable. Callers put
        // the result in errmsg and treat "" as success.
        if (ddlfmonth.SelectedValue == "0") return "Please Select From Month";
        if (ddltmonth.SelectedValue == "0") return "Please Select To Month";
        if (month(ddltyear, ddltmonth) < month(ddlfyear, ddlfmonth)) return "To Month Should Not Be Before From Month";
        if (ticked(chklsdept).Length == 0) return "Please Select Department";
        if (ticked(chklsdesign).Length == 0) return "Please Select Designation";
        if (ticked(chklscategory).Length == 0) return "Please Select Category";
        return "";
    }

    // the column a head's amount goes to: the head itself, or its mapping with Based On Mapping
    string column(string head)
    {
        // Every head's mapping is read once per request; a head without a mapping maps to its own
        // name through coalesce.
        if (mapping == null)
            mapping = dataAccess.select("select head_name, coalesce(mapping, head_name) from salary_head").Rows.Cast<DataRow>().ToDictionary(r => r[0].ToString(), r => r[1].ToString());
        // With Based On Mapping, several heads can share one column. For example, two allowances
        // mapped to one name become one column holding their sum.
        return rdmappingbased.Checked ? mapping[head] : head;
    }

    List<string> money()
    {
        var cols = new List<string> { "Basic Pay", "Grade Pay", "Pay Band" };
        // Distinct keeps a single column when several ticked heads map to the same name.
        cols.AddRange(ticked(chklsallowance).Select(column).Distinct());
        cols.AddRange(new[] { "Total Allowance", "Gross Amount" });
        cols.AddRange(ticked(chklsdeduction).Select(column).Distinct());
        cols.AddRange(new[] { "Total Deductions", "Lop", "Net Amount" });
        return cols;
    }

    static void add(Dictionary<string, decimal> amount, string column, decimal value)
    {
        decimal old;
        // TryGetValue leaves old at 0 for a missing column, so the first amount starts the column
        // and later amounts add to it.
        amount.TryGetValue(column, out old);
        amount[column] = old + value;
    }

    // the pay of the staff in scope in the given months, in Order by order
    List<Pay> load(int[] months)
    {
        string[] allowances = ticked(chklsallowance);
        var pays = new Dictionary<string, Pay>();
        // Returns one row per staff month and matching ticked head. The left join keeps a staff
        // month that has no matching head as a single row with a null head. @p0 to @p2 are the
        // ticked codes, @p3 the month numbers and @p4 all ticked heads. Sorting by staff_code and
        // m after the chosen order keeps each staff's months together, since every order key is a
        // staff attribute.
        foreach (DataRow r in dataAccess.select("select s.staff_code, s.staff_name, dp.dept_name, dg.desig_name, c.category_name, p.pay_year * 12 + p.pay_month - 1 as m,"
            + " p.basic_pay, p.grade_pay, p.pay_band, p.lop, h.head_name, h.amount from monthly_pay p join staff s on s.staff_code = p.staff_code"
            + " join department dp on dp.dept_code = s.dept_code join designation dg on dg.desig_code = s.desig_code join category c on c.category_code = s.category_code"
            + " left join monthly_pay_head h on h.staff_code = p.staff_code and h.pay_year = p.pay_year and h.pay_month = p.pay_month and h.head_name = any(@p4)"
            + " where s.dept_code = any(@p0) and s.desig_code = any(@p1) and s.category_code = any(@p2) and p.pay_year * 12 + p.pay_month - 1 = any(@p3)"
            + " order by " + orders[ddlorder.SelectedIndex] + ", s.staff_code, m", ticked(chklsdept), ticked(chklsdesign), ticked(chklscategory), months,
            allowances.Concat(ticked(chklsdeduction)).ToArray()).Rows)
        {
            // The key joins staff code and month number, so the several head rows of one staff
            // month fold into one Pay.
            string key = r["staff_code"] + "/" + r["m"];
            if (!pays.ContainsKey(key))
            {
                // The first row of a staff month supplies the fixed amounts; later rows with the
                // same key only add head amounts.
                pays[key] = new Pay { Staff = r, Month = Convert.ToInt32(r["m"]) };
                Dictionary<string, decimal> a = pays[key].Amount;
                a["Basic Pay"] = (decimal)r["basic_pay"];
                a["Grade Pay"] = (decimal)r["grade_pay"];
                a["Pay Band"] = (decimal)r["pay_band"];
                a["Lop"] = (decimal)r["lop"];
                // Totals start at 0 so that the Gross and Net step below also works for a staff
                // month with no head rows.
                a["Total Allowance"] = a["Total Deductions"] = 0;
            }
            // When the left join found no ticked head, head_name comes back as DBNull rather than
            // a string, and nothing is added.
            if (r["head_name"] is string)
            {
                string head = (string)r["head_name"];
                add(pays[key].Amount, column(head), (decimal)r["amount"]);
                // A head counts as an allowance only if it is among the ticked allowances; any
                // other ticked head is a deduction. An allowance of 500 adds 500 to its column and
                // 500 to Total Allowance.
                add(pays[key].Amount, allowances.Contains(head) ? "Total Allowance" : "Total Deductions", (decimal)r["amount"]);
            }
        }
        // This step runs after all rows are read. Basic 10000, Grade 2000, Band 5000 and
        // allowances 1500 give Gross 18500; with deductions 1200 and Lop 300, Net is 17000.
        foreach (Dictionary<string, decimal> a in pays.Values.Select(p => p.Amount))
        {
            a["Gross Amount"] = a["Basic Pay"] + a["Grade Pay"] + a["Pay Band"] + a["Total Allowance"];
            a["Net Amount"] = a["Gross Amount"] - a["Total Deductions"] - a["Lop"];
        }
        return pays.Values.ToList();
    }

    // one row of a grid or certificate: the money columns summed over the pays
    static Dictionary<string, object> sum(IEnumerable<Pay> pays, List<string> cols)
    {
        // A column missing from a pay counts as 0. Values are boxed so that the caller can add
        // text columns such as Month to the same row.
        return cols.ToDictionary(c => c, c => (object)pays.Sum(p => p.Amount.ContainsKey(c) ? p.Amount[c] : 0));
    }

    /// <summary>
    /// Money values get two decimals, so 1234.5 shows as 1234.50. Counts, names and other values
    /// use ToString.
    /// </summary>
    static string text(object value) { return value is decimal ? ((decimal)value).ToString("0.00") : value.ToString(); }

    bool show(string header)
    {
        ListItem li = chklscolumn.Items.FindByText(header);
        // Only headers listed in chklscolumn can be hidden. Any other header, such as a head
        // column, is shown.
        return li == null || li.Selected;
    }

    // fills a grid from the month's or the staff's rows: "No Records Found" when there are none
    bool report(FpSpread sp, int[] months, bool consolidate)
    {
        List<Pay> pays = load(months);
        List<string> cols = money();
        // A grid is built only when there are pays. This matters because grid reads its first row
        // to decide which columns get totals.
        if (pays.Count == 0) errmsg.Text = "No Records Found";
        else if (consolidate)
            grid(sp, new[] { "Month", "Total No.of Staff" }.Concat(cols), pays.GroupBy(p => p.Month).OrderBy(g => g.Key).Select(g =>
            {
                // A consolidated row covers one month, with months in ascending order. It sums
                // every staff's pay for that month and counts the staff.
                var row = sum(g, cols);
                row["Month"] = name(g.Key);
                row["Total No.of Staff"] = g.Count();
                // The key column is not among the headers, so grid does not display it. grid
                // stores it in the row's Select cell Tag for Generate to read.
                row["key"] = g.Key;
                return row;
            }).ToList());
        else
            grid(sp, staffColumns.Concat(cols).Concat(new[] { "Remarks" }), pays.GroupBy(p => p.Staff["staff_code"]).Select(g =>
            {
                // A per-staff row sums that staff's months. Staff keep the query's order because
                // GroupBy lists groups in the order their first element appears.
                var row = sum(g, cols);
                DataRow s = g.First().Staff;
                // Copies query columns 0 to 4 by position into the staffColumns headers.
                for (int i = 0; i < staffColumns.Length; i++) row[staffColumns[i]] = s[i];
                row["Remarks"] = "";
                row["key"] = s["staff_code"];
                return row;
            }).ToList());
        return pays.Count > 0;
    }

    // S.No, Select and the shown columns; row 0 selects all rows, the last row totals the money columns
    void grid(FpSpread sp, IEnumerable<string> columns, List<Dictionary<string, object>> rows)
    {
        // Leaves out unticked report columns. The two fixed columns come first, so data column c
        // sits at sheet column c + 2.
        string[] cols = columns.Where(show).ToArray();
        SheetView sheet = sp.Sheets[0];
        sheet.RowCount = 0;
        // Row 0 holds the select-all checkbox, rows 1 to n the report rows, and row n + 1 the
        // totals. For example, 3 months give 5 rows.
        sheet.RowCount = rows.Count + 2;
        sheet.ColumnCount = cols.Length + 2;
        sheet.ColumnHeader.Cells[0, 0].Text = "S.No";
        sheet.ColumnHeader.Cells[0, 1].Text = "Select";
        // Clicking this checkbox posts back at once and raises ButtonCommand, whose handler copies
        // its value to every row's checkbox.
        sheet.Cells[0, 1].CellType = new CheckBoxCellType { AutoPostBack = true };
        sheet.Cells[rows.Count + 1, 0].Text = "Total";
        for (int r = 0; r < rows.Count; r++)
        {
            sheet.Cells[r + 1, 0].Text = (r + 1).ToString();
            sheet.Cells[r + 1, 1].CellType = new CheckBoxCellType();
            // The row key is a month number or a staff code. It is stored in the checkbox cell's
            // Tag, and btngenerate_Click reads it back for ticked rows.
            sheet.Cells[r + 1, 1].Tag = rows[r]["key"];
        }
        for (int c = 0; c < cols.Length; c++)
        {
            sheet.ColumnHeader.Cells[0, c + 2].Text = cols[c];
            for (int r = 0; r < rows.Count; r++) sheet.Cells[r + 1, c + 2].Text = text(rows[r][cols[c]]);
            // A column gets a total only when its first row holds a decimal. Month, the staff
            // columns and the int staff count stay blank in the totals row.
            if (rows[0][cols[c]] is decimal) sheet.Cells[rows.Count + 1, c + 2].Text = text(rows.Sum(row => (decimal)row[cols[c]]));
        }
        sp.Visible = true;
    }

    protected void btngo_Click(object sender, EventArgs e)
    {
        clear();
        lblgenerror.Text = "";
        errmsg.Text = check();
        // The export, print and Generate controls appear only when check passed and the report
        // found rows.
        if (errmsg.Text == "" && report(FpMonthOverall, range(), rbconsolidate.Checked))
            lblexcel1.Visible = txtexcel1.Visible = btnexcel1.Visible = btnprint1.Visible = btngenerate.Visible = true;
    }

    void selectAll(FpSpread sp)
    {
        SheetView sheet = sp.Sheets[0];
        // Starts at row 1 and stops before the last row, so neither the select-all row nor the
        // totals row is changed.
        for (int r = 1; r < sheet.RowCount - 1; r++) sheet.Cells[r, 1].Value = sheet.Cells[0, 1].Value;
    }

    protected void FpMonthOverall_ButtonCommand(object sender, SpreadCommandEventArgs e) { selectAll(FpMonthOverall); }
    protected void FpSalaryReport_ButtonCommand(object sender, SpreadCommandEventArgs e) { selectAll(FpSalaryReport); }

    protected void btngenerate_Click(object sender, EventArgs e)
    {
        errmsg.Text = lblgenerror.Text = "";
        SheetView sheet = FpMonthOverall.Sheets[0];
        // Collects the Tag of each row from 1 to RowCount - 2 whose checkbox value is 1. Math.Max
        // keeps the count at 0 or above for a sheet with fewer than two rows.
        List<object> keys = Enumerable.Range(1, Math.Max(sheet.RowCount - 2, 0)).Where(r => Convert.ToInt32(sheet.Cells[r, 1].Value) == 1).Select(r => sheet.Cells[r, 1].Tag).ToList();
        if (keys.Count == 0)
        {
            lblgenerror.Text = rbconsolidate.Checked ? "Please Select The Month" : "Please Select The Staff";
            return;
        }
        // The filters are checked again because certificates and load read the current controls,
        // not the values that Go used.
        errmsg.Text = check();
        if (errmsg.Text != "") return;
        // In individual mode the keys are staff codes, and certificates ends the response.
        // Otherwise the keys are month numbers, which Cast<int> unboxes from the Tags, and the
        // months' staff are listed in FpSalaryReport.
        if (!rbconsolidate.Checked) certificates(keys);
        else if (report(FpSalaryReport, keys.Cast<int>().ToArray(), false))
            lblexcel.Visible = txtexcel.Visible = btnexcel.Visible = btnprintmaster.Visible = true;
    }

    // the download SalaryCertificate.html: a page per ticked staff, with a row (Format 1) or a column (Format 2) per month
    void certificates(List<object> staffCodes)
    {
        // Uses the whole From-To range for each ticked staff, whichever rows the grid showed.
        int[] months = range();
        string period = "Period: " + name(months.First()) + " to " + name(months.Last());
        List<string> cols = money();
        string[] headers = new[] { "Month" }.Concat(cols.Where(show)).ToArray();
        // settings() returns the footer first and the content second, so each certificate ends
        // with the content, then the date, then the footer.
        string[] setting = settings(), end = { setting[1], "Date: " + DateTime.Now.ToString("dd/MM/yyyy"), setting[0] };
        var html = new StringBuilder("<html><body>");
        // Keeps only the pays of the ticked staff. Contains compares the Tag values with the
        // query's staff codes using Equals.
        foreach (var g in load(months).Where(p => staffCodes.Contains(p.Staff["staff_code"])).GroupBy(p => p.Staff["staff_code"]))
        {
            var rows = new List<Dictionary<string, object>>();
            foreach (Pay p in g)
            {
                // Each month becomes a row by summing its single pay. The row added after the loop
                // sums all of the staff's months as Total.
                rows.Add(sum(new[] { p }, cols));
                rows.Last()["Month"] = name(p.Month);
            }
            rows.Add(sum(g, cols));
            rows.Last()["Month"] = "Total";
            var table = new[] { headers }.Concat(rows.Select(row => headers.Select(h => text(row[h])).ToArray())).ToList();
            // When the format value is "1", the table is transposed so that months run across as
            // columns and each header becomes a row. With 4 headers and 3 months plus Total, 5
            // rows of 4 become 4 rows of 5.
            if (ddlformatewise.SelectedValue == "1") table = Enumerable.Range(0, headers.Length).Select(i => table.Select(t => t[i]).ToArray()).ToList();
            DataRow s = g.First().Staff;
            string[] staff = { "Staff Code: " + s["staff_code"], "Staff Name: " + s["staff_name"], "Designation: " + s["desig_name"], "Department: " + s["dept_name"], period };
            // Each staff gets a div that forces a page break after it when printed, and every text
            // is HTML-encoded.
            html.Append("<div style=\"page-break-after: always\"><h2>Salary Certificate</h2><p>" + string.Join("<br />", staff.Select(Server.HtmlEncode)) + "</p><table border=\"1\">");
            foreach (string[] t in table) html.Append("<tr><td>" + string.Join("</td><td>", t.Select(Server.HtmlEncode)) + "</td></tr>");
            html.Append("</table><p>" + string.Join("</p><p>", end.Select(Server.HtmlEncode)) + "</p></div>");
        }
        // download discards any buffered page output and sets the attachment headers before the
        // HTML is written. Response.End then stops the page, so no page markup follows.
        download("SalaryCertificate.html", "text/html");
        Response.Write(html.Append("</body></html>"));
        Response.End();
    }

    void download(string file, string type)
    {
        Response.Clear();
        Response.ContentType = type;
        Response.AddHeader("Content-Disposition", "attachment; filename=\"" + file + "\"");
    }

    string[] settings()
    {
        DataTable dt = dataAccess.select("select footer_name, certificate_content from print_setting");
        // Reads the first print_setting row as { footer, content }. When the table has no row,
        // both are empty strings.
        return dt.Rows.Count == 0 ? new[] { "", "" } : new[] { dt.Rows[0][0].ToString(), dt.Rows[0][1].ToString() };
    }

    protected void lnk_btn_print_click(object sender, EventArgs e)
    {
        string[] setting = settings();
        txt_print.Text = setting[0];
        txt_certificate.Text = setting[1];
        printpopup.Visible = true;
    }

    protected void btnsavePrint_Click(object sender, EventArgs e)
    {
        string footer = txt_print.Text.Trim(), content = txt_certificate.Text.Trim();
        // The update has no where clause, so it changes every row and returns 0 only for an empty
        // table; only then is a row inserted. The insert lists no columns, so the table's column
        // order must be footer, then content.
        if (dataAccess.update("update print_setting set footer_name = @p0, certificate_content = @p1", footer, content) == 0)
            dataAccess.update("insert into print_setting values (@p0, @p1)", footer, content);
        printpopup.Visible = false;
        img_div1.Visible = true;
        lblsavealert.Text = "Saved Successfully";
    }

    protected void btnexitPrint_Click(object sender, EventArgs e) { printpopup.Visible = false; }
    protected void btnerrclose_Click(object sender, EventArgs e) { img_div1.Visible = false; }

    void excel(FpSpread sp, TextBox txt)
    {
        errmsg.Text = "";
        // A report name is required, because it becomes the file name with .xls added.
        if (txt.Text.Trim() == "")
        {
            errmsg.Text = "Please Enter The Report Name";
            return;
        }
        download(txt.Text.Trim() + ".xls", "application/vnd.ms-excel");
        // The grid writes straight into the response stream, and Response.End keeps the page from
        // rendering after it.
        sp.SaveExcel(Response.OutputStream);
        Response.End();
    }

    protected void btnexcel1_Click(object sender, EventArgs e) { excel(FpMonthOverall, txtexcel1); }
    protected void btnexcel_Click(object sender, EventArgs e) { excel(FpSalaryReport, txtexcel); }

    protected void btnprint1_Click(object sender, EventArgs e)
    {
        // Copies the grid into the print control, which asks the browser to print once the page
        // loads.
        Printmaster1.Print(FpMonthOverall, "Original Salary Details");
        Printmaster1.Visible = true;
    }

    protected void btnprintmaster_Click(object sender, EventArgs e)
    {
        Printcontrol.Print(FpSalaryReport, "Original Salary Details");
        Printcontrol.Visible = true;
    }
}
