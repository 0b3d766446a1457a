-- Tables of the Daily Payment Report page (plain SQL that SQL Server also takes).
create table collinfo (college_code int, collname varchar(100));
create table FinYearMaster (FinYearPK int, FRDate date, TODate date, CollegeCode int);
create table course (Course_Id int, Course_Name varchar(50), Edu_Level varchar(20), college_code int);
create table Department (Dept_Code int, Dept_Name varchar(100), acronym varchar(20));
create table Degree (Degree_Code int, Course_Id int, Dept_Code int, Edu_Level varchar(20), college_code int,
    ndurations varchar(10), first_year_nonsemester int, type varchar(20));
create table Registration (App_No int, rollno varchar(20), regno varchar(20), roll_admit varchar(20),
    stud_name varchar(100), batch_year int, degree_code int, current_semester int, sections varchar(10),
    exam_flag varchar(10), college_code int);
create table applyn (app_no int, app_formno varchar(20));
create table admissionform (app_formno varchar(20), Admission_Status int);
create table hrdept_master (dept_code int, dept_name varchar(100), college_code int);
create table desig_master (desig_code int, desig_name varchar(100), college_code int);
create table staffmaster (staff_code varchar(20), staff_name varchar(100), appl_id varchar(20), college_code int,
    resign int, settled int);
create table staff_appl_master (app_no int, appl_no varchar(20), college_code int);
create table stafftrans (staff_code varchar(20), dept_code int, desig_code int, stftype varchar(30), latestrec int);
create table MasterSettings (settingvalue int, UserCode varchar(20), CollegeCode int, TextCode varchar(30), TextVal varchar(30));
create table staffmode_track (App_No int, mode int, col_Tt int);
create table co_vendormaster (VendorPK int, VendorCode varchar(20), name varchar(100), cpername varchar(100),
    vendor_type varchar(5), vendor_status int, Inactive int);
create table FinHeaderMaster (HeaderPK int, HeaderName varchar(100), AccountType varchar(20), CollegeCode int);
create table FinLedgerMaster (LedgerPK int, LedgerName varchar(100), HeaderFK int, CollegeCode int);
-- TransType 1 = receipt, 2 = payment; MemType 1 = student, 2 = staff, 3 = vendor, 4 = others.
-- App_No: Registration.App_No, staff_appl_master.app_no or co_vendormaster.VendorPK; PartyName for others.
create table FinDailyTransaction (TransCode varchar(20), TransDate date, TransType int, MemType int, App_No int,
    PartyName varchar(100), HeaderFK int, LedgerFK int, FinYearFK int, Amount numeric(12,2), CollegeCode int);
