"""The Daily Payment Report page, driven over HTTP in the started site with the sample data."""
import datetime
import re
import xml.etree.ElementTree as ET

from browser import Browser

HEADER = ["S.No", "Date", "Trans No", "Name", "Header", "Ledger", "Receipt", "Payment"]


def names(items):
    return [label for label, ticked in items]


def trans(browser):
    """The Trans No of each row of the report, or None when no report is shown."""
    grid = browser.grid() if browser.visible("FpSpread1") else None
    return grid and [row[2] for row in grid[1:-1]]


def student_report():
    return Browser().radio("rbstud").select("ddlacctype", "Student")


# --- one test a job ---

def test_first_load_fills_the_lists_and_dates_and_lands_in_the_users_mode():
    student = Browser("25BSC01")
    assert student.form.fields["ctl00$MainContent$s1"] == "rbstud"
    assert student.options("ddl_collegename") == ["Sri Vidya College of Arts and Science", "Sri Vidya College of Engineering"]
    assert student.items("cbl_batch") == [("2026", True), ("2025", True), ("2024", True)]
    assert sorted(student.items("cbl_degree")) == [("B.Com-COM", True), ("B.Sc-CS", True), ("M.Sc-CS", True)]
    assert names(student.items("cbl_dept")) == ["Computer Science", "Commerce"]
    assert names(student.items("cbl_sem")) == ["6", "5", "4", "3", "2", "1"]
    assert names(student.items("cbl_sect")) == ["B", "A"]
    assert student.value("txt_fromdate") == "1/4/2026"
    assert student.value("txt_todate") == datetime.date.today().strftime("%d/%m/%Y")
    assert student.options("ddlacctype") == ["Student", "Scholarship"]
    assert Browser(group_code="15").value("txt_fromdate") == ""  # a college with no finance year yet

    staff = Browser("mohan")
    assert staff.form.fields["ctl00$MainContent$s1"] == "rbstaff"
    assert staff.visible("tdcblstaffdept") and not staff.visible("tdcblbatch")
    assert staff.items("cbl_staffdept") == [("Administration", True), ("Computer Science", True)]
    assert names(staff.items("cbl_staffdesg")) == ["Accountant", "Professor"]
    assert "Teaching" in names(staff.items("cbl_stafftype"))
    assert staff.options("ddlacctype") == ["Staff"]
    assert staff.items("chkl_studhed") == [("Staff Advance", True)]


def test_member_type_radios_show_their_filters_and_account_types():
    b = Browser()
    cells = {"rbstud": "tdcblbatch", "rbstaff": "tdcblstaffdept", "rbvendor": "tdcblvendorcode", "cbAll": "tdcblbatch"}
    types = {"rbstud": ["Student", "Scholarship"], "rbstaff": ["Staff"], "rbvendor": ["Vendor"],
             "rbother": ["Others"], "cbAll": ["Scholarship", "Student"]}
    for radio, accounttypes in types.items():
        b.radio(radio)
        assert b.options("ddlacctype") == accounttypes
        for cell in ("tdcblbatch", "tdcblstaffdept", "tdcblvendorcode"):
            assert b.visible(cell) == (cells.get(radio) == cell), (radio, cell)
        if radio == "rbvendor":
            assert b.items("cbl_vendorcode") == [("V001", True), ("V002", True)]
            assert names(b.items("cbl_vendorname")) == ["Sri Stationery Mart", "City Electricals"]
            assert names(b.items("cbl_vendorcont")) == ["Ravi Shankar", "Suresh Babu"]
            assert b.items("chkl_studhed") == [("Purchase", True)]


def test_college_change_reloads_the_colleges_lists():
    b = student_report().select("ddl_collegename", "Sri Vidya College of Engineering")
    assert names(b.items("cbl_batch")) == ["2025", "2024"]
    assert b.items("cbl_degree") == [("B.E-MECH", True)]
    assert names(b.items("cbl_dept")) == ["Mechanical Engineering"]
    assert names(b.items("cbl_sem")) == ["8", "7", "6", "5", "4", "3", "2", "1"]
    assert b.items("chklsfyear") == [("01/04/2026-31/03/2027", True)]
    assert b.items("chkl_studhed") == [("Tuition Fees", True)]
    assert b.items("chkl_studled") == [("Tuition Fee", True)]


def test_ticks_update_captions_and_a_batch_change_relists_semesters_and_degrees():
    b = student_report()
    b.tick("cbl_batch", "2025", False).tick("cbl_batch", "2024", False)
    assert b.value("txt_batch") == "Batch(1)"
    assert b.items("cbl_degree") == [("M.Sc-CS", True)]
    assert b.items("cbl_sem") == [("4", True), ("3", True), ("2", True), ("1", True)]
    assert b.value("txt_sem") == "Semester(4)"
    b.tick("cbl_batch", "2024")
    assert b.value("txt_batch") == "Batch(2)"
    assert sorted(names(b.items("cbl_degree"))) == ["B.Com-COM", "B.Sc-CS", "M.Sc-CS"]
    assert names(b.items("cbl_sem")) == ["6", "5", "4", "3", "2", "1"]
    b.check("cb_batch")
    assert b.value("txt_batch") == "Batch(3)" and all(t for _, t in b.items("cbl_batch"))
    b.check("cb_sect", False)
    assert b.value("txt_sect") == "---Select---" and not any(t for _, t in b.items("cbl_sect"))
    b.tick("chklsfyear", "01/04/2025-31/03/2026", False)
    assert b.value("txtfyear") == "Finance Year(1)" and b.value("chkfyear") is None
    b.check("chkfyear")
    assert b.value("txtfyear") == "Finance Year(2)"


def test_account_type_change_lists_its_headers_and_ledgers():
    b = Browser()
    assert b.options("ddlacctype") == ["Scholarship", "Student"]
    assert b.items("chkl_studhed") == [("Merit Scholarship", True)]
    b.select("ddlacctype", "Student")
    assert b.items("chkl_studhed") == [("Exam Fees", True), ("Tuition Fees", True)]
    assert b.items("chkl_studled") == [("Lab Fee", True), ("Semester Exam Fee", True), ("Tuition Fee", True)]
    assert b.value("txt_studhed") == "Header(2)" and b.value("txt_studled") == "Ledger(3)"


def test_search_shows_the_report_and_no_records_found_otherwise():
    b = student_report().search("01/12/2026", "03/12/2026")
    assert b.grid() == [HEADER,
                        ["1", "01/12/2026", "R001", "Arun Kumar", "Tuition Fees", "Tuition Fee", "15000.00", ""],
                        ["2", "01/12/2026", "R002", "Bala Murugan", "Tuition Fees", "Tuition Fee", "15000.00", ""],
                        ["3", "02/12/2026", "R003", "Chitra Devi", "Tuition Fees", "Lab Fee", "2000.00", ""],
                        ["4", "02/12/2026", "R004", "Divya Priya", "Exam Fees", "Semester Exam Fee", "1200.00", ""],
                        ["5", "03/12/2026", "R006", "Ezhil Arasan", "Exam Fees", "Semester Exam Fee", "1200.00", ""],
                        ["Total", "", "", "", "", "", "34400.00", "0"]]
    assert b.visible("print") and b.alert() is None
    b.search("01/01/2026", "31/01/2026")
    assert b.alert() == "No Records Found"
    assert not b.visible("FpSpread1") and not b.visible("print")
    b.post(button="btn_errorclose")
    assert not b.visible("pupdiv")


def test_export_to_excel_sends_the_grid():
    b = Browser("mohan").search("01/12/2026", "05/12/2026")
    grid = b.grid()
    b.post(button="btnExcel", txtexcelname="staff_daily")
    assert b.response.headers["Content-Disposition"] == 'attachment; filename="staff_daily.xls"'
    ns = {"ss": "urn:schemas-microsoft-com:office:spreadsheet"}
    rows = ET.fromstring(b.response.content).findall(".//ss:Row", ns)
    assert [[d.text or "" for d in row.findall(".//ss:Data", ns)] for row in rows] == grid
    assert grid[-1] == ["Total", "", "", "", "", "", "4000.00", "16000.00"]

    b = Browser("mohan").search("01/12/2026", "05/12/2026").post(button="btnExcel", txtexcelname="")
    assert re.search(r'lblvalidation1"[^>]*>Please Enter Your Report Name<', b.page)


def test_print_shows_the_printable_report():
    b = Browser().radio("rbother").search("01/12/2026", "05/12/2026").post(button="btnprintmasterhed")
    printed = re.search(r'<div id="ctl00_MainContent_Printcontrolhed_print"><h3>Daily Payment Report</h3>(.*?)</div>',
                        b.page, re.S).group(1)
    assert "<td>R005</td><td>Anand (Parent)</td>" in printed and "<td>8500.00</td><td>1000.00</td>" in printed
    assert "window.print()" in b.page


# --- the report's rules ---

def test_student_filters():
    b = student_report()
    everything = trans(b.search("01/12/2026", "05/12/2026"))
    assert everything == ["R001", "R002", "R003", "R004", "R006", "R011"]
    b.tick("cbl_dept", "Commerce", False)
    assert trans(b.search()) == ["R001", "R002", "R004", "R011"]
    b.tick("cbl_sem", "5", False)
    assert trans(b.search()) == ["R001", "R002", "R011"]
    b.tick("cbl_sect", "B", False)
    assert trans(b.search()) == ["R001"]
    b.tick("cbl_degree", "B.Sc-CS", False)
    assert b.search().alert() == "No Records Found"

    b = student_report().select("ddlstream", "Evening")
    assert trans(b.search("01/12/2026", "05/12/2026")) == ["R008"]
    b.tick("cbl_batch", "2026", False)
    assert b.search().alert() == "No Records Found"


def test_staff_vendor_and_others_filters():
    b = Browser("mohan")
    b.tick("cbl_staffdept", "Administration", False)
    assert trans(b.search("01/12/2026", "05/12/2026")) == ["P002", "P005"]
    b.tick("cbl_staffdesg", "Professor", False)
    assert b.search().alert() == "No Records Found"

    b = Browser().radio("rbvendor")
    b.tick("cbl_vendorname", "City Electricals", False)
    assert trans(b.search("01/12/2026", "05/12/2026")) == ["P001", "P007"]
    b.tick("cbl_vendorcode", "V001", False)
    assert b.search().alert() == "No Records Found"

    b = Browser().radio("rbother")
    assert trans(b.search("01/12/2026", "05/12/2026")) == ["R005", "R009", "P006"]


def test_all_mode_applies_student_filters_to_student_rows_only():
    b = Browser().radio("rbstud").radio("cbAll").select("ddlacctype", "Student")
    assert trans(b.search("01/12/2026", "05/12/2026")) == ["R001", "R002", "R003", "R004", "R006", "R010", "R011"]
    b.tick("cbl_sect", "A", False)
    assert trans(b.search()) == ["R002", "R010", "R011"]


def test_receipt_payment_and_inclusive_date_range():
    b = Browser("mohan")
    b.form.fields["ctl00$MainContent$cbReceipt"] = None
    assert trans(b.search("02/12/2026", "04/12/2026")) == ["P002", "P005"]
    b.form.fields["ctl00$MainContent$cbReceipt"] = "on"
    b.form.fields["ctl00$MainContent$cbPayment"] = None
    assert trans(b.search()) == ["R007"]
    b.form.fields["ctl00$MainContent$cbReceipt"] = None
    assert b.search().alert() == "No Records Found"

    b = Browser("mohan")
    assert trans(b.search("03/12/2026", "03/12/2026")) == ["R007"]


def test_finance_year_header_and_ledger():
    b = student_report()
    assert trans(b.search("01/03/2026", "05/12/2026"))[:2] == ["R101", "R012"]
    b.tick("chklsfyear", "01/04/2026-31/03/2027", False)
    assert trans(b.search()) == ["R101"]

    b = student_report()
    b.tick("chkl_studhed", "Exam Fees", False)
    assert trans(b.search("01/12/2026", "05/12/2026")) == ["R001", "R002", "R003"]
    b.tick("chkl_studled", "Lab Fee", False)
    assert trans(b.search()) == ["R001", "R002"]
    b.check("chk_studhed").check("chk_studhed", False)
    assert b.search().alert() == "No Records Found"
