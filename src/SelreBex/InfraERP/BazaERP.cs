/*
 * Reads invoices, invoice lines, document links, contractors and pending payments from the ERP
 * database through the Infra entity classes. The constructor points every entity class it touches
 * at one shared database connection, and most of them at one permission object as well. Each
 * lookup builds a DataTable from a query or entity call, then maps every row to an entity and
 * returns them as an array. Because the connection is held in static state on those classes, a
 * BazaERP must be constructed before any lookup runs. Creating a second instance points all of
 * them at the newer connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Bazy;
using Infra.XInfra;
using System.Data;
using Infra.Bezpieczenstwo;
using Faktura;
using Infra.NFK;

namespace SelreBex.InfraERP
{
    public class BazaERP
    {
        /// <summary>
        /// Connection created from the connection string; the constructor also hands it to the
        /// static entity classes.
        /// </summary>
        private DostepBd baza;
        public BazaERP(string connectionString) {
            baza = FabrykaDostepu.DajDostepBd(connectionString);
            // A single permission object is built here and passed to every class below that
            // accepts one. FAParGlob and FARejFakt get only the database and no permissions.
            var uprawnieniaFaktura = new Uprawnienia(new DataTable(), "", "INFRA", "", new DataTable());
            FAFaktNag.SetBaza(baza);
            FAFaktNag.SetUprawnienia(uprawnieniaFaktura);
            FAFaktNagDodInfo.SetBaza(baza);
            FAFaktNagDodInfo.SetUprawnienia(uprawnieniaFaktura);
            FAFaktPoz.SetBaza(baza);
            FAFaktPoz.SetUprawnienia(uprawnieniaFaktura);
            FAPozCen.SetBaza(baza);
            FAPozCen.SetUprawnienia(uprawnieniaFaktura);
            FAFaktPozDodInfo.SetBaza(baza);
            FAFaktPozDodInfo.SetUprawnienia(uprawnieniaFaktura);
            FAParGlob.SetBaza(baza);
            FARejFakt.SetBaza(baza);
            XSlKth.SetBaza(baza);
            XSlKth.SetUprawnienia(uprawnieniaFaktura);
            XSlKthExtId.SetBaza(baza);
            XSlKthExtId.SetUprawnienia(uprawnieniaFaktura);
            XTabVat.SetBaza(baza);
            XTabVat.SetUprawnienia(uprawnieniaFaktura);
            XSlMiast.SetBaza(baza);
            XSlMiast.SetUprawnienia(uprawnieniaFaktura);
            XIDokDoD.SetBaza(baza);
            XIDokDoD.SetUprawnienia(uprawnieniaFaktura);
            FKRSAquaZaplaty.SetBaza(baza);
            FKRSAquaZaplaty.SetUprawnienia(uprawnieniaFaktura);
        }

        /// <summary>
        /// Finds invoice headers whose extra-info row has CzynszKlucz equal to the id as text. The
        /// join matches on register, number, sale year and sale month together, so each header is
        /// paired only with its own info row.
        /// </summary>
        internal FAFaktNag[] DajFakturyDlaRSId(long idFaktury){
            string sql = "SELECT N.*\r\nFROM FAFaktNag N\r\nINNER JOIN FAFaktNagDodInfo D\r\n    ON N.RejestrFaktur = D.RejestrFaktur\r\n    AND N.NrFaktury = D.NrFaktury\r\n    AND N.RokSprzedazy = D.RokSprzedazy\r\n    AND N.MiesiacSprzedazy = D.MiesiacSprzedazy\r\nWHERE D.CzynszKlucz = @0";
            // Parameters are passed to PolDajDT_DA as value, DbType and size. For id 1234 the
            // value is "1234", typed AnsiString, with size 4.
            var dt = baza.PolDajDT_DA(sql, idFaktury.ToString(), System.Data.DbType.AnsiString, idFaktury.ToString().Length);
            List<FAFaktNag> wynik = new List<FAFaktNag>();
            dt.Rows.Cast<DataRow>().ToList().ForEach(l => wynik.Add(FAFaktNag.DataRow2FAFaktNag(l)));
            return wynik.ToArray();
        }

        /// <summary>
        /// KluczInfo matches either the exact id or the id followed by '|' and a suffix. For 57 it
        /// matches "57" and "57|2" but not "570". The join also includes Lp, so each line is
        /// matched only with its own info row.
        /// </summary>
        internal FAFaktPoz[] DajPozycjeFakturyDlaRSId(long idPozycjiFaktury)
        {
            var sql = "SELECT P.*\r\nFROM FAFaktPoz P\r\nINNER JOIN FAFaktPozDodInfo D\r\n    ON P.RejestrFaktur = D.RejestrFaktur\r\n    AND P.NrFaktury = D.NrFaktury\r\n    AND P.RokSprzedazy = D.RokSprzedazy\r\n    AND P.MiesiacSprzedazy = D.MiesiacSprzedazy\r\n    AND P.Lp = D.Lp\r\nWHERE (D.KluczInfo = @0\r\n    OR D.KluczInfo LIKE @0 + '|%')";
            var dt = baza.PolDajDT_DA(sql, idPozycjiFaktury.ToString(), System.Data.DbType.AnsiString, idPozycjiFaktury.ToString().Length);
            List<FAFaktPoz> wynik = new List<FAFaktPoz>();
            dt.Rows.Cast<DataRow>().ToList().ForEach(l => wynik.Add(FAFaktPoz.DataRow2FAFaktPoz(l)));
            return wynik.ToArray();
        }

        /// <summary>
        /// Returns every line of one invoice, selected by the four-part invoice key. Each Int32
        /// parameter is passed with size 4.
        /// </summary>
        internal FAFaktPoz[] DajPozycjeFaktury(string rejestrFaktur, int rokSprzedazy, int miesiacSprzedazy, int nrFaktury)
        {
            var sql = "SELECT P.*\r\nFROM FAFaktPoz P\r\nWHERE P.RejestrFaktur=@0 AND P.RokSprzedazy = @1 AND P.MiesiacSprzedazy = @2 AND P.NrFaktury = @3";
            var dt = baza.PolDajDT_DA(sql, rejestrFaktur, System.Data.DbType.AnsiString, rejestrFaktur.Length, rokSprzedazy, System.Data.DbType.Int32, 4, miesiacSprzedazy, System.Data.DbType.Int32, 4, nrFaktury, System.Data.DbType.Int32, 4);
            List<FAFaktPoz> wynik = new List<FAFaktPoz>();
            dt.Rows.Cast<DataRow>().ToList().ForEach(l => wynik.Add(FAFaktPoz.DataRow2FAFaktPoz(l)));
            return wynik.ToArray();
        }

        /// <summary>
        /// nrFakturyRS must not be null, because its Length is used as the parameter size.
        /// </summary>
        internal XIDokDoD[] DajXIDokDodDlaRSNrFaktury(string nrFakturyRS)
        {
            string sql = "SELECT *\r\nFROM XIDokDoD\r\nWHERE NrDokumentu = @0";
            var dt = baza.PolDajDT_DA(sql, nrFakturyRS, System.Data.DbType.AnsiString, nrFakturyRS.Length);
            List<XIDokDoD> wynik = new List<XIDokDoD>();
            dt.Rows.Cast<DataRow>().ToList().ForEach(l => wynik.Add(XIDokDoD.DataRow2XIDokDoD(l)));
            return wynik.ToArray();
        }

        /// <summary>
        /// Looks up contractors through XSlKthExtId, where ExtId1 holds the id as text. The join
        /// uses both syslow and SyKth.
        /// </summary>
        public XSlKth[] DajKthDlaRSId(long idKth)
        {
            var sql = "SELECT\tK.*\r\nFROM\tXSlKth K\r\nINNER JOIN XSlKthExtId Id\r\n\tON K.syslow = ID.syslow\r\n\tAND K.SyKth = ID.SyKth\r\nWHERE ID.ExtId1 = @0";
            var dt = baza.PolDajDT_DA(sql, idKth.ToString(), System.Data.DbType.AnsiString, idKth.ToString().Length);
            List<XSlKth> wynik = new List<XSlKth>();
            dt.Rows.Cast<DataRow>().ToList().ForEach(l => wynik.Add(XSlKth.DataRow2XSlKth(l)));
            return wynik.ToArray();
        }

        /// <summary>
        /// DajZaplatyNieprzekazane fills the DataSet. Only its first table is then converted into
        /// payment entities.
        /// </summary>
        internal FKRSAquaZaplaty[] DajZaplatyDoPrzekazania()
        {
            var ds = new DataSet();
            FKRSAquaZaplaty.DajZaplatyNieprzekazane(ds);
            List<FKRSAquaZaplaty> wynik = new List<FKRSAquaZaplaty>();
            ds.Tables[0].Rows.Cast<DataRow>().ToList().ForEach(l => wynik.Add(FKRSAquaZaplaty.DataRow2FKRSAquaZaplaty(l)));
            return wynik.ToArray();
        }
    }
}
