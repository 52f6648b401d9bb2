-- The local standard family library (SQLite): the Std_ tables of the family library schema
-- (011's database script), the key counter and the server paths, with their first rows. Dates
-- are kept as text, in whatever form the data access writes them.
create table Pub_GuidKey_Tb (
   Key_Type             varchar(6)           not null,
   Key_Year             int                  not null,
   Key_Code             bigint               null,
   YearNo               varchar(2)           null,
   constraint Pub_GuidKey_Pk primary key (Key_Type, Key_Year)
);
create table Pub_Server_Tb (
   Server_ID            varchar(16)          not null,
   IP                   varchar(30)          not null,
   SavePath             varchar(600)         not null,
   XType                int                  not null,
   Flag                 int                  not null,
   Usr_ID               varchar(16)          null,
   OperDate             varchar(30)          null default CURRENT_TIMESTAMP,
   constraint Pub_Server_PK primary key (Server_ID)
);
create table Std_Class_Tb (
   Class_ID             varchar(16)          not null,
   ClassName            varchar(100)         not null,
   LevelID              varchar(300)         null,
   SuperID              varchar(16)          null,
   ZentanorCategory     int                  null,
   InCategory           int                  null,
   IsShow               tinyint              not null default 1,
   IsDefault            tinyint              not null default 0,
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             varchar(30)          null default CURRENT_TIMESTAMP,
   ModifyUsrID          varchar(16)          null,
   ModifyDate           varchar(30)          null,
   Remark               varchar(200)         null,
   constraint Std_Class_PK primary key (Class_ID)
);
create table Std_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null,
   DisplayName          varchar(100)         null,
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,
   TypeNameRegex        varchar(100)         null,
   IsShow               tinyint              not null default 1,
   IsDefault            tinyint              not null default 0,
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             varchar(30)          null default CURRENT_TIMESTAMP,
   UpdateUsrID          varchar(16)          null,
   UpdateDate           varchar(30)          null,
   Remark               varchar(250)         null,
   constraint Std_Family_PK primary key (Family_ID)
);
create table Std_FamilyParamDef_Tb (
   ParamDef_ID           varchar(16)          not null,
   Family_ID             varchar(16)          not null,
   IsShared              tinyint              not null,
   DefName               varchar(100)         not null,
   DisplayName           varchar(100)         not null,
   DefBuiltInParameter   int                  null,
   DefParameterGroup     int                  null,
   DefParameterType      int                  null,
   DefVisible            tinyint              null,
   DefIsReadOnly         tinyint              null,
   StorageType           int                  null,
   DisplayUnitType       int                  null,
   IsInstance            tinyint              null,
   Formula               varchar(200)         null,
   IsParameterLockable   tinyint              null,
   IsParameterLocked     tinyint              null,
   IsDeterminedByFormula tinyint              null,
   IsReadOnly            tinyint              null,
   IsReporting           tinyint              null,
   CanAssignFormula      tinyint              null,
   GUID                  varchar(36)          null,
   DefaultValue          varchar(200)         null,
   RangValue             varchar(600)         null,
   IsNormer              int                  null,
   IsShow                tinyint              null default 1,
   DataOrder             int                  null default 0,
   OperUsrID             varchar(16)          null,
   OperDate              varchar(30)          null default CURRENT_TIMESTAMP,
   UpdateUsrID           varchar(16)          null,
   UpdateDate            varchar(30)          null,
   constraint Std_FamilyParamDef_PK primary key (ParamDef_ID)
);
create table Std_FamilyFile_Tb (
   Family_ID            varchar(16)          not null,
   SerialNo             int                  not null,
   FileName             varchar(200)         null,
   Alias                varchar(100)         null,
   FileSize             bigint               null,
   SavePath             varchar(300)         null,
   Server_ID            varchar(16)          null,
   Picture2d            varchar(300)         null,
   Picture3d            varchar(300)         null,
   PictureSm            varchar(300)         null,
   Version              varchar(30)          null,
   Remark               varchar(300)         null,
   DownloadTimes        int                  null,
   constraint Std_FamilyFile_PK primary key (Family_ID, SerialNo)
);
create table Std_FamilyType_Tb (
   FamilyType_ID        varchar(16)          not null,
   FamilyTypeName       varchar(200)         not null,
   DisplayName          varchar(200)         not null,
   Family_ID            varchar(16)          not null,
   IsShow               tinyint              not null default 1,
   DataOrder            int                  null,
   OperUsrID            varchar(16)          null,
   OperDate             varchar(30)          null default CURRENT_TIMESTAMP,
   constraint Std_FamilyType_PK primary key (FamilyType_ID)
);
create table Std_FamilyTypeParamValue_Tb (
   ParamDef_ID          varchar(16)          not null,
   FamilyType_ID        varchar(16)          not null,
   HasValue             tinyint              null,
   StorageValue         varchar(600)         null,
   StorageValueString   varchar(600)         null,
   Remark               varchar(250)         null,
   OperUsrID            varchar(16)          null,
   OperDate             varchar(30)          null default CURRENT_TIMESTAMP,
   UpdateUsrID          varchar(16)          null,
   UpdateDate           varchar(30)          null,
   constraint Std_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
);
create table Std_ZentanorCategory_Tb (
   ZentanorCategory     int                  not null,
   ZentanorCategoryName varchar(200)         not null,
   DataOrder            int                  not null,
   constraint Std_ZentanorCategory_PK primary key (ZentanorCategory)
);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(0, '常规', 0);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(1, '门', 1);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(2, '窗', 2);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(3, '建筑柱', 3);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(4, '结构柱', 4);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(5, '梁', 5);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Local','本地标准库','Local','','0',0);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_JZ','建筑','Local-Std_JZ','Local','1',0);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_JG','结构','Local-Std_JG','Local','2',1);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_GPS','给排水','Local-Std_GPS','Local','3',2);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_NT','暖通','Local-Std_NT','Local','4',3);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_DQ','电气','Local-Std_DQ','Local','5',4);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_SYS','系统','Local-Std_SYS','Local','9',5);
