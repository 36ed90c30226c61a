/*
 * Gives all tests one shared pair of database handles. Connection strings come from environment
 * variables; RS is always opened as FirebirdSQL, and ERP is opened through FabrykaDostepu. Wyczysc
 * deletes every row from fixed table lists on both sides so each test starts from empty tables.
 * Because all tests share these tables, the assembly turns off parallel test runs.
 */
using System;
using System.Data;
using Infra.Bazy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelreBex.Tests
{
    /// <summary>
    /// Bazy testowe założone przez .ci/run (stubs/bazy.sh): connection stringi w SELREBEX_RS,
    /// SELREBEX_ERP i, dla porównania baz RS, SELREBEX_RS2.
    /// </summary>
    public static class Bazy
    {
        public static readonly string RS = Environment.GetEnvironmentVariable("SELREBEX_RS");
        public static readonly string ERP = Environment.GetEnvironmentVariable("SELREBEX_ERP");
        public static readonly string RS2 = Environment.GetEnvironmentVariable("SELREBEX_RS2");
        public static readonly DostepBd Rs = new FirebirdSQL(RS);
        public static readonly DostepBd Erp = FabrykaDostepu.DajDostepBd(ERP);

        public static void Wyczysc()
        {
            WyczyscRS(Rs);
            foreach (var t in new[] { "FAFaktNag", "FAFaktNagDodInfo", "FAFaktPoz", "FAFaktPozDodInfo", "FAPozCen", "FARejFakt", "FAParGlob", "CZNaliczeniaMc", "XSlKth", "XSlKthExtId", "XSlMiast", "XIDokDoD", "FKRSAquaZaplaty" })
                Erp.PolBezW("delete from " + t);
        }

        public static void WyczyscRS(DostepBd rs)
        {
            // RS table names begin with a digit, so each name is written in double quotes to be
            // read as one identifier.
            foreach (var t in new[] { "001FY_FAKTURY", "001FY_POZFAKTURY", "001WD_PUNKT", "001WD_UJECIE", "001FY_TOWAR", "001FY_KONTRAH", "001FY_KASAPOZ", "001FK_ROZRACH" })
                rs.PolBezW("delete from \"" + t + "\"");
        }

        public static DataTable Rs_(string sql) { return Rs.PolDajDT_DA(sql); }
        public static DataTable Erp_(string sql) { return Erp.PolDajDT_DA(sql); }
    }
}
