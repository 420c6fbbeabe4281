using System;
using System.IO;
using System.Text;

public static class DbAyarManager
{
    private static readonly string Klasor = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "telmeTia");

    private static readonly string DosyaYolu = Path.Combine(Klasor, "dbsettings.cfg");
    private static readonly string YedekYolu = Path.Combine(Klasor, "dbsettings.bak");
    private static readonly string GeciciYol = Path.Combine(Klasor, "dbsettings.tmp");

    public static void Kaydet(string veri)
    {
        if (!Directory.Exists(Klasor))
            Directory.CreateDirectory(Klasor);

        // Writes to a temporary file first, so a failed write leaves the live settings file
        // untouched.
        File.WriteAllText(GeciciYol, veri, new UTF8Encoding(false));

        // Reads the content back and compares it with the input. A mismatch throws before the live
        // file or the backup is touched.
        string test = File.ReadAllText(GeciciYol, Encoding.UTF8);
        if (test != veri)
            throw new Exception("Bağlantı ayarları dosyaya doğru yazılamadı.");

        // The previous settings are copied to the backup only after the new content has been
        // verified.
        if (File.Exists(DosyaYolu))
            File.Copy(DosyaYolu, YedekYolu, true);

        File.Copy(GeciciYol, DosyaYolu, true);
        File.Delete(GeciciYol);
    }

    public static string Oku()
    {
        try
        {
            if (!Directory.Exists(Klasor))
                Directory.CreateDirectory(Klasor);

            if (File.Exists(DosyaYolu))
            {
                string veri = File.ReadAllText(DosyaYolu, Encoding.UTF8);
                // Empty or whitespace-only content counts as missing and falls through to the
                // backup.
                if (!string.IsNullOrWhiteSpace(veri))
                    return veri;
            }

            if (File.Exists(YedekYolu))
            {
                string yedek = File.ReadAllText(YedekYolu, Encoding.UTF8);
                if (!string.IsNullOrWhiteSpace(yedek))
                {
                    // Restores the main file from the backup so later reads find it directly.
                    File.Copy(YedekYolu, DosyaYolu, true);
                    return yedek;
                }
            }

            return null;
        }
        catch (Exception ex)
        {
            // A failure while logging is swallowed so the caller still gets null rather than an
            // exception.
            try
            {
                File.AppendAllText(
                    Path.Combine(Klasor, "dbsettings_error.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine +
                    ex.ToString() + Environment.NewLine +
                    "------------------------" + Environment.NewLine);
            }
            catch { }

            return null;
        }
    }
}
