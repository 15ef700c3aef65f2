insert into gw_mo_route (opid, accesscode, priority, spid, ismanual) values (1004, '10690029', 1, '980002', 1),
    (1001, '10690011', 0, '980001', 1), (1001, '10690012', 0, '980001', 1), (1001, '10690013', 0, '980001', 1), (1001, '1069999', 0, '980009', 0),
    (1003, '1068&1', 0, '980001', 1);

insert into gw_sm (apmid, spid, apid, accesscode, extno, submittime, apresult, opresult, stat, resendstatus, resendflag) values
    ('A1', '980001', 230001, '106900188', '88', '2024-05-01 10:00', 0, 0, 'DELIVRD', 0, 0),
    ('A2', '980001', 230001, '1069001', '', '2024-05-01 10:05', 5, 0, '', 0, 0),
    ('A3', '980002', 230000, '1069002', '', '2024-05-01 10:10', 0, 7, '', 0, 0),
    ('A4', '980002', 230000, '1069002', '', '2024-05-01 10:15', 0, 0, 'UNDELIV', 1, 1),
    ('A5', '980002', 230002, '1069002', '', '2024-05-01 10:20', 0, 0, '', 0, 0),
    ('A6', '980002', 230002, '1069002', '', '2024-05-01 11:00', 0, 0, 'DELIVRD', 1, 0),
    ('A7', '980001', 230001, '1069001', '', '2024-05-02 10:00', 0, 0, 'DELIVRD', 0, 0);
update gw_sm set opdelivertime = submittime + interval '2.5 seconds' where apmid='A1';
update gw_sm set msgcontent = '您好&再见' where apmid='A6';

insert into gw_dm (opmid, spid, apid, opid, accesscode, delivertime) values ('M1', '980001', 230001, 1001, '106900188', '2024-05-01 09:00'),
    ('M2', '980001', 230001, 1001, '1069001', '2024-05-01 12:00'),
    ('M4', '980001', 230001, 1001, '1069001', '2024-05-02 09:00');
update gw_dm set msgcontent = '您好&再见' where opmid='M2';

insert into gw_transfer (mobile, operator) values ('13900000001', '移动'), ('13900000002', '联通'), ('13700000003', '电信');
