-- The domain site's database "solnenor" (SQLite, read through the SqlClient stand-in in stubs/).
create table user_reg (id integer primary key autoincrement, account nvarchar(50), password nvarchar(50), question nvarchar(100), reply nvarchar(100), name nvarchar(50), ename nvarchar(50), unit nvarchar(100), eunit nvarchar(100), unit_py nvarchar(100), unit_abr nvarchar(50), sex nvarchar(10), province nvarchar(50), city nvarchar(50), ecity nvarchar(50), address nvarchar(200), eaddress nvarchar(200), post nvarchar(10), mobile nvarchar(20), tel nvarchar(20), fax nvarchar(20), email nvarchar(100), slevel nvarchar(20), reg_date nvarchar(30));
create table agent (id integer primary key autoincrement, account nvarchar(50), agency_level nvarchar(20), name nvarchar(50), id_number nvarchar(30), unit nvarchar(100), tel nvarchar(20), mobile_fax nvarchar(20), email nvarchar(100), address nvarchar(200), post nvarchar(10), website nvarchar(100), explain nvarchar(500), agent_date nvarchar(30));
create table personality (id integer primary key autoincrement, name nvarchar(50), sex nvarchar(10), unit nvarchar(100), address nvarchar(200), post nvarchar(10), tel nvarchar(20), email nvarchar(100), mobile nvarchar(20), requirement nvarchar(1000), wish_price nvarchar(20), p_date nvarchar(30));
create table shangping (id integer primary key autoincrement, sp_code nvarchar(20), sp_name nvarchar(100), explain nvarchar(500), price nvarchar(20), p_unit nvarchar(20), type nvarchar(20));
create table admin (id integer primary key autoincrement, name nvarchar(50), password nvarchar(50));
create table class (id integer primary key autoincrement, class nvarchar(50));
create table server (id integer primary key autoincrement, title nvarchar(100), class nvarchar(50), content text, record_date nvarchar(30));
create table money_send (id integer primary key autoincrement, account nvarchar(50), name nvarchar(50), send_date nvarchar(30), money nvarchar(20), way nvarchar(50), usefor nvarchar(100));
create table money_get (id integer primary key autoincrement, account nvarchar(50), get_date nvarchar(30), money nvarchar(20), way nvarchar(50), usefor nvarchar(100), lu_date nvarchar(30));
create table ordersheet (id integer primary key autoincrement, order_number nvarchar(30), account nvarchar(50), order_date nvarchar(30), state nvarchar(20), amount nvarchar(20), way nvarchar(50), explain nvarchar(500), bdomain nvarchar(100), ftpname nvarchar(50), ftppass nvarchar(50));
create table item (id integer primary key autoincrement, order_code nvarchar(30), sp_code nvarchar(20), num int);
create table domain (id integer primary key autoincrement, order_code nvarchar(30), domain nvarchar(100));
create table error_deal (id integer primary key autoincrement, account nvarchar(50), content nvarchar(1000), e_date nvarchar(30));
create table suggestion (id integer primary key autoincrement, account nvarchar(50), content nvarchar(1000), s_date nvarchar(30));
insert into admin (name, password) values ('admin', 'admin');
