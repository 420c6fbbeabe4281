-- SQLite schema of the firm database (drasatro_FirmaDBEntities).
CREATE TABLE IF NOT EXISTS "FirmaConnectionString" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
