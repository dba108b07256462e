/*
 * Entity row for one device, plus static lookups and serial-number allocation run against the
 * database context held by a DatabaseController. The static getters read the va5xx and devicedatas
 * sets. SetSerialNum turns a code signature into a one-digit type code and asks getNextSerial for
 * an eight-character number: today's week, two-digit year, that digit and a three-digit counter
 * continued from stored rows. A second setter fills SerialNo_OEM with a plain integer counter for
 * two signatures only. Neither setter saves the context, so a new number becomes visible to later
 * searches only after the caller saves.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class va5xx
    {
        /// <summary>
        /// Code signatures compared against the uint passed to the setters. Several pairs share one
        /// type digit in SetSerialNum, and only the KM_FA values take part in the OEM counter.
        /// </summary>
        const int CODE_SIG_VA500_VA520 = 11111111;
        const int CODE_SIG_VA500_VA520_V2 = 11111114;
        const int CODE_SIG_VA550_VA570 = 44444444;
        const int CODE_SIG_VA550_VA570_V2 = 44444447;
        const int CODE_SIG_VA500B_VA520B = 78219975;
        const int CODE_SIG_VA500B_VA520B_V2 = 78219978;
        const int CODE_SIG_VA525 = 145328839;
        const int CODE_SIG_VA525P = 145328849;
        const int CODE_SIG_VD500 = 122664419;
        const int CODE_SIG_VU570 = 50000000;
        const int CODE_SIG_VX570 = 51000123;
        const int CODE_SIG_CMM500 = 51000124;
        const int CODE_SIG_VD500V2 = 51000130;
        const int CODE_SIG_KM_FA_T = 44443343;
        const int CODE_SIG_KM_FA_P = 51000136;
        const int CODE_SIG_KM_FA_P_OLD = 122664428;

        /// <summary>
        /// Gives every navigation collection an empty set so a freshly created row can take related
        /// rows before it is saved.
        /// </summary>
        public va5xx()
        {
            this.analogoutchannels = new HashSet<analogoutchannel>();
            this.flowcalibrations = new HashSet<flowcalibration>();
            this.flowchecks = new HashSet<flowcheck>();
            this.optionboards = new HashSet<optionboard>();
            this.precisionzertis = new HashSet<precisionzerti>();
            this.settings = new HashSet<setting>();
            this.tests = new HashSet<test>();
        }

        public va5xx(DateTime ProduktionDate, hw_version hwvers, int codeSignature)
            : this(ProduktionDate, hwvers, codeSignature, null)
        {
        }

        /// <summary>
        /// Sets only these four properties; every other property keeps its default until the caller
        /// sets it.
        /// </summary>
        public va5xx(DateTime ProduktionDate, hw_version hwvers, int codeSignature, string swvers)
        {
            this.ProductionDate = ProduktionDate;
            this.hw_version = hwvers;
            this.SwVers = swvers;
            this.CodeSignature = codeSignature;
        }
        
        /// <summary>
        /// DbSet.Find checks entities already tracked by the context before querying, and returns
        /// null when no row has this key.
        /// </summary>
        public static va5xx GetDevice (long ProduktionCode, DatabaseController ctx)
        {
            return ctx.database.va5xx.Find(ProduktionCode);
        }

        /// <summary>
        /// Loads the whole va5xx table into memory in one query.
        /// </summary>
        public static List<va5xx> GetAllDevices(DatabaseController ctx)
        {
            var obj = from dev in ctx.database.va5xx select dev;
            return obj.ToList();
        }

        /// <summary>
        /// Reads the devicedatas set, not va5xx, and returns all its rows.
        /// </summary>
        public static List<devicedata> GetDevices(DatabaseController ctx)
        {
            var obj = from dev in ctx.database.devicedatas select dev;
            return obj.ToList();
        }

        /// <summary>
        /// Exact match on SerialNo, returning the first match or null. Duplicate serials are not
        /// detected here.
        /// </summary>
        public static va5xx GetSerial(string SerialNumber,DatabaseController ctx)
        {
            var SN_exist = (from va5 in ctx.database.va5xx
                           where va5.SerialNo == SerialNumber
                           select va5);

            return SN_exist.FirstOrDefault(); 
        }
        /// <summary>
        /// Assigns a serial only when none is set, so repeated calls keep the first value. Example:
        /// signature 44444447 selects type digit "2", and any signature outside the listed ones
        /// keeps "0".
        /// </summary>
        public void SetSerialNum(DatabaseController ctx,uint u32CodeSig)
        {
            if (SerialNo == null)
            {
                string Typ = "0"; //Default VA

                if (u32CodeSig == CODE_SIG_VA500_VA520 || u32CodeSig == CODE_SIG_VA500_VA520_V2)//VA500 VA520
                {
                    Typ = "1";
                }
                else if (u32CodeSig == CODE_SIG_VA550_VA570 || u32CodeSig == CODE_SIG_VA550_VA570_V2)//VA550 VA570 
                {
                    Typ = "2";
                }
                else if (u32CodeSig == CODE_SIG_VA500B_VA520B || u32CodeSig == CODE_SIG_VA500B_VA520B_V2)//VA500B VA520B
                {
                    Typ = "3";
                }
                else if (u32CodeSig == CODE_SIG_VA525P)//VA525P
                {
                    Typ = "4";
                }
                else if (u32CodeSig == CODE_SIG_VA525)//VA525
                {
                    Typ = "5";
                }
                else if (u32CodeSig == CODE_SIG_VD500)//VD500
                {
                    Typ = "6";
                }
                else if (u32CodeSig == CODE_SIG_VU570)//VU570  
                {
                    Typ = "7";
                }
                else if (u32CodeSig == CODE_SIG_VD500V2)//VD500V2
                {
                    Typ = "8";
                }
                this.SerialNo = this.getNextSerial(Typ, ctx);
                         
            }

               
        }
        
        /// <summary>
        /// Builds week (2 digits) + year (2) + type digit + counter (3). The search keeps stored
        /// eight-character serials with the same digit at index 4 and narrows them to the newest
        /// year, then the highest week in that year. It then takes the row with the largest
        /// ProductionNumber and adds one to its last three digits. With no matching rows the
        /// counter stays 1, so week 7 with digit "1" gives "07" + yy + "1001".
        /// </summary>
        private string getNextSerial(string TypeCode,DatabaseController ctx)
        {
            Int32 nextSN = 1;
            System.Globalization.CultureInfo cul = System.Globalization.CultureInfo.CurrentCulture;
            // Week follows the current culture's calendar rule and first weekday, so machines with
            // different cultures can number the same day differently.
            int week = cul.Calendar.GetWeekOfYear(DateTime.Today, cul.DateTimeFormat.CalendarWeekRule, cul.DateTimeFormat.FirstDayOfWeek);
        
            // Year and week are compared as two-character substrings, so the ordering is textual
            // and relies on the zero padding written at the end of this method.
            var SN_list = (from va5 in ctx.database.va5xx
                           where va5.SerialNo.Length == 8
                           && (va5.SerialNo.Substring(4, 1).Equals(TypeCode))
                           && !va5.SerialNo.Equals("00000000")
                           orderby va5.SerialNo.Substring(2, 2) descending
                           select va5);

            // Count() runs its own query, and each later FirstOrDefault sends the narrowed query
            // to the database again.
            if(SN_list.Count() > 0)
            {
                String year = SN_list.FirstOrDefault().SerialNo.Substring(2, 2); //Next Year reached?
                SN_list = from va5 in SN_list     
                              where(va5.SerialNo.Substring(2,2).Equals(year))
                              orderby va5.SerialNo.Substring(0, 2) descending
                              select va5 ;


                // The counter continues from the newest stored week even when today is in a later
                // week, while the returned prefix always uses today's week and year.
                String KW = SN_list.FirstOrDefault().SerialNo.Substring(0, 2);//Write in the same KW
                SN_list = from va5 in SN_list
                          where (va5.SerialNo.Substring(0, 2).Equals(KW))
                          orderby va5.ProductionNumber descending
                          select va5;

                // Within that week, the row with the highest ProductionNumber supplies the last
                // used counter, not the row with the highest counter.
                va5xx v = SN_list.FirstOrDefault();
                if (v != null)
                {
                    int n = 1;
                    do
                    {
                        // Example: stored counter "041" gives 42, and "999" gives 0 through the
                        // modulo. Convert.ToInt16 throws FormatException if these three characters
                        // are not digits.
                        nextSN = (Convert.ToInt16(v.SerialNo.Substring(5, 3)) + 1) % 1000;
                        if (nextSN >= 1000)
                        {
                            v = SN_list.Skip(n).FirstOrDefault();
                            n++;
                        }
                    } while (nextSN >= 1000);

                    // A result of 999 starts the search below for the first unused counter.
                    if(nextSN == 999)
                      nextSN = 0;
                }

             // Scans upward from 001 for the first counter absent from the narrowed year-and-week
             // rows. If 001 through 999 are all taken, nextSN ends at 1000, since "1000" can never
             // equal a three-character substring, and the exception below is thrown.
             if(nextSN == 0) //nextSN already used => Search for unused
                {
                    do
                    {
                        var temp = (++nextSN).ToString("000");
                        var v1 = from va5 in SN_list
                                where va5.SerialNo.Substring(5, 3).Equals(temp)
                                select va5;
                        v = v1.FirstOrDefault();
                    } while (v != null );

                    if (nextSN > 999)
                        throw new Exception("Keine freie Seriennummer vorhanden");
                }
                
            }
            
          // The "yy" format uses the current culture's calendar, the same source as the week
          // number above.
          return week.ToString("D2") + (DateTime.Today.ToString("yy") + TypeCode + nextSN.ToString("000"));
        
        }

        /// <summary>
        /// Leaves SerialNo_OEM untouched for any signature other than the two KM_FA values. Unlike
        /// SetSerialNum, it overwrites an existing value.
        /// </summary>
        public void SetSerialNumEvrato(DatabaseController ctx, uint u32CodeSig)
        {
            if (u32CodeSig != CODE_SIG_KM_FA_T && u32CodeSig != CODE_SIG_KM_FA_P)
                return;
           
            this.SerialNo_OEM = this.getNextSerialEvrato(u32CodeSig, ctx);
    
        }

        /// <summary>
        /// Partner serials are plain integers counted per signature and starting above 1000, ordered
        /// by length first so that five digits rank above four. With no earlier entry the result is
        /// "1001".
        /// </summary>
        private string getNextSerialEvrato(uint u32CodeSig,DatabaseController ctx)
        {
            int nextSN;
            va5xx v = null;
            // For the P signature, rows stored with the older P signature are counted too, so both
            // share one sequence.
            if (u32CodeSig == CODE_SIG_KM_FA_P)
            {
                var SN_list = (from evrato in ctx.database.va5xx
                               where (evrato.SerialNo_OEM != null && evrato.SerialNo_OEM != String.Empty && (evrato.CodeSignature == u32CodeSig 
                               || evrato.CodeSignature == CODE_SIG_KM_FA_P_OLD))//include old calc
                               orderby evrato.SerialNo_OEM.Length descending, evrato.SerialNo_OEM descending
                               select evrato);
                v = SN_list.FirstOrDefault();

            }
            else
            {
                var SN_list = (from evrato in ctx.database.va5xx
                               where (evrato.SerialNo_OEM != null && evrato.SerialNo_OEM != String.Empty && evrato.CodeSignature == u32CodeSig)
                               orderby evrato.SerialNo_OEM.Length descending, evrato.SerialNo_OEM descending
                               select evrato);
                v = SN_list.FirstOrDefault();

            }

            if (v != null)
            {
                // Convert.ToInt32 throws FormatException if the highest stored value is not a
                // plain integer.
                nextSN = Convert.ToInt32(v.SerialNo_OEM);
            }
            else
            {
                nextSN = 1000;
            }

            // Example: a highest stored value of "57" is raised to 1000 and yields "1001"; "1234"
            // yields "1235".
            if (nextSN < 1000)
            {
                nextSN = 1000;
            }

            nextSN++;

            return nextSN.ToString();
        
        }

        public int ProductionNumber { get; set; }
        public int versionID { get; set; }
        public string SensorTypeID { get; set; }
        public string SensorName { get; set; }
        public int CodeSignature { get; set; }
        public string SerialNo { get; set; }
        public string Atex { get; set; }
        public System.DateTime ProductionDate { get; set; }
        public string SwVers { get; set; }
        public Nullable<bool> TestResult { get; set; }
        public Nullable<bool> Defect { get; set; }
        public string Comment { get; set; }
        public string PartNo { get; set; }
        public string VariantNo { get; set; }
        public string OrderNo { get; set; }
        public string Version { get; set; }
        public string Error { get; set; }
        public string PartNo_OEM { get; set; }
        /// <summary>
        /// Filled by the OEM-serial setter above, which reads the highest existing value here to
        /// continue the count.
        /// </summary>
        public string SerialNo_OEM { get; set; }
        public string Txt1 { get; set; }
        public string Txt2 { get; set; }
        public string Txt3 { get; set; }
        public Nullable<decimal> MacAdr { get; set; }
        public Nullable<float> Shaftlength { get; set; }
        public Nullable<long> ThreadTyp { get; set; }

        public virtual ICollection<analogoutchannel> analogoutchannels { get; set; }
        public virtual ICollection<flowcalibration> flowcalibrations { get; set; }
        public virtual ICollection<flowcheck> flowchecks { get; set; }
        public virtual hw_version hw_version { get; set; }
        public virtual ICollection<optionboard> optionboards { get; set; }
        public virtual ICollection<precisionzerti> precisionzertis { get; set; }
        public virtual ICollection<setting> settings { get; set; }
        public virtual ICollection<test> tests { get; set; }
    }
}
