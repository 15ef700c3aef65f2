-- 后台账号、权限、菜单、系统参数
create table if not exists sys_user (
    userid varchar(32) primary key,
    username varchar(50) not null,
    password varchar(64) not null,
    status int not null default 1
);

create table if not exists sys_user_right (
    userid varchar(32) not null references sys_user(userid),
    rightid varchar(16) not null,
    targetids varchar(1000) not null default '',
    primary key (userid, rightid)
);

create table if not exists sys_menu (
    menuid int primary key,
    menuname varchar(50) not null,
    parentid int not null default 0,
    status int not null default 1
);

create table if not exists gw_setting (
    id int primary key,
    wxprofile text not null default '{}',
    smtpprofile text not null default '{}',
    smsprofile text not null default '{}',
    cmsegments text not null default '',
    cusegments text not null default '',
    ctsegments text not null default '',
    gwname varchar(100) not null default '',
    blackmocontent text not null default ''
);

insert into sys_user (userid, username, password) values ('admin', '系统管理员', 'admin123');

-- 502的目标为通道编号(见 02_*.sql 的通道)
insert into sys_user_right (userid, rightid, targetids) values
    ('admin', '106', ''), ('admin', '1062', ''), ('admin', '103', ''), ('admin', '1031', ''), ('admin', '1032', ''),
    ('admin', '1034', ''), ('admin', '1071', ''), ('admin', '404', ''), ('admin', '502', '1001,1002,1003'),
    ('admin', '3061', ''), ('admin', '3062', ''), ('admin', '3063', ''), ('admin', '3023', ''), ('admin', '3024', '');

insert into sys_menu (menuid, menuname, parentid, status) values
    (1, '系统管理', 0, 1), (2, '客户管理', 0, 1), (3, '通道管理', 0, 1), (4, '短信记录', 0, 1), (5, '统计报表', 0, 1),
    (9, '停用菜单', 0, 0), (101, '系统参数', 1, 1);

insert into gw_setting (id, gwname, cmsegments, cusegments, ctsegments)
values (1, '短信网关管理平台', '134,135,136,137,138,139,150,151,152,157,158,159,182,183,187,188', '130,131,132,155,156,185,186', '133,153,180,189');
