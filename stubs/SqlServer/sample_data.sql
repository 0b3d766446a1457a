-- Sample data for the SQL Server stand-in: two colleges (13, 14).
insert into collinfo values (13, 'Sri Vidya College of Arts and Science'), (14, 'Sri Vidya College of Engineering');
insert into FinYearMaster values (1, '2025-04-01', '2026-03-31', 13), (2, '2026-04-01', '2027-03-31', 13),
    (3, '2026-04-01', '2027-03-31', 14);
insert into course values (1, 'B.Sc', 'UG', 13), (2, 'B.Com', 'UG', 13), (3, 'M.Sc', 'PG', 13), (4, 'B.E', 'UG', 14);
insert into Department values (1, 'Computer Science', 'CS'), (2, 'Commerce', 'COM'), (3, 'Mechanical Engineering', 'MECH');
insert into Degree values (101, 1, 1, 'UG', 13, '3', 0, 'Regular'), (102, 2, 2, 'UG', 13, '3', 0, 'Regular'),
    (103, 3, 1, 'PG', 13, '2', 0, 'Evening'), (201, 4, 3, 'UG', 14, '4', 0, 'Regular');
insert into Registration values
    (1001, '25BSC01', 'R25BSC01', 'A25001', 'Arun Kumar', 2025, 101, 3, 'A', 'OK', 13),
    (1002, '25BSC02', 'R25BSC02', 'A25002', 'Bala Murugan', 2025, 101, 3, 'B', 'OK', 13),
    (1003, '25BCM01', 'R25BCM01', 'A25003', 'Chitra Devi', 2025, 102, 3, 'A', 'OK', 13),
    (1004, '24BSC01', 'R24BSC01', 'A24001', 'Divya Priya', 2024, 101, 5, 'A', 'OK', 13),
    (1005, '24BCM01', 'R24BCM01', 'A24002', 'Ezhil Arasan', 2024, 102, 5, 'A', 'OK', 13),
    (1006, '26MSC01', 'R26MSC01', 'A26001', 'Farhana Begum', 2026, 103, 1, 'A', 'OK', 13),
    (2001, '25BE01', 'R25BE01', 'E25001', 'Ganesh Raj', 2025, 201, 3, 'A', 'OK', 14),
    (2002, '24BE01', 'R24BE01', 'E24001', 'Hari Prasad', 2024, 201, 5, 'A', 'OK', 14);
insert into applyn select App_No, 'F' || App_No from Registration;
insert into admissionform select app_formno, 0 from applyn;
insert into hrdept_master values (1, 'Computer Science', 13), (2, 'Administration', 13), (3, 'Mechanical', 14);
insert into desig_master values (1, 'Professor', 13), (2, 'Accountant', 13), (3, 'Lecturer', 14);
insert into staffmaster values ('S001', 'Kavitha Raman', 'A001', 13, 0, 0), ('S002', 'Mohan Das', 'A002', 13, 0, 0),
    ('S003', 'Latha Nair', 'A003', 13, 0, 0), ('S004', 'Naveen Kumar', 'A004', 14, 0, 0);
insert into staff_appl_master values (5001, 'A001', 13), (5002, 'A002', 13), (5003, 'A003', 13), (5004, 'A004', 14);
insert into stafftrans values ('S001', 1, 1, 'Teaching', 1), ('S002', 2, 2, 'Non Teaching', 1),
    ('S003', 1, 1, 'Teaching', 1), ('S004', 3, 3, 'Teaching', 1);
-- The user 'mohan' signs in as staff S002 (Emp Mode).
insert into MasterSettings values (1, 'mohan', 13, 'txt_staffmode', 'Emp Mode');
insert into staffmode_track values (5002, 1, 1);
insert into co_vendormaster values (1, 'V001', 'Sri Stationery Mart', 'Ravi Shankar', 'C', 1, 0),
    (2, 'V002', 'City Electricals', 'Suresh Babu', 'C', 1, 0);
insert into FinHeaderMaster values (1, 'Tuition Fees', 'Student', 13), (2, 'Exam Fees', 'Student', 13),
    (3, 'Merit Scholarship', 'Scholarship', 13), (4, 'Staff Advance', 'Staff', 13), (5, 'Purchase', 'Vendor', 13),
    (6, 'Miscellaneous', 'Others', 13), (7, 'Tuition Fees', 'Student', 14), (8, 'Scholarship', 'Scholarship', 14),
    (9, 'Staff Advance', 'Staff', 14), (10, 'Purchase', 'Vendor', 14), (11, 'Miscellaneous', 'Others', 14);
insert into FinLedgerMaster values (1, 'Tuition Fee', 1, 13), (2, 'Lab Fee', 1, 13), (3, 'Semester Exam Fee', 2, 13),
    (4, 'Merit Scholarship', 3, 13), (5, 'Salary Advance', 4, 13), (6, 'Festival Advance', 4, 13),
    (7, 'Stationery', 5, 13), (8, 'Electrical Items', 5, 13), (9, 'Donation', 6, 13), (10, 'Hall Rent', 6, 13),
    (11, 'Tuition Fee', 7, 14), (12, 'Scholarship', 8, 14), (13, 'Salary Advance', 9, 14), (14, 'Purchase', 10, 14),
    (15, 'Donation', 11, 14);
insert into FinDailyTransaction values
    ('R101', '2026-03-20', 1, 1, 1001, null, 1, 1, 1, 14000, 13),
    ('P101', '2026-03-25', 2, 3, 2, null, 5, 8, 1, 5000, 13),
    ('R012', '2026-11-28', 1, 1, 1004, null, 1, 1, 2, 18000, 13),
    ('R001', '2026-12-01', 1, 1, 1001, null, 1, 1, 2, 15000, 13),
    ('R002', '2026-12-01', 1, 1, 1002, null, 1, 1, 2, 15000, 13),
    ('P001', '2026-12-01', 2, 3, 1, null, 5, 7, 2, 2500, 13),
    ('R003', '2026-12-02', 1, 1, 1003, null, 1, 2, 2, 2000, 13),
    ('R004', '2026-12-02', 1, 1, 1004, null, 2, 3, 2, 1200, 13),
    ('P002', '2026-12-02', 2, 2, 5001, null, 4, 5, 2, 10000, 13),
    ('R005', '2026-12-02', 1, 4, 0, 'Anand (Parent)', 6, 9, 2, 5000, 13),
    ('R006', '2026-12-03', 1, 1, 1005, null, 2, 3, 2, 1200, 13),
    ('P003', '2026-12-03', 2, 1, 1001, null, 3, 4, 2, 3000, 13),
    ('R007', '2026-12-03', 1, 2, 5002, null, 4, 5, 2, 4000, 13),
    ('P004', '2026-12-03', 2, 3, 2, null, 5, 8, 2, 7800, 13),
    ('R008', '2026-12-04', 1, 1, 1006, null, 1, 1, 2, 22000, 13),
    ('R009', '2026-12-04', 1, 4, 0, 'Karthik Traders', 6, 10, 2, 3500, 13),
    ('P005', '2026-12-04', 2, 2, 5003, null, 4, 6, 2, 6000, 13),
    ('R010', '2026-12-04', 1, 4, 0, 'Meena (Applicant)', 1, 2, 2, 500, 13),
    ('R011', '2026-12-05', 1, 1, 1002, null, 2, 3, 2, 1200, 13),
    ('P006', '2026-12-05', 2, 4, 0, 'Ramesh', 6, 9, 2, 1000, 13),
    ('P007', '2026-12-05', 2, 3, 1, null, 5, 7, 2, 1800, 13),
    ('R201', '2026-12-02', 1, 1, 2001, null, 7, 11, 3, 30000, 14),
    ('R202', '2026-12-03', 1, 1, 2002, null, 7, 11, 3, 30000, 14),
    ('P201', '2026-12-03', 2, 2, 5004, null, 9, 13, 3, 8000, 14),
    ('P202', '2026-12-04', 2, 3, 1, null, 10, 14, 3, 4000, 14),
    ('R203', '2026-12-04', 1, 4, 0, 'Lakshmi', 11, 15, 3, 2000, 14);
