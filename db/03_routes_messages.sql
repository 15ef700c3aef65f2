-- 上行路由、转运号码、短信记录(gw_sm、gw_dm由网关程序写入，此处只建空表)
create table if not exists gw_mo_route (
    routeid serial primary key,
    opid int not null,
    accesscode varchar(21) not null,
    priority int not null default 0,
    spid varchar(20) not null,
    ismanual int not null default 0
);

create table if not exists gw_transfer (
    id serial primary key,
    mobile varchar(20) not null unique,
    operator varchar(20) not null default ''
);

create table if not exists gw_sm (
    id bigserial primary key,
    apmid varchar(32) not null default '',
    opmid varchar(32) not null default '',
    clientid varchar(50) not null default '',
    spid varchar(20) not null default '',
    apid int not null default 0,
    opname varchar(50) not null default '',
    accesscode varchar(21) not null default '',
    extno varchar(21) not null default '',
    mobile varchar(20) not null default '',
    pknumber int not null default 1,
    pktotal int not null default 1,
    tpudhi int not null default 0,
    msgformat int not null default 0,
    msglength int not null default 0,
    msgcontent varchar(1000) not null default '',
    resendstatus int not null default 0,
    resendflag int not null default 0,
    submittime timestamp not null default now(),
    opsubmittime timestamp,
    opdelivertime timestamp,
    apfeecount int not null default 0,
    opfeecount int not null default 0,
    apresult bigint not null default 0,
    opresult bigint not null default 0,
    stat varchar(20) not null default ''
);
create index if not exists ix_gw_sm_submittime on gw_sm (submittime);

create table if not exists gw_dm (
    id bigserial primary key,
    opmid varchar(32) not null default '',
    clientid varchar(50) not null default '',
    spid varchar(20) not null default '',
    apid int not null default 0,
    opid int not null default 0,
    mobile varchar(20) not null default '',
    accesscode varchar(21) not null default '',
    extno varchar(21) not null default '',
    rdflag int not null default 0,
    msgformat int not null default 0,
    msglength int not null default 0,
    delivertime timestamp not null default now(),
    msgcontent varchar(1000) not null default ''
);
create index if not exists ix_gw_dm_delivertime on gw_dm (delivertime);

-- 系统生成的上行路由：种子SP账号的接入号 x 三网通道
insert into gw_mo_route (opid, accesscode, spid) values
    (1001, '1069001', '980001'), (1002, '1069001', '980001'), (1003, '1069001', '980001'),
    (1001, '1069002', '980002'), (1002, '1069002', '980002'), (1003, '1069002', '980002');
