/*
 * Holds an angle normalized into [0, 360) and formats it either as a decimal number or as whole
 * degrees followed by sexagesimal groups. The static Skvutsut and Sdecimals set the default format
 * for every instance. Subclasses can change the normalization, the divisor applied before
 * formatting and the unit symbols.
 */
using System;
using System.Collections.Generic;
using Number;
using Astronomy;
namespace Degrees
{
    /// <summary>
    /// מעלות אורך
    /// </summary>
    /// <remarks>טווח תשובות 0-359</remarks>
    public class degrees : NullableNumber<double>
    {
        const int max = 60;

        #region Fields

        static byte skvutsut, sdecimals;
        #endregion Fields

        #region extensions

        /// <summary>
        /// Maps any finite value into [0, 360): -30 becomes 330 and 725 becomes 5.
        /// </summary>
        protected virtual double transform(double old)
        {
            return (old % 360 + 360) % 360;
        }
        /// <summary>
        /// מספר ספרות לאחר הנקודה בהצגת המעלות
        /// </summary>
        public static byte Sdecimals { get => sdecimals; set => sdecimals = value; }

        public static byte Skvutsut { get => skvutsut; set => skvutsut = value; }
        #endregion

        /// <summary>
        /// Skvutsut keeps its default of 0, so the plain ToString prints a decimal with four
        /// digits.
        /// </summary>
        static degrees()
        {
            Sdecimals = 4;
        }

        /// <summary>
        /// מספר מעלות
        /// </summary>
        /// <param name="old">מעלות</param>
        public degrees(double old) { Value = transform(old); }

        public override string ToString()
        {
            return ToString(Skvutsut, Sdecimals);
        }

        /// <summary>
        /// With Kvutsut 0 the value prints as a decimal with Decimals digits; otherwise Kvutsut
        /// counts the groups after the whole degrees, and the last group carries the decimals. For
        /// 12.5 with Kvutsut 1 and Decimals 0, the output is 12° 30'.
        /// </summary>
        public string ToString( byte Kvutsut, byte Decimals)
        {
            if (Kvutsut == 0) return Value.ToString("F" + Decimals.ToString());

            var separs = separartors;
            var parts = new List<string>();
            double faku = Value / DiviseValueForString;
            if (faku < 0)
            {
                parts.Add("-");
                faku = -faku;
            }
            double bneMate = math.powI(60, Kvutsut);
            // Rounding happens at the precision of the last group, so carries reach the whole
            // degrees; a value that rounds up to a full circle prints as 0.
            faku = Math.Round(faku * bneMate, Decimals) / bneMate;
            if (faku > 360 / DiviseValueForString - 1e-16) faku = 0;
            int sug = (int)faku;
            parts.Add(sug.ToString() + separs[0]);

            int Sokef=1;
            while (Sokef < Kvutsut)
            {
                faku = (faku - sug) * 60;
                sug = (int)faku;
                parts.Add(sug.ToString("00") + separs[Sokef++]);
            }

            faku = (faku - sug) * 60;
            parts.Add((faku < 10 ? "0" : "") + faku.ToString("F" + Decimals.ToString()) + separs[Sokef]);
            return String.Join(" ", parts.ToArray());
        }


        public static implicit operator degrees(double d) { return new degrees(d); }
        public static implicit operator double(degrees d) { return d.Value; }

        protected virtual int DiviseValueForString { get { return 1; } }

        /// <summary>
        /// There are eight symbols, so at most seven groups can be printed.
        /// </summary>
        protected virtual string[] separartors { get { return new string[] { "°", "'", "\"", "'''", "''''", "'''''", "''''''", "'''''''" }; } }
    }
}
