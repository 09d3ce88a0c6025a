/*
 * Thrown when one zmanHour cannot be computed from another because that other is itself based on
 * it. Both hours are kept for the handler.
 */
using System;

namespace zmanim
{
    public class zmanException : ApplicationException
    {
        public zmanHour New { get; private set; }
        public zmanHour old { get; private set; }
        public zmanException(zmanHour old, zmanHour New)
            : base("אין אפשרות לחשב את \"" + old.name + "\" על בסיס \"" + New.name+"\", כיון ש\""+New.name+"\" עצמו מבוסס על \""+old.name+"\"")
        {
            this.old = old;
            this.New = New;
        }
    }
}
