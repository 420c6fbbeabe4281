using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace telmeTia
{
    public class TxtUrunImportResult
    {
        public int OkunanSatir { get; set; }
        public int Eklendi { get; set; }
        public int Guncellendi { get; set; }
        public int HataliSatir { get; set; }
        public List<string> Hatalar { get; set; } = new List<string>();
    }

    /// <summary>
    /// Reads terminal lines of the form "barcode name... price stock" and merges them into Urunler
    /// by barcode.
    /// </summary>
    public static class TxtUrunImporter
    {
        // Terminal çıktısında yaygın mojibake haritası
        // (Ç/Ğ/İ/Ö/Ş karakterleri tek byte garip karakterlere dönüşüyor)
        private static readonly Dictionary<char, string> TrFixMap = new Dictionary<char, string>
        {
            ['€'] = "Ç",
            ['š'] = "Ğ",
            ['˜'] = "İ",
            ['™'] = "Ö",
            ['\u009E'] = "Ş"
        };

        /// <summary>
        /// A read failure is reported as one bad row and the database is not opened.
        /// </summary>
        public static TxtUrunImportResult ImportFromTxt(string filePath)
        {
            var result = new TxtUrunImportResult();

            string[] raw;
            try
            {
                // 1) Normal UTF-8 dene
                raw = File.ReadAllLines(filePath, new UTF8Encoding(false));

                // Falls back to code page 1254 and reads the whole file again.
                if (LooksGarbled(raw))
                {
                    // 2) Bazı eski dosyalar Windows-1254 olabiliyor
                    raw = File.ReadAllLines(filePath, Encoding.GetEncoding(1254));
                }
            }
            catch (Exception ex)
            {
                result.HataliSatir++;
                result.Hatalar.Add("Dosya okunamadı: " + ex.Message);
                return result;
            }

            // Barcodes are keyed trimmed, and the first product wins when the database holds
            // duplicates.
            using (var db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // Tüm barkodları tek seferde çek
                var tumDb = db.Urunler
                    .Where(u => u.UrunBarkod != null && u.UrunBarkod.Trim() != "")
                    .ToList();

                // Barkod -> Urun haritası
                var urunMap = tumDb
                    .GroupBy(u => u.UrunBarkod.Trim())
                    .ToDictionary(g => g.Key, g => g.First());

                // Blank lines are skipped and not counted as read rows.
                foreach (var line in raw)
                {
                    var l = (line ?? "").Trim();
                    if (string.IsNullOrWhiteSpace(l))
                        continue;

                    result.OkunanSatir++;

                    if (!TryParseLine(l, out var barkod, out var urunAdi, out var fiyat, out var stok, out var err))
                    {
                        result.HataliSatir++;
                        result.Hatalar.Add($"Satır parse edilemedi: '{l}' → {err}");
                        continue;
                    }

                    // TXT’ten gelen barkod
                    barkod = barkod.Trim();

                    // Temizle + mojibake düzelt + boşlukları normalize
                    urunAdi = CleanText(FixTurkishChars(urunAdi));

                    // Known barcode: the name changes only when price or stock also differs, so a
                    // name-only change is ignored.
                    if (urunMap.TryGetValue(barkod, out Urunler urun))
                    {
                        // A null price or stock counts as 0. Differences up to 0.0001 count as
                        // equal.
                        bool fiyatDegisti = Math.Abs((double)(urun.SatisFiyati1 ?? 0) - fiyat) > 0.0001;
                        bool stokDegisti = Math.Abs((double)(urun.StokMiktari ?? 0) - stok) > 0.0001;

                        if (fiyatDegisti || stokDegisti)
                        {
                            // Güncellemede TXT’ten gelen temizlenmiş isim yazılır
                            if (!string.IsNullOrWhiteSpace(urunAdi))
                                urun.UrunAdi = urunAdi;

                            if (fiyatDegisti)
                                urun.SatisFiyati1 = fiyat;

                            if (stokDegisti)
                                urun.StokMiktari = stok;

                            urun.islemTarih = DateTime.Now;
                            result.Guncellendi++;
                        }

                        // A repeated barcode later in the file is compared with the values already
                        // set by the earlier line.
                        continue;
                    }

                    // Yeni ürün insert
                    var yeni = new Urunler
                    {
                        UrunBarkod = barkod,
                        UrunAdi = urunAdi,
                        SatisFiyati1 = fiyat,
                        StokMiktari = stok,
                        Birim = "ADET",
                        KdvOrani = 20,
                        KdvTutari = 0,
                        SatisFiyati2 = fiyat,
                        SatisFiyati3 = fiyat,
                        SatisFiyati4 = fiyat,
                        ResimUrl = barkod + ".jpg",
                        Grup1 = "",
                        Grup2 = "TERMiNAL",
                        Aciklama = "",
                        KritikSeviye = 1,
                        MaximumSeviye = 12,
                        Kullanici = "TERMİNAL",
                        Tarih = DateTime.Now,
                        GirisTarihi = DateTime.Now,
                        KarOrani = 50,
                        kayitKontrol = true,
                        KutuiciAdet = 1,
                        islemTarih = DateTime.Now
                    };

                    db.Urunler.Add(yeni);

                    // Aynı dosyada aynı barkod 2 kez gelirse tekrar add patlamasın
                    urunMap[barkod] = yeni;

                    result.Eklendi++;
                }

                // One SaveChanges call at the end, so a failing row stops the whole batch from
                // being written.
                db.SaveChanges();
            }

            return result;
        }

        private static bool TryParseLine(
            string line,
            out string barkod,
            out string urunAdi,
            out double fiyat,
            out double stok,
            out string error)
        {
            barkod = "";
            urunAdi = "";
            fiyat = 0;
            stok = 0;
            error = "";

            // Tokens are split on any whitespace. "8690000000001 ELMA SUYU 1L 12,50 3" gives
            // barcode 8690000000001, name "ELMA SUYU 1L", price 12.5 and stock 3.
            var parts = Regex.Split(line.Trim(), @"\s+")
                             .Where(p => !string.IsNullOrWhiteSpace(p))
                             .ToArray();

            // Four tokens at minimum, so at least one name token always sits between the barcode
            // and the last two.
            if (parts.Length < 4)
            {
                error = "Yetersiz kolon (en az: barkod + ad + fiyat + stok)";
                return false;
            }

            barkod = parts[0];

            // Price and stock are always the last two tokens, so a name may contain any number of
            // words.
            int priceIndex = parts.Length - 2;
            int stockIndex = parts.Length - 1;

            string priceRaw = parts[priceIndex];
            string stockRaw = parts[stockIndex];

            if (!IsBarcodeLike(barkod))
            {
                error = "Barkod formatı uygun değil";
                return false;
            }

            if (!TryParseDoubleFlexible(priceRaw, out fiyat))
            {
                error = "Fiyat parse edilemedi: " + priceRaw;
                return false;
            }

            if (!TryParseDoubleFlexible(stockRaw, out stok))
            {
                error = "Stok parse edilemedi: " + stockRaw;
                return false;
            }

            // The name is the tokens between the barcode and the price, joined with single spaces.
            urunAdi = string.Join(" ", parts.Skip(1).Take(parts.Length - 3));
            if (string.IsNullOrWhiteSpace(urunAdi))
                urunAdi = barkod;

            return true;
        }

        private static bool TryParseDoubleFlexible(string input, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(input))
                return false;

            // A comma becomes a decimal point. "12,50" parses as 12.5, but "1.234,50" becomes
            // "1.234.50" and fails.
            string normalized = input.Trim().Replace(',', '.');
            return double.TryParse(
                normalized,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out value
            );
        }

        /// <summary>
        /// Accepts only 5 to 14 digits that are not all zeros.
        /// </summary>
        private static bool IsBarcodeLike(string barkod)
        {
            if (string.IsNullOrWhiteSpace(barkod))
                return false;

            barkod = barkod.Trim();

            // Sıfır barkod asla geçerli değil
            if (barkod == "0")
                return false;

            // Bütün karakterler '0' ise (000000, 00000000) → invalid
            bool allZero = true;
            foreach (char c in barkod)
            {
                if (c != '0')
                {
                    allZero = false;
                    break;
                }
            }
            if (allZero)
                return false;

            // Sadece rakam olmalı
            if (!barkod.All(char.IsDigit))
                return false;

            // EAN13 / UPC vs uzunluk toleransı → 5–14 karakter
            if (barkod.Length < 5 || barkod.Length > 14)
                return false;

            return true;
        }

        /// <summary>
        /// Control characters are dropped and whitespace runs become one space. Null or blank input
        /// comes back unchanged.
        /// </summary>
        private static string CleanText(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return s;

            s = new string(s.Where(ch => !char.IsControl(ch)).ToArray());
            s = Regex.Replace(s, @"\s+", " ").Trim();
            return s;
        }

        /// <summary>
        /// Each mapped character may become a longer string, so the builder starts at twice the
        /// length.
        /// </summary>
        private static string FixTurkishChars(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return text;

            var sb = new StringBuilder(text.Length * 2);

            foreach (char current in text)
            {
                string replacement;
                if (TrFixMap.TryGetValue(current, out replacement))
                {
                    sb.Append(replacement);
                    continue;
                }

                sb.Append(current);
            }

            return Regex.Replace(sb.ToString(), @"\s+", " ").Trim();
        }

        private static bool LooksGarbled(string[] lines)
        {
            // Çok basit heuristik:
            // İlk 30 satırda '�' / kontrol karakterleri yoğunsa “bozuk”
            int take = Math.Min(lines.Length, 30);
            int suspicious = 0;

            for (int i = 0; i < take; i++)
            {
                var s = lines[i] ?? "";
                if (s.Contains("�")) suspicious++;
                if (s.Any(c => char.IsControl(c) && c != '\t')) suspicious++;
            }

            return suspicious >= 5;
        }
    }
}
