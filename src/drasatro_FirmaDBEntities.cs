using System.Data.Entity;

namespace telmeTia
{
    public class drasatro_FirmaDBEntities : DbContext
    {
        /// <summary>
        /// Settings come from the named connection string entry in the config file.
        /// </summary>
        public drasatro_FirmaDBEntities()
            : base("name=drasatro_FirmaDBEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here blocks Code First model building, so the model must come from the
            // mapping the connection string names.
            throw new System.Data.Entity.Infrastructure.UnintentionalCodeFirstException();
        }

        public virtual DbSet<FirmaConnectionString> FirmaConnectionString { get; set; }
    }
    
}
