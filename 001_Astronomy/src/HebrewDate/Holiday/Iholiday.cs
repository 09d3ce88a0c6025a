/*
 * Declares Iholiday, whose result turns a date and an integer option into text. It also declares
 * the enumerations used around holidays: the Thuna format flags, hagim, hazkarotTfila and sugDay.
 */
using System;
using NetunimXML;
using HebrewDate.Louah;

namespace HebrewDate.Holiday
{
    public interface Iholiday
    {
        /// <summary>
        /// Each implementation decides what options means; parasha reads values 0 to 4.
        /// </summary>
        string result(date d,int options);
    }

    /// <summary>
    /// Each value is a single bit meant to be combined with OR. week is 0x400, the highest bit,
    /// even though it is listed after year.
    /// </summary>
    [Flags]
    public enum Thuna
    {
        none = 0x0,
        yom = 0x1,
        hodesh = 0x2,
        shana = 0x4,
        day = 0x8,
        month = 0x10,
        year = 0x20,
        week = 0x400,
        loGimatria = 0x40,
        nameMonth = 0x80,
        shortYear = 0x100,
        loGershayim = 0x200
    }

    public enum hagim
    {
        erevPessah, pessah1, pessah2, holHamoedPesah1, holHamoedPesah2, holHamoedPesah3, holHamoedPesah4, holHamoedPesah5,
        pessah7, pessah8, yomHashoa, yomZikaron, yomAtsamot, sheniKama, hamishi, sheniBatra, pessahSheni, yomJerusalem,
        erevShavouot, shavouot, shavouot2, tamuz17, av9, slihot, erevRH, RH1, RH2, tsomGedalya, erevKipur, Kipur,
        erevSukot, sukot1,sukot2,holHamoedSukot1, holHamoedSukot2, holHamoedSukot3, holHamoedSukot4, holHamoedSukot5, hoshanRaba,
        shminiAtseret,simhatTora,gshamim,
        hanuka1,hanuka2,hanuka3,hanuka4,hanuka5,hanuka6,hanuka7,hanuka8,
        tevet10,tuBishvat,taanitEster,pourim14,pourim15,pourimMeshulash, pourimKatan14,pourimKatan15,roshHodesh,KipurKatan,
        enTahanoun, enTahanounMinha, enTahanounShabat,omer,
        MoridHatal, mashivHaroua, BarehAlenu, barhenu
    }

    public enum hazkarotTfila
    {
        /// <summary>
        /// None is 0, the value an unset field holds.
        /// </summary>
        None, yaaleVeyavo, Anenu, alAnisim, alAnisimRH, alAnisimPrazim, alAnisimMukafim
    }

    public enum sugDay
    {
        hol, erevYomTov, yomTov, holHamoed, tsom, eroua, shabat
    }

}
