-- a clerk with no right
insert into sys_user (userid, username, password) values ('clerk', '操作员', 'clerk123');
