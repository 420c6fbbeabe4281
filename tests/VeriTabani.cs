using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace telmeTia.Tests
{
    /// <summary>
    /// Fresh local and server SQLite files made from the shipped schema, with dbsettings.cfg pointing at them.
    /// </summary>
    public class VeriTabani : IDisposable
    {
        public readonly string Klasor = Path.Combine(Path.GetTempPath(), "telmeTiaTest", Guid.NewGuid().ToString("N"));
        public string YerelDosya => Path.Combine(Klasor, "local.db");
        public string ServerDosya => Path.Combine(Klasor, "server.db");

        public VeriTabani()
        {
            Directory.CreateDirectory(Klasor);
            Olustur(YerelDosya, "local.sql");
            Olustur(ServerDosya, "server.sql");
            DbAyarManager.Kaydet("LOCAL=" + Baglanti("prinovikDBModel", YerelDosya) + "\nSERVER=" + Baglanti("drasatro_prinovikDBModel", ServerDosya));
        }

        public static string Baglanti(string model, string dosya) =>
            $"metadata=res://*/{model}.csdl|res://*/{model}.ssdl|res://*/{model}.msl;provider=System.Data.SQLite.EF6;provider connection string=\"data source={dosya}\"";

        private static void Olustur(string dosya, string sema)
        {
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", sema));
            using (var baglanti = new SQLiteConnection("data source=" + dosya))
            {
                baglanti.Open();
                using (var komut = new SQLiteCommand(sql, baglanti))
                    komut.ExecuteNonQuery();
            }
        }

        public prinovikDBEntities Yerel() => new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);
        public drasatro_prinovikDBEntities1 Server() => new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString);

        /// <summary>
        /// Runs is_ and pumps messages until bitti(texts so far) holds (or sure ms pass; 300 ms without bitti),
        /// closing every message box that opens meanwhile; returns their texts. A file dialog returns dosya.
        /// </summary>
        public static List<string> Kutular(Action is_, Func<List<string>, bool> bitti = null, string dosya = null, int sure = 20000)
        {
            var metinler = new List<string>();
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (var k in Application.OpenForms.Cast<Form>().ToList())
                {
                    var alan = k.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (alan != null) { metinler.Add((string)alan.GetValue(k)); k.Close(); }
                    else if (k.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(k) is FileDialog d)
                    {
                        // Mono's dialog form: closed with OK without its own Open/Cancel handling.
                        d.FileName = dosya;
                        typeof(FileDialog).GetField("disable_form_closed_event", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(d, true);
                        k.DialogResult = DialogResult.OK;
                    }
                }
            };
            t.Start();
            try
            {
                is_();
                var sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < sure && !(bitti?.Invoke(metinler) ?? sw.ElapsedMilliseconds > 300))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5);
                }
            }
            finally { t.Dispose(); }
            return metinler;
        }

        public void Dispose()
        {
            try { Directory.Delete(Klasor, true); } catch { }
        }
    }
}
