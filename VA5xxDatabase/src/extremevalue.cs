/*
 * Entity holding Min/Max limit pairs for the analog calibration and check values, plus static
 * helpers that test a value against limits and query the table through a DatabaseController. The
 * query helpers use the caller's controller, or in one overload a new parameterless controller, so
 * in that case the shared connection string must already be set.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    public partial class extremevalue
    {
        public extremevalue()
        {
            this.analogoutchannels = new HashSet<analogoutchannel>();
        }
    
        public int ExtremeValuesID { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<float> AnaCalLowMin { get; set; }
        public Nullable<float> AnaCalLowMax { get; set; }
        public Nullable<float> AnaCalHighMin { get; set; }
        public Nullable<float> AnaCalHighMax { get; set; }
        public Nullable<float> AnaCheckLowMin { get; set; }
        public Nullable<float> AnaCheckLowMax { get; set; }
        public Nullable<float> AnaCheckHighMin { get; set; }
        public Nullable<float> AnaCheckHighMax { get; set; }
        public Nullable<float> AnaInTheLoopCheckMin { get; set; }
        public Nullable<float> AnaInTheLoopCheckMax { get; set; }
        public string comment { get; set; }

        public virtual ICollection<analogoutchannel> analogoutchannels { get; set; }

        /// <summary>
        /// Gives three results: null when value is empty, otherwise the inclusive range test of
        /// IsInLimitMinMax.
        /// </summary>
        public static Nullable<bool> IsInLimit(Nullable<float> value, float min, float max)
        {
            if(!value.HasValue)
                return null;
            else
                return (IsInLimitMinMax(value.Value, min, max));
        }
        /// <returns>true: OK, false: not!</returns>
        public static bool IsInLimitMinMax(float value, float min, float max)
        {
            // NaN or either infinity always fails, whatever the limits. Both bounds are inclusive:
            // value 5 with min 0 and max 5 passes, while 5.01 fails. With min above max, nothing
            // passes.
            if (float.IsInfinity(value) || float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                return (false);
            else if (value < min || value > max)
                    return (false);
            
            return (true);
        }

        public static bool IsInLimitTolerance(float value, float valueRef, float tolerance)
        {
            // Tests an inclusive band around valueRef: value 10.5 with valueRef 10 and tolerance
            // 0.5 passes. A negative tolerance or a NaN input fails the comparisons and returns
            // false.
            if ( ( value <= ( valueRef+ tolerance )) && ( value >= ( valueRef - tolerance ) ) )
                return(true);
            else
                return (false);
        }
        public static List<extremevalue> GetExtremValues(DatabaseController ctx)
        {
            // Reads the whole table into a list with one query, and the rows stay tracked by ctx's
            // context.
            IQueryable<extremevalue> ExtremValues = from dev in ctx.database.extremevalues select dev;
            return (ExtremValues.ToList());
        }
        public static extremevalue GetExtremValue(long exValID)
        {
            // Creates a controller with the parameterless constructor, which throws
            // DatabaseInitException if no connection string has been stored yet. The long id is
            // compared with the int key, and FirstOrDefault returns null when no row matches.
            IQueryable<extremevalue> ExtremVal = from exval in new DatabaseController().database.extremevalues
                                                 where exval.ExtremeValuesID == exValID
                                                 select exval;

            return (ExtremVal.FirstOrDefault());
        }

        public static extremevalue GetExtremValue(long exValID, DatabaseController ctx)
        {
            // Runs the same query on the caller's context, so the returned entity can be edited
            // and saved through ctx.
            IQueryable<extremevalue> ExtremVal = from exval in ctx.database.extremevalues
                                                 where exval.ExtremeValuesID == exValID
                                                 select exval;

            return (ExtremVal.FirstOrDefault());
        }
    }
}
