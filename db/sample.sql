insert into department values ('D1','Administration',2), ('D2','Teaching',1);
insert into designation values ('G1','Clerk',2), ('G2','Lecturer',1);
insert into category values ('C1','Permanent'), ('C2','Temporary');
insert into staff values ('S01','Anil','D1','G1','C1','AC05',3,2,6), ('S02','Bala','D2','G2','C1','AC01',1,5,1),
  ('S03','Chitra','D2','G2','C2','AC03',6,1,3), ('S04','Deepa','D1','G1','C2','AC02',2,6,2),
  ('S05','Ezhil','D2','G1','C1','AC06',5,3,5), ('S06','Farah','D1','G2','C1','AC04',4,4,4);
insert into salary_head values ('DA','A','Allowance'), ('HRA','A','Allowance'), ('TA','A',null),
  ('PF','D',null), ('LIC','D','Insurance'), ('GIS','D','Insurance');
-- Nov 2025 to Jan 2026; S06 is paid in Dec 2025 only; S01 has Lop in Dec 2025
insert into monthly_pay select s, y, m, b, b / 10, band, case when s = 'S01' and m = 12 then 500 else 0 end
  from (values ('S01',10000,0), ('S02',20000,500), ('S03',15000,300), ('S04',8000,0), ('S05',12000,0), ('S06',18000,0)) v(s, b, band),
  (values (2025,11), (2025,12), (2026,1)) t(y, m) where s <> 'S06' or m = 12;
insert into monthly_pay_head select staff_code, pay_year, pay_month, h,
  case h when 'DA' then basic_pay / 10 when 'PF' then basic_pay * 12 / 100 else a end
  from monthly_pay, (values ('DA',0), ('HRA',1000), ('TA',200), ('PF',0), ('LIC',300), ('GIS',100)) v(h, a)
  where h <> 'LIC' or staff_code in ('S02','S05');
