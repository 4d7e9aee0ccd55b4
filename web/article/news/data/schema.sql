-- The news site's database (SQLite, read through the OleDb stand-in in stubs/).
create table Aclass (classID integer primary key autoincrement, class nvarchar(50), orderID int default 0, articleNum int default 0, imgNewsNum int default 0, topicNum int default 0, ImgNews bit default 0);
create table ANclass (NclassID integer primary key autoincrement, Nclass nvarchar(50), classID int default 0, NorderID int default 0, NarticleNum int default 0);
create table Atopic (topicid integer primary key autoincrement, topic nvarchar(50), topictime datetime default (datetime('now','localtime')), classid int default 0, newsnum int default 0);
create table article (articleID integer primary key autoincrement, classid int default 0, Nclassid int default 0, topicid int default 0, title nvarchar(100), content text, Nkey nvarchar(50), writer nvarchar(50), writefrom nvarchar(50), titleImg nvarchar(200) default '', imgNews bit default 0, headline bit default 0, isHtml bit default 0, hits int default 0, dayhits int default 0, weekhits int default 0, remarkNum int default 0, dateandtime datetime default (datetime('now','localtime')));
create table remark (remarkID integer primary key autoincrement, articleID int, username nvarchar(50), body text, face int default 0, ip varchar(20), dateandtime datetime default (datetime('now','localtime')));
create table admin (id integer primary key autoincrement, username nvarchar(50), password nvarchar(50), flag int default 3);
create table const (hitday datetime default (datetime('now','localtime')), hitweek datetime default (datetime('now','localtime')), articleNum int default 0, imgNewsNum int default 0);
create index article_classid on article (classid);
create index remark_articleid on remark (articleID);
insert into const (articleNum, imgNewsNum) values (0, 0);
insert into admin (username, password, flag) values ('admin', 'admin', 1);
