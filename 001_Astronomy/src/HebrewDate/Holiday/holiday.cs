/*
 * Works out which hagim fall on a Hebrew date and a sugDay category for that day. The static
 * constructor loads the display names once from a data file and shares them across instances. The
 * main constructor stores the date and the Omer flag, then bneHag fills results and sugyom from
 * month, day, weekday, leap year and the place's houl flag. ToString joins the names, and result
 * wraps the same steps for callers using Iholiday. The static tsioni flag turns on extra Nisan and
 * Iyar entries for every instance.
 */
using NetunimXML;
using System.Collections.Generic;
using System.Linq;

namespace HebrewDate.Holiday
{
   public class holiday: Iholiday
   {
      /// <summary>
      /// Relative path of the data file that the static constructor hands to Container.
      /// </summary>
      private const string PathData = "/data/PrateyYom.kal";
      static public Container pLoadHoliday;

      /// <summary>
      /// Maps each hagim value to its display name; if loading failed it stays empty and ToString
      /// returns "".
      /// </summary>
      static public Dictionary<hagim, string> listName;

      /// <summary>
      /// Runs once before first use; only the XMLenum step is inside the try, so a failure in the
      /// Container constructor is not caught here.
      /// </summary>
      static holiday()
      {
         pLoadHoliday = new Container(PathData, true);
         try
         {
            listName = new XMLenum<hagim>(pLoadHoliday).listName;
         }
         catch (System.Exception ex)
         {
            listName = new Dictionary<hagim, string>();
            ex.ShowMessage();
         }
      }



      /// <summary>
      /// Shared static switch: when true, bneHag also adds yomHashoa, yomAtsamot, yomZikaron and
      /// yomJerusalem, each from its own start year.
      /// </summary>
      static bool ptsioni;
      static public bool tsioni { get => ptsioni; set => ptsioni = value; }

      /// <summary>
      /// Filled only by bneHag; stays null for instances built with the parameterless constructor.
      /// </summary>
      List<hagim> results;
      public IEnumerable<hagim> Hagim { get { return results; } }
      sugDay sugyom;
      public sugDay SugYom { get { return sugyom; } }

      bool Omer;
      date d;

      /// <summary>
      /// Leaves d and results unset; result builds its own instance, so this one serves only as an
      /// Iholiday entry point.
      /// </summary>
      public holiday() { }

      /// <summary>
      /// A null place falls back to place.fix_place; Omer adds hagim.omer whenever the omer count
      /// for d is non-zero.
      /// </summary>
      public holiday(date d, PlaceAstronomy.place place, bool Omer=false)
      {
         this.Omer = Omer;
         this.d = d;
         bneHag(place == null ? PlaceAstronomy.place.fix_place : place);
      }
      /// <summary>
      /// Starts at sugDay.hol; each main holiday branch returns early, which skips roshHodesh,
      /// KipurKatan, the houl gshamim check and the eroua upgrade at the end.
      /// </summary>
      void bneHag(PlaceAstronomy.place the_place)
      {
         sugyom = sugDay.hol;
         bool houl = the_place.houl;
         // i is 1 when houl is set and moves the computed hol hamoed entries back one enum slot,
         // because day 16 is then a yom tov.
         int i = houl ? 1 : 0;
         // k is 1 in a leap year, so the Purim check h - k == 12 takes month 12 in a common year
         // and month 13 in a leap year.
         int k = dateBsisi.meuberet(d.shana) ? 1 : 0;
         // h is the month number, j the day of the month and n the weekday value (0 to 6) that the
         // weekday rules below test.
         int h = d.hodeshNisan, j = d.yom, n = d.yom_shavoua;
         results = new List<hagim>();
         if (Omer && new omer(d).value != 0)
            results.Add(hagim.omer);
         switch (h)
         {
            case date.SH_NISAN:
               // yomHashoa is listed from year 5709 on day 27, except when n is 1 or 6; it falls
               // on day 28 when n == 2, or on day 26 when n == 5.
               if (tsioni && d.shana > 5708 && (j == 27 && n != 1 && n != 6 || j == 28 && n == 2 || j == 26 && n == 5)) results.Add(hagim.yomHashoa);
               switch (j)
               {
                  case 14: results.Add(hagim.erevPessah); sugyom = sugDay.erevYomTov; return;
                  case 15: results.Add(hagim.pessah1); sugyom = sugDay.yomTov; return;
                  case 16: if (houl) { results.Add(hagim.pessah2); sugyom = sugDay.yomTov; } else { results.Add(hagim.holHamoedPesah1); sugyom = sugDay.holHamoed; } return;
                  // Depends on the hagim members after erevPessah being declared in day order: day
                  // 17 gives erevPessah + 4, or erevPessah + 3 when houl is set.
                  case 17: results.Add((hagim)((short)(hagim.erevPessah + 4)) - i); sugyom = sugDay.holHamoed; return;
                  case 18: results.Add((hagim)((short)(hagim.erevPessah + 5)) - i); sugyom = sugDay.holHamoed; return;
                  case 19: results.Add((hagim)((short)(hagim.erevPessah + 6)) - i); sugyom = sugDay.holHamoed; return;
                  case 20: results.Add((hagim)((short)(hagim.erevPessah + 7)) - i); sugyom = sugDay.erevYomTov; return;
                  case 21: results.Add(hagim.pessah7); sugyom = sugDay.yomTov; return;
                  // Without houl, day 22 is an ordinary day and falls through to the shared checks
                  // at the end.
                  case 22: if (houl) { results.Add(hagim.pessah8); sugyom = sugDay.yomTov; return; } break;
               }

               break;
            case date.SH_IYAR:
               if (tsioni && d.shana > 5707)
               {
                  // Each day is listed under more than one weekday so that the date moves with n;
                  // only one of the three entries can match.
                  if (j == 5 && n == 4 || j == 6 && n == 3 || j == 3 && n == 5 || j == 4 && n == 5) results.Add(hagim.yomAtsamot); else
                  if (j == 4 && n == 3 || j == 5 && n == 2 || j == 3 && n == 4 || j == 2 && n == 4) results.Add(hagim.yomZikaron); else
                  if (j == 28 && d.shana > 5726) results.Add(hagim.yomJerusalem);

               }
               // When n == 2, some days give sheniKama and others sheniBatra; for any other n, a
               // listed day counts only when n == 5 (hamishi).
               if (n == 2)
                  switch (j)
                  {
                     case 5:
                     case 7:
                     case 8:
                     case 10: results.Add(hagim.sheniKama); break;
                     case 12:
                     case 14:
                     case 15:
                     case 17: results.Add(hagim.sheniBatra); break;
                  }
               else
                  switch (j)
                  {
                     case 8:
                     case 10:
                     case 11:
                     case 13: if (n == 5) results.Add(hagim.hamishi); break;
                  }
               // pessahSheni uses break instead of return, so roshHodesh and KipurKatan are still
               // checked for this day.
               if (j == 14) results.Add(hagim.pessahSheni); break;
            case date.SH_SIVAN:
               switch (j)
               {
                  case 5: results.Add(hagim.erevShavouot); sugyom = sugDay.erevYomTov; return;
                  case 6: results.Add(hagim.shavouot); sugyom = sugDay.yomTov; return;
                  case 7: if (houl) { results.Add(hagim.shavouot2); sugyom = sugDay.yomTov; return; } break;
               }

               break;
            case date.SH_TAMOUZ:
               // The fast stays on the 17th unless n == 0; in that case the 18th, which then has n
               // == 1, carries it.
               if (j == 17 && n > 0 || j == 18 && n == 1) { sugyom = sugDay.tsom; results.Add(hagim.tamuz17); return; }
               break;
            case date.SH_AV:
               if (j == 9 && n > 0 || j == 10 && n == 1) { sugyom = sugDay.tsom; results.Add(hagim.av9); return; }
               break;
            case date.SH_ELOUL:
               switch (j)
               {
                  case 21:
                  case 22:
                  case 24:
                  // slihot is added only when one of these days has n == 1, and the day keeps
                  // sugDay.hol until the eroua step.
                  case 26: if (n == 1) results.Add(hagim.slihot); break;
                  case 29: results.Add(hagim.erevRH); sugyom = sugDay.erevYomTov; return;

               }
               break;
            case date.SH_TISHRI:
               switch (j)
               {
                  case 1: results.Add(hagim.RH1); sugyom = sugDay.yomTov; return;
                  case 2: results.Add(hagim.RH2); sugyom = sugDay.yomTov; return;
                  // Same moving rule as the Tamuz and Av fasts: the 3rd unless n == 0, and then
                  // the 4th.
                  case 3: if (n > 0) { results.Add(hagim.tsomGedalya); sugyom = sugDay.tsom; return; } break;
                  case 4: if (n == 1) { results.Add(hagim.tsomGedalya); sugyom = sugDay.tsom; return; } break;
                  case 9: results.Add(hagim.erevKipur); sugyom = sugDay.erevYomTov; return;
                  case 10: results.Add(hagim.Kipur); sugyom = sugDay.yomTov; return;
                  case 14: results.Add(hagim.erevSukot); sugyom = sugDay.erevYomTov; return;
                  case 15: results.Add(hagim.sukot1); sugyom = sugDay.yomTov; return;
                  case 16: if (houl) { results.Add(hagim.sukot2); sugyom = sugDay.yomTov; } else { results.Add(hagim.holHamoedSukot1); sugyom = sugDay.holHamoed; } return;
                  // Uses the same enum-offset pattern as Pesach, based on erevSukot and shifted by
                  // i.
                  case 17: results.Add(hagim.erevSukot + 4 - i); sugyom = sugDay.holHamoed; return;
                  case 18: results.Add(hagim.erevSukot + 5 - i); sugyom = sugDay.holHamoed; return;
                  case 19: results.Add(hagim.erevSukot + 6 - i); sugyom = sugDay.holHamoed; return;
                  case 20: results.Add(hagim.erevSukot + 7 - i); sugyom = sugDay.holHamoed; return;

                  case 21: results.Add(hagim.hoshanRaba); sugyom = sugDay.erevYomTov; return;
                  case 22: results.Add(hagim.shminiAtseret); sugyom = sugDay.yomTov; return;
                  case 23: if (houl) { results.Add(hagim.simhatTora); sugyom = sugDay.yomTov; return; } break;

               }
               break;
            case date.SH_MEJESHVAN:
               // Without houl, gshamim is fixed on the 7th; with houl it comes from the tkufa
               // calculation near the end.
               if (j == 7 && !houl) results.Add(hagim.gshamim);
               if (n == 2)
                  switch (j)
                  {
                     case 5:
                     case 6:
                     case 8:
                     case 10: results.Add(hagim.sheniKama); break;
                     case 12:
                     case 13:
                     case 15:
                     case 17: results.Add(hagim.sheniBatra); break;
                  }
               else
                  switch (j)
                  {
                     case 8:
                     case 9:
                     case 11:
                     case 13: if (n == 5) results.Add(hagim.hamishi); break;
                  }
               break;
            case date.SH_KISLEV:
               switch (j)
               {
                  case 25: results.Add(hagim.hanuka1); break;
                  case 26: results.Add(hagim.hanuka2); break;
                  case 27: results.Add(hagim.hanuka3); break;
                  case 28: results.Add(hagim.hanuka4); break;
                  case 29: results.Add(hagim.hanuka5); break;
                  case 30: results.Add(hagim.hanuka6); break;

               }
               break;
            case date.SH_TEVET:
               if (j == 10)
               {
                  results.Add(hagim.tevet10);
                  sugyom = sugDay.tsom;
                  return;
               }
               // date.haser on the month before Tevet decides whether hanuka6 already fell on
               // Kislev 30: when it is true, Tevet days 1 to 3 carry hanuka6 to hanuka8, and
               // otherwise days 1 and 2 carry hanuka7 and hanuka8.
               if (date.haser(d.num_hodesh - 1))

                  switch (j)
                  {
                     case 1: results.Add(hagim.hanuka6); break;
                     case 2: results.Add(hagim.hanuka7); break;
                     case 3: results.Add(hagim.hanuka8); break;
                     default: break;
                  }
               else
                  switch (j)
                  {
                     case 1: results.Add(hagim.hanuka7); break;
                     case 2: results.Add(hagim.hanuka8); break;
                     default: break;
                  }
               break;
            case date.SH_SHVAT:
               if (j == 15) results.Add(hagim.tuBishvat);
               break;
            case date.SH_ADAR1:
            case date.SH_ADAR:
               if (h - k == 12)
               {
                  // taanitEster falls on the 13th unless n == 0, and then on the 11th when n == 5;
                  // a 15th with n == 0 gives pourimMeshulash instead of pourim15.
                  if (j == 11 && n == 5 || j == 13 && n > 0) { results.Add(hagim.taanitEster); sugyom = sugDay.tsom; return; } else
                  switch(j)
                    {
                        case 14: results.Add(hagim.pourim14); break;
                        case 15: if (n == 0) results.Add(hagim.pourimMeshulash); else
                        results.Add(hagim.pourim15); break;
                    }
                    
               }
               else
                  switch (j)
                  {
                     case 14: results.Add(hagim.pourimKatan14); break;
                     case 15: results.Add(hagim.pourimKatan15); break;
                  }
               break;

         }
         // Reached only when no branch returned, so a day that also returns early, such as RH1,
         // gets no roshHodesh entry.
         if (j == 1 || j == 30)
            results.Add(hagim.roshHodesh);
         // Months numbered 1, 6, 7 and 9 are skipped; otherwise the 29th counts when 0 < n < 6,
         // and the 28th or 27th when n == 5.
         if (!(h == 6 || h == 9 || h == 1 || h == 7) && (j == 29 && n > 0 && n < 6 || j == 28 && n == 5 || j == 27 && n == 5)) results.Add(hagim.KipurKatan);

         // With houl, gshamim is the absolute day 59 days after day[2] of the year's tkufatShmuel,
         // compared against d.days.
         if (houl && d.days == new tkufot.tkufatShmuel(d.shana, moladot.tirgum.None).day[2] + 59) results.Add(hagim.gshamim);

         // A day that has entries but no other category, such as a Hanuka day or roshHodesh,
         // becomes eroua.
         if (sugyom == sugDay.hol && results.Count != 0) sugyom = sugDay.eroua;
      }

      public override string ToString()
      {
         string s = "";
         if (listName.Count == 0) return s;
         // omer is left out of the join because its text is built from a fresh omer object below.
         s = string.Join(", ", Hagim.Where(h => h != hagim.omer).Select(h => listName[h]).ToArray());
         if (Omer)
         {
            omer o = new omer(d);
            // The separator is added only when both holiday names and a non-zero omer count are
            // present.
            if (o.value != 0 && s != "") s += ", ";
            s += o.ToString();
         }
        return s;
      }
      public string result(date d, int options)
      {
         // Ignores this instance's state; an options value of 0 turns on the Omer text, and the
         // place is always fix_place.
         return new holiday(d, PlaceAstronomy.place.fix_place, options == 0).ToString();
      }
   }
}
