insert into gw_diverter (diverterid, divertername, content) values
    (601, '列表策略', '列表内容'), (602, '待删策略', ''), (603, '编辑策略', '编辑内容');
insert into gw_diverter_item (diverterid, mode, keywords, province, cmopid, cuopid, ctopid, cmextno) values
    (602, 0, '', '', 1001, 0, 0, ''), (603, 2, '退订', '广东,上海', 1002, 0, 1003, '88');
insert into gw_rpt_code (oldcode, newcode) values ('E601', 'OLD'), ('D601', 'X'), ('S601', 'X'), ('S602', 'X');
