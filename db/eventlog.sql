-- Event log database (web.config vdbEventLogDb). Plain SQLite, run as
-- `sqlite3 <file> < db/eventlog.sql`. Dates are TEXT 'yyyy-MM-dd HH:mm:ss' (see stubs/VistaDB).
PRAGMA journal_mode = WAL;

CREATE TABLE EventLog (
    EventLogID INTEGER PRIMARY KEY AUTOINCREMENT,
    EventType TEXT,
    EventSeverity INT,
    EventDesc TEXT,
    EventXML TEXT,
    EventCreateWhen DATETIME
);
CREATE INDEX IX_EventLog_EventCreateWhen ON EventLog (EventCreateWhen);
