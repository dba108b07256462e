/*
 * Entity Framework context for this database, set up Database First. The parameterless constructor
 * reads the connection string named VA5xxEntities from the application config. The string
 * constructor passes its argument to DbContext, which accepts either such a name or a full
 * connection string. OnModelCreating throws UnintentionalCodeFirstException, so the model must
 * come from the mapping metadata in the connection string and not from the classes. Each DbSet
 * exposes one table for querying and adding rows.
 */
namespace VA5xxDatabase
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class VA5xxEntities : DbContext
    {
        public VA5xxEntities()
            : base("name=VA5xxEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<analogoutchannel> analogoutchannels { get; set; }
        public DbSet<calcondition> calconditions { get; set; }
        public DbSet<calpnt> calpnts { get; set; }
        public DbSet<customgas1> customgas1 { get; set; }
        public DbSet<ethernet> ethernets { get; set; }
        public DbSet<extremevalue> extremevalues { get; set; }
        public DbSet<flowcalibration> flowcalibrations { get; set; }
        public DbSet<flowcheck> flowchecks { get; set; }
        public DbSet<flowcheckpnt> flowcheckpnts { get; set; }
        public DbSet<gastable> gastables { get; set; }
        public DbSet<gastype> gastypes { get; set; }
        public DbSet<hw_version> hw_version { get; set; }
        public DbSet<mbu> mbus { get; set; }
        public DbSet<mbusvalue> mbusvalues { get; set; }
        public DbSet<messwert> messwerts { get; set; }
        public DbSet<optionboard> optionboards { get; set; }
        public DbSet<precisionzerti> precisionzertis { get; set; }
        public DbSet<presscheck> presschecks { get; set; }
        public DbSet<profidpbu> profidpbus { get; set; }
        public DbSet<profidpbusvalue> profidpbusvalues { get; set; }
        public DbSet<refcal> refcals { get; set; }
        public DbSet<reference> references { get; set; }
        public DbSet<rpd> rpds { get; set; }
        public DbSet<rpd_corr> rpd_corr { get; set; }
        public DbSet<setting> settings { get; set; }
        public DbSet<test> tests { get; set; }
        public DbSet<tester> testers { get; set; }
        public DbSet<va5xx> va5xx { get; set; }
        /// <summary>
        /// Read in full by va5xx.GetDevices. The va5xx and vd5x0 sets are searched by the
        /// serial-number allocation in their own entity classes.
        /// </summary>
        public DbSet<devicedata> devicedatas { get; set; }
        public DbSet<vd5x0> vd5x0 { get; set; }
        public DbSet<venturi> venturis { get; set; }
        public DbSet<venturi_corr> venturi_corr { get; set; }
        
        public VA5xxEntities(string connectionstring) : base(connectionstring)
        {
        }
    }
}
