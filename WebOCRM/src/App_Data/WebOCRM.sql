-- WebOCRM schema (SQLite): one table for each table the code names, with seed rows.
CREATE TABLE Melvovex_StarCRM_Company (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Director TEXT,
  Melvovex_StarCRM_BuildTime TEXT,
  Melvovex_StarCRM_Phone TEXT,
  Melvovex_StarCRM_Fax TEXT,
  Melvovex_StarCRM_Address TEXT,
  Melvovex_StarCRM_Postnum TEXT,
  Melvovex_StarCRM_URL TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Email TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Smtp TEXT,
  Melvovex_StarCRM_SmtpPassword TEXT
);

CREATE TABLE Melvovex_StarCRM_DepartMent (
  DepartMentCode INTEGER PRIMARY KEY,
  Name TEXT,
  Manager TEXT,
  Phone TEXT,
  Fax TEXT,
  Address TEXT,
  Postnum TEXT,
  Btime TEXT,
  Info TEXT,
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Employee (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  PassWord TEXT,
  RightCode TEXT DEFAULT '',
  RoleCode TEXT DEFAULT '',
  Melvovex_StarCRM_Department TEXT,
  Css TEXT DEFAULT '',
  PageSizeB INTEGER DEFAULT 10,
  PageSizeS INTEGER DEFAULT 10,
  NavType TEXT DEFAULT 'menu',
  IsOnline TEXT DEFAULT 'N',
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_DepartTask (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Author TEXT,
  Melvovex_StarCRM_TO TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_StartTime TEXT,
  Melvovex_StarCRM_EndTime TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Percent TEXT,
  Melvovex_StarCRM_Problem TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Task (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Value TEXT,
  Melvovex_StarCRM_From TEXT,
  Melvovex_StarCRM_TO TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_StartTime TEXT,
  Melvovex_StarCRM_EndTime TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Percent TEXT,
  Melvovex_StarCRM_Problem TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_WriteTime TEXT,
  Melvovex_StarCRM_IsChecked TEXT DEFAULT 'N',
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_WorkLogs (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_CoName TEXT,
  Melvovex_StarCRM_Way TEXT,
  Melvovex_StarCRM_FromTime TEXT,
  Melvovex_StarCRM_ToTime TEXT,
  Melvovex_StarCRM_From TEXT,
  Melvovex_StarCRM_To TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Money NUMERIC,
  Melvovex_StarCRM_Result TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_ShortBoard (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Author TEXT,
  Melvovex_StarCRM_Employee TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_Rate TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_IsCompany TEXT DEFAULT 'N',
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_BargainEm (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Project TEXT,
  Melvovex_StarCRM_subscribe TEXT,
  Melvovex_StarCRM_A TEXT,
  Melvovex_StarCRM_B TEXT,
  Melvovex_StarCRM_Aagent TEXT,
  Melvovex_StarCRM_Bagent TEXT,
  Melvovex_StarCRM_ASignDate TEXT,
  Melvovex_StarCRM_BSginDate TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Message (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_From TEXT,
  Melvovex_StarCRM_To TEXT,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Readtime TEXT,
  Melvovex_StarCRM_IsChecked TEXT DEFAULT 'N',
  Melvovex_StarCRM_Type TEXT,
  Melvovex_StarCRM_Status TEXT DEFAULT 'act',
  Melvovex_StarCRM_Email TEXT,
  Melvovex_StarCRM_Info TEXT
);

CREATE TABLE Melvovex_StarCRM_Client (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_ClinetType TEXT,
  Melvovex_StarCRM_Character TEXT,
  Melvovex_StarCRM_Vocation TEXT,
  Melvovex_StarCRM_Relation TEXT,
  Melvovex_StarCRM_Employee TEXT,
  Melvovex_StarCRM_FirstTime TEXT,
  Melvovex_StarCRM_LatelyTime TEXT,
  Melvovex_StarCRM_Country TEXT,
  Melvovex_StarCRM_Provine TEXT,
  Melvovex_StarCRM_Region TEXT,
  Melvovex_StarCRM_City TEXT,
  Melvovex_StarCRM_Phone TEXT,
  Melvovex_StarCRM_Fax TEXT,
  Melvovex_StarCRM_Email TEXT,
  Melvovex_StarCRM_URL TEXT,
  Melvovex_StarCRM_Address TEXT,
  Melvovex_StarCRM_Postnum TEXT,
  Melvovex_StarCRM_Mproduct TEXT,
  Melvovex_StarCRM_Muser TEXT,
  Melvovex_StarCRM_Pdetp TEXT,
  Melvovex_StarCRM_Mdept TEXT,
  Melvovex_StarCRM_Corporation TEXT,
  Melvovex_StarCRM_Manager TEXT,
  Melvovex_StarCRM_Peoples TEXT,
  Melvovex_StarCRM_Turnover TEXT,
  Melvovex_StarCRM_Fstatus TEXT,
  Melvovex_StarCRM_RegTime TEXT,
  Melvovex_StarCRM_Bank TEXT,
  Melvovex_StarCRM_BankAccount TEXT,
  Melvovex_StarCRM_Farea TEXT,
  Melvovex_StarCRM_Tax TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Recorder TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  Locked TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Linkman (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Sex TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Dept TEXT,
  Melvovex_StarCRM_Class TEXT,
  Melvovex_StarCRM_Work TEXT,
  Melvovex_StarCRM_Postion TEXT,
  Melvovex_StarCRM_Tech TEXT,
  Melvovex_StarCRM_Phone TEXT,
  Melvovex_StarCRM_Mobile TEXT,
  Melvovex_StarCRM_Fax TEXT,
  Melvovex_StarCRM_Email TEXT,
  Melvovex_StarCRM_Country TEXT,
  Melvovex_StarCRM_City TEXT,
  Melvovex_StarCRM_Address TEXT,
  Melvovex_StarCRM_Postnum TEXT,
  Melvovex_StarCRM_URL TEXT,
  Melvovex_StarCRM_Birthday TEXT,
  Melvovex_StarCRM_Like TEXT,
  Melvovex_StarCRM_NationPlace TEXT,
  Melvovex_StarCRM_Nation TEXT,
  Melvovex_StarCRM_Mate TEXT,
  Melvovex_StarCRM_ContactName TEXT,
  Melvovex_StarCRM_ContactPhone TEXT,
  Melvovex_StarCRM_Identity TEXT,
  Melvovex_StarCRM_Salary TEXT,
  Melvovex_StarCRM_Bank TEXT,
  Melvovex_StarCRM_ATM TEXT,
  Melvovex_StarCRM_ICQ TEXT,
  Melvovex_StarCRM_OICQ TEXT,
  Melvovex_StarCRM_MSN TEXT,
  Melvovex_StarCRM_LT TEXT,
  Melvovex_StarCRM_FirstTime TEXT,
  Melvovex_StarCRM_LatelyTime TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Recorder TEXT,
  Melvovex_StarCRM_IsMailList TEXT DEFAULT 'N',
  Melvovex_StarCRM_IsWeb TEXT DEFAULT 'N',
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  Locked TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Action (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_CoName TEXT,
  Melvovex_StarCRM_Type TEXT,
  Melvovex_StarCRM_Way TEXT,
  Melvovex_StarCRM_FromTime TEXT,
  Melvovex_StarCRM_ToTime TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Project TEXT,
  Melvovex_StarCRM_Rate TEXT,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_Info TEXT,
  IsNotify TEXT DEFAULT 'N',
  BeforeDay INTEGER DEFAULT 0,
  BeforeHour INTEGER DEFAULT 0,
  BeforeMinute INTEGER DEFAULT 0,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Service (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_CoName TEXT,
  Melvovex_StarCRM_Type TEXT,
  Melvovex_StarCRM_Way TEXT,
  Melvovex_StarCRM_FromTime TEXT,
  Melvovex_StarCRM_ToTime TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Project TEXT,
  Melvovex_StarCRM_Rate TEXT,
  Melvovex_StarCRM_Money NUMERIC,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Project (
  ProjectId INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Project TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Employee TEXT,
  Melvovex_StarCRM_Order TEXT,
  SumCount NUMERIC DEFAULT 0,
  StartTime TEXT,
  EndTime TEXT,
  Info TEXT,
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Image (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Client TEXT,
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_File (
  Melvovex_StarCRM_ID INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_ContentType TEXT,
  Melvovex_StarCRM_Size INTEGER,
  Melvovex_StarCRM_Ole BLOB,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Client TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Project TEXT,
  Melvovex_StarCRM_Employee TEXT,
  Melvovex_StarCRM_Class TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_Uploader TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Leave (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Type TEXT,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Author TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_StartTime TEXT,
  Melvovex_StarCRM_EndTime TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_OKMan TEXT,
  Melvovex_StarCRM_OKTime TEXT,
  Melvovex_StarCRM_IsChecked TEXT DEFAULT 'N',
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_NeedMoney (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Type TEXT,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Author TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_OKMan TEXT,
  Melvovex_StarCRM_OKTime TEXT,
  Melvovex_StarCRM_IsChecked TEXT DEFAULT 'N',
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_NeedReimb (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Type TEXT,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Author TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_OKMan TEXT,
  Melvovex_StarCRM_OKTime TEXT,
  Melvovex_StarCRM_IsChecked TEXT DEFAULT 'N',
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_OutSide (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Author TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_StartTime TEXT,
  Melvovex_StarCRM_EndTime TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_OKMan TEXT,
  Melvovex_StarCRM_OKTime TEXT,
  Melvovex_StarCRM_IsChecked TEXT DEFAULT 'N',
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Notes (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Title TEXT,
  Melvovex_StarCRM_Author TEXT,
  Melvovex_StarCRM_Time TEXT,
  NotifyTime TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_IsChecked TEXT DEFAULT 'N',
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Bargain (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Project TEXT,
  Melvovex_StarCRM_subscribe TEXT,
  Melvovex_StarCRM_A TEXT,
  Melvovex_StarCRM_B TEXT,
  Melvovex_StarCRM_Aagent TEXT,
  Melvovex_StarCRM_Bagent TEXT,
  Melvovex_StarCRM_ASignDate TEXT,
  Melvovex_StarCRM_BSginDate TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Knowledge (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Class TEXT,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  Locked TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Meeting (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Chair TEXT,
  Melvovex_StarCRM_StartTime TEXT,
  Melvovex_StarCRM_EndTime TEXT,
  Melvovex_StarCRM_People TEXT,
  Melvovex_StarCRM_Prior TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  Locked TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_ChairTalk (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_ChairMan TEXT,
  Melvovex_StarCRM_Address TEXT,
  Melvovex_StarCRM_JionMan TEXT,
  Melvovex_StarCRM_StartTime TEXT,
  Melvovex_StarCRM_EndTime TEXT,
  Melvovex_StarCRM_Pay NUMERIC DEFAULT 0,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Provide (
  Melvovex_StarCRM_Id INTEGER PRIMARY KEY,
  Melvovex_StarCRM_Name TEXT,
  Melvovex_StarCRM_Time TEXT,
  Melvovex_StarCRM_Country TEXT,
  Melvovex_StarCRM_Province TEXT,
  Melvovex_StarCRM_City TEXT,
  Melvovex_StarCRM_Region TEXT,
  Melvovex_StarCRM_Address TEXT,
  Melvovex_StarCRM_Postnum TEXT,
  Melvovex_StarCRM_Linkman TEXT,
  Melvovex_StarCRM_Phone TEXT,
  Melvovex_StarCRM_Fax TEXT,
  Melvovex_StarCRM_Mail TEXT,
  Melvovex_StarCRM_URL TEXT,
  Melvovex_StarCRM_Bank TEXT,
  Melvovex_StarCRM_BankAccount TEXT,
  Melvovex_StarCRM_TimeLimit TEXT,
  Melvovex_StarCRM_Info TEXT,
  Melvovex_StarCRM_Department TEXT,
  Melvovex_StarCRM_IsPublic TEXT DEFAULT 'N',
  DeleteFlag TEXT DEFAULT 'N'
);

CREATE TABLE Melvovex_StarCRM_Province (
  ID INTEGER PRIMARY KEY,
  Province TEXT
);

CREATE TABLE Melvovex_StarCRM_City (
  ID INTEGER PRIMARY KEY,
  ProvinceID INTEGER,
  City TEXT,
  AreaCoding TEXT,
  ZIP TEXT
);

CREATE TABLE ErrLog (
  ID INTEGER PRIMARY KEY,
  ErrTime TEXT,
  Operator TEXT,
  ErrDescrition TEXT,
  ErrNumber INTEGER,
  ErrPosition TEXT
);

CREATE TABLE OperateLog (
  ID INTEGER PRIMARY KEY,
  DepartMentCode TEXT,
  Operator TEXT,
  Operatetime TEXT,
  OPerating TEXT,
  OperateObject TEXT
);

-- SQL Server reads an empty text stored in a datetime column as 1900-01-01; the calendars convert
-- these times, which the edit pages let through empty.
CREATE TRIGGER Action_EmptyTimes_Insert AFTER INSERT ON Melvovex_StarCRM_Action BEGIN
  UPDATE Melvovex_StarCRM_Action SET Melvovex_StarCRM_FromTime = CASE WHEN trim(Melvovex_StarCRM_FromTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_FromTime END,
    Melvovex_StarCRM_ToTime = CASE WHEN trim(Melvovex_StarCRM_ToTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_ToTime END WHERE rowid = new.rowid;
END;
CREATE TRIGGER Action_EmptyTimes_Update AFTER UPDATE OF Melvovex_StarCRM_FromTime, Melvovex_StarCRM_ToTime ON Melvovex_StarCRM_Action BEGIN
  UPDATE Melvovex_StarCRM_Action SET Melvovex_StarCRM_FromTime = CASE WHEN trim(Melvovex_StarCRM_FromTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_FromTime END,
    Melvovex_StarCRM_ToTime = CASE WHEN trim(Melvovex_StarCRM_ToTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_ToTime END WHERE rowid = new.rowid;
END;
CREATE TRIGGER Service_EmptyTimes_Insert AFTER INSERT ON Melvovex_StarCRM_Service BEGIN
  UPDATE Melvovex_StarCRM_Service SET Melvovex_StarCRM_FromTime = CASE WHEN trim(Melvovex_StarCRM_FromTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_FromTime END,
    Melvovex_StarCRM_ToTime = CASE WHEN trim(Melvovex_StarCRM_ToTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_ToTime END WHERE rowid = new.rowid;
END;
CREATE TRIGGER Service_EmptyTimes_Update AFTER UPDATE OF Melvovex_StarCRM_FromTime, Melvovex_StarCRM_ToTime ON Melvovex_StarCRM_Service BEGIN
  UPDATE Melvovex_StarCRM_Service SET Melvovex_StarCRM_FromTime = CASE WHEN trim(Melvovex_StarCRM_FromTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_FromTime END,
    Melvovex_StarCRM_ToTime = CASE WHEN trim(Melvovex_StarCRM_ToTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_ToTime END WHERE rowid = new.rowid;
END;
CREATE TRIGGER WorkLogs_EmptyTimes_Insert AFTER INSERT ON Melvovex_StarCRM_WorkLogs BEGIN
  UPDATE Melvovex_StarCRM_WorkLogs SET Melvovex_StarCRM_FromTime = CASE WHEN trim(Melvovex_StarCRM_FromTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_FromTime END,
    Melvovex_StarCRM_ToTime = CASE WHEN trim(Melvovex_StarCRM_ToTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_ToTime END WHERE rowid = new.rowid;
END;
CREATE TRIGGER WorkLogs_EmptyTimes_Update AFTER UPDATE OF Melvovex_StarCRM_FromTime, Melvovex_StarCRM_ToTime ON Melvovex_StarCRM_WorkLogs BEGIN
  UPDATE Melvovex_StarCRM_WorkLogs SET Melvovex_StarCRM_FromTime = CASE WHEN trim(Melvovex_StarCRM_FromTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_FromTime END,
    Melvovex_StarCRM_ToTime = CASE WHEN trim(Melvovex_StarCRM_ToTime) = '' THEN '1900-01-01' ELSE Melvovex_StarCRM_ToTime END WHERE rowid = new.rowid;
END;
-- ErrLog.WriteLog writes DateTime.Now.ToString(), MM/dd/yyyy HH:mm:ss in the invariant culture the
-- site runs in; SQL Server kept a datetime, so the log is stored as yyyy-MM-dd HH:mm:ss to sort by time.
CREATE TRIGGER ErrLog_Time AFTER INSERT ON ErrLog
WHEN new.ErrTime GLOB '[01][0-9]/[0-3][0-9]/[0-9][0-9][0-9][0-9] [0-2][0-9]:[0-5][0-9]:[0-5][0-9]' BEGIN
  UPDATE ErrLog SET ErrTime = substr(ErrTime, 7, 4) || '-' || substr(ErrTime, 1, 2) || '-' || substr(ErrTime, 4, 2) || substr(ErrTime, 11)
  WHERE ID = new.ID;
END;

INSERT INTO Melvovex_StarCRM_Company (Melvovex_StarCRM_Id, Melvovex_StarCRM_Name, Melvovex_StarCRM_Director, Melvovex_StarCRM_BuildTime, Melvovex_StarCRM_Phone, Melvovex_StarCRM_Fax, Melvovex_StarCRM_Address, Melvovex_StarCRM_Postnum, Melvovex_StarCRM_URL, Melvovex_StarCRM_Linkman, Melvovex_StarCRM_Email, Melvovex_StarCRM_Info, Melvovex_StarCRM_Smtp, Melvovex_StarCRM_SmtpPassword)
  VALUES (1, '示例公司', 'admin', '2000-1-1', '', '', '', '', '', 'admin', '', '', '', '');

INSERT INTO Melvovex_StarCRM_DepartMent (DepartMentCode, Name, Manager, Phone, Fax, Address, Postnum, Btime, Info, DeleteFlag)
  VALUES (1, '总经理室', 'admin', '', '', '', '', '2000-1-1', '', 'N');

INSERT INTO Melvovex_StarCRM_Employee (Melvovex_StarCRM_Id, Melvovex_StarCRM_Name, PassWord, RightCode, RoleCode, Melvovex_StarCRM_Department, Css, PageSizeB, PageSizeS, NavType, IsOnline, Melvovex_StarCRM_IsPublic, DeleteFlag)
  VALUES (1, 'admin', 'admin', '客户,人事,办公,网站,库存,销售,系统管理员', '管理员', '总经理室', '', 10, 10, 'menu', 'N', 'Y', 'N');

INSERT INTO Melvovex_StarCRM_Province (ID, Province) VALUES
  (1, '北京市'), (2, '天津市'), (3, '河北省'), (4, '山西省'), (5, '内蒙古自治区'),
  (6, '辽宁省'), (7, '吉林省'), (8, '黑龙江省'), (9, '上海市'), (10, '江苏省'),
  (11, '浙江省'), (12, '安徽省'), (13, '福建省'), (14, '江西省'), (15, '山东省'),
  (16, '河南省'), (17, '湖北省'), (18, '湖南省'), (19, '广东省'), (20, '广西壮族自治区'),
  (21, '海南省'), (22, '重庆市'), (23, '四川省'), (24, '贵州省'), (25, '云南省'),
  (26, '西藏自治区'), (27, '陕西省'), (28, '甘肃省'), (29, '青海省'), (30, '宁夏回族自治区'),
  (31, '新疆维吾尔自治区'), (32, '台湾省'), (33, '香港特别行政区'), (34, '澳门特别行政区');

INSERT INTO Melvovex_StarCRM_City (ID, ProvinceID, City, AreaCoding, ZIP) VALUES
  (1, 1, '北京', '010', '100000'),
  (2, 2, '天津', '022', '300000'),
  (3, 3, '石家庄', '0311', '050000'),
  (4, 4, '太原', '0351', '030000'),
  (5, 5, '呼和浩特', '0471', '010000'),
  (6, 6, '沈阳', '024', '110000'),
  (7, 7, '长春', '0431', '130000'),
  (8, 8, '哈尔滨', '0451', '150000'),
  (9, 9, '上海', '021', '200000'),
  (10, 10, '南京', '025', '210000'),
  (11, 11, '杭州', '0571', '310000'),
  (12, 12, '合肥', '0551', '230000'),
  (13, 13, '福州', '0591', '350000'),
  (14, 14, '南昌', '0791', '330000'),
  (15, 15, '济南', '0531', '250000'),
  (16, 16, '郑州', '0371', '450000'),
  (17, 17, '武汉', '027', '430000'),
  (18, 18, '长沙', '0731', '410000'),
  (19, 19, '广州', '020', '510000'),
  (20, 20, '南宁', '0771', '530000'),
  (21, 21, '海口', '0898', '570000'),
  (22, 22, '重庆', '023', '400000'),
  (23, 23, '成都', '028', '610000'),
  (24, 24, '贵阳', '0851', '550000'),
  (25, 25, '昆明', '0871', '650000'),
  (26, 26, '拉萨', '0891', '850000'),
  (27, 27, '西安', '029', '710000'),
  (28, 28, '兰州', '0931', '730000'),
  (29, 29, '西宁', '0971', '810000'),
  (30, 30, '银川', '0951', '750000'),
  (31, 31, '乌鲁木齐', '0991', '830000'),
  (32, 32, '台北', '02', '100'),
  (33, 33, '香港', '852', '999077'),
  (34, 34, '澳门', '853', '999078');
