/*
 * Row for a second device table, with its own static lookups and serial allocation. It follows the
 * same steps as va5xx but reads vd5x0 rows and always uses type digit "9". SetSerialNum fills
 * SerialNo only while it is null, by calling getNextSerial. The context is not saved here, so a
 * new number becomes visible to later searches only after the caller saves.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class vd5x0
    {
        /// <summary>
        /// Find checks tracked entities first and returns null when no row has this key.
        /// </summary>
        public static vd5x0 GetDevice(long ProduktionCode, DatabaseController ctx)
        {
            return ctx.database.vd5x0.Find(ProduktionCode);
        }

        public static List<vd5x0> GetAllDevices(DatabaseController ctx)
        {
            var obj = from dev in ctx.database.vd5x0 select dev;
            return obj.ToList();
        }

        /// <summary>
        /// Returns the first row with exactly this serial, or null.
        /// </summary>
        public static vd5x0 GetSerial(string SerialNumber, DatabaseController ctx)
        {
            var SN_exist = (from vd5 in ctx.database.vd5x0
                            where vd5.SerialNo == SerialNumber
                            select vd5);

            return SN_exist.FirstOrDefault();
        }
        public void SetSerialNum(DatabaseController ctx)
        {
            if (SerialNo == null)
            {
                // Every serial in this table carries "9" at index 4.
                string Typ = "9";
                this.SerialNo = this.getNextSerial(Typ, ctx);
            }
        }

        /// <summary>
        /// Counting looks only at eight-character serials in this table with "9" at index 4. They
        /// are narrowed to the newest textual year, then the highest week in that year, and the
        /// counter continues from the row with the largest ProductionNumber. With no matching rows
        /// the counter stays 1.
        /// </summary>
        private string getNextSerial(string TypeCode, DatabaseController ctx)
        {
            Int32 nextSN = 1;
            System.Globalization.CultureInfo cul = System.Globalization.CultureInfo.CurrentCulture;
            int week = cul.Calendar.GetWeekOfYear(DateTime.Today, cul.DateTimeFormat.CalendarWeekRule, cul.DateTimeFormat.FirstDayOfWeek);

            // Year and week are ordered as zero-padded two-character strings.
            var SN_list = (from vd5 in ctx.database.vd5x0
                           where vd5.SerialNo.Length == 8
                           && (vd5.SerialNo.Substring(4, 1).Equals(TypeCode))
                           && !vd5.SerialNo.Equals("00000000")
                           orderby vd5.SerialNo.Substring(2, 2) descending
                           select vd5);

            if (SN_list.Count() > 0)
            {
                String year = SN_list.FirstOrDefault().SerialNo.Substring(2, 2); //Next Year reached?
                SN_list = from vd5 in SN_list
                          where (vd5.SerialNo.Substring(2, 2).Equals(year))
                          orderby vd5.SerialNo.Substring(0, 2) descending
                          select vd5;


                String KW = SN_list.FirstOrDefault().SerialNo.Substring(0, 2);//Write in the same KW
                SN_list = from vd5 in SN_list
                          where (vd5.SerialNo.Substring(0, 2).Equals(KW))
                          orderby vd5.ProductionNumber descending
                          select vd5;

                // The row with the highest ProductionNumber in that week supplies the last used
                // counter, not the row with the highest counter.
                vd5x0 v = SN_list.FirstOrDefault();
                if (v != null)
                {
                    int n = 1;
                    do
                    {
                        // Example: stored counter "041" gives 42, and "999" gives 0 through the
                        // modulo.
                        nextSN = (Convert.ToInt16(v.SerialNo.Substring(5, 3)) + 1) % 1000;
                        if (nextSN >= 1000)
                        {
                            v = SN_list.Skip(n).FirstOrDefault();
                            n++;
                        }
                    } while (nextSN >= 1000);

                    // A result of 999 starts the search below for the first unused counter.
                    if (nextSN == 999)
                        nextSN = 0;
                }

                // Scans upward from 001 for the first unused counter in the narrowed rows. When
                // 001 through 999 are all taken, nextSN reaches 1000 and the exception below is
                // thrown.
                if (nextSN == 0) //nextSN already used => Search for unused
                {
                    do
                    {
                        var temp = (++nextSN).ToString("000");
                        var v1 = from vd5 in SN_list
                                 where vd5.SerialNo.Substring(5, 3).Equals(temp)
                                 select vd5;
                        v = v1.FirstOrDefault();
                    } while (v != null);

                    if (nextSN > 999)
                        throw new Exception("Keine freie Seriennummer vorhanden");
                }

            }

            // Example: in week 7 with counter 42, the result is "07" + yy + "9042", with the week
            // and year taken from today and the current culture.
            return week.ToString("D2") + (DateTime.Today.ToString("yy") + TypeCode + nextSN.ToString("000"));

        }

        public int ProductionNumber { get; set; }
        public string SerialNo { get; set; }
        public System.DateTime ProductionDate { get; set; }
        public string Comment { get; set; }
    }
}
