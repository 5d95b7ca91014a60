-- The site's database: schema and first data. start makes App_Data/teldanor.db from it with sqlite3 when absent.
PRAGMA journal_mode=WAL;

CREATE TABLE king_setup(sitename TEXT, sitetitle TEXT, webmastername TEXT, webmasteremail TEXT,
  siteplacard TEXT, sitefriends TEXT, copyright TEXT);
CREATE TABLE king_Skins(S_Name TEXT, S_Css TEXT, S_Isdef INTEGER DEFAULT 0);
CREATE TABLE king_cla(cla1_no INTEGER PRIMARY KEY AUTOINCREMENT, cla1_name TEXT, ordercode INTEGER DEFAULT 0);
CREATE TABLE king_info(mat_no INTEGER PRIMARY KEY AUTOINCREMENT, cla1_no INTEGER, title TEXT, desp TEXT,
  req_dt TEXT DEFAULT CURRENT_TIMESTAMP, publisher TEXT, top1 INTEGER DEFAULT 0, top2 INTEGER DEFAULT 0, lastip TEXT,
  [check] INTEGER DEFAULT 0, ispic INTEGER DEFAULT 0, spic_path TEXT, pic_path TEXT, file_path TEXT,
  votecount INTEGER DEFAULT 0, hit INTEGER DEFAULT 0, pot TEXT);
CREATE TABLE king_info_recycle(mat_no INTEGER PRIMARY KEY AUTOINCREMENT, cla1_no INTEGER, pot TEXT, title TEXT,
  desp TEXT, req_dt TEXT DEFAULT CURRENT_TIMESTAMP, [check] INTEGER DEFAULT 0, publisher TEXT, hit INTEGER DEFAULT 0, lastip TEXT);
CREATE TABLE king_vote(vid INTEGER PRIMARY KEY AUTOINCREMENT, mid INTEGER, publisher TEXT, lastip TEXT,
  votetime TEXT DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE king_reply(sysid INTEGER PRIMARY KEY AUTOINCREMENT, replyname TEXT, body INTEGER, huifu TEXT, lastip TEXT,
  replytime TEXT DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE king_user(user_id INTEGER PRIMARY KEY AUTOINCREMENT, user_no TEXT, stone TEXT, mail TEXT, tel TEXT,
  pass2 TEXT, groupcode TEXT, usertype TEXT);
CREATE TABLE king_admin(id INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT, [password] TEXT, groupcode TEXT,
  lastlogintime TEXT, logintimes INTEGER DEFAULT 0, lastloginip TEXT);
CREATE TABLE king_contactus(c_id INTEGER PRIMARY KEY AUTOINCREMENT, c_name TEXT, c_email TEXT, c_content TEXT,
  c_date TEXT DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE guest_book(id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, sex TEXT, email TEXT, title TEXT, content TEXT,
  lastip TEXT, addtime TEXT DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE guest_reply(id INTEGER PRIMARY KEY AUTOINCREMENT, body INTEGER, name TEXT, huifu TEXT, lastip TEXT,
  replytime TEXT DEFAULT CURRENT_TIMESTAMP);

INSERT INTO king_setup VALUES('星河投票', '星河投票系统', 'webmaster', 'webmaster@localhost.localdomain',
  '欢迎参加投票！', '<a href=index.aspx>星河投票</a>', '版权所有 星河投票');
INSERT INTO king_Skins VALUES('蓝色风格', 'css/blue.css', 1);
INSERT INTO king_Skins VALUES('绿色风格', 'css/green.css', 0);
-- admin / admin, as FormsAuthentication's MD5 hash
INSERT INTO king_admin(username, [password], groupcode) VALUES('admin', '21232F297A57A5A743894A0E4A801FC3', '1');
