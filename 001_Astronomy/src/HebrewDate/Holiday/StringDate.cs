/*
 * Formats a Hebrew date as text from parts picked by Thuna flags, optionally with Gregorian day,
 * month and year, and gives dafGmara a text form made of its masehetGmara and its page number in
 * gimatria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HebrewDate.Loasi;

namespace HebrewDate.Holiday
{
  public class StringDate
  {
    private Thuna pratim;
    private string separator;
    public date d { get; set; }

    public StringDate(date d)
    {
      this.d = d;
    }

    public StringDate(date d, Thuna pratim, string separator)
    {
      this.d = d;
      this.pratim = pratim;
      this.separator = separator;
    }

    public override string ToString()
    {
      // With the one-argument constructor, pratim and separator keep their default values; a null
      // separator makes string.Join join the parts with nothing.
      return ToString(pratim, separator);
    }

    /// <summary>
    /// Parts are always emitted in the order weekday, Hebrew day, Hebrew month, Hebrew year,
    /// Gregorian day, month, year, whatever the flag order. Numbers go through gimatria unless
    /// loGimatria is set, with gershayim unless loGershayim is set.
    /// </summary>
    public string ToString(Thuna pratim, string separator = " ")
    {
      Func<int, string> gim;
      if (pratim.HasFlag(Thuna.loGimatria)) gim = i => i.ToString();
      else gim = i => date.gimatria(i, !pratim.HasFlag(Thuna.loGershayim));
      bool nameMon = pratim.HasFlag(Thuna.nameMonth), shortYear = pratim.HasFlag(Thuna.shortYear);
      var res = new List<string>();
      if (pratim.HasFlag(Thuna.week))
        res.Add(nameMon ? date.Sshabat[d.yom_shavoua] : gim((d.yom_shavoua + 6) % 7 + 1));
      if (pratim.HasFlag(Thuna.yom))
        res.Add(gim(d.yom));
      if (pratim.HasFlag(Thuna.hodesh))
        res.Add(nameMon ? date.Shodesh(d.num_hodesh) : d.hodesh.ToString());
      if (pratim.HasFlag(Thuna.shana))
        res.Add(gim(d.shana % (shortYear ? 1000 : 100000)));
      if (pratim.HasFlag(Thuna.day))
        res.Add(((dateLoasi)d).day.ToString());
      if (pratim.HasFlag(Thuna.month))
      {
        byte month = ((dateLoasi)d).month;
        if (nameMon) res.Add(date.ShodeshLoasi[month]);
        else res.Add(month.ToString());
      }
      if (pratim.HasFlag(Thuna.year))
        res.Add(((((dateLoasi)d).year) % (shortYear ? 100 : 100000)).ToString());
      return string.Join(separator, res.ToArray());
    }
  }

  public class dafGmara
  {
    public readonly masehetGmara massehet;
    public readonly int numDaf;
    public dafGmara(masehetGmara parent, int numdaf)
    {
      massehet = parent;
      numDaf = numdaf;
    }
    public override string ToString()
    {
      return massehet.ToString() + " " + HebrewDate.date.gimatria(numDaf, true);
    }
  }
}
