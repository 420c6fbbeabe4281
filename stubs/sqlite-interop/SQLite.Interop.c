/*
 * SQLite.Interop.c - a stand-in for System.Data.SQLite's native library
 * SQLite.Interop.dll, which its NuGet package (System.Data.SQLite.Core
 * 1.0.111) ships for Windows only.  Built as libSQLite.Interop.so beside the
 * exe, it lets System.Data.SQLite.dll run under Mono on Linux: each *_interop
 * export forwards to the matching sqlite3_* call of the system libsqlite3.
 *
 * The plain sqlite3_* names that System.Data.SQLite.dll also imports from
 * "SQLite.Interop.dll" (sqlite3_open_v2, sqlite3_step, ...) are not wrapped
 * here: this library is linked against libsqlite3.so.0, and a dlsym() on its
 * handle (which is how Mono resolves a DllImport) searches its dependencies
 * too, so those names resolve to libsqlite3's own functions.
 *
 * The open functions also register the SQL functions that the SQL generated
 * by System.Data.SQLite.EF6 calls: last_rows_affected() and charindex().
 *
 * Build: gcc -shared -fPIC -O2 -o libSQLite.Interop.so SQLite.Interop.c -lsqlite3
 */
#include <sqlite3.h>
#include <stdio.h>
#include <string.h>

#define API __attribute__((visibility("default")))

/* ---- SQL functions used by the EF6 provider's generated SQL ---- */

static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
  sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

static const char *next_char(const char *p) /* next UTF-8 character */
{
  for (p++; (*p & 0xC0) == 0x80; p++) {}
  return p;
}

/* charindex(sub, str [, start]): 1-based character position of sub in str
   (searching from character start), 0 when absent, NULL if sub or str is NULL. */
static void charindex(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
  const char *sub, *str, *hit;
  int start = 1, pos = 1;
  if (sqlite3_value_type(argv[0]) == SQLITE_NULL || sqlite3_value_type(argv[1]) == SQLITE_NULL) {
    sqlite3_result_null(ctx);
    return;
  }
  sub = (const char *)sqlite3_value_text(argv[0]);
  str = (const char *)sqlite3_value_text(argv[1]);
  if (!sub || !str) { sqlite3_result_error_nomem(ctx); return; }
  if (argc == 3 && (start = sqlite3_value_int(argv[2])) < 1) start = 1;
  for (; *str && pos < start; pos++) str = next_char(str);
  if (!(hit = strstr(str, sub))) { sqlite3_result_int(ctx, 0); return; }
  for (; str < hit; pos++) str = next_char(str);
  sqlite3_result_int(ctx, pos);
}

static void register_functions(sqlite3 *db)
{
  sqlite3_create_function(db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
  sqlite3_create_function(db, "charindex", 2, SQLITE_UTF8 | SQLITE_DETERMINISTIC, 0, charindex, 0, 0);
  sqlite3_create_function(db, "charindex", 3, SQLITE_UTF8 | SQLITE_DETERMINISTIC, 0, charindex, 0, 0);
}

/* ---- interop_* ---- */

API const char *interop_libversion(void) { return "1.0.111.0"; }
API const char *interop_sourceid(void) { return "libSQLite.Interop.so stand-in over system libsqlite3"; }
API const char *interop_compileoption_get(int n) { return NULL; }
API int interop_compileoption_used(const char *name) { return 0; }

/* ---- open / close / prepare ---- */

API int sqlite3_open_interop(const char *filename, const char *vfs, int flags, int extFuncs, sqlite3 **ppdb)
{
  int rc = sqlite3_open_v2(filename, ppdb, flags, vfs);
  if (rc == SQLITE_OK && extFuncs) register_functions(*ppdb);
  return rc;
}

API int sqlite3_open16_interop(const char *filename, const char *vfs, int flags, int extFuncs, sqlite3 **ppdb)
{
  int rc = sqlite3_open_interop(filename, vfs, flags, extFuncs, ppdb);
  if (rc == SQLITE_OK) sqlite3_exec(*ppdb, "PRAGMA encoding = 'UTF-16'", 0, 0, 0); /* new databases only */
  return rc;
}

API int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
API int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
API int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
API int sqlite3_backup_finish_interop(sqlite3_backup *p) { return sqlite3_backup_finish(p); }
API int sqlite3_blob_close_interop(sqlite3_blob *p) { return sqlite3_blob_close(p); }
API int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
API int sqlite3_malloc_size_interop(void *p) { return (int)sqlite3_msize(p); }

API int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int nbytes, sqlite3_stmt **ppstmt,
                                const char **pztail, int *plen)
{
  int rc = sqlite3_prepare_v2(db, sql, nbytes, ppstmt, pztail);
  if (plen) *plen = (pztail && *pztail) ? (int)strlen(*pztail) : 0;
  return rc;
}

API int sqlite3_create_function_interop(sqlite3 *db, const char *name, int nArg, int eTextRep, void *pvUser,
                                        void (*func)(sqlite3_context *, int, sqlite3_value **),
                                        void (*step)(sqlite3_context *, int, sqlite3_value **),
                                        void (*final)(sqlite3_context *), int needCollSeq)
{
  /* needCollSeq would set an internal FuncDef flag, which the public API cannot reach */
  return sqlite3_create_function(db, name, nArg, eTextRep, pvUser, func, step, final);
}

/* ---- strings with their length in bytes ---- */

static int u16len(const void *p) /* bytes in a NUL-terminated UTF-16 string */
{
  const unsigned short *s = p;
  int n = 0;
  if (s) while (s[n]) n++;
  return n * 2;
}

#define STR8(name, call, ...)                                         \
  API const char *name(__VA_ARGS__, int *plen)                        \
  { const char *p = (const char *)(call); if (plen) *plen = p ? (int)strlen(p) : 0; return p; }
#define STR16(name, call, ...)                                        \
  API const void *name(__VA_ARGS__, int *plen)                        \
  { const void *p = (call); if (plen) *plen = u16len(p); return p; }

STR8(sqlite3_errmsg_interop, sqlite3_errmsg(db), sqlite3 *db)
STR8(sqlite3_bind_parameter_name_interop, sqlite3_bind_parameter_name(s, i), sqlite3_stmt *s, int i)
STR8(sqlite3_column_name_interop, sqlite3_column_name(s, i), sqlite3_stmt *s, int i)
STR8(sqlite3_column_decltype_interop, sqlite3_column_decltype(s, i), sqlite3_stmt *s, int i)
STR8(sqlite3_column_database_name_interop, sqlite3_column_database_name(s, i), sqlite3_stmt *s, int i)
STR8(sqlite3_column_table_name_interop, sqlite3_column_table_name(s, i), sqlite3_stmt *s, int i)
STR8(sqlite3_column_origin_name_interop, sqlite3_column_origin_name(s, i), sqlite3_stmt *s, int i)
STR16(sqlite3_column_name16_interop, sqlite3_column_name16(s, i), sqlite3_stmt *s, int i)
STR16(sqlite3_column_decltype16_interop, sqlite3_column_decltype16(s, i), sqlite3_stmt *s, int i)
STR16(sqlite3_column_database_name16_interop, sqlite3_column_database_name16(s, i), sqlite3_stmt *s, int i)
STR16(sqlite3_column_table_name16_interop, sqlite3_column_table_name16(s, i), sqlite3_stmt *s, int i)
STR16(sqlite3_column_origin_name16_interop, sqlite3_column_origin_name16(s, i), sqlite3_stmt *s, int i)

/* text values: the length is the value's byte count (text may contain NULs) */
API const unsigned char *sqlite3_column_text_interop(sqlite3_stmt *s, int i, int *plen)
{ const unsigned char *p = sqlite3_column_text(s, i); if (plen) *plen = sqlite3_column_bytes(s, i); return p; }
API const void *sqlite3_column_text16_interop(sqlite3_stmt *s, int i, int *plen)
{ const void *p = sqlite3_column_text16(s, i); if (plen) *plen = sqlite3_column_bytes16(s, i); return p; }
API const unsigned char *sqlite3_value_text_interop(sqlite3_value *v, int *plen)
{ const unsigned char *p = sqlite3_value_text(v); if (plen) *plen = sqlite3_value_bytes(v); return p; }
API const void *sqlite3_value_text16_interop(sqlite3_value *v, int *plen)
{ const void *p = sqlite3_value_text16(v); if (plen) *plen = sqlite3_value_bytes16(v); return p; }

/* ---- schema information ---- */

API int sqlite3_table_column_metadata_interop(sqlite3 *db, const char *zDb, const char *zTable, const char *zColumn,
                                              const char **pzDataType, const char **pzCollSeq, int *pNotNull,
                                              int *pPrimaryKey, int *pAutoinc, int *pdtLen, int *pcsLen)
{
  int rc = sqlite3_table_column_metadata(db, zDb, zTable, zColumn, pzDataType, pzCollSeq, pNotNull, pPrimaryKey, pAutoinc);
  if (pdtLen) *pdtLen = (pzDataType && *pzDataType) ? (int)strlen(*pzDataType) : 0;
  if (pcsLen) *pcsLen = (pzCollSeq && *pzCollSeq) ? (int)strlen(*pzCollSeq) : 0;
  return rc;
}

/* Sort order, conflict action and collation of one index column.  The original
   reads SQLite's internal Index struct; PRAGMA index_list/index_xinfo give the
   same facts (a UNIQUE index's conflict action is reported as ABORT). */
API int sqlite3_index_column_info_interop(sqlite3 *db, const char *zDb, const char *zIndex, const char *zColumn,
                                          int *sortOrder, int *onError, const char **pzColl, int *plen)
{
  static __thread char coll[128]; /* the caller copies the name right away */
  sqlite3_stmt *st;
  int rc = SQLITE_ERROR;
  char *sql = sqlite3_mprintf(
      "SELECT x.\"desc\", x.coll, il.\"unique\" FROM \"%w\".sqlite_master m,"
      " pragma_index_list(m.tbl_name, %Q) il, pragma_index_xinfo(m.name, %Q) x"
      " WHERE m.type = 'index' AND m.name = %Q AND il.name = m.name AND x.key AND x.name = %Q COLLATE NOCASE",
      zDb ? zDb : "main", zDb, zDb, zIndex, zColumn);
  if (sql && sqlite3_prepare_v2(db, sql, -1, &st, 0) == SQLITE_OK) {
    if (sqlite3_step(st) == SQLITE_ROW) {
      snprintf(coll, sizeof coll, "%s", sqlite3_column_type(st, 1) == SQLITE_NULL ? "" : (const char *)sqlite3_column_text(st, 1));
      if (sortOrder) *sortOrder = sqlite3_column_int(st, 0);
      if (onError) *onError = sqlite3_column_int(st, 2) ? 2 /* OE_Abort */ : 0 /* OE_None */;
      if (pzColl) *pzColl = coll;
      if (plen) *plen = (int)strlen(coll);
      rc = SQLITE_OK;
    }
    sqlite3_finalize(st);
  }
  sqlite3_free(sql);
  return rc;
}

/* ---- things that need SQLite internals or Windows-only builds: reported as unavailable ---- */

/* VDBE cursors (SQLiteKeyReader, CommandBehavior.KeyInfo): no cursor found / no rowid. */
API int sqlite3_table_cursor_interop(sqlite3_stmt *s, int iDb, int rootPage) { return -1; }
API int sqlite3_cursor_rowid_interop(sqlite3_stmt *s, int cursor, sqlite3_int64 *prowid) { return SQLITE_ERROR; }
/* collation of the calling function's context (SQLiteFunction collation helpers) */
API const char *sqlite3_context_collseq_interop(sqlite3_context *ctx, int *ptype, int *enc, int *plen)
{ if (ptype) *ptype = 0; if (enc) *enc = 0; if (plen) *plen = 0; return NULL; }
API int sqlite3_context_collcompare_interop(sqlite3_context *ctx, const void *p1, int n1, const void *p2, int n2)
{ return 2; /* same "no collation" answer as the original */ }
/* managed virtual-table modules (vtshim) */
API void *sqlite3_create_disposable_module(sqlite3 *db, const char *name, const sqlite3_module *m, void *pClientData,
                                           void (*xDestroy)(void *))
{ return NULL; }
API void sqlite3_dispose_module(void *pModule) { }
/* encryption (SEE / codec): not in the system libsqlite3 */
API int sqlite3_key(sqlite3 *db, const void *key, int n) { return SQLITE_ERROR; }
API int sqlite3_rekey(sqlite3 *db, const void *key, int n) { return SQLITE_ERROR; }
/* Win32-only (System.Data.SQLite calls these on Windows only) */
API int sqlite3_win32_set_directory(unsigned long type, void *zValue) { return SQLITE_NOTFOUND; }
API int sqlite3_win32_reset_heap(void) { return SQLITE_NOTFOUND; }
API int sqlite3_win32_compact_heap(unsigned int *pnLargest) { if (pnLargest) *pnLargest = 0; return SQLITE_NOTFOUND; }
