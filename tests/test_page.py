# Drives the running page (make start) over HTTP as a browser's form posts do; figures from db/sample.sql.
import re
from html.parser import HTMLParser

import pytest
import requests

URL, P = "http://localhost:8080/", "ctl00$MainContent$"


class Form(HTMLParser):
    """The form's fields as a browser posts them."""

    def __init__(self, html):
        super().__init__()
        self.fields, self.select = {}, None
        self.feed(html)

    def handle_starttag(self, tag, a):
        a, box = dict(a), dict(a).get("type") in ("checkbox", "radio")
        if tag == "input" and a.get("name") and a.get("type") != "submit" and (not box or "checked" in a):
            self.fields[a["name"]] = a.get("value", "on" if box else "")
        elif tag == "option" and (self.select not in self.fields or "selected" in a):
            self.fields[self.select] = a["value"]
        self.select = a["name"] if tag == "select" else self.select


class Page:
    def __init__(self):
        self.session = requests.Session()
        self.load(self.session.get(URL))

    def load(self, r):
        assert r.status_code == 200 and "Exception" not in r.text, r.text[-3000:]
        self.html, self.fields = r.text, Form(r.text).fields

    def post(self, fields={}, event="", argument="", click=None):
        """Fields by short name (None unticks), an AutoPostBack control's event or a button's click."""
        data = dict(self.fields, __EVENTTARGET=event and P + event, __EVENTARGUMENT=argument)
        data.update({P + k: v for k, v in dict(fields, **({click: "x"} if click else {})).items()})
        r = self.session.post(URL + "Original_Salary_Details.aspx", data={k: v for k, v in data.items() if v is not None})
        if "attachment" not in r.headers.get("Content-Disposition", ""):
            self.load(r)
        return r

    def box(self, name):
        return self.fields.get(P + name)

    def text(self, id):
        m = re.search(r'id="ctl00_MainContent_%s"[^>]*>([^<]*)' % id, self.html)
        return m and m.group(1)

    def grid(self, id):
        m = re.search(r'id="ctl00_MainContent_%s".*?</table>' % id, self.html, re.S)
        return m and [[re.sub("<[^>]*>", "", c) for c in re.findall(r"<t[hd]>(.*?)</t[hd]>", row)]
                      for row in re.findall(r"<tr>(.*?)</tr>", m.group(0))]

    def go(self, staff_wise=False, **fields):
        """Go over Nov 2025 to Jan 2026."""
        go = dict(ddlfmonth="11", ddltyear="2026", ddltmonth="1", Report="rbreport" if staff_wise else "rbconsolidate")
        return self.post(dict(go, **fields), click="btngo")

    def generate(self, *rows, **fields):
        return self.post(dict({"FpMonthOverall$%d_1" % r: "on" for r in rows}, **fields), click="btngenerate")


HEADS = ["Basic Pay", "Grade Pay", "Pay Band", "DA", "HRA", "TA", "Total Allowance", "Gross Amount",
         "GIS", "LIC", "PF", "Total Deductions", "Lop", "Net Amount"]


def test_open():
    page = Page()
    assert re.findall(r'<option value="(\d+)">\d+</option>', page.html)[:2] == ["2025", "2026"]
    assert [page.box(b) for b in ["txtdept", "txtdesign", "txtcategory", "txtallowance", "txtdeduction"]] == \
        ["Department (2)", "Designation (2)", "Category (2)", "Allowance (3)", "Deduction (3)"]
    assert page.box("chkdept") == "on" and page.box("chklsdeduction$2") == "PF" and page.box("chklscolumn$13") == "Remarks"
    assert 'id="ctl00_MainContent_txtstaff"' not in page.html and page.grid("FpMonthOverall") is None


def test_pickers():
    page = Page()
    page.post({"chkdept": None}, event="chkdept")
    assert page.box("txtdept") == "---Select---" and page.box("chklsdept$0") is None
    page.post({"chklsdept$1": "D1"}, event="chklsdept$1")
    assert page.box("txtdept") == "Department (1)" and page.box("chkdept") is None
    page.post({"chklsdept$0": "D2"}, event="chklsdept$0")
    assert page.box("txtdept") == "Department (2)" and page.box("chkdept") == "on"


def test_from_year():
    page = Page()
    page.post({"ddlfyear": "2026"}, event="ddlfyear")
    assert re.search(r'ddltyear"[^>]*>\s*<option[^>]*>2026</option>\s*</select>', page.html)


def test_consolidate():
    page = Page()
    page.go()
    rows = page.grid("FpMonthOverall")
    assert rows[0] == ["S.No", "Select", "Month", "Total No.of Staff"] + HEADS
    assert rows[2] == ["1", "", "Nov 2025", "5", "65000.00", "6500.00", "800.00", "6500.00", "5000.00", "1000.00", "12500.00",
                       "84800.00", "500.00", "600.00", "7800.00", "8900.00", "0.00", "75900.00"]
    assert rows[3][2:4] == ["Dec 2025", "6"] and rows[3][-2:] == ["500.00", "95940.00"]
    assert rows[5][0] == "Total" and rows[5][-1] == "247740.00" and len(rows) == 6
    assert 'name="ctl00$MainContent$btngenerate"' in page.html and page.box("txtexcel1") == ""


def test_staff_wise_order():
    page = Page()
    page.go(True, ddlorder="Print Priority-1")
    rows = page.grid("FpMonthOverall")
    assert rows[0][2:7] == ["Staff Code", "Staff Name", "Department", "Designation", "Category"] and rows[0][-1] == "Remarks"
    assert [r[2] for r in rows[2:-1]] == ["S03", "S01", "S05", "S06", "S02", "S04"]
    assert rows[3][7:9] == ["30000.00", "3000.00"] and rows[3][-3:] == ["500.00", "35200.00", ""]


@pytest.mark.parametrize("fields, message", [
    ({"ddlfmonth": "0"}, "Please Select From Month"), ({"ddltmonth": "0"}, "Please Select To Month"),
    ({"ddltyear": "2025"}, "To Month Should Not Be Before From Month"),
    ({"chklsdept$0": None, "chklsdept$1": None}, "Please Select Department"),
    ({"chklsdesign$0": None, "chklsdesign$1": None}, "Please Select Designation"),
    ({"chklscategory$0": None, "chklscategory$1": None}, "Please Select Category"),
    ({"ddlfyear": "2026", "ddlfmonth": "2", "ddltmonth": "3"}, "No Records Found")])
def test_checks(fields, message):
    page = Page()
    page.go(**fields)
    assert page.text("errmsg") == message and page.grid("FpMonthOverall") is None


def test_column_choices():
    page = Page()
    page.go(**{"chklsallowance$2": None, "chklscolumn$1": None})
    rows = page.grid("FpMonthOverall")
    assert rows[0][4:11] == ["Grade Pay", "Pay Band", "DA", "HRA", "Total Allowance", "Gross Amount", "GIS"]
    assert rows[2][4:10] == ["6500.00", "800.00", "6500.00", "5000.00", "11500.00", "83800.00"] and rows[2][-1] == "74900.00"
    page = Page()
    page.go(mapping="rdmappingbased")
    rows = page.grid("FpMonthOverall")
    assert rows[0][7:13] == ["Allowance", "TA", "Total Allowance", "Gross Amount", "Insurance", "PF"]
    assert rows[2][7:13] == ["11500.00", "1000.00", "12500.00", "84800.00", "1100.00", "7800.00"]


def test_select_all():
    page = Page()
    page.go()
    page.post({"FpMonthOverall$0_1": "on"}, event="FpMonthOverall", argument="0,1")
    assert [page.box("FpMonthOverall$%d_1" % r) for r in range(5)] == ["on"] * 4 + [None]
    page.post({"FpMonthOverall$0_1": None}, event="FpMonthOverall", argument="0,1")
    assert not any(page.box("FpMonthOverall$%d_1" % r) for r in range(5))


def test_generate_consolidate():
    page = Page()
    page.go()
    page.generate(2)
    rows = page.grid("FpSalaryReport")
    assert [r[2] for r in rows[2:-1]] == ["S01", "S04", "S06", "S02", "S03", "S05"]
    assert rows[3][-3:] == ["0.00", "9740.00", ""] and rows[-1][-2] == "95940.00" and page.box("txtexcel") == ""


def test_generate_nothing_ticked():
    page = Page()
    page.go()
    page.generate()
    assert page.text("lblgenerror") == "Please Select The Month" and page.grid("FpSalaryReport") is None
    page.go(True)
    page.generate()
    assert page.text("lblgenerror") == "Please Select The Staff"


def save_settings(page):
    page.post(click="lnk_btn_print")
    page.post({"txt_print": "Principal", "txt_certificate": "Certified true."}, click="btn_printSave")


def test_print_settings():
    page = Page()
    save_settings(page)
    assert page.text("lblsavealert") == "Saved Successfully" and page.box("txt_print") is None
    page.post(click="btnerrclose")
    assert page.text("lblsavealert") is None
    page.post(click="lnk_btn_print")
    assert page.box("txt_print") == "Principal" and "Certified true.</textarea>" in page.html
    page.post(click="btn_printexit")
    assert page.box("txt_print") is None


@pytest.mark.parametrize("format", ["0", "1"])
def test_certificates(format):
    page = Page()
    save_settings(page)
    page.go(True)
    r = page.generate(1, 3, ddlformatewise=format)
    assert r.headers["Content-Disposition"] == 'attachment; filename="SalaryCertificate.html"'
    pages = r.text.split("<h2>Salary Certificate</h2>")[1:]
    assert len(pages) == 2 and "Staff Code: S01" in pages[0] and "Staff Code: S06" in pages[1]
    assert "Period: Nov 2025 to Jan 2026" in pages[0] and "Certified true." in pages[1] and "Principal" in pages[1]
    rows = [re.findall(r"<td>(.*?)</td>", row) for row in re.findall(r"<tr>(.*?)</tr>", pages[0])]
    rows = [list(c) for c in zip(*rows)] if format == "1" else rows
    assert rows[0] == ["Month"] + HEADS and rows[2][0] == "Dec 2025" and rows[2][-2:] == ["500.00", "11400.00"]
    assert rows[4][0] == "Total" and rows[4][-1] == "35200.00"


def test_export():
    page = Page()
    page.go()
    r = page.post({"txtexcel1": "Months"}, click="btnexcel1")
    assert r.headers["Content-Disposition"] == 'attachment; filename="Months.xls"'
    assert '<Data ss:Type="String">Net Amount</Data>' in r.text and '<Data ss:Type="Number">247740.00</Data>' in r.text
    page.generate(1)
    r = page.post({"txtexcel": "Staff"}, click="btnexcel")
    assert r.headers["Content-Disposition"] == 'attachment; filename="Staff.xls"' and ">S06<" not in r.text and ">75900.00<" in r.text


def test_export_empty_name():
    page = Page()
    page.go()
    page.post({"txtexcel1": " "}, click="btnexcel1")
    assert page.text("errmsg") == "Please Enter The Report Name"


def test_print():
    page = Page()
    page.go()
    page.post(click="btnprint1")
    assert "window.print()" in page.html and "<td>247740.00</td>" in page.html.split('class="printview"')[1]
    page.generate(2)
    page.post(click="btnprintmaster")
    assert page.html.count("window.print()") == 1 and "<td>S06</td><td>Farah</td>" in page.html.split('class="printview"')[-1]
