-- wxy.Mdb for SQLite: sqlite3 web/mdb/wxy.Mdb < schema.sql
-- Seeded logins:
--   site admin   /admin/admin.aspx           (table admin):       admin / admin888
--   board admin  /Cymevio/AboutAdmin/logine.aspx (table Admin_Infor): admin / admin888
-- Both store the password as the uppercase hex MD5 of FormsAuthentication.HashPasswordForStoringInConfigFile.

-- The site (jalrilin)
CREATE TABLE admin (admin_id INTEGER PRIMARY KEY AUTOINCREMENT, admin_name TEXT COLLATE NOCASE, admin_password TEXT COLLATE NOCASE);
CREATE TABLE wzuser (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT COLLATE NOCASE, psw TEXT COLLATE NOCASE, address TEXT COLLATE NOCASE);
CREATE TABLE news (news_id INTEGER PRIMARY KEY AUTOINCREMENT, news_name TEXT COLLATE NOCASE, news_rr TEXT COLLATE NOCASE,
  news_content TEXT COLLATE NOCASE, news_date DATETIME DEFAULT (datetime('now','localtime')), html_name TEXT COLLATE NOCASE);
CREATE TABLE jclb (jclb_id INTEGER PRIMARY KEY AUTOINCREMENT, jclb_name TEXT COLLATE NOCASE);
CREATE TABLE jc (jc_id INTEGER PRIMARY KEY AUTOINCREMENT, jc_name TEXT COLLATE NOCASE, jc_zz TEXT COLLATE NOCASE, jc_lb TEXT COLLATE NOCASE,
  jc_count TEXT COLLATE NOCASE DEFAULT '', jc_content TEXT COLLATE NOCASE, jc_date DATETIME DEFAULT (datetime('now','localtime')), jc_tj INTEGER DEFAULT 0);
CREATE TABLE piclb (piclb_id INTEGER PRIMARY KEY AUTOINCREMENT, piclb_name TEXT COLLATE NOCASE);
CREATE TABLE pic (pic_id INTEGER PRIMARY KEY AUTOINCREMENT, pic_name TEXT COLLATE NOCASE, pic_lb TEXT COLLATE NOCASE,
  pic_path TEXT COLLATE NOCASE, spic_path TEXT COLLATE NOCASE, pic_tj INTEGER DEFAULT 0);
CREATE TABLE votetopic (vt_id INTEGER PRIMARY KEY AUTOINCREMENT, vt_name TEXT COLLATE NOCASE,
  vt_startdate DATETIME, vt_expiredate DATETIME, vt_count INTEGER DEFAULT 0);
CREATE TABLE voteitem (item_id INTEGER PRIMARY KEY AUTOINCREMENT, vt_id INTEGER, item_name TEXT COLLATE NOCASE, item_count INTEGER DEFAULT 0);
CREATE TABLE site (site_id INTEGER PRIMARY KEY AUTOINCREMENT, site_name TEXT COLLATE NOCASE, site_web TEXT COLLATE NOCASE, site_gogo TEXT COLLATE NOCASE);
CREATE TABLE words (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT COLLATE NOCASE, sex INTEGER DEFAULT 0, qq TEXT COLLATE NOCASE,
  uc TEXT COLLATE NOCASE, email TEXT COLLATE NOCASE, web TEXT COLLATE NOCASE, city TEXT COLLATE NOCASE,
  data DATETIME DEFAULT (datetime('now','localtime')), ip TEXT COLLATE NOCASE, words TEXT COLLATE NOCASE, reply TEXT COLLATE NOCASE);
CREATE TABLE gg (gg_id INTEGER PRIMARY KEY AUTOINCREMENT, gg_content TEXT COLLATE NOCASE, gg_date DATETIME DEFAULT (datetime('now','localtime')));

-- The board (Cymevio / ZenreNia)
CREATE TABLE Main_Type (MainId INTEGER PRIMARY KEY AUTOINCREMENT, MainTitle TEXT COLLATE NOCASE, MainContent TEXT COLLATE NOCASE,
  MainManager TEXT COLLATE NOCASE DEFAULT '', MainOrder INTEGER DEFAULT 0, JpgImages INTEGER DEFAULT 0);
CREATE TABLE Main_Type_Admin (MainAdminId INTEGER PRIMARY KEY AUTOINCREMENT, MainAdminForumId INTEGER,
  MainAdminForumName TEXT COLLATE NOCASE, MainAdminName TEXT COLLATE NOCASE);
CREATE TABLE User_Infor (UserId INTEGER PRIMARY KEY AUTOINCREMENT, UserCount TEXT COLLATE NOCASE, UserPassword TEXT COLLATE NOCASE,
  UserPasswordBy TEXT COLLATE NOCASE DEFAULT '', UserMale TEXT COLLATE NOCASE, UserEmail TEXT COLLATE NOCASE, UserOicq INTEGER,
  UserHomepage TEXT COLLATE NOCASE, UserSign TEXT COLLATE NOCASE, UserIp TEXT COLLATE NOCASE, UserPost INTEGER DEFAULT 0,
  UserLevel INTEGER DEFAULT 0, UserLock INTEGER DEFAULT 0, UserRegtime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE Article_List (ArticleId INTEGER PRIMARY KEY AUTOINCREMENT, ArticleMotif TEXT COLLATE NOCASE, ArticleContent TEXT COLLATE NOCASE,
  ArticleAuthor TEXT COLLATE NOCASE, ArticleVisited INTEGER DEFAULT 0, ArticleReplyNum INTEGER DEFAULT 0, ArticleReplyName TEXT COLLATE NOCASE DEFAULT '',
  ArticleDate DATETIME DEFAULT (datetime('now','localtime')), ArticleDateOrder DATETIME DEFAULT (datetime('now','localtime')),
  ArticleType INTEGER DEFAULT 0, ArticleParent INTEGER DEFAULT 0, ArticleState INTEGER DEFAULT 0, ArticleStateTop INTEGER DEFAULT 0);
CREATE TABLE Site_Message (MessageId INTEGER PRIMARY KEY AUTOINCREMENT, MessageSender TEXT COLLATE NOCASE, MessageTaker TEXT COLLATE NOCASE,
  MessageTitle TEXT COLLATE NOCASE, MessageContent TEXT COLLATE NOCASE, MessageReadIf INTEGER DEFAULT 0,
  MessageSendTime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE Site_Upfile (UpfileId INTEGER PRIMARY KEY AUTOINCREMENT, UpfileBoardID INTEGER DEFAULT 0, UpfileUsername TEXT COLLATE NOCASE,
  UpfileFilename TEXT COLLATE NOCASE, UpfileFileType TEXT COLLATE NOCASE, UpfileFileSize INTEGER DEFAULT 0,
  UpfileAddTime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE Site_Log (LogId INTEGER PRIMARY KEY AUTOINCREMENT, LogAnnounceid INTEGER DEFAULT 0, LogBoardid INTEGER DEFAULT 0,
  LogToUser TEXT COLLATE NOCASE, LogAdminName TEXT COLLATE NOCASE, LogContent TEXT COLLATE NOCASE,
  LogTime DATETIME DEFAULT (datetime('now','localtime')), LogIp TEXT COLLATE NOCASE);
CREATE TABLE News_Class (NewsClassId INTEGER PRIMARY KEY AUTOINCREMENT, NewsClassTitle TEXT COLLATE NOCASE, NewsClassOrder INTEGER DEFAULT 0,
  NewsClassContent TEXT COLLATE NOCASE DEFAULT '', NewsClassType INTEGER DEFAULT 0, JpgImages INTEGER DEFAULT 0);
CREATE TABLE News_List (NewsId INTEGER PRIMARY KEY AUTOINCREMENT, NewsTitle TEXT COLLATE NOCASE, NewsContent TEXT COLLATE NOCASE,
  NewsPubtime DATETIME DEFAULT (datetime('now','localtime')), NewsSmallType INTEGER DEFAULT 0, NewsBigType INTEGER DEFAULT 0,
  NewsAuthor TEXT COLLATE NOCASE, AboutFile TEXT COLLATE NOCASE DEFAULT '', JpgImages INTEGER DEFAULT 0);
CREATE TABLE Prod_List (ProdId INTEGER PRIMARY KEY AUTOINCREMENT, AboutFile TEXT COLLATE NOCASE DEFAULT '', JpgImages INTEGER DEFAULT 0);
CREATE TABLE Site_Winpop (WinpopId INTEGER PRIMARY KEY AUTOINCREMENT, AboutFile TEXT COLLATE NOCASE DEFAULT '', JpgImages INTEGER DEFAULT 0);

-- The board admin
CREATE TABLE Admin_Infor (AdminId INTEGER PRIMARY KEY AUTOINCREMENT, AdminCount TEXT COLLATE NOCASE, AdminWord TEXT COLLATE NOCASE,
  AdminWordBy TEXT COLLATE NOCASE DEFAULT '', AdminEmail TEXT COLLATE NOCASE DEFAULT '', AdminPower INTEGER DEFAULT 0,
  AdminManage TEXT COLLATE NOCASE DEFAULT '', AdminLastLogin DATETIME, AdminLastLoginIp TEXT COLLATE NOCASE DEFAULT '');
CREATE TABLE Admin_Channel (ChannelId INTEGER PRIMARY KEY AUTOINCREMENT, ChannelTitle TEXT COLLATE NOCASE, ChannelOrder INTEGER DEFAULT 0,
  ChannelCode TEXT COLLATE NOCASE DEFAULT '', ChannelLink TEXT COLLATE NOCASE DEFAULT '', ChannelParent INTEGER DEFAULT 0);

-- The counter
CREATE TABLE count_day (day_id INTEGER PRIMARY KEY AUTOINCREMENT, day_date INTEGER, day_visited INTEGER DEFAULT 0);
CREATE TABLE count_count (count_id INTEGER, count_count INTEGER DEFAULT 0);
CREATE TABLE ip_address (ip1 DOUBLE, ip2 DOUBLE, city TEXT COLLATE NOCASE, country TEXT COLLATE NOCASE);
CREATE TABLE Count_Visitor (CountId INTEGER PRIMARY KEY AUTOINCREMENT, CountIp TEXT COLLATE NOCASE DEFAULT '', CountLogtime DATETIME,
  CountCountry TEXT COLLATE NOCASE DEFAULT '', CountLocal TEXT COLLATE NOCASE DEFAULT '', CountReferer TEXT COLLATE NOCASE DEFAULT '',
  CountBrowser TEXT COLLATE NOCASE DEFAULT '', CountOs TEXT COLLATE NOCASE DEFAULT '', CountMethod TEXT COLLATE NOCASE DEFAULT '');
CREATE TABLE Count_Year (CountYear INTEGER, CountM1 INTEGER DEFAULT 0, CountM2 INTEGER DEFAULT 0, CountM3 INTEGER DEFAULT 0,
  CountM4 INTEGER DEFAULT 0, CountM5 INTEGER DEFAULT 0, CountM6 INTEGER DEFAULT 0, CountM7 INTEGER DEFAULT 0, CountM8 INTEGER DEFAULT 0,
  CountM9 INTEGER DEFAULT 0, CountM10 INTEGER DEFAULT 0, CountM11 INTEGER DEFAULT 0, CountM12 INTEGER DEFAULT 0);
CREATE TABLE Count_Month (CountMonth INTEGER, CountD1 INTEGER DEFAULT 0, CountD2 INTEGER DEFAULT 0, CountD3 INTEGER DEFAULT 0,
  CountD4 INTEGER DEFAULT 0, CountD5 INTEGER DEFAULT 0, CountD6 INTEGER DEFAULT 0, CountD7 INTEGER DEFAULT 0, CountD8 INTEGER DEFAULT 0,
  CountD9 INTEGER DEFAULT 0, CountD10 INTEGER DEFAULT 0, CountD11 INTEGER DEFAULT 0, CountD12 INTEGER DEFAULT 0, CountD13 INTEGER DEFAULT 0,
  CountD14 INTEGER DEFAULT 0, CountD15 INTEGER DEFAULT 0, CountD16 INTEGER DEFAULT 0, CountD17 INTEGER DEFAULT 0, CountD18 INTEGER DEFAULT 0,
  CountD19 INTEGER DEFAULT 0, CountD20 INTEGER DEFAULT 0, CountD21 INTEGER DEFAULT 0, CountD22 INTEGER DEFAULT 0, CountD23 INTEGER DEFAULT 0,
  CountD24 INTEGER DEFAULT 0, CountD25 INTEGER DEFAULT 0, CountD26 INTEGER DEFAULT 0, CountD27 INTEGER DEFAULT 0, CountD28 INTEGER DEFAULT 0,
  CountD29 INTEGER DEFAULT 0, CountD30 INTEGER DEFAULT 0, CountD31 INTEGER DEFAULT 0);
CREATE TABLE Count_Browser (Count_Browser TEXT COLLATE NOCASE, Count_Count INTEGER DEFAULT 0);
CREATE TABLE Count_Os (Count_Os TEXT COLLATE NOCASE, Count_Count INTEGER DEFAULT 0);
CREATE TABLE Count_Local (Count_Local TEXT COLLATE NOCASE, Count_Count INTEGER DEFAULT 0);
CREATE TABLE Count_Site (Count_Site TEXT COLLATE NOCASE, Count_Count INTEGER DEFAULT 0);

-- Seed rows
-- admin888 -> MD5 7FEF6171469E80D32C0559F88B377245
INSERT INTO admin (admin_name, admin_password) VALUES ('admin', '7FEF6171469E80D32C0559F88B377245');
-- AdminPower 2 (senior) passes every AboutCheck; AdminManage also lists every permission code.
INSERT INTO Admin_Infor (AdminCount, AdminWord, AdminEmail, AdminPower, AdminManage)
  VALUES ('admin', '7FEF6171469E80D32C0559F88B377245', 'admin@localhost', 2, 'XYZASP,D10,C10');
-- Permission codes: the child channels (ChannelParent<>0) are the codes AboutCheck looks for in AdminManage;
-- links are relative to /Cymevio/AboutAdmin/.
INSERT INTO Admin_Channel (ChannelId, ChannelTitle, ChannelOrder, ChannelCode, ChannelLink, ChannelParent) VALUES
  (1, '后台管理', 1, '', '', 0),
  (2, '管理员管理', 1, 'XYZASP', 'Admin/admin_admin.aspx', 1),
  (3, '上传文件管理', 2, 'D10', 'AdminBBS/admin_bbs_file.aspx', 1),
  (4, '访问统计', 3, 'C10', 'AdminCounter/admin_counter1.aspx', 1);
-- The grand total: sitecounter only updates count_id=1.
INSERT INTO count_count (count_id, count_count) VALUES (1, 0);
-- The day before the site opened (no visits): the count overview shows the two newest count_day rows,
-- today's and the day before, and sitecounter makes only the rows of days with visits.
INSERT INTO count_day (day_date, day_visited) VALUES (0, 0);
-- The visitor log is a ring: sitecounter overwrites the row with the oldest CountLogtime (NULL first)
-- and never inserts; 200 rows, the number the visitor page (top 200) shows.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 200)
  INSERT INTO Count_Visitor (CountIp) SELECT '' FROM n;
-- The archive category of the board's moderator tool article1 (NewsClassType 46).
INSERT INTO News_Class (NewsClassTitle, NewsClassOrder, NewsClassContent, NewsClassType) VALUES ('论坛存档', 1, '', 46);
