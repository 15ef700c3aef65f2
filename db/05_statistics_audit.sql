-- 费用统计与内容审核缓存。两表都由网关程序写入(建表时为空)，本站统计、审核
-- 费用单位为厘，0..5 为按状态分列的费用
create table if not exists gw_statis_profit (
    statistime timestamp not null,
    opid int not null,
    spid varchar(20) not null,
    apfee0 int not null default 0,
    apfee1 int not null default 0,
    apfee2 int not null default 0,
    apfee3 int not null default 0,
    apfee4 int not null default 0,
    apfee5 int not null default 0,
    opfee0 int not null default 0,
    opfee1 int not null default 0,
    opfee2 int not null default 0,
    opfee3 int not null default 0,
    opfee4 int not null default 0,
    opfee5 int not null default 0,
    primary key (statistime, opid, spid)
);

-- 待审核短信：一条短信一行，hash_code 为内容哈希；status 见 AuditingStatus(4 通过、5 拒绝、10 待鉴定)，0 为未审核
create table if not exists gw_audit_cache (
    id serial primary key,
    hash_code varchar(64) not null,
    sp_id varchar(20) not null,
    op_id int not null default 0,
    op_name varchar(50) not null default '',
    mobile varchar(21) not null default '',
    msg_content text not null default '',
    keyword varchar(200) not null default '',
    status int not null default 0,
    submit_time timestamp not null default now()
);

create index if not exists ix_gw_audit_cache_hash on gw_audit_cache (hash_code);
