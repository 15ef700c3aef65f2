-- 接入点、通道、客户、SP账号、手机号段
create table if not exists gw_ap (
    apid int primary key,
    apname varchar(50) not null,
    provider varchar(50) not null default '',
    apstatus int not null default 1
);

create table if not exists gw_op (
    opid int primary key,
    opname varchar(50) not null,
    opstatus int not null default 1,
    apid int not null default 0
);

create table if not exists gw_client (
    id serial primary key,
    clientid varchar(50) not null unique,
    password varchar(50) not null default '',
    clientname varchar(50) not null default '',
    company varchar(100) not null default '',
    address varchar(200) not null default '',
    remark varchar(500) not null default '',
    telephone varchar(50) not null default '',
    agent varchar(50) not null default '',
    permissiondata text not null default '[]',
    parentid varchar(32) not null default '',
    certification_status int not null default 0,
    top_up_amount_total numeric(12, 2) not null default 0,
    account varchar(50) not null default '',
    whitelist text not null default '',
    blacklist text not null default ''
);

create table if not exists gw_sp (
    spid varchar(20) primary key,
    clientid varchar(50) not null default '',
    accesscode varchar(21) not null default '',
    sppassword varchar(50) not null default '',
    clientip varchar(200) not null default '',
    clientport int not null default 0,
    mtpattern varchar(500) not null default '',
    mopattern varchar(500) not null default '',
    ctpattern varchar(500) not null default '',
    status int not null default 1,
    enabled int not null default 1,
    remark varchar(500) not null default '',
    maxconncount int not null default 0,
    srcadd varchar(50) not null default '',
    charset varchar(20) not null default '',
    feetype varchar(10) not null default '',
    price int not null default 0,
    submitbatchsize int not null default 0,
    priority int not null default 0,
    cmgroupid int not null default 0,
    cmgroupfailoverenable int not null default 0,
    cugroupid int not null default 0,
    ungroupfailoverenable int not null default 0,
    ctgroupid int not null default 0,
    ctgroupfailoverenable int not null default 0,
    spgroupfailoverenable int not null default 0,
    signatures varchar(1000) not null default '',
    diverterid int not null default 0,
    strategyid int not null default 0,
    apid int not null default 0,
    transferflag int not null default 0,
    busistrategyid int not null default 0,
    exnoextensionmode int not null default 0,
    needreportflag int not null default 0,
    validtimepermitting int not null default 0,
    forbiddenreportflag int not null default 0,
    fixsignflag int not null default 0,
    fixsign varchar(50) not null default '',
    signaturemode int not null default 0,
    spgroupid int not null default 0,
    opid int not null default 0,
    routertype int not null default 0,
    auditingmode int not null default 0,
    chargetype int not null default 0,
    balancethreshold int not null default 0,
    alarmmobile varchar(200) not null default '',
    cmextensions varchar(500) not null default '',
    unextensions varchar(500) not null default '',
    ctextensions varchar(500) not null default '',
    cmopid int not null default 0,
    unopid int not null default 0,
    ctopid int not null default 0,
    provincialnetworkmode int not null default 0,
    vercodemode int not null default 0,
    combinationmode int not null default 0,
    mcexpression varchar(200) not null default '0;0;0;0;0;0;0;0;0'
);

create table if not exists gw_mobile_area (
    id serial primary key,
    mobilesegment varchar(20) not null,
    province varchar(20) not null,
    city varchar(20) not null default '',
    cardtype varchar(20) not null default ''
);

insert into gw_ap (apid, apname, provider) values
    (230000, 'HTTP接入点', '移动'), (230001, 'CMPP接入点', '联通'), (230002, 'HTTP备用接入点', '电信');

insert into gw_op (opid, opname, opstatus, apid) values
    (1001, '移动CMPP通道', 1, 230001), (1002, '联通SGIP通道', 1, 230001), (1003, '电信SMGP通道', 1, 230002),
    (1004, '移动备用通道', 0, 230001);

insert into gw_client (clientid, password, clientname, company, telephone, agent, certification_status, account)
values ('tianhe', 'th1234', '张三', '天河科技有限公司', '13800000001', '直客', 1, 'tianhe');

insert into gw_sp (spid, clientid, accesscode, sppassword, apid, cmopid, unopid, ctopid, price, mcexpression) values
    ('980001', 'tianhe', '1069001', 'sp1234', 230001, 1001, 1002, 1003, 50, '10;0;100;0;1000;0;0;0;20000'),
    ('980002', 'tianhe', '1069002', 'sp5678', 230000, 1001, 1002, 1003, 45, '0;0;0;0;0;0;0;0;0');

insert into gw_mobile_area (mobilesegment, province, city, cardtype) values
    ('1380000', '广东', '广州', '移动'), ('1380001', '广东', '深圳', '移动'), ('1300000', '北京', '北京', '联通'),
    ('1330000', '上海', '上海', '电信');

create table if not exists gw_sp_pre_pattern (
    patternid serial primary key,
    spid varchar(20) not null,
    pattern varchar(1000) not null,
    remark varchar(500) not null default ''
);
