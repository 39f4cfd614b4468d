create table department(dept_code varchar(10) primary key, dept_name varchar(50), priority int);
create table designation(desig_code varchar(10) primary key, desig_name varchar(50), priority int);
create table category(category_code varchar(10) primary key, category_name varchar(50));
create table staff(staff_code varchar(10) primary key, staff_name varchar(50), dept_code varchar(10), desig_code varchar(10),
  category_code varchar(10), account_no varchar(20), priority int, print_priority1 int, print_priority2 int);
create table salary_head(head_name varchar(30) primary key, head_type char(1), mapping varchar(30));
create table monthly_pay(staff_code varchar(10), pay_year int, pay_month int, basic_pay numeric(10,2), grade_pay numeric(10,2),
  pay_band numeric(10,2), lop numeric(10,2), primary key(staff_code, pay_year, pay_month));
create table monthly_pay_head(staff_code varchar(10), pay_year int, pay_month int, head_name varchar(30), amount numeric(10,2));
create table print_setting(footer_name varchar(100), certificate_content varchar(1000));
