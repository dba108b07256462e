/*
 * Holds one test record for a production number and tester: ten optional pass or fail flags, a
 * comment and a type, plus TestState, which folds the flags into one result without being stored.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Core.Objects;

    public partial class test
    {
        /// <summary>
        /// False when any recorded check failed, else true; it is read-only and is not set from
        /// the database.
        /// </summary>
        public Nullable<bool> TestState
        {
            get
            {
                // A null flag counts as not failed, so a test with no results reads true; for
                // example Version true, Relay null and Display false gives false. The getter never
                // returns null, though its type allows it.
                foreach (Nullable<bool> check in new[] { Version, Relay, Direction, Display, Button1, Button2, MBus, Ethernet, FlowDir, Pressure })
                    if (check == false)
                        return false;
                return true;
            }
        }

        public int TestId { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<bool> Version { get; set; }
        public Nullable<bool> Relay { get; set; }
        public Nullable<bool> Direction { get; set; }
        public Nullable<bool> Display { get; set; }
        public Nullable<bool> Button1 { get; set; }
        public Nullable<bool> Button2 { get; set; }
        public Nullable<bool> MBus { get; set; }
        public string Comment { get; set; }
        public string Typ { get; set; }
        public Nullable<bool> Ethernet { get; set; }
        public Nullable<bool> FlowDir { get; set; }
        public Nullable<bool> Pressure { get; set; }
    
        public virtual tester tester { get; set; }
        public virtual va5xx va5xx { get; set; }
    }
}
