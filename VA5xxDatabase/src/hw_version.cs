/*
 * Holds one hardware version with name, date, type text and comment, and the va5xx devices that
 * use it. Lookups either read the caller's DatabaseController or, for the single-id overload
 * without one, a new controller.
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

    public partial class hw_version
    {
        public hw_version()
        {
            this.va5xx = new HashSet<va5xx>();
        }

        public int versionID { get; set; }
        public string VersionName { get; set; }
        public Nullable<System.DateTime> VersionDate { get; set; }
        public string Type { get; set; }
        public string Comment { get; set; }
    
        public virtual ICollection<va5xx> va5xx { get; set; }

        /// <summary>
        /// Type is stored as the text from type.ToString() rather than as a DeviceType; this
        /// constructor leaves the va5xx collection null.
        /// </summary>
        public hw_version(string name, DateTime date, DeviceType type)
        {
            this.VersionName = name;
            this.VersionDate = date;
            this.Type = type.ToString();
        }

        /// <summary>
        /// Queries the caller's context, so a returned version can be given to a device saved
        /// through it.
        /// </summary>
        public static List<hw_version> GetHW_Versions(DatabaseController ctx)
        {
            var Linq = from vers in ctx.database.hw_version
                        select vers;
            return Linq.ToList();
        }
        /// <summary>
        /// Because this overload loads through its own new controller, its result does not come
        /// from the caller's context; the overload with ctx gives a version to assign to a device
        /// saved there.
        /// </summary>
        public static hw_version GetHW_Version(int versionID)
        {
            var Linq = from vers in new DatabaseController().database.hw_version
                        where vers.versionID == versionID
                        select vers;
            return Linq.FirstOrDefault();
        }
        public static hw_version GetHW_Version(int versionID, DatabaseController ctx)
        {
            var Linq = from vers in ctx.database.hw_version
                       where vers.versionID == versionID
                       select vers;
            return Linq.FirstOrDefault();
        }
    }
}
