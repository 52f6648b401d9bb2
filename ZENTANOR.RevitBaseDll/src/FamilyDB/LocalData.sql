-- The local standard family library (SQLite): the Std_ tables of the family library schema
-- (011's database script), the key counter and the server paths, with their first rows. Dates
-- are kept as text, in whatever form the data access writes them. Then the standard library
-- itself: for each class group the add-ins ask for, its root class (the group number in Remark),
-- the classes below it, their families with their types and parameter values, and each family's
-- file, kept in DB\Files\<SavePath>\ (the build copies them there from 022's DB\Files).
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
-- 门 (DbClassGroups.Door) and 窗 (Window): the classes are the door and window kinds of the dialog; a family is named by the kind's prefix and the number of its shape (MCFixNames), sized by 宽度 and 高度
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Door','门','Local-Std_JZ-Door','Std_JZ',1,0,'CLASSLEVELS=1');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Door_PkS','单扇平开门','Local-Std_JZ-Door-Door_PkS','Door',NULL,0,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Door_PkD','双扇平开门','Local-Std_JZ-Door-Door_PkD','Door',NULL,1,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PkdoorS_1','PkdoorS_1','PkdoorS_1','Door_PkS',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PkdoorS_1',0,'PkdoorS_1.rfa','PkdoorS_1.rfa','PkdoorS_1');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkdoorS_1_1','PkdoorS_1',0,'宽度','宽度',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkdoorS_1_2','PkdoorS_1',0,'高度','高度',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkdoorS_1_T1','900x2100','900x2100','PkdoorS_1',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorS_1_1','PkdoorS_1_T1',1,'900','900');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorS_1_2','PkdoorS_1_T1',1,'2100','2100');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkdoorS_1_T2','1000x2100','1000x2100','PkdoorS_1',1);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorS_1_1','PkdoorS_1_T2',1,'1000','1000');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorS_1_2','PkdoorS_1_T2',1,'2100','2100');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PkdoorS_2','PkdoorS_2','PkdoorS_2','Door_PkS',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PkdoorS_2',0,'PkdoorS_2.rfa','PkdoorS_2.rfa','PkdoorS_2');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkdoorS_2_1','PkdoorS_2',0,'宽度','宽度',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkdoorS_2_2','PkdoorS_2',0,'高度','高度',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkdoorS_2_T1','1000x2100','1000x2100','PkdoorS_2',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorS_2_1','PkdoorS_2_T1',1,'1000','1000');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorS_2_2','PkdoorS_2_T1',1,'2100','2100');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PkdoorD_1','PkdoorD_1','PkdoorD_1','Door_PkD',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PkdoorD_1',0,'PkdoorD_1.rfa','PkdoorD_1.rfa','PkdoorD_1');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkdoorD_1_1','PkdoorD_1',0,'宽度','宽度',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkdoorD_1_2','PkdoorD_1',0,'高度','高度',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkdoorD_1_T1','1500x2100','1500x2100','PkdoorD_1',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorD_1_1','PkdoorD_1_T1',1,'1500','1500');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkdoorD_1_2','PkdoorD_1_T1',1,'2100','2100');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Window','窗','Local-Std_JZ-Window','Std_JZ',2,1,'CLASSLEVELS=2');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Window_PkS','单扇平开窗','Local-Std_JZ-Window-Window_PkS','Window',NULL,0,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Window_PkD','双扇平开窗','Local-Std_JZ-Window-Window_PkD','Window',NULL,1,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PkwS_1','PkwS_1','PkwS_1','Window_PkS',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PkwS_1',0,'PkwS_1.rfa','PkwS_1.rfa','PkwS_1');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkwS_1_1','PkwS_1',0,'宽度','宽度',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkwS_1_2','PkwS_1',0,'高度','高度',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkwS_1_T1','600x1500','600x1500','PkwS_1',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwS_1_1','PkwS_1_T1',1,'600','600');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwS_1_2','PkwS_1_T1',1,'1500','1500');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkwS_1_T2','900x1500','900x1500','PkwS_1',1);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwS_1_1','PkwS_1_T2',1,'900','900');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwS_1_2','PkwS_1_T2',1,'1500','1500');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PkwS_2','PkwS_2','PkwS_2','Window_PkS',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PkwS_2',0,'PkwS_2.rfa','PkwS_2.rfa','PkwS_2');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkwS_2_1','PkwS_2',0,'宽度','宽度',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkwS_2_2','PkwS_2',0,'高度','高度',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkwS_2_T1','900x1500','900x1500','PkwS_2',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwS_2_1','PkwS_2_T1',1,'900','900');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwS_2_2','PkwS_2_T1',1,'1500','1500');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PkwD_1','PkwD_1','PkwD_1','Window_PkD',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PkwD_1',0,'PkwD_1.rfa','PkwD_1.rfa','PkwD_1');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkwD_1_1','PkwD_1',0,'宽度','宽度',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('PkwD_1_2','PkwD_1',0,'高度','高度',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkwD_1_T1','1500x1500','1500x1500','PkwD_1',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwD_1_1','PkwD_1_T1',1,'1500','1500');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwD_1_2','PkwD_1_T1',1,'1500','1500');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PkwD_1_T2','1800x1500','1800x1500','PkwD_1',1);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwD_1_1','PkwD_1_T2',1,'1800','1800');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('PkwD_1_2','PkwD_1_T2',1,'1500','1500');
-- 建筑柱 (DbClassGroups.Arc, Column): a class named with 砼 is concrete
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('ACColumn','建筑柱','Local-Std_JZ-ACColumn','Std_JZ',3,2,'CLASSLEVELS=3');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('ACColumn_T','砼柱','Local-Std_JZ-ACColumn-ACColumn_T','ACColumn',NULL,0,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('AC_JuXing','矩形建筑柱','矩形建筑柱','ACColumn_T',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('AC_JuXing',0,'矩形建筑柱.rfa','矩形建筑柱.rfa','AC_JuXing');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('AC_JuXing_1','AC_JuXing',0,'b','b',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('AC_JuXing_2','AC_JuXing',0,'h','h',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('AC_JuXing_T1','400x400','400x400','AC_JuXing',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('AC_JuXing_1','AC_JuXing_T1',1,'400','400');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('AC_JuXing_2','AC_JuXing_T1',1,'400','400');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('AC_JuXing_T2','400x600','400x600','AC_JuXing',1);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('AC_JuXing_1','AC_JuXing_T2',1,'400','400');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('AC_JuXing_2','AC_JuXing_T2',1,'600','600');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('AC_YuanXing','圆形建筑柱','圆形建筑柱','ACColumn_T',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('AC_YuanXing',0,'圆形建筑柱.rfa','圆形建筑柱.rfa','AC_YuanXing');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('AC_YuanXing_1','AC_YuanXing',0,'d','d',2,0);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('AC_YuanXing_T1','400','400','AC_YuanXing',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('AC_YuanXing_1','AC_YuanXing_T1',1,'400','400');
-- 结构柱 (DbClassGroups.Struct, StrColumn)
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('STColumn','结构柱','Local-Std_JG-STColumn','Std_JG',4,0,'CLASSLEVELS=4');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('STColumn_T','砼柱','Local-Std_JG-STColumn-STColumn_T','STColumn',NULL,0,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('ST_JuXing','矩形柱','矩形柱','STColumn_T',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('ST_JuXing',0,'矩形柱.rfa','矩形柱.rfa','ST_JuXing');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('ST_JuXing_1','ST_JuXing',0,'b','b',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('ST_JuXing_2','ST_JuXing',0,'h','h',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('ST_JuXing_T1','400x400','400x400','ST_JuXing',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('ST_JuXing_1','ST_JuXing_T1',1,'400','400');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('ST_JuXing_2','ST_JuXing_T1',1,'400','400');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('ST_JuXing_T2','500x500','500x500','ST_JuXing',1);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('ST_JuXing_1','ST_JuXing_T2',1,'500','500');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('ST_JuXing_2','ST_JuXing_T2',1,'500','500');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('ST_YuanXing','圆形结构柱','圆形结构柱','STColumn_T',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('ST_YuanXing',0,'圆形结构柱.rfa','圆形结构柱.rfa','ST_YuanXing');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('ST_YuanXing_1','ST_YuanXing',0,'d','d',2,0);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('ST_YuanXing_T1','500','500','ST_YuanXing',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('ST_YuanXing_1','ST_YuanXing_T1',1,'500','500');
-- 台阶 (DbClassGroups.Step), 老虎窗 (TigWindow), 阳台 (阳台)
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Step','台阶','Local-Std_JZ-Step','Std_JZ',NULL,3,'CLASSLEVELS=18');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Step_1','自由放置','Local-Std_JZ-Step-Step_1','Step',NULL,0,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('TJ_ErMian','二面台阶','二面台阶','Step_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('TJ_ErMian',0,'二面台阶.rfa','二面台阶.rfa','TJ_ErMian');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('TJ_ErMian_1','TJ_ErMian',0,'b','b',2,0);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('TJ_ErMian_T1','b300','b300','TJ_ErMian',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('TJ_ErMian_1','TJ_ErMian_T1',1,'300','300');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('TJ_PoDao','坡道','坡道','Step_1',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('TJ_PoDao',0,'坡道.rfa','坡道.rfa','TJ_PoDao');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('TJ_PoDao_1','TJ_PoDao',0,'b','b',2,0);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('TJ_PoDao_T1','b1200','b1200','TJ_PoDao',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('TJ_PoDao_1','TJ_PoDao_T1',1,'1200','1200');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('TigWindow','老虎窗','Local-Std_JZ-TigWindow','Std_JZ',NULL,4,'CLASSLEVELS=19');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('TigWindow_1','老虎窗','Local-Std_JZ-TigWindow-TigWindow_1','TigWindow',NULL,0,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('LHC_ShuangPo','双坡老虎窗','双坡老虎窗','TigWindow_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('LHC_ShuangPo',0,'双坡老虎窗.rfa','双坡老虎窗.rfa','LHC_ShuangPo');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('LHC_ShuangPo_1','LHC_ShuangPo',0,'b','b',2,0);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('LHC_ShuangPo_T1','b1200','b1200','LHC_ShuangPo',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('LHC_ShuangPo_1','LHC_ShuangPo_T1',1,'1200','1200');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('LHC_DanPo','单坡老虎窗','单坡老虎窗','TigWindow_1',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('LHC_DanPo',0,'单坡老虎窗.rfa','单坡老虎窗.rfa','LHC_DanPo');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('LHC_DanPo_1','LHC_DanPo',0,'b','b',2,0);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('LHC_DanPo_T1','b1200','b1200','LHC_DanPo',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('LHC_DanPo_1','LHC_DanPo_T1',1,'1200','1200');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Verandah','阳台','Local-Std_JZ-Verandah','Std_JZ',NULL,5,'CLASSLEVELS=20');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Verandah_1','悬挑阳台','Local-Std_JZ-Verandah-Verandah_1','Verandah',NULL,0,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('YT_JuXing','矩形阳台','矩形阳台','Verandah_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('YT_JuXing',0,'矩形阳台.rfa','矩形阳台.rfa','YT_JuXing');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('YT_JuXing_1','YT_JuXing',0,'b','b',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('YT_JuXing_2','YT_JuXing',0,'h','h',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('YT_JuXing_T1','1200x3000','1200x3000','YT_JuXing',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('YT_JuXing_1','YT_JuXing_T1',1,'1200','1200');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('YT_JuXing_2','YT_JuXing_T1',1,'3000','3000');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('YT_AoXing','凹形阳台','凹形阳台','Verandah_1',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('YT_AoXing',0,'凹形阳台.rfa','凹形阳台.rfa','YT_AoXing');
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('YT_AoXing_1','YT_AoXing',0,'b','b',2,0);
insert into Std_FamilyParamDef_Tb(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,StorageType,DataOrder) values('YT_AoXing_2','YT_AoXing',0,'h','h',2,1);
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('YT_AoXing_T1','1500x3600','1500x3600','YT_AoXing',0);
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('YT_AoXing_1','YT_AoXing_T1',1,'1500','1500');
insert into Std_FamilyTypeParamValue_Tb(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString) values('YT_AoXing_2','YT_AoXing_T1',1,'3600','3600');
-- 剖面标头 (DbClassGroups.SectionHead): the head styles the section tag loads by name
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('SectionHead','剖面标头','Local-Std_JZ-SectionHead','Std_JZ',NULL,6,'CLASSLEVELS=23');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('SectionHead_1','起始符号','Local-Std_JZ-SectionHead-SectionHead_1','SectionHead',NULL,0,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('SectionHead_2','末端符号','Local-Std_JZ-SectionHead-SectionHead_2','SectionHead',NULL,1,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PM_Start1','ZENTANOR_剖面标头','ZENTANOR_剖面标头','SectionHead_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PM_Start1',0,'ZENTANOR_剖面标头.rfa','ZENTANOR_剖面标头.rfa','PM_Start1');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PM_Start1_T1','ZENTANOR_剖面标头','ZENTANOR_剖面标头','PM_Start1',0);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PM_Start2','ZENTANOR_国际剖面符号_起始符号_填充','ZENTANOR_国际剖面符号_起始符号_填充','SectionHead_1',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PM_Start2',0,'ZENTANOR_国际剖面符号_起始符号_填充.rfa','ZENTANOR_国际剖面符号_起始符号_填充.rfa','PM_Start2');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PM_Start2_T1','ZENTANOR_国际剖面符号_起始符号_填充','ZENTANOR_国际剖面符号_起始符号_填充','PM_Start2',0);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PM_Start3','ZENTANOR_断面标头','ZENTANOR_断面标头','SectionHead_1',2);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PM_Start3',0,'ZENTANOR_断面标头.rfa','ZENTANOR_断面标头.rfa','PM_Start3');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PM_Start3_T1','ZENTANOR_断面标头','ZENTANOR_断面标头','PM_Start3',0);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PM_End1','ZENTANOR_剖面线末端','ZENTANOR_剖面线末端','SectionHead_2',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PM_End1',0,'ZENTANOR_剖面线末端.rfa','ZENTANOR_剖面线末端.rfa','PM_End1');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PM_End1_T1','ZENTANOR_剖面线末端','ZENTANOR_剖面线末端','PM_End1',0);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PM_End2','ZENTANOR_剖面线末端_填充','ZENTANOR_剖面线末端_填充','SectionHead_2',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PM_End2',0,'ZENTANOR_剖面线末端_填充.rfa','ZENTANOR_剖面线末端_填充.rfa','PM_End2');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PM_End2_T1','ZENTANOR_剖面线末端_填充','ZENTANOR_剖面线末端_填充','PM_End2',0);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('PM_End3','ZENTANOR_断面线末端','ZENTANOR_断面线末端','SectionHead_2',2);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('PM_End3',0,'ZENTANOR_断面线末端.rfa','ZENTANOR_断面线末端.rfa','PM_End3');
insert into Std_FamilyType_Tb(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,DataOrder) values('PM_End3_T1','ZENTANOR_断面线末端','ZENTANOR_断面线末端','PM_End3',0);
-- 模板 (DbClassGroups.Template, Temporarily, ConcreteFormYingJiao, FormWork and its parts, 背楞): the formwork part loader copies every family of the group to the family cache and loads each by its file name
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_BigBoard','大模板','Local-Std_JG-Fw_BigBoard','Std_JG',NULL,6,'CLASSLEVELS=24');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_BigBoard_1','模板','Local-Std_JG-Fw_BigBoard-Fw_BigBoard_1','Fw_BigBoard',NULL,0,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_KongBan','空板','空板','Fw_BigBoard_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_KongBan',0,'空板.rfa','空板.rfa','FW_KongBan');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_CornerBoard','角模','Local-Std_JG-Fw_CornerBoard','Std_JG',NULL,7,'CLASSLEVELS=25');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_CornerBoard_1','阴角模','Local-Std_JG-Fw_CornerBoard-Fw_CornerBoard_1','Fw_CornerBoard',NULL,0,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_CornerBoard_2','阳角模','Local-Std_JG-Fw_CornerBoard-Fw_CornerBoard_2','Fw_CornerBoard',NULL,1,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_BZYJM','标准阴角模','标准阴角模','Fw_CornerBoard_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_BZYJM',0,'标准阴角模.rfa','标准阴角模.rfa','FW_BZYJM');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_KTYJM','可调阴角模','可调阴角模','Fw_CornerBoard_1',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_KTYJM',0,'可调阴角模.rfa','可调阴角模.rfa','FW_KTYJM');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_KTYangJM','可调阳角模','可调阳角模','Fw_CornerBoard_2',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_KTYangJM',0,'可调阳角模.rfa','可调阳角模.rfa','FW_KTYangJM');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Part','模板配件','Local-Std_JG-Fw_Part','Std_JG',NULL,8,'CLASSLEVELS=27');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Part_1','穿墙螺栓','Local-Std_JG-Fw_Part-Fw_Part_1','Fw_Part',NULL,0,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Part_2','夹具','Local-Std_JG-Fw_Part-Fw_Part_2','Fw_Part',NULL,1,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Part_3','支撑','Local-Std_JG-Fw_Part-Fw_Part_3','Fw_Part',NULL,2,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Part_4','挑架','Local-Std_JG-Fw_Part-Fw_Part_4','Fw_Part',NULL,3,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_CTCQLS','成套穿墙螺栓','成套穿墙螺栓','Fw_Part_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_CTCQLS',0,'成套穿墙螺栓.rfa','成套穿墙螺栓.rfa','FW_CTCQLS');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_JiaJu','夹具','夹具','Fw_Part_2',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_JiaJu',0,'夹具.rfa','夹具.rfa','FW_JiaJu');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_SZC','上支撑','上支撑','Fw_Part_3',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_SZC',0,'上支撑.rfa','上支撑.rfa','FW_SZC');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_XZC','下支撑','下支撑','Fw_Part_3',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_XZC',0,'下支撑.rfa','下支撑.rfa','FW_XZC');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_XCZZ','斜撑支座','斜撑支座','Fw_Part_3',2);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_XCZZ',0,'斜撑支座.rfa','斜撑支座.rfa','FW_XCZZ');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_ZCLJJ','支撑连接件','支撑连接件','Fw_Part_3',3);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_ZCLJJ',0,'支撑连接件.rfa','支撑连接件.rfa','FW_ZCLJJ');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('FW_TiaoJia','挑架','挑架','Fw_Part_4',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('FW_TiaoJia',0,'挑架.rfa','挑架.rfa','FW_TiaoJia');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Beileng','背楞','Local-Std_JG-Fw_Beileng','Std_JG',NULL,9,'CLASSLEVELS=28');
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Beileng_1','背楞','Local-Std_JG-Fw_Beileng-Fw_Beileng_1','Fw_Beileng',NULL,0,NULL);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,DataOrder,Remark) values('Fw_Beileng_2','孔','Local-Std_JG-Fw_Beileng-Fw_Beileng_2','Fw_Beileng',NULL,1,NULL);
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_1','横背楞','横背楞','Fw_Beileng_1',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_1',0,'横背楞.rfa','横背楞.rfa','BL_1');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_2','竖背楞上孔1','竖背楞上孔1','Fw_Beileng_1',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_2',0,'竖背楞上孔1.rfa','竖背楞上孔1.rfa','BL_2');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_3','竖背楞上孔2','竖背楞上孔2','Fw_Beileng_1',2);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_3',0,'竖背楞上孔2.rfa','竖背楞上孔2.rfa','BL_3');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_4','竖背楞双边孔','竖背楞双边孔','Fw_Beileng_1',3);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_4',0,'竖背楞双边孔.rfa','竖背楞双边孔.rfa','BL_4');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_5','竖背楞无孔','竖背楞无孔','Fw_Beileng_1',4);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_5',0,'竖背楞无孔.rfa','竖背楞无孔.rfa','BL_5');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_6','竖背楞下孔','竖背楞下孔','Fw_Beileng_1',5);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_6',0,'竖背楞下孔.rfa','竖背楞下孔.rfa','BL_6');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_7','右孔小背楞','右孔小背楞','Fw_Beileng_1',6);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_7',0,'右孔小背楞.rfa','右孔小背楞.rfa','BL_7');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_8','左孔小背楞','左孔小背楞','Fw_Beileng_1',7);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_8',0,'左孔小背楞.rfa','左孔小背楞.rfa','BL_8');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_JiaoBeileng','角背楞','角背楞','Fw_Beileng_1',8);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_JiaoBeileng',0,'角背楞.rfa','角背楞.rfa','BL_JiaoBeileng');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_Kong','孔','孔','Fw_Beileng_2',0);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_Kong',0,'孔.rfa','孔.rfa','BL_Kong');
insert into Std_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,DataOrder) values('BL_KongBan','空板','空板','Fw_Beileng_2',1);
insert into Std_FamilyFile_Tb(Family_ID,SerialNo,FileName,Alias,SavePath) values('BL_KongBan',0,'空板.rfa','空板.rfa','FW_KongBan');
