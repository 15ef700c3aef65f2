-- 导流策略(每条策略若干导流项)、状态报告代码转换
create table if not exists gw_diverter (
    diverterid serial primary key,
    divertername varchar(50) not null,
    content varchar(1000) not null default ''
);

-- province 为省份逗号列表；各运营商通道为0表示无通道
create table if not exists gw_diverter_item (
    itemid serial primary key,
    diverterid int not null references gw_diverter (diverterid) on delete cascade,
    mode int not null default 0,
    keywords varchar(1000) not null default '',
    smmaxlength int not null default 0,
    segments varchar(1000) not null default '',
    extnomode int not null default 0,
    province varchar(500) not null default '',
    cmopid int not null default 0,
    cuopid int not null default 0,
    ctopid int not null default 0,
    cmextno varchar(21) not null default '',
    cuextno varchar(21) not null default '',
    ctextno varchar(21) not null default '',
    cmextparams varchar(200) not null default '',
    cuextparams varchar(200) not null default '',
    ctextparams varchar(200) not null default ''
);

create table if not exists gw_rpt_code (
    oldcode varchar(50) primary key,
    newcode varchar(50) not null,
    remark varchar(200) not null default ''
);

insert into gw_diverter (divertername, content) values ('营销短信导流', '含营销关键字的短信改走备用通道');

insert into gw_diverter_item (diverterid, mode, keywords, province, cmopid, cuopid, ctopid)
values (1, 1, '优惠,促销', '广东,北京', 1001, 1002, 1003);

insert into gw_rpt_code (oldcode, newcode, remark) values ('MK:0001', 'DELIVRD', '网关成功代码');
