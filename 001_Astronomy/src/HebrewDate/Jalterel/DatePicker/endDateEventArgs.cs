/*
 * Event arguments holding one settable flag, initialiseHour, which starts false.
 */
using System;

namespace HebrewDate.Jalterel.DatePicker
{
    public class endDateEventArgs : EventArgs
    {
        public endDateEventArgs()
        {
        }

        /// <summary>
        /// לאתחל את השעה
        /// </summary>
        public bool initialiseHour { get; set; }
    }
}
