-- Download database (web.config vdbDownloadDb): large files being unzipped for download. Plain
-- SQLite, run as `sqlite3 <file> < db/download.sql`. Dates are TEXT 'yyyy-MM-dd HH:mm:ss' (see
-- stubs/VistaDB). Status: 1 started, 2 error, 3 unzip completed, 4-6 download started/wait/completed.
PRAGMA journal_mode = WAL;

CREATE TABLE Downloads (
    DownloadID INTEGER PRIMARY KEY AUTOINCREMENT,
    FileInfoID INT,
    UserID INT,
    FileNm TEXT,
    FileSz FLOAT,
    FileExt TEXT,
    FileMimeType TEXT,
    UnzippedFileNm TEXT,
    Status INT,
    CreateWhen DATETIME
);
