using telmeTia;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Sunucudaki ve yerel veritabanındaki Musteriler tablolarını musteriNo üzerinden
/// karşılıklı olarak eksik kayıtları ekleyerek senkronize eder.
/// </summary>
public static class MusteriSyncService
{
    /// <summary>
    /// Yerelde olup sunucuda olmayan musteriNo kayıtlarını sunucuya, sunucuda olup yerelde
    /// olmayanları yerele ekler; her iki tarafta olanlarda Bakiye ve Risklimit değerlerini
    /// yerelden sunucuya aktarır.
    /// </summary>
    /// <param name="ct">İptal tokenı</param>
    /// <returns>(Sunucuya eklenen, Yerele eklenen, Sunucuda güncellenen bakiye sayısı, Sunucuda güncellenen risk limiti sayısı)</returns>
    public static async Task<(int added, int syncLocalToServer, int syncServerToLocal, int missingCount)> SyncAsync(
        CancellationToken ct = default(CancellationToken))
    {
        using (var serverDb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
        using (var localDb = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
        {
            serverDb.Database.CommandTimeout = 300;
            localDb.Database.CommandTimeout = 300;
            // Change detection is off for speed; rows loaded here and then changed are saved only
            // when their properties are marked modified by hand, as step 3 does.
            serverDb.Configuration.AutoDetectChangesEnabled = false;
            localDb.Configuration.AutoDetectChangesEnabled = false;
            // Validation is skipped, so rows copied between databases are saved without entity
            // validation; any bad value fails only at the database.
            serverDb.Configuration.ValidateOnSaveEnabled = false;
            localDb.Configuration.ValidateOnSaveEnabled = false;

            var serverNosList = await serverDb.Musteriler
                .Where(x => x.musteriNo != null && x.musteriNo != "")
                .Select(x => x.musteriNo)
                .ToListAsync(ct);

            var localNosList = await localDb.Musteriler
                .Where(x => x.musteriNo != null && x.musteriNo != "")
                .Select(x => x.musteriNo)
                .ToListAsync(ct);

            // Normalize etme
            var serverNos = serverNosList.Select(x => (x ?? "").Trim()).Where(x => x.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            var localNos = localNosList.Select(x => (x ?? "").Trim()).Where(x => x.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            var serverSet = new HashSet<string>(serverNos, StringComparer.OrdinalIgnoreCase);
            var localSet = new HashSet<string>(localNos, StringComparer.OrdinalIgnoreCase);

            // Keys are compared case-insensitively after trimming, so "ab1" and "AB1 " count as
            // the same customer and neither is copied.
            var missingNos = localNos.Where(no => !serverSet.Contains(no)).ToList();
            var orphanNos = serverNos.Where(no => !localSet.Contains(no)).ToList();

            int added = 0;
            int orphanProcessed = 0;
            int bakiyeUpdated = 0;
            int riskUpdated = 0;

            // 1. Sunucuda eksik olan kayıtları yereldekilerden sunucuya ekle
            const int batchSize = 500;
            if (missingNos.Count > 0)
            {
                // Work is done in batches of 500 keys so the IN list sent to the database stays
                // bounded; for example 1,234 keys run as 500, 500 and 234.
                var addedServerKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < missingNos.Count; i += batchSize)
                {
                    ct.ThrowIfCancellationRequested();
                    var part = missingNos.Skip(i).Take(batchSize).ToList();

                    // part holds trimmed keys, so the query trims too; the trimming and the IN
                    // match run in the database, whose collation decides case sensitivity there.
                    var localRecords = await localDb.Musteriler
                        .Where(x => x.musteriNo != null && x.musteriNo != "" && part.Contains(x.musteriNo.Trim()))
                        .ToListAsync(ct);

                    foreach (var src in localRecords)
                    {
                        ct.ThrowIfCancellationRequested();
                        var key = (src.musteriNo ?? "").Trim();
                        if (key == "") continue;

                        // Rechecked per record because a key that differs only in case or
                        // surrounding spaces can be missing from the normalized set yet still
                        // match here; this costs one server round trip per local record.
                        bool exists = await serverDb.Musteriler.AnyAsync(x => x.musteriNo == key, ct);
                        if (!exists && addedServerKeys.Add(key))
                        {
                            var dest = new Musteriler();
                            Map(src, dest);
                            // Overwrites the untrimmed key copied by Map, so the new row is stored
                            // with the trimmed key.
                            dest.musteriNo = key;
                            serverDb.Musteriler.Add(dest);
                            added++;
                        }
                    }

                    // added counts across all batches, so after the first insert every later batch
                    // also calls SaveChanges even if it added nothing; with nothing pending that
                    // call writes nothing.
                    if (added > 0)
                        await serverDb.SaveChangesAsync(ct);
                }
            }

            // 2. Yerelde Olmayıp Sunucuda Olanlar -> Tamamen Sunucudan Yerele Al (Orphan Sync)
            if (orphanNos.Count > 0)
            {
                var addedLocalKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < orphanNos.Count; i += batchSize)
                {
                    ct.ThrowIfCancellationRequested();
                    var part = orphanNos.Skip(i).Take(batchSize).ToList();

                    var serverOrphans = await serverDb.Musteriler
                        .Where(x => x.musteriNo != null && x.musteriNo != "" && part.Contains(x.musteriNo.Trim()))
                        .ToListAsync(ct);

                    foreach (var src in serverOrphans)
                    {
                        ct.ThrowIfCancellationRequested();
                        var key = (src.musteriNo ?? "").Trim();
                        if (key == "") continue;

                        bool existsLocal = await localDb.Musteriler.AnyAsync(x => x.musteriNo == key, ct);
                        if (!existsLocal && addedLocalKeys.Add(key))
                        {
                            var dest = new Musteriler();
                            Map(src, dest);
                            dest.musteriNo = key;
                            localDb.Musteriler.Add(dest);
                            orphanProcessed++;
                        }
                    }

                    // Like step 1, the running total makes every batch after the first insert call
                    // SaveChanges.
                    if (orphanProcessed > 0)
                        await localDb.SaveChangesAsync(ct);
                }
            }

            // 3. Yerelde ve Sunucuda Olanlar -> Sadece Bakiye ve Risklimit Eşleştirmesi (yerelden sunucuya)
            if (localNos.Count > 0)
            {
                for (int i = 0; i < localNos.Count; i += batchSize)
                {
                    ct.ThrowIfCancellationRequested();
                    var part = localNos.Skip(i).Take(batchSize).ToList();

                    var localItems = await localDb.Musteriler
                        .Where(x => x.musteriNo != null && x.musteriNo != "" && part.Contains(x.musteriNo.Trim()))
                        .Select(x => new { x.musteriNo, x.Bakiye, x.Risklimit, x.MusteriAdi, x.sifre })
                        .ToListAsync(ct);

                    // If several local rows share a key after trimming and ignoring case, only the
                    // first one returned supplies the values sent to the server.
                    var localMap = localItems
                        .Select(x => new { Key = (x.musteriNo ?? "").Trim(), x.Bakiye, Risklimit = x.Risklimit ?? "", MusteriAdi = (x.MusteriAdi ?? "").Trim(), sifre = x.sifre ?? "" })
                        .Where(x => x.Key.Length > 0)
                        .GroupBy(x => x.Key, StringComparer.OrdinalIgnoreCase)
                        .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

                    if (localMap.Count > 0)
                    {
                        // Only rows that already exist on the server are loaded here, so this step
                        // never inserts; rows added in step 1 are picked up here as well.
                        var serverItemsToUpdate = await serverDb.Musteriler
                            .Where(x => x.musteriNo != null && x.musteriNo != "" && part.Contains(x.musteriNo.Trim()))
                            .ToListAsync(ct);

                        bool anyModified = false;
                        foreach (var dest in serverItemsToUpdate)
                        {
                            ct.ThrowIfCancellationRequested();
                            var key = (dest.musteriNo ?? "").Trim();
                            if (key.Length == 0) continue;

                            if (localMap.TryGetValue(key, out var s))
                            {
                                // Bakiye goes from local to server only; a null on either side
                                // counts as a difference unless both are null.
                                if (!NullableEquals(dest.Bakiye, s.Bakiye))
                                {
                                    dest.Bakiye = s.Bakiye;
                                    // Change detection is off, so the changed column must be
                                    // flagged by hand or SaveChanges would not write it.
                                    serverDb.Entry(dest).Property(p => p.Bakiye).IsModified = true;
                                    bakiyeUpdated++;
                                    anyModified = true;
                                }

                                var destRisk = dest.Risklimit ?? "";
                                var srcRisk = s.Risklimit ?? "";
                                // Risklimit is compared as text with an ordinal, case-sensitive
                                // match, and a null is treated as an empty string, so a null on
                                // one side and "" on the other is no change, while "1000" and
                                // "1000.00" are different.
                                if (!string.Equals(destRisk, srcRisk, StringComparison.Ordinal))
                                {
                                    // A null local Risklimit is stored on the server as an empty
                                    // string, not as null.
                                    dest.Risklimit = srcRisk;
                                    serverDb.Entry(dest).Property(p => p.Risklimit).IsModified = true;
                                    riskUpdated++;
                                    anyModified = true;
                                }
                            }
                        }

                        if (anyModified)
                        {
                            await serverDb.SaveChangesAsync(ct);
                        }
                    }
                }
            }

            // The tuple's element names do not match its contents: the order is added to server,
            // added to local, Bakiye updates, Risklimit updates.
            return (added, orphanProcessed, bakiyeUpdated, riskUpdated);
        }
    }

    // Geriye dönük uyumluluk için ana metodu yönlendiriyoruz.
    public static Task<(int added, int syncLocalToServer, int syncServerToLocal, int missingCount)> SyncMissingByMusteriNoAsync(CancellationToken ct = default(CancellationToken))
        => SyncAsync(ct);

    /// <summary>
    /// Copies every listed business column except the key used by the database; callers set
    /// musteriNo again afterwards.
    /// </summary>
    private static void Map(Musteriler src, Musteriler dest)
    {
        dest.musteriNo = src.musteriNo;
        dest.MusteriAdi = src.MusteriAdi;
        dest.Adres = src.Adres;
        dest.Sehir = src.Sehir;
        dest.ilce = src.ilce;
        dest.Ulke = src.Ulke;
        dest.CepTelefon = src.CepTelefon;
        dest.Telefon = src.Telefon;
        dest.email = src.email;
        dest.VergiNumarasi = src.VergiNumarasi;
        dest.VergiDairesi = src.VergiDairesi;
        dest.FaturaAdres = src.FaturaAdres;
        dest.Grup1 = src.Grup1;
        dest.Grup2 = src.Grup2;
        dest.Grup3 = src.Grup3;
        dest.Risklimit = src.Risklimit;
        dest.FiyatSecenegi = src.FiyatSecenegi;
        dest.Doviz = src.Doviz;
        dest.Aciklama = src.Aciklama;
        dest.Unvan = src.Unvan;
        dest.FirmaAdi = src.FirmaAdi;
        dest.Bakiye = src.Bakiye;
        dest.sifre = src.sifre;
    }

    /// <summary>
    /// Two nulls count as equal, a null and a value count as different, and otherwise the default
    /// equality for T decides.
    /// </summary>
    private static bool NullableEquals<T>(T? a, T? b) where T : struct
    {
        if (!a.HasValue && !b.HasValue) return true;
        if (a.HasValue != b.HasValue) return false;
        return EqualityComparer<T>.Default.Equals(a.Value, b.Value);
    }
}
