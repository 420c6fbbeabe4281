namespace telmeTia
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class prinovikDBEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string entry named prinovikDBEntities from the config file; without
        /// that entry the context cannot open.
        /// </summary>
        public prinovikDBEntities()
            : base("name=prinovikDBEntities")
        {
        }

        /// <summary>
        /// Takes either a "name=..." entry or a full connection string.
        /// </summary>
        public prinovikDBEntities(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Database-first model: the mapping comes from the connection string's metadata.
            // Reaching this method means Code First was tried, so new entities belong in the
            // model, not here.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// The sets are virtual with setters so Entity Framework can initialise them when the
        /// context is built.
        /// </summary>
        public virtual DbSet<Bilgisayar> Bilgisayar { get; set; }
        public virtual DbSet<Etiketdb> Etiketdb { get; set; }
        public virtual DbSet<Firma> Firma { get; set; }
        public virtual DbSet<GENEL_AYAR> GENEL_AYAR { get; set; }
        public virtual DbSet<IadeMusteri> IadeMusteri { get; set; }
        public virtual DbSet<Islem> Islem { get; set; }
        public virtual DbSet<IslemKontrol> IslemKontrol { get; set; }
        public virtual DbSet<IslemOzet> IslemOzet { get; set; }
        public virtual DbSet<IslemOzetMusHareket> IslemOzetMusHareket { get; set; }
        public virtual DbSet<Kullanici> Kullanici { get; set; }
        public virtual DbSet<Musteriler> Musteriler { get; set; }
        public virtual DbSet<Sabit> Sabit { get; set; }
        public virtual DbSet<Satis1> Satis1 { get; set; }
        public virtual DbSet<SatisFiyatButon> SatisFiyatButon { get; set; }
        public virtual DbSet<StokGirisRaporUrunler> StokGirisRaporUrunler { get; set; }
        public virtual DbSet<UrunKategori> UrunKategori { get; set; }
        public virtual DbSet<Urunler> Urunler { get; set; }
        public virtual DbSet<VeriKayit> VeriKayit { get; set; }
        public virtual DbSet<YardimciBarkod> YardimciBarkod { get; set; }
        public virtual DbSet<calisanlar> calisanlar { get; set; }
    }
}
