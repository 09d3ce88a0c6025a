/*
 * Keeps a window of 14600 consecutive day numbers starting at start. For each day it stores the
 * day of the month, month and weekday as bytes, and the year, running month count and week number
 * as ints. bne fills the window by walking the Hebrew calendar. male decides whether each month
 * has 30 days. The indexers rebuild the window when asked for a day outside it.
 */
namespace HebrewDate.Louah
{
    /// <summary>
    /// לוח 
    /// </summary>
    public class louah
    {
        private int[,] data_baseI;
        private byte[,] data_baseB;
        private int start;
        private int end;

        protected louah() { }
        public louah(int start)
        {
            bne(start);
        }
        /// <summary>
        /// הפקת לוח שנה
        /// </summary>
        protected virtual void bne(int start)
        {
            // end is exclusive: the window covers start to start+14599.
            end = (this.start = start) + 14600;
            data_baseI = new int[14600, 3];
            data_baseB = new byte[14600, 3];
            dateBsisi.day_taarih(start, out byte dayMonth, out byte Hodesh, out int shana);
            var month = dateBsisi.hodesh_shana_num_hodesh(Hodesh, shana);
            // Stepped back one so that the first ++dayMonth in the loop restores the starting day.
            dayMonth--;
            var meuberet = dateBsisi.meuberet(shana) ? 1 : 0;
            var seder = (int)dateBsisi.seder(shana);
            // maleret is 1 for a 30-day month and 0 for a 29-day month, so 29+maleret is the
            // month's length.
            var maleret = male(Hodesh, seder, meuberet);
            for (var i = 0; i < data_baseI.GetLength(0); i++)
            {
                // The day advances within the month until day 29+maleret is reached; after that
                // the next branch starts a new month.
                if (dayMonth < 29 + maleret)
                {
                    data_baseB[i, 0] = ++dayMonth;
                    data_baseB[i, 1] = Hodesh;
                    data_baseI[i, 0] = shana;
                    data_baseI[i, 1] = month;
                }
                else if (Hodesh < 12 + meuberet)
                {

                    data_baseB[i, 0] = dayMonth = 1;
                    maleret = male(++Hodesh, seder, meuberet);
                    data_baseB[i, 1] = Hodesh;
                    data_baseI[i, 0] = shana;
                    data_baseI[i, 1] = ++month;
                }
                else
                {
                    meuberet = dateBsisi.meuberet(++shana) ? 1 : 0;
                    seder = (int)dateBsisi.seder(shana);
                    // The first month of the new year is always treated as 30 days.
                    maleret = 1;
                    data_baseB[i, 0] = dayMonth = 1;
                    data_baseB[i, 1] = Hodesh = 1;
                    data_baseI[i, 0] = shana;
                    data_baseI[i, 1] = ++month;
                }
                // The double modulo keeps the weekday in 0..6 for negative day numbers: −3 % 7 is
                // −3, and −3 + 7 gives 4.
                data_baseB[i, 2] = (byte)(((i + start + 2) % 7 + 7) % 7);
                // Integer division truncates toward zero, so negative day numbers round toward
                // week 0.
                data_baseI[i, 2] = (i + start + 2)/7;
            }
        }
        private static int male(int Hodesh, int seder_shana, int Meuberet)
        {
            // In a leap year, months after 5 are shifted down one so that they follow the
            // common-year pattern.
            if (Hodesh > 5 && Meuberet == 1) Hodesh--;
            // Months 1 and 4 onward alternate by parity, with odd months having 30 days. For
            // example, leap-year month 7 becomes 6, which gives 0, a 29-day month.
            if (Hodesh > 3 || Hodesh == 1) return Hodesh % 2;
            // Months 2 and 3 depend on seder: −1 gives both 29 days, 0 gives 29 and 30, and 1
            // gives both 30.
            switch (seder_shana)
            {
                case -1: return 0;
                case 0: return Hodesh % 2;
                case 1: return 1;
            }
            return 0;
        }

        public int this[int days, propertyDateI index]
        {
            get
            {
                // A day outside the window rebuilds the table so that the requested day sits 3650
                // days into the new window.
                if (days < start || days >= end)
                    bne(days - 3650);
                return data_baseI[days - start, (int)index];
            }
        }
        public byte this[int days, propertyDateB index]
        {
            get
            {
                if (days < start || days >= end)
                    bne(days - 3650);
                return data_baseB[days - start, (int)index];
            }
        }

    }


}
