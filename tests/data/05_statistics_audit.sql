insert into sys_user (userid, username, password) values ('stat', '统计员', 'stat123');
insert into sys_user_right (userid, rightid, targetids) values ('stat', '502', '1002');

-- statistime, opid, spid, apfee0..5, opfee0..5
insert into gw_statis_profit values
    ('2023-01-01 08:00', 1001, '980001', 100, 1000, 200, 300, 4000, 400, 50, 60, 70, 80, 3000, 40),
    ('2023-01-01 09:00', 1002, '980002', 0, 500, 0, 0, 1500, 0, 0, 0, 0, 0, 1000, 0),
    ('2023-01-02 10:00', 1001, '980002', 0, 0, 0, 0, 2000, 0, 0, 0, 0, 0, 1500, 0),
    ('2023-01-05 10:00', 1001, '980001', 0, 0, 0, 0, 9000, 0, 0, 0, 0, 0, 9000, 0);

insert into gw_audit_cache (hash_code, sp_id, op_name, mobile, msg_content, status, submit_time) values
    ('hl1', '980001', '移动CMPP通道', '13801', '中奖A', 0, '2023-03-01 10:00'),
    ('hl1', '980001', '移动CMPP通道', '13802', '中奖A', 0, '2023-03-01 11:00'),
    ('hl2', '980002', '联通SGIP通道', '13001', '贷款B', 0, '2023-03-01 12:00'),
    ('hl3', '980001', '移动CMPP通道', '13803', '中奖C&优惠', 4, '2023-03-01 12:00'),
    ('hl4', '980001', '移动CMPP通道', '13804', '中奖D', 0, '2023-03-05 12:00');
insert into gw_audit_cache (hash_code, sp_id) values
    ('hs4', '980001'), ('hs5', '980001'), ('hs10', '980001'), ('ha1', '980001'), ('ha2', '980002'), ('hp1', '980001'), ('hp1', '980002');
