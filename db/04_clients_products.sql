-- 客户产品、认证资料、系统序号、产品、通道组
create table if not exists sys_xh (
    xhid varchar(32) primary key,
    xhname varchar(50) not null,
    xhvalue bigint not null default 0
);

create table if not exists gw_op_group (
    groupid int primary key,
    groupname varchar(50) not null
);

create table if not exists gw_product (
    id varchar(32) primary key,
    name varchar(100) not null unique,
    instructions varchar(500) not null default '',
    classes int not null default 1,
    parent_id varchar(32) not null default '0',
    path varchar(500) not null default '',
    is_default int not null default 0,
    is_enable int not null default 0,
    sort int not null default 0,
    op_group_id int not null default 0,
    api_sp_xh_id varchar(32) not null default '',
    giving_num int not null default 0,
    remark varchar(500) not null default '',
    icon varchar(200)
);

create table if not exists gw_client_product (
    client_product_id varchar(32) primary key,
    client_id varchar(50) not null,
    product_id varchar(32) not null,
    activate_status int not null default 0
);

create table if not exists gw_client_certification (
    client_id varchar(50) not null,
    certificate_path varchar(500) not null,
    client_classes int not null default 0,
    audit_status int not null default 0,
    certification_time timestamp,
    operator varchar(32) not null default '',
    upload_time timestamp not null default now(),
    remark varchar(500) not null default ''
);

-- 编号序号(表名)与产品的网关协议
insert into sys_xh (xhid, xhname, xhvalue) values
    ('GW_PRODUCT', '产品编号', 100), ('GW_CLIENT_PRODUCT', '客户产品编号', 0),
    ('HTTP', 'HTTP接口协议', 0), ('CMPP', 'CMPP2.0协议', 0);

insert into gw_op_group (groupid, groupname) values (1, '移动通道组'), (2, '三网通道组');

insert into gw_product (id, name, classes, parent_id, path, is_enable, sort) values ('1', '短信产品', 0, '0', '0,1', 1, 1);
