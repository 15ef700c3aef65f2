-- SP账号编辑页(web/gwspupdate.aspx)的旧数据层 SMSModel: 每个实体一个表或视图 sm_类名
create table if not exists sm_clientblack (
    clientblackid int primary key,
    blackname varchar(50) not null,
    pri int not null default 0,
    effstatus int not null default 0
);

-- 导流策略(gw_diverter)即类型为2的发送动作
create or replace view sm_sendaction as select diverterid as actionid, divertername as actionname, 2 as actiontype from gw_diverter;

create or replace view sm_operatorgroup as select groupid as opgroupid, groupname from gw_op_group;

-- 客户无状态列: 都有效
create or replace view sm_client as select id as clientid, clientname, 1 as clientstatus from gw_client;

create or replace view sm_ap as select * from gw_ap;

create or replace view sm_operator as select * from gw_op;

-- clientno: 客户编号(gw_client.id), 编辑页的客户下拉框用
create or replace view sm_gwsp as
    select s.*, coalesce(c.id, 0) as clientno from gw_sp s left join gw_client c on c.clientid = s.clientid;

-- action 'add' 新增账号, 否则修改; clientid 为 gw_client.id, gw_sp 存客户账号(gw_client.clientid)
create or replace function p_gw_gwsp_update(
    action text, spid text, accesscode text, clientid int, clientip text, clientport int, mtpattern text,
    status int, remark text, mopattern text, maxconncount int, srcadd text, charset text, feetype text, price int,
    submitbatchsize int, priority int, cmgroupid int, cmgroupfailoverenable int, cugroupid int,
    ungroupfailoverenable int, ctgroupid int, ctgroupfailoverenable int, spgroupfailoverenable int, signatures text,
    diverterid int, strategyid int, apid int, transferflag int, busistrategyid int, exnoextensionmode int,
    needreportflag int, validtimepermitting int, forbiddenreportflag int, fixsignflag int, fixsign text,
    signaturemode int, spgroupid int, opid int, routertype int, auditingmode int, ctpattern text, chargetype int,
    balancethreshold int, alarmmobile text, sppassword text, cmextensions text, unextensions text,
    ctextensions text, ctopid int, unopid int, cmopid int, provincialnetworkmode int, vercodemode int,
    combinationmode int, enabled int
) returns void as $$
#variable_conflict use_variable
declare
    client varchar(50) := coalesce((select c.clientid from gw_client c where c.id = clientid), '');
begin
    if action = 'add' then
        insert into gw_sp (spid) values (spid);
    end if;
    update gw_sp set
        accesscode = accesscode, clientid = client, clientip = clientip, clientport = clientport,
        mtpattern = mtpattern, status = status, remark = remark, mopattern = mopattern, maxconncount = maxconncount,
        srcadd = srcadd, charset = charset, feetype = feetype, price = price, submitbatchsize = submitbatchsize,
        priority = priority, cmgroupid = cmgroupid, cmgroupfailoverenable = cmgroupfailoverenable,
        cugroupid = cugroupid, ungroupfailoverenable = ungroupfailoverenable, ctgroupid = ctgroupid,
        ctgroupfailoverenable = ctgroupfailoverenable, spgroupfailoverenable = spgroupfailoverenable,
        signatures = signatures, diverterid = diverterid, strategyid = strategyid, apid = apid,
        transferflag = transferflag, busistrategyid = busistrategyid, exnoextensionmode = exnoextensionmode,
        needreportflag = needreportflag, validtimepermitting = validtimepermitting,
        forbiddenreportflag = forbiddenreportflag, fixsignflag = fixsignflag, fixsign = fixsign,
        signaturemode = signaturemode, spgroupid = spgroupid, opid = opid, routertype = routertype,
        auditingmode = auditingmode, ctpattern = ctpattern, chargetype = chargetype,
        balancethreshold = balancethreshold, alarmmobile = alarmmobile, sppassword = sppassword,
        cmextensions = cmextensions, unextensions = unextensions, ctextensions = ctextensions, ctopid = ctopid,
        unopid = unopid, cmopid = cmopid, provincialnetworkmode = provincialnetworkmode, vercodemode = vercodemode,
        combinationmode = combinationmode, enabled = enabled
    where gw_sp.spid = spid;
end
$$ language plpgsql;

insert into sm_clientblack (clientblackid, blackname, pri) values (1, '默认黑名单', 1);
