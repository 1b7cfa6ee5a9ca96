-- Master database (web.config vdbMasterDb): schema and the rows the application reads but never
-- creates. Plain SQLite, run as `sqlite3 <file> < db/master.sql`. Conventions of the VistaDB
-- stand-in (stubs/VistaDB): dates are TEXT 'yyyy-MM-dd HH:mm:ss' in DATETIME columns, booleans
-- 1/0 in BOOLEAN columns, GUIDs lower-case text without braces, HTML bodies BLOB (UTF-16LE).
PRAGMA journal_mode = WAL;

CREATE TABLE Users (
    UserID INTEGER PRIMARY KEY AUTOINCREMENT,
    LoginID TEXT COLLATE NOCASE, -- login ids match whatever their case, as the login code expects
    UserGuid TEXT,
    ActiveFlag BOOLEAN,
    Pwd TEXT,
    Attempts INT,
    Allowed INT,
    Locked BOOLEAN,
    PwdChgDt DATETIME,
    PasswordHint TEXT,
    PasswordHintAnswer TEXT,
    MaxTotalFileSizeUpload FLOAT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);
CREATE INDEX IX_Users_UserGuid ON Users (UserGuid);

CREATE TABLE UserDetails (
    UserDetailID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserGuid TEXT,
    Salutation TEXT, FirstNm TEXT, MiddleNm TEXT, LastNm TEXT, MaidenNm TEXT, NickNm TEXT,
    EmailAddress TEXT,
    TimeZoneNum INT,
    ViewResidence BOOLEAN,
    Address1 TEXT, Address2 TEXT, City TEXT, State TEXT, Zip TEXT, Country TEXT,
    Phone1 TEXT, Phone2 TEXT, Phone3 TEXT, PhoneExt1 TEXT, PhoneExt2 TEXT, PhoneExt3 TEXT,
    Fax TEXT, CellPhone TEXT,
    IM_MSN TEXT, IM_AOL TEXT, IM_Yahoo TEXT, IM_Other TEXT,
    Title TEXT, CompanyNm TEXT, CompanyAddress1 TEXT, CompanyAddress2 TEXT, CompanyCity TEXT,
    CompanyState TEXT, CompanyZip TEXT, CompanyCountry TEXT,
    CompanyPhone1 TEXT, CompanyPhone2 TEXT, CompanyPhone3 TEXT,
    CompanyPhoneExt1 TEXT, CompanyPhoneExt2 TEXT, CompanyPhoneExt3 TEXT,
    CompanyFax TEXT, CompanyCellPhone TEXT, CompanyPagerNum TEXT, CompanyPagerPin TEXT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);
CREATE INDEX IX_UserDetails_UserGuid ON UserDetails (UserGuid);

CREATE TABLE UserState (
    UserStateID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserGuid TEXT,
    LastPageVisited TEXT,
    LastTeamID INT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE UserPreferences (
    UserGuid TEXT,
    TeamID INT,
    PreferenceNm TEXT,
    PreferenceValue TEXT
);

-- Use of Services Agreement acceptances (UsaDAM).
CREATE TABLE Usa (
    UsaID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserGuid TEXT,
    RequestingIP TEXT,
    CreateWhen DATETIME
);

-- Successful logins (LoginTimesDAM), written when ApplicationState.LogSuccessfulUserLogin is set.
CREATE TABLE LoginTimes (
    LoginTimeID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserID INT,
    CreateWhen DATETIME
);

CREATE TABLE UsersInvited (
    UserInvitedID INTEGER PRIMARY KEY AUTOINCREMENT,
    FirstNm TEXT, MiddleNm TEXT, LastNm TEXT,
    LoginID TEXT,
    EmailAddress TEXT,
    TemplateSubject TEXT,
    TemplateBodyHtml BLOB,
    ReplyEmailAddress TEXT,
    UserGuid TEXT,
    TeamID INT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE Teams (
    TeamID INTEGER PRIMARY KEY AUTOINCREMENT,
    TeamNm TEXT,
    TeamDesc TEXT,
    TeamGuid TEXT,
    FunctionFiles BOOLEAN, FunctionProjects BOOLEAN, FunctionForum BOOLEAN,
    FunctionEmail BOOLEAN, FunctionEvents BOOLEAN, FunctionNews BOOLEAN,
    FunctionChat BOOLEAN DEFAULT 0,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE TeamsXUsers (
    TeamID INT,
    UserID INT,
    RoleID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE Roles (
    RoleID INTEGER PRIMARY KEY AUTOINCREMENT,
    RoleNm TEXT
);

CREATE TABLE Permissions (
    PermissionID INTEGER PRIMARY KEY AUTOINCREMENT,
    PermissionNm TEXT
);

CREATE TABLE PermissionsXRoles (
    PermissionID INT,
    RoleID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE SuperUsersXRoles (
    RoleID INT,
    UserID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE ApplicationState (
    ApplicationStateID INTEGER PRIMARY KEY AUTOINCREMENT,
    LogSuccessfulUserLogin BOOLEAN,
    LogUnsuccessfulUserLogin BOOLEAN,
    TotalUsersOnline INT,
    MaxAllowedUserLoginAttempts INT,
    MaxFileSizeMemory INT,
    MaxMembersAllowedApp INT,
    MaxMembersAllowedTeam INT,
    MaxTeamsAllowedApp INT,
    MaxDefaultMemberUploadFileSize INT,
    MaxDefaultMemberFilesUploadedDay INT,
    EmailSMTPServer TEXT,
    EmailSMTPServerPort INT,
    EmailSMTPServerUserName TEXT,
    EmailSMTPServerUserPassword TEXT,
    EmailFirewallUserName TEXT,
    EmailFirewallUserPassword TEXT,
    EmailFirewallType TEXT,
    EmailFirewallHost TEXT,
    ConcurrencyID INT
);

CREATE TABLE DBState (
    Version INT
);

CREATE TABLE Testing (
    Message TEXT
);

CREATE TABLE DataEntry (
    DataEntryID INTEGER PRIMARY KEY AUTOINCREMENT,
    OptionText TEXT,
    OptionValue TEXT,
    OptionType TEXT,
    SeqNum INT
);

CREATE TABLE EmailTemplates (
    EmailTemplateID INTEGER PRIMARY KEY AUTOINCREMENT,
    TeamID INT,
    SuperFlag BOOLEAN,
    TemplateType INT,
    TemplateDesc TEXT,
    TemplateSubject TEXT,
    TemplateBodyHtml BLOB,
    ReplyEmailAddress TEXT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE Events (
    EventID INTEGER PRIMARY KEY AUTOINCREMENT,
    StartUtcDt DATETIME,
    EndUtcDt DATETIME,
    EventType INT,
    EventViewType INT,
    HomePageFlag BOOLEAN,
    EventTitle TEXT,
    EventDesc TEXT,
    Location TEXT,
    Reminder INT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE EventsXUsers (
    EventID INT,
    UserID INT,
    TeamID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE News (
    NewsID INTEGER PRIMARY KEY AUTOINCREMENT,
    NewsGuid TEXT,
    SuperFlag BOOLEAN,
    ActiveFlag BOOLEAN,
    HomePageFlag BOOLEAN,
    StartDt DATETIME,
    EndDt DATETIME,
    Title TEXT,
    DescHtml BLOB, DescText TEXT,
    LocationHtml BLOB, LocationText TEXT,
    ContactHtml BLOB, ContactText TEXT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE NewsXTeams (
    TeamID INT,
    NewsID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE Forums (
    ForumID INTEGER PRIMARY KEY AUTOINCREMENT,
    TeamID INT,
    ForumNm TEXT,
    ForumDesc TEXT,
    ThreadTot INT,
    PostTot INT,
    LastThreadID INT,
    LastPostID INT,
    LastPostWhoNm TEXT,
    LastPostWhoGuid TEXT,
    LastPostWhen DATETIME,
    LastPostThreadDesc TEXT,
    DeleteFlag BOOLEAN,
    MarkedForDeleteWho TEXT,
    MarkedForDeleteWhen DATETIME,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE ForumThreads (
    ThreadID INTEGER PRIMARY KEY AUTOINCREMENT,
    TeamID INT,
    ForumID INT,
    SortIdx INT,
    ThreadDesc TEXT,
    CreateNm TEXT,
    ReplyTot INT,
    ViewTot INT,
    LastPostWhoNm TEXT,
    LastPostWhoGuid TEXT,
    LastPostWhen DATETIME,
    LastPostID INT,
    DeleteFlag BOOLEAN,
    MarkedForDeleteWho TEXT,
    MarkedForDeleteWhen DATETIME,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE ForumPosts (
    PostID INTEGER PRIMARY KEY AUTOINCREMENT,
    TeamID INT,
    ForumID INT,
    ThreadID INT,
    SortIdx INT,
    MsgHTML BLOB,
    MsgText TEXT,
    CreateNm TEXT,
    DeleteFlag BOOLEAN,
    MarkedForDeleteWho TEXT,
    MarkedForDeleteWhen DATETIME,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE ForumsXUsers (
    UserID INT,
    ForumID INT,
    TeamID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE Projects (
    ProjectID INTEGER PRIMARY KEY AUTOINCREMENT,
    TeamID INT,
    ProjectNm TEXT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE ProjectTasks (
    TaskID INTEGER PRIMARY KEY AUTOINCREMENT,
    ProjectID INT,
    TeamID INT,
    ParentTaskID INT,
    SortIdx INT,
    TaskDesc TEXT,
    Notes TEXT,
    TaskType INT,
    StartDt DATETIME,
    EndDt DATETIME,
    CompletionPct INT,
    TaskPriority INT,
    AssignedTo TEXT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE ProjectTasksXFiles (
    MasterFileInfoID INT,
    TaskID INT,
    ProjectID INT,
    TeamID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE ProjectMilestoneClosed (
    ProjectID INT,
    TaskID INT,
    TeamID INT,
    UserID INT,
    CreateWho TEXT, CreateWhen DATETIME
);

CREATE TABLE FolderStructure (
    FolderID INTEGER PRIMARY KEY AUTOINCREMENT,
    ParentFolderID INT,
    TeamID INT,
    FolderNm TEXT,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

CREATE TABLE FileInfo (
    FileInfoID INTEGER PRIMARY KEY AUTOINCREMENT,
    MasterFileInfoID INT,
    VersionNum INT,
    LatestVersion BOOLEAN,
    TeamID INT,
    FolderID INT,
    FileNm TEXT,
    FileSz FLOAT,
    FileExt TEXT,
    FileMimeType TEXT,
    FileHash TEXT,
    FileDesc TEXT,
    StoredFileNm TEXT,
    DeleteFlag BOOLEAN,
    MarkedForDeleteWho TEXT,
    MarkedForDeleteWhen DATETIME,
    CreateWho TEXT, CreateWhen DATETIME, LastChangedWho TEXT, LastChangedWhen DATETIME, ConcurrencyID INT
);

-- ---------------------------------------------------------------------------
-- Seed rows
-- ---------------------------------------------------------------------------

-- Test.Ping reads this row to decide that the database is reachable.
INSERT INTO Testing (Message) VALUES ('Successful Read');

INSERT INTO DBState (Version) VALUES (1);

-- The one row AppStateDTO reads. Sizes in bytes: 10 MB kept in memory, 100 MB per member.
INSERT INTO ApplicationState (LogSuccessfulUserLogin, LogUnsuccessfulUserLogin, TotalUsersOnline,
    MaxAllowedUserLoginAttempts, MaxFileSizeMemory, MaxMembersAllowedApp, MaxMembersAllowedTeam,
    MaxTeamsAllowedApp, MaxDefaultMemberUploadFileSize, MaxDefaultMemberFilesUploadedDay, EmailSMTPServer,
    EmailSMTPServerPort, EmailSMTPServerUserName, EmailSMTPServerUserPassword, EmailFirewallUserName,
    EmailFirewallUserPassword, EmailFirewallType, EmailFirewallHost, ConcurrencyID)
VALUES (1, 1, 0, 7, 10485760, 500, 100, 50, 104857600, 50, 'localhost', 25, '', '', '', '', 'fwNone', '', 1);

-- RoleID = BUS AppRolesTypes (1 SuperAdmin ... 7 Guest).
INSERT INTO Roles (RoleID, RoleNm) VALUES (1, 'Super Admin');
INSERT INTO Roles (RoleID, RoleNm) VALUES (2, 'Super Team Admin');
INSERT INTO Roles (RoleID, RoleNm) VALUES (3, 'Team Admin');
INSERT INTO Roles (RoleID, RoleNm) VALUES (4, 'Team Officer');
INSERT INTO Roles (RoleID, RoleNm) VALUES (5, 'Team Assistant');
INSERT INTO Roles (RoleID, RoleNm) VALUES (6, 'Member');
INSERT INTO Roles (RoleID, RoleNm) VALUES (7, 'Guest');

-- Permission names: UserStateDTO's Perm* flags without 'Perm'; the 'Team ...' and 'Any Team ...'
-- names are read by BUS Teams.
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (1, 'EmailAppTemplateCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (2, 'EmailAppTemplateDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (3, 'EmailAppTemplateModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (4, 'EmailAppTemplateView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (5, 'EmailTeamTemplateCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (6, 'EmailTeamTemplateDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (7, 'EmailTeamTemplateModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (8, 'EmailTeamTemplateView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (9, 'EventAnyPersonalPrivateCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (10, 'EventAnyPersonalPrivateDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (11, 'EventAnyPersonalPrivateModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (12, 'EventAnyPersonalPrivateView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (13, 'EventAnyPersonalPublicCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (14, 'EventAnyPersonalPublicDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (15, 'EventAnyPersonalPublicModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (16, 'EventAnyPersonalPublicView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (17, 'EventApplicationCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (18, 'EventApplicationDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (19, 'EventApplicationModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (20, 'EventApplicationView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (21, 'EventPersonalPrivateCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (22, 'EventPersonalPrivateDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (23, 'EventPersonalPrivateModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (24, 'EventPersonalPrivateView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (25, 'EventPersonalPublicCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (26, 'EventPersonalPublicDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (27, 'EventPersonalPublicModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (28, 'EventPersonalPublicView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (29, 'EventTeamCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (30, 'EventTeamDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (31, 'EventTeamModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (32, 'EventTeamView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (33, 'FileChangeComments');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (34, 'FileCreateFolder');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (35, 'FileDeleteEmptyFolder');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (36, 'FileDeleteFile');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (37, 'FileDeleteMarkFile');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (38, 'FileDownloadFile');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (39, 'FileMoveToNewFolder');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (40, 'FileUploadNewFile');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (41, 'FileUploadRevisedFile');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (42, 'ForumForumCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (43, 'ForumForumDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (44, 'ForumForumMarkDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (45, 'ForumForumModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (46, 'ForumForumView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (47, 'ForumPostCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (48, 'ForumPostDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (49, 'ForumPostMarkDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (50, 'ForumPostModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (51, 'ForumThreadCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (52, 'ForumThreadDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (53, 'ForumThreadMarkDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (54, 'ForumThreadModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (55, 'ForumThreadView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (56, 'MemberDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (57, 'MemberInvite');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (58, 'MemberProfileModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (59, 'NewsCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (60, 'NewsDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (61, 'NewsModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (62, 'NewsView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (63, 'ProjectCreate');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (64, 'ProjectDelete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (65, 'ProjectModify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (66, 'ProjectView');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (67, 'Team View');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (68, 'Team Modify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (69, 'Team Delete');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (70, 'Any Team View');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (71, 'Any Team Modify');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (72, 'Any Team Create');
INSERT INTO Permissions (PermissionID, PermissionNm) VALUES (73, 'Any Team Delete');

-- What each role may do (1 everything; 2 all but application templates and application events;
-- 3 a team's own work; 4 and 5 less deleting; 6 members' own work; 7 reading).
INSERT INTO PermissionsXRoles (PermissionID, RoleID, CreateWho, CreateWhen)
    SELECT PermissionID, 1, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00' FROM Permissions;
INSERT INTO PermissionsXRoles (PermissionID, RoleID, CreateWho, CreateWhen)
    SELECT PermissionID, 2, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00' FROM Permissions WHERE PermissionNm IN (
        'EmailTeamTemplateCreate', 'EmailTeamTemplateDelete', 'EmailTeamTemplateModify',
        'EmailTeamTemplateView', 'EventAnyPersonalPrivateCreate', 'EventAnyPersonalPrivateDelete',
        'EventAnyPersonalPrivateModify', 'EventAnyPersonalPrivateView', 'EventAnyPersonalPublicCreate',
        'EventAnyPersonalPublicDelete', 'EventAnyPersonalPublicModify', 'EventAnyPersonalPublicView',
        'EventApplicationView', 'EventPersonalPrivateCreate', 'EventPersonalPrivateDelete',
        'EventPersonalPrivateModify', 'EventPersonalPrivateView', 'EventPersonalPublicCreate',
        'EventPersonalPublicDelete', 'EventPersonalPublicModify', 'EventPersonalPublicView',
        'EventTeamCreate', 'EventTeamDelete', 'EventTeamModify', 'EventTeamView', 'FileChangeComments',
        'FileCreateFolder', 'FileDeleteEmptyFolder', 'FileDeleteFile', 'FileDeleteMarkFile',
        'FileDownloadFile', 'FileMoveToNewFolder', 'FileUploadNewFile', 'FileUploadRevisedFile',
        'ForumForumCreate', 'ForumForumDelete', 'ForumForumMarkDelete', 'ForumForumModify', 'ForumForumView',
        'ForumPostCreate', 'ForumPostDelete', 'ForumPostMarkDelete', 'ForumPostModify', 'ForumThreadCreate',
        'ForumThreadDelete', 'ForumThreadMarkDelete', 'ForumThreadModify', 'ForumThreadView', 'MemberDelete',
        'MemberInvite', 'MemberProfileModify', 'NewsCreate', 'NewsDelete', 'NewsModify', 'NewsView',
        'ProjectCreate', 'ProjectDelete', 'ProjectModify', 'ProjectView', 'Team View', 'Team Modify',
        'Team Delete', 'Any Team View', 'Any Team Modify', 'Any Team Create', 'Any Team Delete');
INSERT INTO PermissionsXRoles (PermissionID, RoleID, CreateWho, CreateWhen)
    SELECT PermissionID, 3, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00' FROM Permissions WHERE PermissionNm IN (
        'EmailTeamTemplateCreate', 'EmailTeamTemplateDelete', 'EmailTeamTemplateModify',
        'EmailTeamTemplateView', 'EventAnyPersonalPublicCreate', 'EventAnyPersonalPublicDelete',
        'EventAnyPersonalPublicModify', 'EventAnyPersonalPublicView', 'EventPersonalPrivateCreate',
        'EventPersonalPrivateDelete', 'EventPersonalPrivateModify', 'EventPersonalPrivateView',
        'EventPersonalPublicCreate', 'EventPersonalPublicDelete', 'EventPersonalPublicModify',
        'EventPersonalPublicView', 'EventTeamCreate', 'EventTeamDelete', 'EventTeamModify', 'EventTeamView',
        'FileChangeComments', 'FileCreateFolder', 'FileDeleteEmptyFolder', 'FileDeleteFile',
        'FileDeleteMarkFile', 'FileDownloadFile', 'FileMoveToNewFolder', 'FileUploadNewFile',
        'FileUploadRevisedFile', 'ForumForumCreate', 'ForumForumDelete', 'ForumForumMarkDelete',
        'ForumForumModify', 'ForumForumView', 'ForumPostCreate', 'ForumPostDelete', 'ForumPostMarkDelete',
        'ForumPostModify', 'ForumThreadCreate', 'ForumThreadDelete', 'ForumThreadMarkDelete',
        'ForumThreadModify', 'ForumThreadView', 'MemberDelete', 'MemberInvite', 'MemberProfileModify',
        'NewsCreate', 'NewsDelete', 'NewsModify', 'NewsView', 'ProjectCreate', 'ProjectDelete',
        'ProjectModify', 'ProjectView', 'EventApplicationView', 'Team View', 'Team Modify');
INSERT INTO PermissionsXRoles (PermissionID, RoleID, CreateWho, CreateWhen)
    SELECT PermissionID, 4, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00' FROM Permissions WHERE PermissionNm IN (
        'EmailTeamTemplateCreate', 'EmailTeamTemplateModify', 'EmailTeamTemplateView',
        'EventAnyPersonalPublicCreate', 'EventAnyPersonalPublicModify', 'EventAnyPersonalPublicView',
        'EventPersonalPrivateCreate', 'EventPersonalPrivateDelete', 'EventPersonalPrivateModify',
        'EventPersonalPrivateView', 'EventPersonalPublicCreate', 'EventPersonalPublicDelete',
        'EventPersonalPublicModify', 'EventPersonalPublicView', 'EventTeamCreate', 'EventTeamModify',
        'EventTeamView', 'FileChangeComments', 'FileCreateFolder', 'FileDeleteEmptyFolder',
        'FileDeleteMarkFile', 'FileDownloadFile', 'FileMoveToNewFolder', 'FileUploadNewFile',
        'FileUploadRevisedFile', 'ForumForumCreate', 'ForumForumMarkDelete', 'ForumForumModify',
        'ForumForumView', 'ForumPostCreate', 'ForumPostMarkDelete', 'ForumPostModify', 'ForumThreadCreate',
        'ForumThreadMarkDelete', 'ForumThreadModify', 'ForumThreadView', 'MemberInvite',
        'MemberProfileModify', 'NewsCreate', 'NewsModify', 'NewsView', 'ProjectCreate', 'ProjectModify',
        'ProjectView', 'EventApplicationView', 'Team View');
INSERT INTO PermissionsXRoles (PermissionID, RoleID, CreateWho, CreateWhen)
    SELECT PermissionID, 5, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00' FROM Permissions WHERE PermissionNm IN (
        'EventPersonalPrivateCreate', 'EventPersonalPrivateModify', 'EventPersonalPrivateView',
        'EventPersonalPublicCreate', 'EventPersonalPublicModify', 'EventPersonalPublicView',
        'EventTeamCreate', 'EventTeamModify', 'EventTeamView', 'FileChangeComments', 'FileCreateFolder',
        'FileDownloadFile', 'FileUploadNewFile', 'FileUploadRevisedFile', 'ForumForumView', 'ForumPostCreate',
        'ForumPostModify', 'ForumThreadCreate', 'ForumThreadModify', 'ForumThreadView', 'MemberProfileModify',
        'NewsCreate', 'NewsModify', 'NewsView', 'ProjectCreate', 'ProjectModify', 'ProjectView',
        'EventApplicationView', 'Team View');
INSERT INTO PermissionsXRoles (PermissionID, RoleID, CreateWho, CreateWhen)
    SELECT PermissionID, 6, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00' FROM Permissions WHERE PermissionNm IN (
        'EventApplicationView', 'EventTeamView', 'EventAnyPersonalPublicView', 'EventPersonalPrivateCreate',
        'EventPersonalPrivateDelete', 'EventPersonalPrivateModify', 'EventPersonalPrivateView',
        'EventPersonalPublicCreate', 'EventPersonalPublicDelete', 'EventPersonalPublicModify',
        'EventPersonalPublicView', 'FileChangeComments', 'FileCreateFolder', 'FileDownloadFile',
        'FileUploadNewFile', 'FileUploadRevisedFile', 'ForumForumView', 'ForumThreadView',
        'ForumThreadCreate', 'ForumPostCreate', 'ForumPostModify', 'MemberProfileModify', 'NewsView',
        'ProjectView');
INSERT INTO PermissionsXRoles (PermissionID, RoleID, CreateWho, CreateWhen)
    SELECT PermissionID, 7, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00' FROM Permissions WHERE PermissionNm IN (
        'EventApplicationView', 'EventTeamView', 'EventAnyPersonalPublicView', 'FileDownloadFile',
        'ForumForumView', 'ForumThreadView', 'NewsView', 'ProjectView');

-- The admin that BUS Login.InitUsers creates on the first login (UserID 1 of the empty Users
-- table, UserGuid 87946074-b785-4b0c-828d-527ac6bda6b2): Super Admin, with details, in the main team.
INSERT INTO SuperUsersXRoles (RoleID, UserID, CreateWho, CreateWhen) VALUES (1, 1, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00');
INSERT INTO UserDetails (UserGuid, Salutation, FirstNm, MiddleNm, LastNm, EmailAddress, TimeZoneNum, ViewResidence,
    Country, CreateWho, CreateWhen, ConcurrencyID)
VALUES ('87946074-b785-4b0c-828d-527ac6bda6b2', NULL, 'Site', NULL, 'Administrator', 'admin@teamsite.local', 35, 0, 'US', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);

-- Team 1 is the main team (hidden from the team admin grid).
INSERT INTO Teams (TeamID, TeamNm, TeamDesc, TeamGuid, FunctionFiles, FunctionProjects, FunctionForum, FunctionEmail,
    FunctionEvents, FunctionNews, FunctionChat, CreateWho, CreateWhen, ConcurrencyID)
VALUES (1, 'Main Team', 'Everyone on this site', '5b0c9a52-3f4e-4d1a-9c7e-2a6f1d8e4b30', 1, 1, 1, 1, 1, 1, 0, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
INSERT INTO TeamsXUsers (TeamID, UserID, RoleID, CreateWho, CreateWhen) VALUES (1, 1, 1, '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00');

-- E-mail templates, one per BUS EmailTemplateTypes value. TemplateBodyHtml holds the HTML-encoded
-- body as UTF-16LE bytes (what EmailTemplatesBus writes; readers decode the bytes, then HtmlDecode);
-- the comment above each row shows the body.
-- 1: <p>Hello [SubscriberFirstNm] [SubscriberLastNm],</p><p>[ThreadCreator] started the thread <b>[ThreadDesc]</b> in the forum [ForumNm]:</p><blockquote>[ThreadText]</blockquote><p>[LinkUrl] to read it.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 1, 'Forum subscription: new thread', 'New thread in a forum you follow', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B005300750062007300630072006900620065007200460069007200730074004E006D005D0020005B0053007500620073006300720069006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B00540068007200650061006400430072006500610074006F0072005D002000730074006100720074006500640020007400680065002000740068007200650061006400200026006C0074003B0062002600670074003B005B0054006800720065006100640044006500730063005D0026006C0074003B002F0062002600670074003B00200069006E002000740068006500200066006F00720075006D0020005B0046006F00720075006D004E006D005D003A0026006C0074003B002F0070002600670074003B0026006C0074003B0062006C006F0063006B00710075006F00740065002600670074003B005B0054006800720065006100640054006500780074005D0026006C0074003B002F0062006C006F0063006B00710075006F00740065002600670074003B0026006C0074003B0070002600670074003B005B004C0069006E006B00550072006C005D00200074006F00200072006500610064002000690074002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 2: <p>Hello [SubscriberFirstNm] [SubscriberLastNm],</p><p>[PostCreator] replied to <b>[ThreadDesc]</b> in the forum [ForumNm]:</p><blockquote>[PostText]</blockquote><p>[LinkUrl] to read it.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 2, 'Forum subscription: new post', 'New post in a forum you follow', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B005300750062007300630072006900620065007200460069007200730074004E006D005D0020005B0053007500620073006300720069006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B0050006F0073007400430072006500610074006F0072005D0020007200650070006C00690065006400200074006F00200026006C0074003B0062002600670074003B005B0054006800720065006100640044006500730063005D0026006C0074003B002F0062002600670074003B00200069006E002000740068006500200066006F00720075006D0020005B0046006F00720075006D004E006D005D003A0026006C0074003B002F0070002600670074003B0026006C0074003B0062006C006F0063006B00710075006F00740065002600670074003B005B0050006F007300740054006500780074005D0026006C0074003B002F0062006C006F0063006B00710075006F00740065002600670074003B0026006C0074003B0070002600670074003B005B004C0069006E006B00550072006C005D00200074006F00200072006500610064002000690074002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 3: <p>Hello [Invitie],</p><p>[Invitor] invites you to join the team <b>[TeamNm]</b>.</p><p>[LinkUrl] to accept the invitation.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 3, 'Invitation to join a team', 'You are invited to join a team', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B0049006E00760069007400690065005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B0049006E007600690074006F0072005D00200069006E0076006900740065007300200079006F007500200074006F0020006A006F0069006E00200074006800650020007400650061006D00200026006C0074003B0062002600670074003B005B005400650061006D004E006D005D0026006C0074003B002F0062002600670074003B002E0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B004C0069006E006B00550072006C005D00200074006F0020006100630063006500700074002000740068006500200069006E007600690074006100740069006F006E002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 4: <p>Hello,</p><p>This is a message from the site administrator.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 4, 'Application message', 'A message from the site administrator', X'26006C0074003B0070002600670074003B00480065006C006C006F002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B0054006800690073002000690073002000610020006D006500730073006100670065002000660072006F006D002000740068006500200073006900740065002000610064006D0069006E006900730074007200610074006F0072002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 5: <p>Hello,</p><p>This is a message from your team.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (1, 0, 5, 'Team message', 'A message from your team', X'26006C0074003B0070002600670074003B00480065006C006C006F002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B0054006800690073002000690073002000610020006D006500730073006100670065002000660072006F006D00200079006F007500720020007400650061006D002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 6: <p>Hello [MemberFirstNm] [MemberLastNm],</p><p>The file <b>[FileNm]</b> ([FileSize]) was stored in the folder [FolderNm] of the team [TeamNm].</p><p>Description: [FileDesc]</p><p>[LinkUrl] to open the folder.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 6, 'File upload succeeded', 'Your file was uploaded', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B004D0065006D00620065007200460069007200730074004E006D005D0020005B004D0065006D006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005400680065002000660069006C006500200026006C0074003B0062002600670074003B005B00460069006C0065004E006D005D0026006C0074003B002F0062002600670074003B00200028005B00460069006C006500530069007A0065005D00290020007700610073002000730074006F00720065006400200069006E002000740068006500200066006F006C0064006500720020005B0046006F006C006400650072004E006D005D0020006F006600200074006800650020007400650061006D0020005B005400650061006D004E006D005D002E0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B004400650073006300720069007000740069006F006E003A0020005B00460069006C00650044006500730063005D0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B004C0069006E006B00550072006C005D00200074006F0020006F00700065006E002000740068006500200066006F006C006400650072002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 7: <p>Hello [MemberFirstNm] [MemberLastNm],</p><p>The file <b>[FileNm]</b> ([FileSize]) could not be stored in the folder [FolderNm] of the team [TeamNm].</p><p>Description: [FileDesc]</p><p>Reason: [ErrorMsg]</p><p>[LinkUrl] to open the folder.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 7, 'File upload failed', 'Your file upload failed', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B004D0065006D00620065007200460069007200730074004E006D005D0020005B004D0065006D006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005400680065002000660069006C006500200026006C0074003B0062002600670074003B005B00460069006C0065004E006D005D0026006C0074003B002F0062002600670074003B00200028005B00460069006C006500530069007A0065005D002900200063006F0075006C00640020006E006F0074002000620065002000730074006F00720065006400200069006E002000740068006500200066006F006C0064006500720020005B0046006F006C006400650072004E006D005D0020006F006600200074006800650020007400650061006D0020005B005400650061006D004E006D005D002E0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B004400650073006300720069007000740069006F006E003A0020005B00460069006C00650044006500730063005D0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B0052006500610073006F006E003A0020005B004500720072006F0072004D00730067005D0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B004C0069006E006B00550072006C005D00200074006F0020006F00700065006E002000740068006500200066006F006C006400650072002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 8: <p>Hello [MemberFirstNm] [MemberLastNm],</p><p>A reminder from the team [TeamNm]:</p><p><b>[EventTitle]</b><br>From [StartDt] to [EndDt] ([TimeZone])<br>Location: [Location]</p><p>[EventDesc]</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 8, 'Event reminder', 'Event reminder', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B004D0065006D00620065007200460069007200730074004E006D005D0020005B004D0065006D006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B0041002000720065006D0069006E006400650072002000660072006F006D00200074006800650020007400650061006D0020005B005400650061006D004E006D005D003A0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B0026006C0074003B0062002600670074003B005B004500760065006E0074005400690074006C0065005D0026006C0074003B002F0062002600670074003B0026006C0074003B00620072002600670074003B00460072006F006D0020005B0053007400610072007400440074005D00200074006F0020005B0045006E006400440074005D00200028005B00540069006D0065005A006F006E0065005D00290026006C0074003B00620072002600670074003B004C006F0063006100740069006F006E003A0020005B004C006F0063006100740069006F006E005D0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B004500760065006E00740044006500730063005D0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 9: <p>Hello [MemberFirstNm] [MemberLastNm],</p><p>A new password was requested for your account. [LinkUrl] to choose it. The link can be used once.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 9, 'Password reset request', 'Password reset', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B004D0065006D00620065007200460069007200730074004E006D005D0020005B004D0065006D006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B00410020006E00650077002000700061007300730077006F007200640020007700610073002000720065007100750065007300740065006400200066006F007200200079006F007500720020006100630063006F0075006E0074002E0020005B004C0069006E006B00550072006C005D00200074006F002000630068006F006F00730065002000690074002E00200054006800650020006C0069006E006B002000630061006E002000620065002000750073006500640020006F006E00630065002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 10: <p>Hello [MemberFirstNm] [MemberLastNm],</p><p>You are now a member of the team <b>[TeamNm]</b>.</p><p>[LinkUrl] to visit it.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 10, 'Member joined a team', 'Welcome to your new team', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B004D0065006D00620065007200460069007200730074004E006D005D0020005B004D0065006D006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B0059006F007500200061007200650020006E006F0077002000610020006D0065006D0062006500720020006F006600200074006800650020007400650061006D00200026006C0074003B0062002600670074003B005B005400650061006D004E006D005D0026006C0074003B002F0062002600670074003B002E0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B005B004C0069006E006B00550072006C005D00200074006F002000760069007300690074002000690074002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);
-- 11: <p>Hello [MemberFirstNm] [MemberLastNm],</p><p>You are no longer a member of the team <b>[TeamNm]</b>.</p>
INSERT INTO EmailTemplates (TeamID, SuperFlag, TemplateType, TemplateDesc, TemplateSubject, TemplateBodyHtml,
    ReplyEmailAddress, CreateWho, CreateWhen, ConcurrencyID)
VALUES (0, 1, 11, 'Member left a team', 'You left a team', X'26006C0074003B0070002600670074003B00480065006C006C006F0020005B004D0065006D00620065007200460069007200730074004E006D005D0020005B004D0065006D006200650072004C006100730074004E006D005D002C0026006C0074003B002F0070002600670074003B0026006C0074003B0070002600670074003B0059006F007500200061007200650020006E006F0020006C006F006E006700650072002000610020006D0065006D0062006500720020006F006600200074006800650020007400650061006D00200026006C0074003B0062002600670074003B005B005400650061006D004E006D005D0026006C0074003B002F0062002600670074003B002E0026006C0074003B002F0070002600670074003B00', 'noreply@teamsite.local', '00000000-0000-0000-0000-000000000000', '2024-01-01 00:00:00', 1);

-- Lookup lists (BUS Combo, InvitedUser2Bus, EmailTemplatesBus), ordered by SeqNum.
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('1', '1', 'ATTEMPTS', 1),
    ('2', '2', 'ATTEMPTS', 2),
    ('3', '3', 'ATTEMPTS', 3),
    ('4', '4', 'ATTEMPTS', 4),
    ('5', '5', 'ATTEMPTS', 5),
    ('6', '6', 'ATTEMPTS', 6),
    ('7', '7', 'ATTEMPTS', 7),
    ('8', '8', 'ATTEMPTS', 8),
    ('9', '9', 'ATTEMPTS', 9),
    ('10', '10', 'ATTEMPTS', 10);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('United States', 'US', 'COUNTRY', 1),
    ('Canada', 'CA', 'COUNTRY', 2),
    ('Mexico', 'MX', 'COUNTRY', 3),
    ('United Kingdom', 'GB', 'COUNTRY', 4),
    ('Ireland', 'IE', 'COUNTRY', 5),
    ('Germany', 'DE', 'COUNTRY', 6),
    ('France', 'FR', 'COUNTRY', 7),
    ('Spain', 'ES', 'COUNTRY', 8),
    ('Italy', 'IT', 'COUNTRY', 9),
    ('Netherlands', 'NL', 'COUNTRY', 10),
    ('Australia', 'AU', 'COUNTRY', 11),
    ('New Zealand', 'NZ', 'COUNTRY', 12),
    ('Japan', 'JP', 'COUNTRY', 13),
    ('India', 'IN', 'COUNTRY', 14),
    ('Brazil', 'BR', 'COUNTRY', 15);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Forum subscription: new thread', '1', 'EMAILTEMPLATE', 1),
    ('Forum subscription: new post', '2', 'EMAILTEMPLATE', 2),
    ('Invitation to join a team', '3', 'EMAILTEMPLATE', 3),
    ('Application message', '4', 'EMAILTEMPLATE', 4),
    ('Team message', '5', 'EMAILTEMPLATE', 5),
    ('File upload succeeded', '6', 'EMAILTEMPLATE', 6),
    ('File upload failed', '7', 'EMAILTEMPLATE', 7),
    ('Event reminder', '8', 'EMAILTEMPLATE', 8),
    ('Password reset request', '9', 'EMAILTEMPLATE', 9),
    ('Member joined a team', '10', 'EMAILTEMPLATE', 10),
    ('Member left a team', '11', 'EMAILTEMPLATE', 11);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('AM', '1', 'EVENTAMPM', 1),
    ('PM', '2', 'EVENTAMPM', 2);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Day - this team', '1', 'EVENTDISPLAYVIEW', 1),
    ('Five days - this team', '2', 'EVENTDISPLAYVIEW', 2),
    ('Seven days - this team', '3', 'EVENTDISPLAYVIEW', 3),
    ('Month - this team', '4', 'EVENTDISPLAYVIEW', 4),
    ('Team members - this team', '5', 'EVENTDISPLAYVIEW', 5),
    ('Day - all your teams', '6', 'EVENTDISPLAYVIEW', 6),
    ('Five days - all your teams', '7', 'EVENTDISPLAYVIEW', 7),
    ('Seven days - all your teams', '8', 'EVENTDISPLAYVIEW', 8),
    ('Month - all your teams', '9', 'EVENTDISPLAYVIEW', 9);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('No - do not show on the home page', '1', 'EVENTHOMEPAGE', 1),
    ('Yes - show on the home page', '2', 'EVENTHOMEPAGE', 2);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('12:00', '1200', 'EVENTHOUR', 1),
    ('12:30', '1230', 'EVENTHOUR', 2),
    ('1:00', '0100', 'EVENTHOUR', 3),
    ('1:30', '0130', 'EVENTHOUR', 4),
    ('2:00', '0200', 'EVENTHOUR', 5),
    ('2:30', '0230', 'EVENTHOUR', 6),
    ('3:00', '0300', 'EVENTHOUR', 7),
    ('3:30', '0330', 'EVENTHOUR', 8),
    ('4:00', '0400', 'EVENTHOUR', 9),
    ('4:30', '0430', 'EVENTHOUR', 10),
    ('5:00', '0500', 'EVENTHOUR', 11),
    ('5:30', '0530', 'EVENTHOUR', 12),
    ('6:00', '0600', 'EVENTHOUR', 13),
    ('6:30', '0630', 'EVENTHOUR', 14),
    ('7:00', '0700', 'EVENTHOUR', 15),
    ('7:30', '0730', 'EVENTHOUR', 16),
    ('8:00', '0800', 'EVENTHOUR', 17),
    ('8:30', '0830', 'EVENTHOUR', 18),
    ('9:00', '0900', 'EVENTHOUR', 19),
    ('9:30', '0930', 'EVENTHOUR', 20),
    ('10:00', '1000', 'EVENTHOUR', 21),
    ('10:30', '1030', 'EVENTHOUR', 22),
    ('11:00', '1100', 'EVENTHOUR', 23),
    ('11:30', '1130', 'EVENTHOUR', 24);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('No - do not send a reminder', '1', 'EVENTREMINDER', 1),
    ('Yes - send a reminder', '2', 'EVENTREMINDER', 2);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Application Event', '1', 'EVENTTYPE', 1),
    ('Team Event', '2', 'EVENTTYPE', 2),
    ('Personal Public Event', '3', 'EVENTTYPE', 3),
    ('Personal Private Event', '4', 'EVENTTYPE', 4);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Busy', '1', 'EVENTVIEWTYPE', 1),
    ('Tentative', '2', 'EVENTVIEWTYPE', 2),
    ('Free', '3', 'EVENTVIEWTYPE', 3);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Yes', 'True', 'MYBOOLEAN', 1),
    ('No', 'False', 'MYBOOLEAN', 2);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Enabled', 'True', 'MYSTATUS', 1),
    ('Disabled', 'False', 'MYSTATUS', 2);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Favorite color', 'Favorite color', 'PASSWORDHINT', 1),
    ('Name of first pet', 'Name of first pet', 'PASSWORDHINT', 2),
    ('City of birth', 'City of birth', 'PASSWORDHINT', 3),
    ('Favorite teacher', 'Favorite teacher', 'PASSWORDHINT', 4),
    ('Maiden name of mother', 'Maiden name of mother', 'PASSWORDHINT', 5);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('0%', '0', 'PROJTASKPCTCOMP', 1),
    ('10%', '10', 'PROJTASKPCTCOMP', 2),
    ('20%', '20', 'PROJTASKPCTCOMP', 3),
    ('30%', '30', 'PROJTASKPCTCOMP', 4),
    ('40%', '40', 'PROJTASKPCTCOMP', 5),
    ('50%', '50', 'PROJTASKPCTCOMP', 6),
    ('60%', '60', 'PROJTASKPCTCOMP', 7),
    ('70%', '70', 'PROJTASKPCTCOMP', 8),
    ('80%', '80', 'PROJTASKPCTCOMP', 9),
    ('90%', '90', 'PROJTASKPCTCOMP', 10),
    ('100%', '100', 'PROJTASKPCTCOMP', 11);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Low', '1', 'PROJTASKPRIORITY', 1),
    ('Normal', '2', 'PROJTASKPRIORITY', 2),
    ('High', '3', 'PROJTASKPRIORITY', 3),
    ('Urgent', '4', 'PROJTASKPRIORITY', 4);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Milestone', '1', 'PROJTASKTYPE', 1),
    ('Task', '2', 'PROJTASKTYPE', 2);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Mr.', 'Mr', 'SALUTATION', 1),
    ('Mrs.', 'Mrs', 'SALUTATION', 2),
    ('Ms.', 'Ms', 'SALUTATION', 3),
    ('Dr.', 'Dr', 'SALUTATION', 4),
    ('Prof.', 'Prof', 'SALUTATION', 5);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('Alabama', 'AL', 'STATES', 1),
    ('Alaska', 'AK', 'STATES', 2),
    ('Arizona', 'AZ', 'STATES', 3),
    ('Arkansas', 'AR', 'STATES', 4),
    ('California', 'CA', 'STATES', 5),
    ('Colorado', 'CO', 'STATES', 6),
    ('Connecticut', 'CT', 'STATES', 7),
    ('Delaware', 'DE', 'STATES', 8),
    ('District of Columbia', 'DC', 'STATES', 9),
    ('Florida', 'FL', 'STATES', 10),
    ('Georgia', 'GA', 'STATES', 11),
    ('Hawaii', 'HI', 'STATES', 12),
    ('Idaho', 'ID', 'STATES', 13),
    ('Illinois', 'IL', 'STATES', 14),
    ('Indiana', 'IN', 'STATES', 15),
    ('Iowa', 'IA', 'STATES', 16),
    ('Kansas', 'KS', 'STATES', 17),
    ('Kentucky', 'KY', 'STATES', 18),
    ('Louisiana', 'LA', 'STATES', 19),
    ('Maine', 'ME', 'STATES', 20),
    ('Maryland', 'MD', 'STATES', 21),
    ('Massachusetts', 'MA', 'STATES', 22),
    ('Michigan', 'MI', 'STATES', 23),
    ('Minnesota', 'MN', 'STATES', 24),
    ('Mississippi', 'MS', 'STATES', 25),
    ('Missouri', 'MO', 'STATES', 26),
    ('Montana', 'MT', 'STATES', 27),
    ('Nebraska', 'NE', 'STATES', 28),
    ('Nevada', 'NV', 'STATES', 29),
    ('New Hampshire', 'NH', 'STATES', 30),
    ('New Jersey', 'NJ', 'STATES', 31),
    ('New Mexico', 'NM', 'STATES', 32),
    ('New York', 'NY', 'STATES', 33),
    ('North Carolina', 'NC', 'STATES', 34),
    ('North Dakota', 'ND', 'STATES', 35),
    ('Ohio', 'OH', 'STATES', 36),
    ('Oklahoma', 'OK', 'STATES', 37),
    ('Oregon', 'OR', 'STATES', 38),
    ('Pennsylvania', 'PA', 'STATES', 39),
    ('Rhode Island', 'RI', 'STATES', 40),
    ('South Carolina', 'SC', 'STATES', 41),
    ('South Dakota', 'SD', 'STATES', 42),
    ('Tennessee', 'TN', 'STATES', 43),
    ('Texas', 'TX', 'STATES', 44),
    ('Utah', 'UT', 'STATES', 45),
    ('Vermont', 'VT', 'STATES', 46),
    ('Virginia', 'VA', 'STATES', 47),
    ('Washington', 'WA', 'STATES', 48),
    ('West Virginia', 'WV', 'STATES', 49),
    ('Wisconsin', 'WI', 'STATES', 50),
    ('Wyoming', 'WY', 'STATES', 51);
INSERT INTO DataEntry (OptionText, OptionValue, OptionType, SeqNum) VALUES
    ('(GMT-12:00) Dateline', '0', 'TIMEZONE', 1),
    ('(GMT-10:00) Hawaii', '2', 'TIMEZONE', 2),
    ('(GMT-09:00) Alaska', '3', 'TIMEZONE', 3),
    ('(GMT-08:00) Pacific Time', '4', 'TIMEZONE', 4),
    ('(GMT-07:00) Mountain Time', '10', 'TIMEZONE', 5),
    ('(GMT-06:00) Central Time', '20', 'TIMEZONE', 6),
    ('(GMT-05:00) Eastern Time', '35', 'TIMEZONE', 7),
    ('(GMT) Greenwich Mean Time', '85', 'TIMEZONE', 8),
    ('(GMT+01:00) Western Europe', '110', 'TIMEZONE', 9),
    ('(GMT+09:00) Tokyo', '235', 'TIMEZONE', 10);
