/*
 * Entity Framework 6 context for the application database. The parameterless constructor resolves
 * the connection string named drasatro_prinovikDBEntities1 from configuration, while the second
 * constructor takes a name or a connection string directly. Each DbSet is the query and
 * change-tracking entry point for one entity type, and code such as the basket form reads and
 * saves through these sets. OnModelCreating refuses to build the model from the classes by
 * convention.
 */
namespace telmeTia
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class drasatro_prinovikDBEntities1 : DbContext
    {
        /// <summary>
        /// The "name=" prefix makes EF require that entry in the configuration file instead of
        /// falling back to a database named after the class.
        /// </summary>
        public drasatro_prinovikDBEntities1()
            : base("name=drasatro_prinovikDBEntities1")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // This is reached only when EF tries to build the model from the classes, which
            // happens when the connection string carries no model metadata. The throw stops that
            // path, so mappings come solely from the designer model.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Barkod> Barkod { get; set; }
        public virtual DbSet<Etiketdb> Etiketdb { get; set; }
        public virtual DbSet<EvrakNo> EvrakNo { get; set; }
        public virtual DbSet<FaturaKayit> FaturaKayit { get; set; }
        public virtual DbSet<Firma> Firma { get; set; }
        public virtual DbSet<HizliUrun> HizliUrun { get; set; }
        public virtual DbSet<Islem> Islem { get; set; }
        public virtual DbSet<IslemOzet> IslemOzet { get; set; }
        public virtual DbSet<IslemOzetGiderler> IslemOzetGiderler { get; set; }
        public virtual DbSet<IslemOzetMusHareket> IslemOzetMusHareket { get; set; }
        public virtual DbSet<KasadanSilinenler> KasadanSilinenler { get; set; }
        public virtual DbSet<Musteri> Musteri { get; set; }
        public virtual DbSet<Musteriler> Musteriler { get; set; }
        public virtual DbSet<RaporGiderler> RaporGiderler { get; set; }
        public virtual DbSet<RaporSabitGiderler> RaporSabitGiderler { get; set; }
        public virtual DbSet<Sabit> Sabit { get; set; }
        public virtual DbSet<Satis1> Satis1 { get; set; }
        public virtual DbSet<SatisFiyatButon> SatisFiyatButon { get; set; }
        public virtual DbSet<SatisKayit> SatisKayit { get; set; }
        public virtual DbSet<StokHareket> StokHareket { get; set; }
        public virtual DbSet<Tableo> Tableo { get; set; }
        public virtual DbSet<UrunKategori> UrunKategori { get; set; }
        public virtual DbSet<VeriKayit> VeriKayit { get; set; }
        public virtual DbSet<Sayim> Sayim { get; set; }
        public virtual DbSet<YardimciBarkod> YardimciBarkod { get; set; }
        public virtual DbSet<IadeMusteri> IadeMusteri { get; set; }
        public virtual DbSet<GorevlerDb> GorevlerDb { get; set; }
        public virtual DbSet<Bilgisayar> Bilgisayar { get; set; }
        public virtual DbSet<otosiparish> otosiparish { get; set; }
        public virtual DbSet<Urunler> Urunler { get; set; }
        /// <summary>
        /// These two sets carry a Set suffix, so code reaches them as YaziciKontrol1Set and
        /// EtiketYazdir1Set rather than by their entity names.
        /// </summary>
        public virtual DbSet<YaziciKontrol1> YaziciKontrol1Set { get; set; }
        public virtual DbSet<EtiketYazdir1> EtiketYazdir1Set { get; set; }
        public virtual DbSet<FirmaResimBilgiler> FirmaResimBilgiler { get; set; }
        public virtual DbSet<Urunler2> Urunler2 { get; set; }
        public virtual DbSet<calisanlar> calisanlar { get; set; }
        public virtual DbSet<StokGirisRaporUrunler> StokGirisRaporUrunler { get; set; }
        public virtual DbSet<UrunKabul> UrunKabul { get; set; }
        public virtual DbSet<b2bWebBilgiler> b2bWebBilgiler { get; set; }
        public virtual DbSet<Kullanici> Kullanici { get; set; }
        public virtual DbSet<Sepet> Sepet { get; set; }

        /// <summary>
        /// Points the same model at another connection. A full connection string passed here must
        /// still carry the model metadata, or OnModelCreating throws.
        /// </summary>
        public drasatro_prinovikDBEntities1(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }
    }
}
