using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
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
            // The program runs in tr-TR whatever the machine's locale (Program.Main); so do the tests.
            var tr = new CultureInfo("tr-TR");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = tr;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = tr;
            Directory.CreateDirectory(Klasor);
            Olustur(YerelDosya, "local.sql");
            Olustur(ServerDosya, "server.sql");
            DbAyarManager.Kaydet("LOCAL=" + Baglanti("prinovikDBModel", YerelDosya) + "\nSERVER=" + Baglanti("drasatro_prinovikDBModel", ServerDosya));
            // Deneme's timers (VeriKayit Id 1: a2, a3 in seconds) ping the maker's host: in tests they wait 9 hours.
            using (var db = Yerel()) { db.VeriKayit.Add(new VeriKayit { Id = 1, a2 = 32767, a3 = 32767 }); db.SaveChanges(); }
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

        public void Dispose()
        {
            // Forms a test left open (Deneme, dialogs, screens) would answer the next test's lookups.
            foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            try { Directory.Delete(Klasor, true); } catch { }
        }
    }

    /// <summary>
    /// Answers every MessageBox shown while it lives with the given button and keeps their texts
    /// (under Mono a MessageBox is a Form of type MessageBoxForm holding its text in msgbox_text).
    /// </summary>
    public class MesajKapatici : IDisposable
    {
        public readonly List<string> Mesajlar = new List<string>();
        private readonly Timer zamanlayici = new Timer { Interval = 50 };

        public MesajKapatici(DialogResult cevap = DialogResult.OK)
        {
            zamanlayici.Tick += (s, e) =>
            {
                foreach (var m in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.DialogResult == DialogResult.None).ToList())
                {
                    Mesajlar.Add((string)m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m));
                    m.DialogResult = cevap;
                }
            };
            zamanlayici.Start();
        }

        public void Dispose() => zamanlayici.Dispose();
    }

    public static class Pencereler
    {
        /// <summary>
        /// Runs is_ while a timer answers each modal window that opens meanwhile, once: a message box
        /// gets cevap (its text is kept), any other dialog goes to dialog and is closed. Windows already
        /// open (an outer call's dialog) are left to their own caller.
        /// </summary>
        public static List<string> Yanitla(Action is_, Action<Form> dialog = null, DialogResult cevap = DialogResult.Yes)
        {
            var metinler = new List<string>();
            var gorulen = new HashSet<Form>(Application.OpenForms.Cast<Form>().Where(x => x.Modal));
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (var k in Application.OpenForms.Cast<Form>().Where(x => x.Modal && gorulen.Add(x)).ToList())
                {
                    if (k.GetType().Name == "MessageBoxForm") { metinler.Add((string)k.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(k)); k.DialogResult = cevap; }
                    else { dialog?.Invoke(k); k.Close(); }
                }
            };
            t.Start();
            try { is_(); } finally { t.Stop(); }
            return metinler;
        }
    }
}
