-- 客户与产品
insert into gw_client (clientid, password, clientname, company, telephone, agent, account)
values ('c_list', 'pw1234', '李四', '星河公司', '139', '代理甲', 'c_list');
insert into gw_client (clientid) values ('c_upd'), ('c_del'), ('c_wb'), ('c_cp');
insert into gw_client (clientid, company) values ('c_amp', '甲&乙');
insert into gw_sp (spid, clientid, mcexpression) values ('980301', 'c_list', '0;5;0;30;0;0;0;0;0');
insert into gw_product (id, name, classes, parent_id, path, op_group_id, api_sp_xh_id)
values ('201', '产品甲', 1, '1', '0,1,201', 1, 'CMPP');
insert into gw_product (id, name) values ('202', '乙'), ('203', '丙'), ('204', '丁');
