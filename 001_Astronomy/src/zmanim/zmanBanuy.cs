/*
 * Builds preset entries through a set of static factories. Many presets depend on other entries. A
 * helper (sunrise, sunset, dawn, an evening boundary or midday) is created with the Never flag and
 * registered with Add, so it stays out of the visible list, and its zmanHour ID is passed to the
 * dependent zmanShavot, zmanZmaniot or zmanLehoumra. The sugDakot and mil enums choose the
 * variant, and kamutmil plus the two gvulYom overloads turn them into the single number each kind
 * takes. Results built on zmanMaalot or gvulYom register themselves; the zmanThunaDate,
 * zmanParasha, zmanLimud and zmanHag factories, shaaZman and thilatMinha return unregistered
 * objects.
 */
using System;
using System.Collections.Generic;

namespace zmanim
{
    public static class zmanBanuy
    {
        /// <summary>
        /// Short constant aliases used as default argument values in the factories below.
        /// </summary>
        private const zman.tnaeyJalterel tnayNever =zman.tnaeyJalterel.Never;
        private const zman.tnaeyJalterel tnayAllways = zman.tnaeyJalterel.allways;
        private const Hour.hour.Jalterel hourSeconds = Hour.hour.Jalterel.seconds;
        
        /// <summary>
        /// Chooses the span that shaaZman divides: GRA uses the sunrise and sunset helpers, while
        /// the two MA forms start from a dawn helper and end at an evening helper.
        /// </summary>
        public enum ShotHayom
        {
            MA,
            MA_lehumra,
            GRA
        }
        /// <summary>
        /// Chooses the fixed maalot constants in gvulYom and Geonim, and the base amount in
        /// kamutmil.
        /// </summary>
        public enum mil
        {
            _18,
            _22,
            _24
        }
        /// <summary>
        /// Chooses the kind of entry: maalot builds a zmanMaalot, shavot a zmanShavot shifted from
        /// a helper, and zmaniyot a zmanZmaniot between the sunrise and sunset helpers.
        /// </summary>
        public enum sugDakot
        {
            maalot,
            zmaniyot,
            shavot
        }

        /// <summary>
        /// Not registered, so the caller decides whether to Add it. The day, month and year parts
        /// are passed with "/" as the separator argument.
        /// </summary>
        public static zman dateLoazi(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanThunaDate(HebrewDate.Holiday.Thuna.day | HebrewDate.Holiday.Thuna.month |
                                     HebrewDate.Holiday.Thuna.year, "/", "תאריך לועזי", t);
        }

        public static zman dateIvri(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanThunaDate(HebrewDate.Holiday.Thuna.yom | HebrewDate.Holiday.Thuna.hodesh |
                HebrewDate.Holiday.Thuna.shana | HebrewDate.Holiday.Thuna.nameMonth, " ", "תאריך עברי", t);
        }

        public static zman dayOfWeek(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanThunaDate(HebrewDate.Holiday.Thuna.week | HebrewDate.Holiday.Thuna.nameMonth, " ", "יום בשבוע", t);
        }

        public static zman parashatShavoua(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanParasha(zmanParasha.sugHishuv.parasha | zmanParasha.sugHishuv.special, "פרשת שבוע", t);
        }
        /// <summary>
        /// ashkenaz chooses between the two haftara variants of zmanParasha.sugHishuv.
        /// </summary>
        public static zman haftara(bool ashkenaz, zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanParasha((ashkenaz ? zmanParasha.sugHishuv.haftaraAshkenaz : zmanParasha.sugHishuv.haftaraSfarad), "הפטרה", t);
        }
        public static zman dafYomi(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanLimud(sugLimud.dafB,false ,false ,"דף היומי", t);
        }
        public static zman dafYomiYerushalmi(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanLimud(sugLimud.dafY, false, false, "דף היומי ירושלמי", t);
        }
        public static zman mishnaYomit(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanLimud(sugLimud.mishna, false, false, "משנה יומית", t);
        }
        public static zman prateyHayom(zman.tnaeyJalterel t = zman.tnaeyJalterel.allways)
        {
            return new zmanHag(true ,"פרטי היום", t);
        }
        /// <summary>
        /// Gives the base amount for a mil setting. r is 4 or 0.75, so _18 gives 72 or 13.5 and _22
        /// gives 90 or 16.875. _24 instead returns the fixed values 120 or 18 rather than r * 24.
        /// Callers then divide the result by 1440 or 720.
        /// </summary>
        private static double kamutmil(mil Mil, bool _4)
        {
            double r = (_4 ? 4d : 0.75);
            switch (Mil)
            {
                case mil._18:
                    return r * 18;
                case mil._22:
                    return r * 22.5;
                case mil._24:
                    return (_4 ? 120 : 18);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Turns the enums into the one number the chosen kind needs: a fixed constant for maalot,
        /// where the default branch covers _24, or a fraction of the kamutmil amount. Examples:
        /// shavot with _18 gives 72/1440 = 0.05, and zmaniyot with _18 gives 72/720 = 0.1.
        /// </summary>
        private static zman gvulYom(bool boker ,string n, sugDakot SD, mil Mil, PlaceAstronomy.place p, Hour.hour.Jalterel h, zman.tnaeyJalterel t)
        {
            double kamut = 0;
            switch (SD)
            {
                case sugDakot.maalot:
                    switch (Mil)
                    {
                        case mil._18:
                            kamut = 16.0383;
                            break;
                        case mil._22:
                            kamut = 19.8088;
                            break;
                        default:
                            kamut = 26.0134;
                            break;
                    }
                break;
                case sugDakot.shavot:
                    kamut = kamutmil( Mil, true) / 1440;
                break;
                case sugDakot.zmaniyot:
                kamut = kamutmil( Mil, true) / 720;
                break;
            }
            return gvulYom(kamut, boker, n, SD, Mil, p, h, t);
        }
        private static zman gvulYom(double kamut, bool boker ,string n, sugDakot SD, mil Mil, PlaceAstronomy.place p, Hour.hour.Jalterel h, zman.tnaeyJalterel t)
        {
            // The direction is -1 on the morning side and +1 on the evening side.
            int yetsuv = boker ? -1 : 1;
            switch (SD)
            {
                case sugDakot.maalot:
                    return new zmanMaalot(kamut, yetsuv, false, Astronomy.kohav.view.topo, Astronomy.sugOfek.astronomy, n, h, p, t).Add();
                case sugDakot.shavot:
                    // Shifts from the sunrise helper in the morning or the sunset helper in the
                    // evening by yetsuv * kamut, for example -0.05 for a morning shavot with _18.
                    return new zmanShavot(zmanOfek(boker, p), yetsuv*kamut, false , n , h , p , t).Add();
                case sugDakot.zmaniyot:
                    // Passes both helper IDs with -kamut in the morning or 1 + kamut in the
                    // evening; for zmaniyot with _18 that is -0.1 or 1.1.
                    return new zmanZmaniot(zmanOfek(true, p), zmanOfek(false, p), boker ? -kamut : 1 + kamut, false, n, h, p, t).Add();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Each call creates and registers a new hidden sunrise or sunset entry (astronomy horizon,
        /// seconds, Never) and returns only its ID, so every dependent entry gets its own helper.
        /// </summary>
        private static int zmanOfek(bool boker, PlaceAstronomy.place p)
        {
            return ((zmanHour)(boker ? nets(Astronomy.sugOfek.astronomy, p, Hour.hour.Jalterel.seconds, zman.tnaeyJalterel.Never) : shkia(Astronomy.sugOfek.astronomy, p, Hour.hour.Jalterel.seconds, zman.tnaeyJalterel.Never)) ).ID;
        }

        /// <summary>
        /// Morning boundary: gvulYom with boker true, so it takes the -1 direction and the sunrise
        /// helper; RabenuTam below is the evening counterpart.
        /// </summary>
        public static zman amudHashahar(sugDakot SD, mil Mil, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return gvulYom(true,"עמוד השחר", SD, Mil, p, h, t);
        }
        public static zman RabenuTam(sugDakot SD, mil Mil, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return gvulYom(false, "רבינו תם", SD, Mil, p, h, t);
        }
        /// <summary>
        /// Follows the gvulYom scheme, but with the smaller kamutmil amounts (false gives r = 0.75)
        /// and its own maalot constants, and always on the evening side. Example: zmaniyot with _18
        /// gives 13.5/720 = 0.01875, which gvulYom turns into 1.01875.
        /// </summary>
        public static zman Geonim(sugDakot SD, mil Mil, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            double kamut = 0;
            switch (SD)
            {
                case sugDakot.maalot:
                    switch (Mil)
                    {
                        case mil._18:
                            kamut = 3.652;
                            break;
                        case mil._22:
                            kamut = 4.369;
                            break;
                        default:
                            kamut = 4.608;
                            break;
                    }
                    break;
                case sugDakot.shavot:
                    kamut = kamutmil(Mil, false) / 1440;
                    break;
                case sugDakot.zmaniyot:
                    kamut = kamutmil(Mil, false) / 720;
                    break;
            }
            return gvulYom(kamut, false, "צאת הכוכבים", SD, Mil, p, h, t);
        }
        /// <summary>
        /// Evening entry (direction +1, topo view, astronomy horizon) at the given maalot value,
        /// registered when created.
        /// </summary>
        public static zman tsetHakohavim(double maalot, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return new zmanMaalot(maalot, 1, false, Astronomy.kohav.view.topo, Astronomy.sugOfek.astronomy, "צאת הכוכבים", h, p, t).Add();
        }
        /// <summary>
        /// Fills in defaults for the full overload: maalot, with _24 for MA_lehumra and _18
        /// otherwise. GRA ignores both values.
        /// </summary>
        public static zman shaaZman(ShotHayom SH, double shaa, string name, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return shaaZman(SH, shaa, name, sugDakot.maalot, (SH==ShotHayom.MA_lehumra ? mil._24 : mil._18), p, h, t);
        }
        /// <summary>
        /// shaa is divided by 12, so 3 gives 0.25 and 10.75 gives about 0.896. GRA spans the hidden
        /// sunrise and sunset helpers. The MA forms span a hidden amudHashahar helper and either a
        /// 6.45 tsetHakohavim helper (MA_lehumra) or a RabenuTam helper. Helpers always use seconds
        /// whatever h is, and the returned entry is not registered.
        /// </summary>
        public static zman shaaZman(ShotHayom SH, double shaa, string name, sugDakot SD, mil Mil, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            if (SH == ShotHayom.GRA)
                return new zmanZmaniot(zmanOfek(true, p), zmanOfek(false, p), shaa/12, false, name, h, p, t);
            return new zmanZmaniot(((zmanHour)amudHashahar(SD, Mil, p, hourSeconds, zman.tnaeyJalterel.Never)).ID,
                                   ((zmanHour)(SH == ShotHayom.MA_lehumra ? tsetHakohavim(6.45, p, hourSeconds, zman.tnaeyJalterel.Never) 
                                              : RabenuTam(SD, Mil, p, hourSeconds, zman.tnaeyJalterel.Never))).ID,
                                                                                                shaa / 12, false, name, h, p, t);
        }

        public static zman KriatShma(ShotHayom SH ,PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return shaaZman(SH ,3 , "זמן ק\"ש", p, h, t);
        }
        public static zman tfila(ShotHayom SH, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return shaaZman(SH, 4, "זמן תפילה", p, h, t);
        }
        /// <summary>
        /// Always uses the GRA span with 7 hours, so the fraction is 7/12.
        /// </summary>
        public static zman musaf(PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return shaaZman(ShotHayom.GRA, 7, "זמן מוסף", p, h, t);
        }

        /// <summary>
        /// Combines two hidden helpers, each registered with Add, through zmanLehoumra. One is a
        /// GRA entry at 6.5/12; the other is shifted by 5/240 (about 0.0208) from a hidden hatsot
        /// helper. The combined entry itself is not registered.
        /// </summary>
        public static zman thilatMinha(PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return new zmanLehoumra(true, new[]
                {
                    ((zmanHour)shaaZman(ShotHayom.GRA, 6.5, "" , p, h, tnayNever).Add()).ID,
                    ((zmanHour)(new zmanShavot(((zmanHour)hatsot(p, h, tnayNever)).ID, 5d / 240,
                                                  false, "", h, p, tnayNever)).Add()).ID
                }, "תחילת זמן מנחה", h, p, t);
        }
        public static zman plagHaminha(ShotHayom SH, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return shaaZman(SH, 10.75, "פלג המנחה", p, h, t);
        }
        public enum sihtaTsetKohavim
        {
            Shabat,
            HazonIsh,
            Tsom,
            RT
        }
        /// <summary>
        /// Each sihtaTsetKohavim value maps to a fixed maalot value for the overload above; a value
        /// outside the enum leaves 0.
        /// </summary>
        public static zman tsetHakohavim(sihtaTsetKohavim TS, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            double maalot = 0;
            switch (TS)
            {
                case sihtaTsetKohavim.HazonIsh:
                    maalot = 9.28;
                    break;
                case sihtaTsetKohavim.RT:
                    maalot = 16.0393;
                    break;
                case sihtaTsetKohavim.Shabat:
                    maalot = 8.5;
                    break;
                case  sihtaTsetKohavim.Tsom :
                    maalot = 6.5;
                    break;
            }
            return tsetHakohavim(maalot, p, h, t);
        }
        public static zman hanahatTfilin(PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            // Morning side (direction -1) at 11.5, with the same topo view and astronomy horizon
            // as the evening tsetHakohavim.
            return new zmanMaalot(11.5, -1, false, Astronomy.kohav.view.topo, Astronomy.sugOfek.astronomy, "הנחת תפילין", h, p, t).Add();
        }
        /// <summary>
        /// nets and shkia share 0.517 and differ only in direction, -1 and +1. Unlike the other
        /// zmanMaalot presets, they pass true and let the caller choose the horizon kind.
        /// </summary>
        public static zman nets(Astronomy.sugOfek ofek , PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return new zmanMaalot(0.517, -1, true, Astronomy.kohav.view.topo, ofek, "זריחה", h, p, t).Add();
        } 
        public static zman shkia(Astronomy.sugOfek ofek , PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return new zmanMaalot(0.517, 1, true, Astronomy.kohav.view.topo, ofek, "שקיעה", h, p, t).Add();
        }
        public static zman hatsot(PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            // Uses direction 0 and the geo view, unlike the topo view of the other zmanMaalot
            // presets.
            return new zmanMaalot(-90, 0, false, Astronomy.kohav.view.geo, Astronomy.sugOfek.astronomy, "חצות", h, p, t).Add();
        }
        public static zman zmanYareah(moladot.tirgum Tirgum, PlaceAstronomy.place p = null, Hour.hour.Jalterel h = hourSeconds, zman.tnaeyJalterel t = tnayAllways)
        {
            return new zmanMoladTkufa(true, Tirgum, true , "זמני הלבנה", h, p, t).Add();
        }

        /// <summary>
        /// Lazy: nothing is built until the sequence is enumerated. Each enumeration creates one
        /// always-shown entry per netouneyAstronomy.properties element, passing its index as a byte
        /// and false; netuneyMoon passes true instead. The entries are not registered.
        /// </summary>
        public static IEnumerable<netouneyAstronomy> netuneySun()
        {
            for (byte i = 0; i < netouneyAstronomy.properties.Length; i++)
                yield return new netouneyAstronomy(netouneyAstronomy.nampPropertie(netouneyAstronomy.properties[i]) + " שמש",
                                               zman.tnaeyJalterel.allways, false, i);
        }
        public static IEnumerable<netouneyAstronomy> netuneyMoon()
        {
            for (byte i = 0; i < netouneyAstronomy.properties.Length; i++)
                yield return new netouneyAstronomy(netouneyAstronomy.nampPropertie(netouneyAstronomy.properties[i]) + " ירח",
                                               zman.tnaeyJalterel.allways, true, i);
        }
    }
}
