-- Template_Self_Print: the tables and columns its SQL reads and writes, for MariaDB
-- (PubFun.DBType.MySqlServer). The server runs with --sql-mode=MSSQL (names in brackets, such as
-- [Order]) and --lower-case-table-names=1 (the code writes Data and data, Target and target).
-- Loaded by scripts/setup.sh into the program's database and by the tests into their own ones;
-- loading it again changes nothing. Flags are INT, not TINYINT(1): the code reads SaveFlag as the
-- text "1" and converts the others itself.

-- 模板: one row per template, LabInf is the saved template (shared/template-format.md).
-- ID is a plain key: label printing (CusType 0) uses ModID 0.
CREATE TABLE IF NOT EXISTS ModInf (
  ID INT NOT NULL PRIMARY KEY,
  ModName VARCHAR(255) NOT NULL DEFAULT '',
  LabInf LONGTEXT NULL
);

-- 标签对象: one row per element of a template (TarName as the designer names it).
CREATE TABLE IF NOT EXISTS Target (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ModID INT NOT NULL DEFAULT 0,
  TarName VARCHAR(255) NOT NULL DEFAULT '',
  TarTitle VARCHAR(255) NULL,
  SaveFlag INT NOT NULL DEFAULT 0,
  [Order] INT NOT NULL DEFAULT 0,
  DataBJFlag INT NOT NULL DEFAULT 0,
  ShowFlag INT NOT NULL DEFAULT 0,
  ImaInf LONGBLOB NULL
);

-- 对象内容: the parts of an element's text. DataType 0 fixed text, 1 another element (TarID_Son),
-- 3 Excel column (FiledName), 5 date, 6 serial (TextData the counter, jinzhi its base).
CREATE TABLE IF NOT EXISTS Target_List (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TarID INT NOT NULL DEFAULT 0,
  DataType INT NOT NULL DEFAULT 0,
  TextData TEXT NULL,
  FiledName VARCHAR(255) NULL,
  CurRow INT NOT NULL DEFAULT 0,
  DTType_SerLen INT NOT NULL DEFAULT 0,
  TarID_Son INT NULL,
  jinzhi INT NULL,
  SaveFlag INT NOT NULL DEFAULT 0,
  ExcelColunmIndex INT NOT NULL DEFAULT 0
);

-- 序列前后缀: parts taken from other elements for a serial (TarListID); QianZhuiFlag 1 = prefix.
CREATE TABLE IF NOT EXISTS SerList (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TarListID INT NOT NULL DEFAULT 0,
  TarID INT NOT NULL DEFAULT 0,
  TarName VARCHAR(255) NULL,
  TextData TEXT NULL,
  QianZhuiFlag INT NOT NULL DEFAULT 0
);

-- 打印数据: one row per printed (or imported) label; F1..F50 hold the saved fields in [Order].
CREATE TABLE IF NOT EXISTS Data (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ModID INT NOT NULL DEFAULT 0,
  F1 TEXT NULL,
  F2 TEXT NULL,
  F3 TEXT NULL,
  F4 TEXT NULL,
  F5 TEXT NULL,
  F6 TEXT NULL,
  F7 TEXT NULL,
  F8 TEXT NULL,
  F9 TEXT NULL,
  F10 TEXT NULL,
  F11 TEXT NULL,
  F12 TEXT NULL,
  F13 TEXT NULL,
  F14 TEXT NULL,
  F15 TEXT NULL,
  F16 TEXT NULL,
  F17 TEXT NULL,
  F18 TEXT NULL,
  F19 TEXT NULL,
  F20 TEXT NULL,
  F21 TEXT NULL,
  F22 TEXT NULL,
  F23 TEXT NULL,
  F24 TEXT NULL,
  F25 TEXT NULL,
  F26 TEXT NULL,
  F27 TEXT NULL,
  F28 TEXT NULL,
  F29 TEXT NULL,
  F30 TEXT NULL,
  F31 TEXT NULL,
  F32 TEXT NULL,
  F33 TEXT NULL,
  F34 TEXT NULL,
  F35 TEXT NULL,
  F36 TEXT NULL,
  F37 TEXT NULL,
  F38 TEXT NULL,
  F39 TEXT NULL,
  F40 TEXT NULL,
  F41 TEXT NULL,
  F42 TEXT NULL,
  F43 TEXT NULL,
  F44 TEXT NULL,
  F45 TEXT NULL,
  F46 TEXT NULL,
  F47 TEXT NULL,
  F48 TEXT NULL,
  F49 TEXT NULL,
  F50 TEXT NULL,
  DatTim DATETIME NULL,
  Ser VARCHAR(255) NULL,
  CengJi VARCHAR(50) NULL,
  CJID2 VARCHAR(255) NULL,
  CJID3 VARCHAR(255) NULL,
  CusProModID INT NOT NULL DEFAULT 0,
  pribdnum INT NOT NULL DEFAULT 0
);

-- 自定义日期: the year, month and day definitions of one date part (TarListID).
CREATE TABLE IF NOT EXISTS DateZDY (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TarListID INT NOT NULL DEFAULT 0,
  Year_ZDY TEXT NULL,
  Mon_ZDY TEXT NULL,
  Day_ZDY TEXT NULL
);

-- 自定义日期列表: ZDYType 1 year, 2 month, 3 day.
CREATE TABLE IF NOT EXISTS DateZDYMod (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ZDYType INT NOT NULL DEFAULT 0,
  ZDY_YMD TEXT NULL
);

-- The bound data source (PubFun.DataSource): one row, updated only.
CREATE TABLE IF NOT EXISTS DataType (
  DataType INT NOT NULL DEFAULT 0
);

-- The bound SQL Server table: one row, updated only.
CREATE TABLE IF NOT EXISTS SQL_SERVER (
  Row INT NOT NULL DEFAULT 1,
  TableName VARCHAR(255) NOT NULL DEFAULT ''
);

-- 参数: one row, updated only (par4/par9 offsets, par10/par11 control source, par17-20 device).
CREATE TABLE IF NOT EXISTS par (
  par4 VARCHAR(255) NOT NULL DEFAULT '0',
  par9 VARCHAR(255) NOT NULL DEFAULT '0',
  par10 VARCHAR(255) NOT NULL DEFAULT '',
  par11 VARCHAR(255) NOT NULL DEFAULT '',
  par17 VARCHAR(255) NOT NULL DEFAULT '',
  par18 VARCHAR(255) NOT NULL DEFAULT '',
  par19 VARCHAR(255) NOT NULL DEFAULT '',
  par20 VARCHAR(255) NOT NULL DEFAULT ''
);

-- 打印机: one row; PriA is the printer PriLab prints to (the CUPS queue PDF here).
CREATE TABLE IF NOT EXISTS Pri (
  PriA VARCHAR(255) NOT NULL DEFAULT '',
  PriB VARCHAR(255) NOT NULL DEFAULT '',
  PriC VARCHAR(255) NOT NULL DEFAULT ''
);

-- 用户: the admin password DataSearch reads for a reprint (UserSty '管理员').
CREATE TABLE IF NOT EXISTS useradm (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserPW VARCHAR(255) NOT NULL DEFAULT '',
  UserSty VARCHAR(50) NOT NULL DEFAULT ''
);

-- 客户产品模板组: the templates of a product and the printer slot of each (reprint).
CREATE TABLE IF NOT EXISTS ProModMan (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CengJi VARCHAR(50) NULL,
  Mod1 VARCHAR(255) NULL,
  Mod2 VARCHAR(255) NULL,
  Mod3 VARCHAR(255) NULL,
  PriNumA INT NOT NULL DEFAULT 0,
  PriNumB INT NOT NULL DEFAULT 0,
  PriNumC INT NOT NULL DEFAULT 0
);

-- The single rows the code updates without inserting.
INSERT INTO DataType (DataType) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM DataType);
INSERT INTO SQL_SERVER (Row, TableName) SELECT 1, '' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SQL_SERVER);
INSERT INTO par (par4) SELECT '0' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM par);
INSERT INTO Pri (PriA, PriB, PriC) SELECT 'PDF', 'PDF', 'PDF' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Pri);
