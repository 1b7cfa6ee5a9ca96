-- Links database (web.config vdbLinksDb): one-time links sent by e-mail. Plain SQLite, run as
-- `sqlite3 <file> < db/links.sql`. Dates are TEXT 'yyyy-MM-dd HH:mm:ss', booleans 1/0, GUIDs
-- lower-case text without braces (see stubs/VistaDB).
PRAGMA journal_mode = WAL;

CREATE TABLE Links (
    LinkGuid TEXT PRIMARY KEY,
    UserNm TEXT,
    UserGuid TEXT,
    TeamID INT,
    PostUrl TEXT,
    PostUrlParameters TEXT,
    ValidUntil DATETIME,
    ActiveFlag BOOLEAN,
    RequestingIP TEXT
);

CREATE TABLE ResetPwdLinks (
    LinkGuid TEXT PRIMARY KEY,
    UserGuid TEXT,
    ValidUntil DATETIME,
    ActiveFlag BOOLEAN,
    RequestingIP TEXT
);
