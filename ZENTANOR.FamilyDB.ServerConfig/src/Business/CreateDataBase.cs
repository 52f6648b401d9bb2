/*
 * Holds the T-SQL script that builds the family database on SQL Server. The script creates the
 * database, then for each table, view, procedure and function it drops any existing object of that
 * name and creates it again, and it ends by seeding categories, specialties, root classes and one
 * administrator user. Batches are separated by go lines, which SQL Server client tools interpret
 * rather than the server itself, so whatever executes this text has to split it at those lines.
 * The Rfa_, Priv_ and His_ tables mostly share one column layout, and the Com_*ALL_Vw views stack
 * them, tagging each row with XDataType 1, 4 or 8.
 */
namespace ZENTANOR.FamilyDB.ServerConfig.Business
{
    /// <summary>
    /// Has no members besides the constant, so the script is read as CreateDataBase.Sql without
    /// creating an instance. Every table is dropped before it is created, so recreating a table
    /// discards its rows. The seed block also deletes from the Std_ tables, Base_Specialty_Tb,
    /// Rfa_Class_Tb and Priv_Class_Tb before inserting. Com_FamilyALL_Vw names the His_Family_Tb
    /// columns one by one instead of using *, because that table carries SrcFamily_ID and XDataType
    /// beyond the Rfa_ and Priv_ layout. Union all needs equal column counts, and the view already
    /// adds its own XDataType.
    /// </summary>
    public class CreateDataBase
    {
        /// <summary>
        /// Pub_GuidKey_Sp bumps the counter for the key type and current year under rowlock and
        /// holdlock, inserting 1 when no row exists. It returns the type's last character, the
        /// two-digit year and the counter padded to 13 digits, 16 characters in all to fit the
        /// varchar(16) IDs; counter 42 ends in 0000000000042. Pub_LoginCheck_Sp gives status 0 for
        /// an unknown name or mismatched password, 2 when IsEnable is 0, and 1 otherwise; an empty
        /// password matches only a null or empty stored one. The path and level functions climb
        /// SuperID until no parent row is found, so Rfa_GetClassLevel_Fn('Rfa_JZ') yields
        /// PUBLIC-Rfa_JZ.
        /// </summary>
        public const string Sql = @"
use master
go
create database ZENTANOR_FamilyManage
go
use ZENTANOR_FamilyManage
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_User_Tb')
            and   type = 'U')
   drop table Base_User_Tb
go
create table Base_User_Tb (
   Usr_ID               varchar(16)          not null,
   Dept_ID              varchar(16)          null,
   UsrName              varchar(30)          null,
   CnName               varchar(30)          null,
   UsrPassword          varchar(100)         null,
   Sex                  tinyint              null,
   Spec_ID              char(16)             null,
   IsEnable             tinyint              null default 1,
   EnableDate           datetime             null default(getdate()),
   IsOnline             tinyint              null default 0,    
   WorkPath             varchar(300)         null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(250)         null,
   constraint Base_User_Pk primary key (Usr_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Pub_SystemConfig_Tb')
            and   type = 'U')
   drop table Pub_SystemConfig_Tb
go
create table Pub_SystemConfig_Tb (
   Config_ID            varchar(16)          not null,
   ConfigName           varchar(100)         null,
   ConfigValue          varchar(max)          null   
   constraint Pub_SystemConfig_PK primary key (Config_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_Dept_Tb')
            and   type = 'U')
   drop table Base_Dept_Tb
go
create table Base_Dept_Tb (
   Dept_ID              varchar(16)          not null,
   SuperID              varchar(16)          null default '',    
   DeptName             varchar(100)         null,
   ShortName            varchar(100)         null,  
   DataOrder            int                  null default 0,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(2000)        null
   constraint Base_Dept_PK primary key (Dept_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_Specialty_Tb')
            and   type = 'U')
   drop table Base_Specialty_Tb
go
create table Base_Specialty_Tb (
   Spec_ID              varchar(16)             not null,  
   SpecName             varchar(60)          null,   
   DataOrder            int                  null default 0,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(250)         null
   constraint Base_Specialty_PK primary key (Spec_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_Role_Tb')
            and   type = 'U')
   drop table Base_Role_Tb
go
create table Base_Role_Tb (
   Role_ID              varchar(16)          not null,   
   RoleName             varchar(60)          null,   
   DataOrder            int                  null default 0,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(250)         null,
   constraint Base_Role_PK primary key (Role_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_RoleUser_Tb')
            and   type = 'U')
   drop table Base_RoleUser_Tb
go
create table Base_RoleUser_Tb (
   Role_ID              varchar(16)          not null,
   Usr_ID               varchar(16)          not null,
   constraint Base_RoleUser_Pk primary key (Role_ID, Usr_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_RoleDept_Tb')
            and   type = 'U')
   drop table Base_RoleDept_Tb
go
create table Base_RoleDept_Tb (
   Role_ID              varchar(16)          not null,
   Dept_ID              varchar(16)          not null,
   constraint Base_RoleDept_PK primary key (Role_ID, Dept_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Pub_GuidKey_Tb')
            and   type = 'U')
   drop table Pub_GuidKey_Tb
go
create table Pub_GuidKey_Tb (
   Key_Type             varchar(6)           not null,
   Key_Year             int                  not null,
   Key_Code             bigint               null,
   YearNo               varchar(2)           null,
   constraint Pub_GuidKey_Pk primary key  (Key_Type, Key_Year)
)
go
if exists (select 1 from  sysobjects
           where  id = object_id('System_Logging_Tb')
           and   type = 'U')  
   drop table System_Logging_Tb
go
create table System_Logging_Tb
(
   Logging_ID varchar(16) not null,
   Title varchar(2000) not null,
   Content varchar(max) not null,
   Event_ID varchar(16) null,
   Module_ID varchar(16) null,
   XType  int null,
   Usr_ID varchar(16) not null,
   CnName  varchar(50) not null,
   OperDate datetime not null default(getdate()),
   Machine varchar(50) null,
   IP varchar(50) null,
   Remark varchar(max) not null,
   constraint System_Logging_PK primary key(Logging_ID)
)
go
if exists (select 1 from  sysobjects
           where  id = object_id('System_File_Tb')
           and   type = 'U')  
   drop table System_File_Tb
go
create table System_File_Tb
(	ObjectID   varchar(16) not null,
	SerialNo   int not null,
	FileName   varchar(600) null,
	ShowName   varchar(600) null,
	Alias      varchar(600) null,
	FileSize   bigint null,
	SavePath   varchar(600) null,
	FullPath   varchar(600) null,
	Server_ID  varchar(16) null,
	XType      int    null,
	Usr_ID     varchar(16) null,
	OperDate   datetime null default(getdate())
    constraint System_File_PK primary key(ObjectID, SerialNo) 
)
go
if exists (select 1 from  sysobjects
           where  id = object_id('Pub_Server_Tb')
           and   type = 'U')  
   drop table Pub_Server_Tb
go
create table Pub_Server_Tb
(	Server_ID  varchar(16)  not null,	
    IP         varchar(30)  not null,
	SavePath   varchar(600) not null,	
	XType      int          not null,
    Flag       int          not null,
	Usr_ID     varchar(16)  null,
	OperDate   datetime     null default(getdate())
    constraint Pub_Server_PK primary key(Server_ID) 
)
go
-------------------基础信息结束----------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_Class_Tb')
            and   type = 'U')
   drop table Rfa_Class_Tb
go
create table Rfa_Class_Tb
(
   Class_ID             varchar(16)          not null,
   ClassName            varchar(100)         not null,     
   LevelID              varchar(300)         null, 
   SuperID              varchar(16)          null,  
   ZentanorCategory          int                  null,
   InCategory           int                  null,
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,  
   OperDate             datetime             null default(getdate()),
   ModifyUsrID          varchar(16)          null,  
   ModifyDate           datetime             null,   
   Remark               varchar(200)         null,
   constraint Rfa_Class_PK primary key (Class_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_Family_Tb')
            and   type = 'U')
   drop table Rfa_Family_Tb
go
create table Rfa_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,     
   Remark               varchar(250)         null,   
   constraint Rfa_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyParamDef_Tb')
            and   type = 'U')
   drop table Rfa_FamilyParamDef_Tb
go
create table Rfa_FamilyParamDef_Tb (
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
    IsShow                tinyint              null default(1),   
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,    
    constraint Rfa_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyFile_Tb')
            and   type = 'U')
   drop table Rfa_FamilyFile_Tb
go
create table Rfa_FamilyFile_Tb 
(   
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
	constraint Rfa_FamilyFile_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyFileClient_Tb')
            and   type = 'U')
   drop table Rfa_FamilyFileClient_Tb
go
create table Rfa_FamilyFileClient_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(300)         null,		
    OperUsrID           varchar(16)          null,
	constraint Rfa_FamilyFileClient_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyType_Tb')
            and   type = 'U')
   drop table Rfa_FamilyType_Tb
go
create table Rfa_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint Rfa_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table Rfa_FamilyTypeParamValue_Tb
go
create table Rfa_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint Rfa_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)
go
---------------------------私有族库-------------------------------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_Class_Tb')
            and   type = 'U')
   drop table Priv_Class_Tb
go
create table Priv_Class_Tb
(
   Class_ID             varchar(16)          not null,
   ClassName            varchar(100)         not null,     
   LevelID              varchar(300)         null, 
   SuperID              varchar(16)          null,  
   ZentanorCategory          int                  null,
   InCategory           int                  null,
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,  
   OperDate             datetime             null default(getdate()),
   ModifyUsrID          varchar(16)          null,  
   ModifyDate           datetime             null,   
   Remark               varchar(200)         null,   
   constraint Priv_Class_PK primary key (Class_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_Family_Tb')
            and   type = 'U')
   drop table Priv_Family_Tb
go
create table Priv_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,     
   Remark               varchar(250)         null,   
   constraint Priv_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyParamDef_Tb')
            and   type = 'U')
   drop table Priv_FamilyParamDef_Tb
go
create table Priv_FamilyParamDef_Tb (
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
    IsShow                tinyint              null default(1),
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,
    constraint Priv_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyFile_Tb')
            and   type = 'U')
   drop table Priv_FamilyFile_Tb
go
create table Priv_FamilyFile_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(200)         null,	
	Alias                varchar(100)          null,
	FileSize             bigint               null,
	SavePath             varchar(300)         null,	
	Server_ID            varchar(16)          null,	
	Picture2d            varchar(300)         null,	
	Picture3d            varchar(300)         null,   
    PictureSm            varchar(300)         null,
    Version              varchar(30)          null,
    Remark               varchar(300)         null,
	DownloadTimes        int                  null,    
	constraint Priv_FamilyFile_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyFileClient_Tb')
            and   type = 'U')
   drop table Priv_FamilyFileClient_Tb
go
create table Priv_FamilyFileClient_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(300)         null,
    OperUsrID           varchar(16)          null,		
	constraint Priv_FamilyFileClient_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyType_Tb')
            and   type = 'U')
   drop table Priv_FamilyType_Tb
go
create table Priv_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint Priv_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table Priv_FamilyTypeParamValue_Tb
go
create table Priv_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint Priv_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)
go
----------------------------历史版本---------------------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('His_Family_Tb')
            and   type = 'U')
   drop table His_Family_Tb
go
create table His_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,       
   Remark               varchar(250)         null,   

   SrcFamily_ID         varchar(16)          not null,
   XDataType            tinyint              not null,
   constraint His_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyParamDef_Tb')
            and   type = 'U')
   drop table His_FamilyParamDef_Tb
go
create table His_FamilyParamDef_Tb (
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
    IsShow                tinyint              null default(1),
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,
    constraint His_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyFile_Tb')
            and   type = 'U')
   drop table His_FamilyFile_Tb
go
create table His_FamilyFile_Tb 
(   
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
	constraint His_FamilyFile_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyFileClient_Tb')
            and   type = 'U')
   drop table His_FamilyFileClient_Tb
go
create table His_FamilyFileClient_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(300)         null,
    OperUsrID           varchar(16)          null,		
	constraint His_FamilyFileClient_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyType_Tb')
            and   type = 'U')
   drop table His_FamilyType_Tb
go
create table His_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint His_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table His_FamilyTypeParamValue_Tb
go
create table His_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint His_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)
go
-------------------------------------------------------------------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Com_FamilyLocked_Tb')
            and   type = 'U')
   drop table Com_FamilyLocked_Tb
go
create table Com_FamilyLocked_Tb 
(   
	Family_ID            varchar(16)          not null,	
	XDataType            tinyint              not null,    
    Locked               tinyint              not null default(1),
    BeginTime            datetime             null default(getdate()), 
	CompleteTime         datetime             null,	
    OperUsrID            varchar(16)          null,
    OperCnName           varchar(50)          null,
    OperDate             datetime             null default(getdate()),	
	Remark               varchar(250)         null	
	constraint Rfa_FamilyLocked_PK primary key (Family_ID)
)
go
--------------------所有族库视图-----------------
if exists (select 1
           from  sysobjects
           where id = object_id('Com_ClassALL_Vw')
           and   type = 'V')
   drop view Com_ClassALL_Vw
go
create view Com_ClassALL_Vw
as
   select *,1 XDataType from Rfa_Class_Tb   
   union all
   select *,4 XDataType from Priv_Class_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyALL_Vw')
           and   type = 'V')
   drop view Com_FamilyALL_Vw
go
create view Com_FamilyALL_Vw
as
   select *,1 XDataType from Rfa_Family_Tb  
   union all
   select *,4 XDataType from Priv_Family_Tb
   union all
   select    [Family_ID]
			,[FamilyName]
			,[DisplayName]  			           
			,[Class_ID]
			,[Version]			
			,[InCategory]
			,[TypeNameRegex]
			,[IsShow]
            ,[IsDefault]
            ,[DataOrder]
            ,[Spec_ID]
			,[OperUsrID]
			,[OperDate]
			,[UpdateUsrID]
			,[UpdateDate]
			,[Remark],
            8 XDataType 
            from His_Family_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyFileALL_Vw')
           and   type = 'V')
   drop view Com_FamilyFileALL_Vw
go
create view Com_FamilyFileALL_Vw
as
   select *,1 XDataType from Rfa_FamilyFile_Tb  
   union all
   select *,4 XDataType from Priv_FamilyFile_Tb
   union all
   select *,8 XDataType from His_FamilyFile_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyFileClientALL_Vw')
           and   type = 'V')
   drop view Com_FamilyFileClientALL_Vw
go
create view Com_FamilyFileClientALL_Vw
as
   select *,1 XDataType from Rfa_FamilyFileClient_Tb   
   union all
   select *,4 XDataType from Priv_FamilyFileClient_Tb
   union all
   select *,8 XDataType from His_FamilyFileClient_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyParamDefALL_Vw')
           and   type = 'V')
   drop view Com_FamilyParamDefALL_Vw
go
create view Com_FamilyParamDefALL_Vw
as
   select *,1 XDataType from Rfa_FamilyParamDef_Tb   
   union all
   select *,4 XDataType from Priv_FamilyParamDef_Tb
   union all
   select *,8 XDataType from His_FamilyParamDef_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyTypeALL_Vw')
           and   type = 'V')
   drop view Com_FamilyTypeALL_Vw
go
create view Com_FamilyTypeALL_Vw
as
   select *,1 XDataType from Rfa_FamilyType_Tb  
   union all
   select *,4 XDataType from Priv_FamilyType_Tb
   union all
   select *,8 XDataType from His_FamilyType_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyTypeParamValueALL_Vw')
           and   type = 'V')
   drop view Com_FamilyTypeParamValueALL_Vw
go
create view Com_FamilyTypeParamValueALL_Vw
as
   select *,1 XDataType from Rfa_FamilyTypeParamValue_Tb   
   union all
   select *,4 XDataType from Priv_FamilyTypeParamValue_Tb
   union all
   select *,8 XDataType from His_FamilyTypeParamValue_Tb
go
-----------------------------------存储过程----------------------------------------
if exists (select 1
          from sysobjects
          where  id = object_id('Pub_GuidKey_Sp')
          and type = 'P')
   drop procedure Pub_GuidKey_Sp
go
create procedure Pub_GuidKey_Sp --取关键字的过程
@c_0 varchar(16),
@c_1 varchar(16) output 
with encryption
as
begin
   declare @i_max bigint
   declare @i_year int
   declare @c_yearno varchar(2)
   set @i_year = year(getdate())
   --如果没有，则新增一条记录
   begin tran tp
      --先更新，锁住记录
      update Pub_GuidKey_Tb with (rowlock, holdlock) set Key_Code = Key_Code + 1 where Key_Type = @c_0 and Key_Year = @i_year
      if @@rowcount = 0
         insert Pub_GuidKey_Tb with (rowlock) (Key_Type,Key_Year,Key_Code,YearNo) values (@c_0,@i_year,1,right(cast(@i_year as varchar(4)),2))
      select @i_max = Key_Code,@c_yearno = YearNo from Pub_GuidKey_Tb where Key_Type = @c_0 and Key_Year = @i_year
       if @@error <> 0
         begin
            rollback tran tp
            return @@error
         end  
   commit tran tp
   set @c_1 = right(@c_0,1) + @c_yearno + right('0000000000000000' + convert(varchar(20),@i_max),13)
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Pub_LoginCheck_Sp')
          and type = 'P')
   drop procedure Pub_LoginCheck_Sp
go
create procedure Pub_LoginCheck_Sp
@c_0 varchar(30),    -- 输入登录名
@c_1 varchar(100),  -- 输入密码
@c_2 varchar(16) out,  -- 输出用户关键字
@c_3 varchar(30) out, -- 输出用户中文名
@c_4 int out          -- 输出用户状态
as 
begin
   declare @i_flag int
   --取得用户ID和用户中文名
   select @c_2 = Usr_ID,@c_3 = CnName from Base_User_Tb Where UsrName collate Chinese_PRC_CS_AI = @c_0
   if @c_2 is null or @c_2 = ''
      begin
         set @c_4 = 0
         return
      end
   --判断是否禁用
   if exists (select 1 from Base_User_Tb where Usr_ID = @c_2 and IsEnable = 0 )
      begin
         set @c_4 = 2
         return
      end
   --判断用户和密码
   if @c_1 is null or @c_1 = ''
      begin
         if not exists (select 1 from Base_User_Tb where Usr_ID = @c_2 and ( UsrPassword is null or UsrPassword = ''))
            begin
               set @c_4 = 0
               return
            end    
      end
   else
      begin
         if not exists (select 1 from Base_User_Tb where Usr_ID = @c_2 and UsrPassword = @c_1)
            begin
               set @c_4 = 0
               return
            end    
      end
   set @c_4 = 1
end
go
--------------------------函数------------------------------
if exists (select 1
          from sysobjects
          where  id = object_id('Rfa_GetClassPath_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Rfa_GetClassPath_Fn
go
create function Rfa_GetClassPath_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Rfa_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Rfa_Class_Tb where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Rfa_Class_Tb where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Rfa_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Priv_GetClassPath_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Priv_GetClassPath_Fn
go
create function Priv_GetClassPath_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Priv_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Priv_Class_Tb where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Priv_Class_Tb where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Priv_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go

if exists (select 1
          from sysobjects
          where  id = object_id('Std_GetClassPath_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Std_GetClassPath_Fn
go
create function Std_GetClassPath_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Std_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Std_Class_Tb where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Std_Class_Tb where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Std_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Com_GetClassPathALL_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Com_GetClassPathALL_Fn
go
create function Com_GetClassPathALL_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Com_ClassALL_Vw where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Com_ClassALL_Vw where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Com_ClassALL_Vw where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Com_ClassALL_Vw where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Base_GetUserRoles_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Base_GetUserRoles_Fn
go
create function Base_GetUserRoles_Fn
(
 @Usr_ID varchar(16)
)
returns varchar(600) 
as
begin
   declare @c_rolename varchar(60)
   declare @c_tmpreturn varchar(600)
   set @c_tmpreturn = ''
   declare c_usermanage cursor local for
            select RoleName from
            (
				select a.Role_ID,a.Usr_ID from Base_RoleUser_Tb a                    
				union 
				select a.Role_ID,b.Usr_ID from Base_RoleDept_Tb a 
				join Base_User_Tb b on a.Dept_ID = b.Dept_ID                   
			) a, Base_Role_Tb b 
            where a.Role_ID = b.Role_ID and a.Usr_ID = @Usr_ID
   open c_usermanage
   fetch c_usermanage into @c_rolename
   while @@fetch_status = 0
      begin
         set @c_tmpreturn = @c_tmpreturn + @c_rolename + ','
         fetch c_usermanage into @c_rolename
      end
   close c_usermanage
   deallocate c_usermanage
   if @c_tmpreturn is null or @c_tmpreturn = ''
      set @c_tmpreturn = ''
   else
      if right(@c_tmpreturn,1) = ','
         set @c_tmpreturn = substring(@c_tmpreturn,1,len(@c_tmpreturn) - 1)      
   return (@c_tmpreturn)
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Rfa_GetClassLevel_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Rfa_GetClassLevel_Fn
go
create function Rfa_GetClassLevel_Fn
( @c_0 varchar(16) )
returns varchar(600)
as
begin
   declare @Result varchar(600)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Rfa_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@Result = Class_ID from Rfa_Class_Tb where Class_ID = @c_0
   else
      return ( @result )
   while 1 = 1 
     begin
          if exists( select 1 from Rfa_Class_Tb where Class_ID = @SuperID )
		     select @SuperID = SuperID,@result = Class_ID + '-' + @result from Rfa_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Priv_GetClassLevel_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Priv_GetClassLevel_Fn
go
create function Priv_GetClassLevel_Fn
( @c_0 varchar(16) )
returns varchar(600)
as
begin
   declare @Result varchar(600)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Priv_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@Result = Class_ID from Priv_Class_Tb where Class_ID = @c_0
   else
      return ( @result )
   while 1 = 1 
     begin
          if exists( select 1 from Priv_Class_Tb where Class_ID = @SuperID )
		     select @SuperID = SuperID,@result = Class_ID + '-' + @result from Priv_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
------------------------标准库--------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_Class_Tb')
            and   type = 'U')
   drop table Std_Class_Tb
go
create table Std_Class_Tb
(
   Class_ID             varchar(16)          not null,
   ClassName            varchar(100)         not null,     
   LevelID              varchar(300)         null, 
   SuperID              varchar(16)          null,  
   ZentanorCategory          int                  null,
   InCategory           int                  null,
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,  
   OperDate             datetime             null default(getdate()),
   ModifyUsrID          varchar(16)          null,  
   ModifyDate           datetime             null,   
   Remark               varchar(200)         null,
   constraint Std_Class_PK primary key (Class_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_Family_Tb')
            and   type = 'U')
   drop table Std_Family_Tb
go
create table Std_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,     
   Remark               varchar(250)         null,   
   constraint Std_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyParamDef_Tb')
            and   type = 'U')
   drop table Std_FamilyParamDef_Tb
go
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
    IsShow                tinyint              null default(1),
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,    	
    constraint Std_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyFile_Tb')
            and   type = 'U')
   drop table Std_FamilyFile_Tb
go
create table Std_FamilyFile_Tb 
(   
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
)
go

if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyType_Tb')
            and   type = 'U')
   drop table Std_FamilyType_Tb
go
create table Std_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint Std_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table Std_FamilyTypeParamValue_Tb
go
create table Std_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint Std_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)

if exists (select 1
            from  sysobjects
           where  id = object_id('Std_ZentanorCategory_Tb')
            and   type = 'U')
   drop table Std_ZentanorCategory_Tb
go
create table Std_ZentanorCategory_Tb (
	ZentanorCategory          int                  not null,	
    ZentanorCategoryName      varchar(200)         not null,  
	DataOrder            int                  not null,	
    constraint Std_ZentanorCategory_PK primary key (ZentanorCategory)
)
go
--------------初始化数据--------------------------
delete from Std_ZentanorCategory_Tb;
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(0, '常规', 0);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(1, '门', 1);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(2, '窗', 2);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(3, '建筑柱', 3);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(4, '结构柱', 4);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(5, '梁', 5);

delete from Std_Class_Tb;
delete from Std_Family_Tb;
delete from Std_FamilyFile_Tb;
delete from Std_FamilyParamDef_Tb;
delete from Std_FamilyType_Tb;
delete from Std_FamilyTypeParamValue_Tb;

delete from Std_Class_Tb;
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Local','本地标准库','Local','','0',0);

insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_JZ','建筑','Local-Std_JZ','Local','1',0);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_JG','结构','Local-Std_JG','Local','2',1);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_GPS','给排水','Local-Std_GPS','Local','3',2);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_NT','暖通','Local-Std_NT','Local','4',3);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_DQ','电气','Local-Std_DQ','Local','5',4);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_SYS','系统','Local-Std_SYS','Local','9',5);

delete from Base_Specialty_Tb;
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('1','建筑','1');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('2','结构','2');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('3','给排水','3');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('4','暖通','4');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('5','电气','5');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('9','系统','99');

delete from Rfa_Class_Tb;
delete from Priv_Class_Tb;

insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('PUBLIC','公有库','PUBLIC','','0',0);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('PRIVATE','私有库','PRIVATE','','0',0);

insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_JZ','建筑','PUBLIC-Rfa_JZ','PUBLIC','1',0);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_JG','结构','PUBLIC-Rfa_JG','PUBLIC','2',1);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_GPS','给排水','PUBLIC-Rfa_GPS','PUBLIC','3',2);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_NT','暖通','PUBLIC-Rfa_NT','PUBLIC','4',3);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_DQ','电气','PUBLIC-Rfa_DQ','PUBLIC','5',4);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_SYS','系统','PUBLIC-Rfa_SYS','PUBLIC','9',5);

insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_JZ','建筑','PRIVATE-Priv_JZ','PRIVATE','1',0);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_JG','结构','PRIVATE-Priv_JG','PRIVATE','2',1);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_GPS','给排水','PRIVATE-Priv_GPS','PRIVATE','3',2);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_NT','暖通','PRIVATE-Priv_NT','PRIVATE','4',3);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_DQ','电气','PRIVATE-Priv_DQ','PRIVATE','5',4);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_SYS','系统','PRIVATE-Priv_SYS','PRIVATE','9',5);

go
insert into Base_User_Tb(Usr_ID,Dept_ID,UsrName,CnName,UsrPassword)
values('0001','','Admin','初始管理员','zivlQHyHw/g=')
go

";
    }
}
