/*
 * Holds one tester with first and last name and an identity code, plus collections of
 * analogoutchannel, flowcalibration, flowcheck, precisionzerti, setting and test records. Lookups
 * come in two forms, one taking the caller's DatabaseController and one building its own.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects;
    using System.Linq;

    public partial class tester
    {
        /// <summary>
        /// This constructor sets only the names and does not create the six collections, so they
        /// stay null until assigned, unlike with the parameterless constructor.
        /// </summary>
        public tester(string firstname, string lastname)
        {
            this.FirstName = firstname;
            this.LastName = lastname;
        }
        /// <summary>
        /// Builds a new DatabaseController on each call, so the returned tester comes from a
        /// different context than with the overload that takes ctx; both return null for an unknown
        /// id.
        /// </summary>
        public static tester GetTester(Int64 TesterID)
        {
            var Linq = from dev in new DatabaseController().database.testers
                       where dev.TesterId == TesterID
                       select dev;
            return Linq.FirstOrDefault();
        }
        public static tester GetTester(Int64 TesterID, DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.testers
                       where dev.TesterId == TesterID
                       select dev;
            return Linq.FirstOrDefault();
        }

        public static List<tester> GetTesters(DatabaseController ctx)
        {
            var Linq = from dev in ctx.database.testers
                       select dev;
            return Linq.ToList();
        }
        public tester()
        {
            this.analogoutchannels = new HashSet<analogoutchannel>();
            this.flowcalibrations = new HashSet<flowcalibration>();
            this.flowchecks = new HashSet<flowcheck>();
            this.precisionzertis = new HashSet<precisionzerti>();
            this.settings = new HashSet<setting>();
            this.tests = new HashSet<test>();
        }
    
        public int TesterId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string IdentityCode { get; set; }
    
        public virtual ICollection<analogoutchannel> analogoutchannels { get; set; }
        public virtual ICollection<flowcalibration> flowcalibrations { get; set; }
        public virtual ICollection<flowcheck> flowchecks { get; set; }
        public virtual ICollection<precisionzerti> precisionzertis { get; set; }
        public virtual ICollection<setting> settings { get; set; }
        public virtual ICollection<test> tests { get; set; }
    }
}
