-- 编辑页的下拉框数据与一个待编辑的账号
insert into gw_client (clientid, clientname) values ('spedit', '编辑客户');
insert into sm_clientblack (clientblackid, blackname, pri, effstatus) values (71, '营销拦截', 3, 0), (72, '失效拦截', 1, 1);
insert into gw_diverter (diverterid, divertername) values (71, '广东导流');
insert into gw_op_group (groupid, groupname) values (71, '三网通道组');
insert into gw_sp (spid, clientid, accesscode, sppassword, apid, cmopid, price, balancethreshold, strategyid, remark)
values ('970001', 'spedit', '1069701', 'pw7001', 230001, 1002, 30, 5000, 71, '待编辑');
