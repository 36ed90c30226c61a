/*
 * Reconciles invoices, contractors and payments between an RS database, reached through BazaRS,
 * and an ERP database, reached through BazaERP, and logs every finding to txtLog. Invoice
 * reconciliation loads the RS invoices and lines for the chosen register and period. It then
 * checks each one against its ERP record or, when the record is missing and chkDopiszBrakujace is
 * ticked, inserts the ERP header, extra-info records and lines. Contractor checks compare split RS
 * short names with ERP symbols, and a separate pass reduces ERP external ids to digits. Payment
 * transfer inserts untransferred ERP payments into RS by SQL and then marks them as transferred.
 * Handlers build fresh database objects from the current text boxes on every click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Infra.NFK;
using Infra.Typy;
using Infra.XInfra;
using SelreBex.InfraERP;
using SelreBex.SolroTor;

namespace SelreBex
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Processes the RS invoices of the chosen register and period one at a time. Each one is
        /// added to the RS total and looked up in ERP, either in FAFaktNag by RS invoice id or in
        /// XIDokDod by RS number, depending on the radio button. The invoice is then inserted or
        /// checked. Counters for missing, differing and zero-value invoices, and the two brutto
        /// totals, are printed at the end.
        /// </summary>
        private void btnWczytajFaktury_Click(object sender, EventArgs e )
        {
            // Constant passed to the FAFaktNag constructor of every inserted invoice, right after
            // the currency code; every inserted invoice gets the value 1.
            var walutaPrzelwZl = 1;
            // rbFakturyFAFaktNag_CheckedChanged disables chkDopiszBrakujace when XIDokDod is
            // chosen, but a disabled box can still be checked. This guard stops before any
            // database work when both are set.
            if( rbFakturyXIDokDod.Checked && chkDopiszBrakujace.Checked )
            {
                MessageBox.Show( "Nie można dopisać do XIDokDod brakujących" );
                return;
            }

            BazaRS baza = new BazaRS( txtConnectionStringRS.Text );
            DataSet dzs = new DataSet();
            int rok = (int)this.numRok.Value;
            int miesiac = (int)this.numMiesiac.Value;
            // Only the first character of txtSeparator is used, so the box must hold at least one
            // character. numIndexCzlonu gives the zero-based member of the RS number that
            // DajNumerFakturyRS parses.
            char separator = this.txtSeparator.Text[0];
            var indeksCzlonu = (int)this.numIndexCzlonu.Value;
            // The radio button picks which pair of BazaRS loads fills the DataSet, always with the
            // same register, year and month. The code below reads the tables 001FY_FAKTURY and
            // 001FY_POZFAKTURY whichever pair runs.
            if( rbRokMiesiacRSWgNumeruFakt.Checked )
            {
                baza.WczytajFakturyRokMiesiacWgNumeru( dzs, txtRejestrRS.Text, rok, miesiac );
                baza.WczytajFakturyPozycjeRokMiesiacWgNumeru( dzs, txtRejestrRS.Text, rok, miesiac );
            }
            else
            {
                baza.WczytajFakturyRokMiesiacWgDatyWystawienia( dzs, txtRejestrRS.Text, rok, miesiac );
                baza.WczytajFakturyPozycjeRokMiesiacWgDatyWystawienia( dzs, txtRejestrRS.Text, rok, miesiac );
            }

            this.txtLog.AppendText( "Liczba faktur: " + dzs.Tables[ "001FY_FAKTURY" ].Rows.Count );
            this.txtLog.AppendText( Environment.NewLine );
            this.txtLog.AppendText( "Liczba pozycji: " + dzs.Tables[ "001FY_POZFAKTURY" ].Rows.Count );
            this.txtLog.AppendText( Environment.NewLine );

            // One BazaERP object serves every ERP lookup made inside the loop.
            BazaERP bazaERP = new BazaERP( txtConnectionStringINFRA.Text );

            // The button stays disabled while the loop runs. Application.DoEvents at the top of
            // each iteration keeps the window repainting and the log growing during a long run.
            // The button is enabled again after the totals are printed.
            btnWczytajFaktury.Enabled = false;
            int brakujacychFaktur = 0;
            int fakturZRoznicami = 0;
            int zerowychFakturRS = 0;
            decimal lacznaKwotaRS = 0.0M;
            decimal lacznaKwotaERP = 0.0M;
            foreach( DataRow w in dzs.Tables[ "001FY_FAKTURY" ].Rows )
            {
                Application.DoEvents();
                // These are unboxing casts, so each RS column must hold exactly the long, string,
                // DateTime or decimal written here. A DBNull in any of them throws
                // InvalidCastException.
                long idFaktury = (long)w[ "FAKTURYID" ];
                string nrRS = (string)w[ "NR" ];
                DateTime dataFaktury = (DateTime)w[ "DATAFAKTURY" ];
                DateTime dataWystawienia = (DateTime)w[ "DATAWYSTAWIENIA" ];
                DateTime dataPlatnosci = (DateTime)w[ "DATAPLATNOSCI" ];
                decimal wartNetto = (decimal)w[ "WARTOSCNETTO" ];
                decimal wartBrutto = (decimal)w[ "WARTOSCBRUTTO" ];
                decimal wartosczaplacono = (decimal)w[ "WARTOSCZAPLACONO" ];
                long platnikId = (long)w[ "PLATNIKID" ];
                long odbiorcaId = (long)w[ "ODBIORCAID" ];
                // The RS total includes every loaded invoice, even zero-value ones and ones
                // skipped below. lacznaKwotaERP grows only for invoices found in or inserted into
                // ERP, and the difference between the two is printed at the end.
                lacznaKwotaRS += wartBrutto;

                Faktura.FAFaktNag[] faNag = null;
                Infra.XInfra.XIDokDoD[] xIDokDod = null;
                bool istniejeWBazieERP;
                // Exactly one of the two lookups runs. istniejeWBazieERP is true when it returns
                // at least one record, and the array is kept for the checking branch. The throw is
                // reached only when neither radio button is checked.
                if( rbFakturyFAFaktNag.Checked )
                {
                    faNag = bazaERP.DajFakturyDlaRSId( idFaktury );
                    istniejeWBazieERP = faNag.Length > 0;
                }
                else if( rbFakturyXIDokDod.Checked )
                {
                    xIDokDod = bazaERP.DajXIDokDodDlaRSNrFaktury( nrRS );
                    istniejeWBazieERP = xIDokDod.Length > 0;
                }
                else
                {
                    throw new InvalidOperationException( "Proszę wybrać czy faktury w FAFaktNag czy w XIDokDod" );
                }
                if( !istniejeWBazieERP )
                {
                    // brakujacychFaktur is incremented before the zero-value check, so a
                    // zero-value invoice is counted both here and in zerowychFakturRS.
                    brakujacychFaktur++;
                    // Without chkDopiszBrakujace the invoice is only logged. With it, an invoice
                    // whose brutto is zero is still not inserted.
                    if( !chkDopiszBrakujace.Checked )
                    {
                        this.txtLog.AppendText( "Brak faktury " + idFaktury.ToString() + ", numerRS: " + nrRS + " (kwota faktury: " + wartBrutto.ToString( "N2" ) + ")");
                        this.txtLog.AppendText( Environment.NewLine );
                        continue;
                    }
                    else
                    {
                        if( wartBrutto != 0 )
                        {
                            this.txtLog.AppendText( "Brak faktury, dopisuje: " + idFaktury.ToString() + ", numerRS: " + nrRS );
                            this.txtLog.AppendText( Environment.NewLine );
                        }
                        else
                        {
                            this.txtLog.AppendText( "Brak faktury (kwota faktury 0) - tak ma być; nie dopisuje: " + idFaktury.ToString() + ", numerRS: " + nrRS );
                            this.txtLog.AppendText( Environment.NewLine );
                            zerowychFakturRS++;
                            continue;
                        }
                    }

                    // The ERP invoice number is parsed out of the RS number. Sale year and month
                    // come from the form, not from the invoice dates.
                    var rejestrDocelowy = this.txtRejestrRS.Text;
                    var numerDocelowy = DajNumerFakturyRS( nrRS, rejestrDocelowy, separator, indeksCzlonu );
                    var miesiacSprzedazy = miesiac;
                    var rokSprzedazy = rok;

                    // The seller comes from the RS payer id. When no ERP contractor is linked to
                    // that id, the invoice is skipped and counted only as missing; when several
                    // are linked, the first is used.
                    var kthSprzedawcy = bazaERP.DajKthDlaRSId( platnikId );
                    if( kthSprzedawcy.Length == 0 )
                    {
                        this.txtLog.AppendText( "Brak KTH, nie mogę dopisać faktury" );
                        this.txtLog.AppendText( Environment.NewLine );
                        continue;
                    }

                    var sprzedawcaKTH = kthSprzedawcy[ 0 ];
                    XSlKth odbiorcaKTH = null;
                    // An RS recipient id of 0 is replaced by the payer id, so the recipient lookup
                    // then finds the same contractor as the seller.
                    if( odbiorcaId == 0 )
                    {
                        odbiorcaId = platnikId;
                    }
                    // odbiorcaId is still 0 here only when the payer id was also 0. In that case
                    // odbiorcaKTH stays null, and every recipient field below goes in as an empty
                    // string, with a space for typKth.
                    if( odbiorcaId != 0 )
                    {
                        var kthOdbiorca = bazaERP.DajKthDlaRSId( odbiorcaId );
                        if( kthOdbiorca.Length == 0 )
                        {
                            this.txtLog.AppendText( "Brak KTH dla odbiorcy, nie mogę dopisać faktury" );
                            this.txtLog.AppendText( Environment.NewLine );
                            continue;
                        }


                        odbiorcaKTH = kthOdbiorca[ 0 ];
                    }
                    // City and post-town names are looked up by the contractor's ids. A null
                    // result is written as an empty string through the ?. and ?? chains in the
                    // constructor call.
                    var miastoSprzedawcy = Infra.XInfra.XSlMiast.DajObiekt( sprzedawcaKTH.idMiejscowosc );
                    var pocztaSprzedawcy = Infra.XInfra.XSlMiast.DajObiekt( sprzedawcaKTH.idPocztaMiejsc );
                    var miastoOdbiorcy = odbiorcaKTH != null ? Infra.XInfra.XSlMiast.DajObiekt( odbiorcaKTH.idMiejscowosc ) : null;
                    var pocztaOdbiorcy = odbiorcaKTH != null ? Infra.XInfra.XSlMiast.DajObiekt( odbiorcaKTH.idPocztaMiejsc ) : null;

                    bool przetranDoFK = this.chkPrzetranDoFK.Checked;

                    // The header copies the RS dates and brutto amount and the seller and
                    // recipient data from the ERP contractors. The other arguments are fixed
                    // literals shared by every inserted invoice, and chkPrzetranDoFK sets the
                    // przetranDoFK flag.
                    var fafaktnag = new Faktura.FAFaktNag( rejestrDocelowy, numerDocelowy, "1234000000", "/", rokSprzedazy,
                        miesiacSprzedazy, dataFaktury,
                                                            dataWystawienia, "P", "PRZELEW", "T", dataPlatnosci, "", false, "", "", "", "", "PLN", wartBrutto,
                                                             walutaPrzelwZl, "", 0, "", przetranDoFK,
                                                            sprzedawcaKTH.sySlow, sprzedawcaKTH.syKth, sprzedawcaKTH.typKth, sprzedawcaKTH.syKraj,
                                                            sprzedawcaKTH.naSkrKth, sprzedawcaKTH.naKth1, sprzedawcaKTH.naKth2, sprzedawcaKTH.naKth3, sprzedawcaKTH.naKth4, sprzedawcaKTH.naKth5,
                                                            sprzedawcaKTH.naKth6, sprzedawcaKTH.kodPoczt, pocztaSprzedawcy?.nMiasta ?? "",
                                                            miastoSprzedawcy?.nMiasta ?? "",
                                                            sprzedawcaKTH.ulica, sprzedawcaKTH.nrDomu, sprzedawcaKTH.nrLokalu, sprzedawcaKTH.nIP,
                                                            odbiorcaKTH?.sySlow ?? "", odbiorcaKTH?.syKth ?? "",
                                                            odbiorcaKTH != null ? odbiorcaKTH.typKth : ' ', odbiorcaKTH?.syKraj ?? "",
                                                            odbiorcaKTH?.naSkrKth ?? "",
                                                            odbiorcaKTH?.naKth1 ?? "", odbiorcaKTH?.naKth2 ?? "",
                                                            odbiorcaKTH?.naKth3 ?? "", odbiorcaKTH?.naKth4 ?? "",
                                                            odbiorcaKTH?.naKth5 ?? "", odbiorcaKTH?.naKth6 ?? "",
                                                            odbiorcaKTH?.kodPoczt ?? "", pocztaOdbiorcy?.nMiasta ?? "",
                                                            miastoOdbiorcy?.nMiasta ?? "", odbiorcaKTH?.ulica ?? "",
                                                            odbiorcaKTH?.nrDomu ?? "", odbiorcaKTH?.nrLokalu ?? "",
                                                            odbiorcaKTH?.nIP ?? "", "Sydavio", "INFRA", DateTime.Now );
                    // The header is stored first because the extra-info record and each line below
                    // refer to it by register, number, year and month.
                    fafaktnag.Dopisz();

                    // Stores the RS invoice id and RS number with the header. The checking branch
                    // compares DodInfo czynszKlucz and czynszAdres with these same two values.
                    var faFaktNagDodInfo = new Faktura.FAFaktNagDodInfo( fafaktnag.rejestrFaktur, fafaktnag.nrFaktury, fafaktnag.rokSprzedazy, fafaktnag.miesiacSprzedazy, false, "", "", "", "", "", 0.0M, null, idFaktury.ToString(), nrRS, "", "INFRA", DateTime.Now );
                    faFaktNagDodInfo.Dopisz();

                    // Lines are matched to the header by FAKTURYID inside the DataSet already
                    // loaded, so no further RS query is made per invoice.
                    var pozycje = from p in dzs.Tables[ "001FY_POZFAKTURY" ].Rows.Cast<DataRow>() where ( long ) p[ "FAKTURYID" ] == idFaktury select p;
                    foreach( var pozycja in pozycje )
                    {
                        var idPozycji = (long)pozycja[ "POZFAKTURYID" ];
                        var lp = (int)pozycja[ "LP" ];
                        var idWzorca = (long)pozycja[ "POZWZORCEID" ];
                        var idVatStawki = (long)pozycja[ "VATSTAWKIID" ];
                        var ilosc = (decimal)pozycja[ "ILOSC" ];
                        var cena = (decimal)pozycja[ "CENA" ];
                        var wartNetto2 = (decimal)pozycja[ "WARTOSCNETTO" ];
                        var wartBrut = (decimal)pozycja[ "WARTOSCBRUTTO" ];
                        var vatWartosc = (decimal)pozycja[ "VATWARTOSC" ];

                        // UJECIEID, ID_POZYCJI_CENNIKOWEJ and NAZWA_POZYCJI_CENNIKOWEJ may be null
                        // and fall back to 0 or an empty string. NAZWAUJECIE is read with as, so a
                        // null becomes a null string, which concatenates as empty.
                        var ujecieId = pozycja.IsNull( "UJECIEID" ) ? 0 : ( long ) pozycja[ "UJECIEID" ];
                        var idPozycjiCennikowej = pozycja.IsNull( "ID_POZYCJI_CENNIKOWEJ" ) ? 0 : ( long ) pozycja[ "ID_POZYCJI_CENNIKOWEJ" ];
                        var nazwaPozycjiCennikowej = pozycja.IsNull( "NAZWA_POZYCJI_CENNIKOWEJ" ) ? "" : ( string ) pozycja[ "NAZWA_POZYCJI_CENNIKOWEJ" ];

                        var nazwaUjecie = pozycja[ "NAZWAUJECIE" ] as string;
                        // opis packs three values with '%' and is split straight back. For
                        // example, NAZWAUJECIE "North", id 12 and name "Water" give
                        // "North%12%Water" and the parts ["North","12","Water"]. A null
                        // NAZWAUJECIE gives "%12%Water", whose first part is empty. A '%' inside
                        // any name moves the parts that follow it.
                        var opis = nazwaUjecie + "%" + idPozycjiCennikowej.ToString() + "%" + nazwaPozycjiCennikowej;
                        var opisSplit = opis.Split( '%' );

                        // The first argument for XTabVat.DajObiekt depends on the sale year: 2021
                        // gives 3, and any other year, for example 2022, gives 4.
                        int indexVatSID = fafaktnag.rokSprzedazy == 2021 ? 3 : 4;
                       
                        XTabVat vat = null;
                        // RS rate ids 1 to 5 map to the labels "0%", "23%", "8%", "5%" and "ZW",
                        // and any other id leaves vat null. vat.procVat and vat.pozVat are read
                        // further down, so the RS rate id must be one of these five.
                        switch( idVatStawki )
                        {
                            case 1:
                                vat = Infra.XInfra.XTabVat.DajObiekt( indexVatSID, "0%" );
                                break;
                            case 2:
                                vat = Infra.XInfra.XTabVat.DajObiekt( indexVatSID, "23%" );
                                break;
                            case 3:
                                vat = Infra.XInfra.XTabVat.DajObiekt( indexVatSID, "8%" );
                                break;
                            case 4:
                                vat = Infra.XInfra.XTabVat.DajObiekt( indexVatSID, "5%" );
                                break;
                            case 5:
                                vat = Infra.XInfra.XTabVat.DajObiekt( indexVatSID, "ZW" );
                                break;
                        }

                        string jednMiary;
                        // Pattern ids 1, 3, 7, 52 and 58 give "M3", and 5 and 53 give "MC". For
                        // any other pattern the quantity decides: for example, quantity 1 gives
                        // "MC" and 2.5 gives "M3".
                        switch( idWzorca )
                        {
                            case 1:
                            case 3:
                            case 7:
                            case 52:
                            case 58:
                                jednMiary = "M3";
                                break;
                            case 5:
                            case 53:
                                jednMiary = "MC";
                                break;
                            default:
                                if( ilosc == 1 )
                                {
                                    jednMiary = "MC";
                                }
                                else
                                {
                                    jednMiary = "M3";
                                }
                                break;
                        }

                        // opisSplit[1] is the price-list id as text, or "0" when the RS column was
                        // null, so this branch runs for every line whose names contain no '%'. A
                        // price-list entry missing for the register and that code is created from
                        // this line's name, unit, VAT percent and price before the line itself is
                        // written.
                        if( opisSplit.Length > 1 && opisSplit[ 1 ] != "" )
                        {
                            var pozcen = Faktura.FAPozCen.DajObiekt( rejestrDocelowy, opisSplit[ 1 ] );
                            if( pozcen == null )
                            {
                                pozcen = new Faktura.FAPozCen( rejestrDocelowy, opisSplit[ 1 ], opisSplit.Length > 2 ? opisSplit[ 2 ] : "", "", "", "", "", jednMiary,
                                    Convert.ToDecimal(vat.procVat),
                                                               "", 0, cena, 0, 0, 0, 0, "INFRA", DateTime.Now );
                                try
                                {
                                    pozcen.Dopisz();
                                }
                                catch
                                {
                                }
                            }
                        }

                        // The line name is RS NAZWA, or empty when null. When the price-list name
                        // is not empty it is prefixed directly, with no separator: for example,
                        // "Water" and "fee" give "Waterfee".
                        string nazwa = "";
                        if( !pozycja.IsNull( "NAZWA" ) )
                        {
                            nazwa = ( string ) pozycja[ "NAZWA" ];
                        }

                        if( opisSplit.Length > 2 && opisSplit[ 2 ] != "" )
                        {
                            nazwa = opisSplit[ 2 ] + nazwa;
                        }

                        // SplitWordWise is called with a limit of 100. Only the first five pieces
                        // are stored, in nazwaPozycji1 to nazwaPozycji5; missing pieces become
                        // empty strings and any sixth piece is dropped.
                        var nazwaSplit = Strings.SplitWordWise( nazwa, 100 );

                        var pozycjaFaFaktNag = new Faktura.FAFaktPoz
                        {
                            rejestrFaktur = fafaktnag.rejestrFaktur,
                            nrFaktury = fafaktnag.nrFaktury,
                            rokSprzedazy = fafaktnag.rokSprzedazy,
                            miesiacSprzedazy = fafaktnag.miesiacSprzedazy,
                            lp = lp, jednostkaMiary = jednMiary, ilosc = ilosc, cenaJednostkowa = cena, cenaPoUpuscie = cena,
                            cenIleMiejscDzies = 2,
                            kodCennika = rejestrDocelowy, nazwaCennika = ""
                        };

                        // The stored price-list code is the same opisSplit[1] used for the
                        // FAPozCen lookup. The checking branch later compares it with the RS
                        // price-list id.
                        pozycjaFaFaktNag.kodPozycjiCennikowej = opisSplit.Length > 1 ? opisSplit[ 1 ] : "";

                        // Netto and VAT are taken straight from the RS line. Quantity and price
                        // are copied alongside, but no amount is derived from them here.
                        pozycjaFaFaktNag.nettoWartosc = wartNetto2;
                        pozycjaFaFaktNag.nrLinii = 1;
                        pozycjaFaFaktNag.pozVat = vat.pozVat;
                        pozycjaFaFaktNag.pozycjaZaliczkowa = false;
                        pozycjaFaFaktNag.sWW = "";
                        pozycjaFaFaktNag.syMag = 0;
                        pozycjaFaFaktNag.syMat = "";
                        pozycjaFaFaktNag.syZak = 0;
                        pozycjaFaFaktNag.tekst = "";
                        pozycjaFaFaktNag.upustProcent = 0;
                        pozycjaFaFaktNag.upustWartosc = 0;
                        pozycjaFaFaktNag.vatProcent = ( decimal ) vat.procVat;
                        pozycjaFaFaktNag.vatWartosc = vatWartosc;
                        pozycjaFaFaktNag.wyrCen = 0;
                        pozycjaFaFaktNag.dataCzas = DateTime.Now;
                        pozycjaFaFaktNag.oper = "INFRA";
                        pozycjaFaFaktNag.nazwaPozycji1 = nazwaSplit.Length >= 1 ? nazwaSplit[ 0 ] : "";
                        pozycjaFaFaktNag.nazwaPozycji2 = nazwaSplit.Length > 1 ? nazwaSplit[ 1 ] : "";
                        pozycjaFaFaktNag.nazwaPozycji3 = nazwaSplit.Length > 2 ? nazwaSplit[ 2 ] : "";
                        pozycjaFaFaktNag.nazwaPozycji4 = nazwaSplit.Length > 3 ? nazwaSplit[ 3 ] : "";
                        pozycjaFaFaktNag.nazwaPozycji5 = nazwaSplit.Length > 4 ? nazwaSplit[ 4 ] : "";

                        pozycjaFaFaktNag.Dopisz();

                        var kluczInfo = idPozycji.ToString();
                        if( ujecieId > 0 )
                        {
                            kluczInfo += "|";
                            kluczInfo += "Ujecie " + ujecieId.ToString();
                            if( opisSplit.Length != 0 && opisSplit[ 0 ] != "" )
                            {
                                kluczInfo += "|";
                                kluczInfo += opisSplit[ 0 ];
                            }
                            else if( opis != "" )
                            {
                                kluczInfo += "|";
                                kluczInfo += opis;
                            }
                        }

                        // The key is cut to 30 characters. For example, "456|Ujecie 7|" is 13
                        // characters, so with a 20-character name the total of 33 loses its last 3
                        // characters. The RS line id at the front always survives, because a long
                        // has at most 19 digits.
                        kluczInfo = kluczInfo.Length > 30 ? kluczInfo.Substring( 0, 30 ) : kluczInfo;

                        var pozycjaFaFaktPozDodinfo = new Faktura.FAFaktPozDodInfo
                        {
                            rejestrFaktur = pozycjaFaFaktNag.rejestrFaktur,
                            rokSprzedazy = pozycjaFaFaktNag.rokSprzedazy,
                            miesiacSprzedazy = pozycjaFaFaktNag.miesiacSprzedazy,
                            nrFaktury = pozycjaFaFaktNag.nrFaktury, nrFakturyZal = 0, kluczInfo = kluczInfo,
                            lp = pozycjaFaFaktNag.lp, lpZal = 0, miesiacSprzedazyZal = 0, rejestrFakturZal = "",
                            rozliczonaZaliczka = false,
                            rokSprzedazyZal = 0, oper = "INFRA", dataCzas = DateTime.Now
                        };
                        pozycjaFaFaktPozDodinfo.Dopisz();
                    }

                    // Recalculates the header's per-rate sums after every line is stored. The
                    // walutaKwota read next is the value after that call.
                    Faktura.FAFaktNag.SprawdzSumyWgStawek( fafaktnag );
                    lacznaKwotaERP += fafaktnag.walutaKwota ?? 0.0M;

                }
                else
                {
                    // czyBlad collects every mismatch, so the invoice is counted once in
                    // fakturZRoznicami however many checks fail. Warnings, such as a zero amount,
                    // do not set it.
                    if( rbFakturyFAFaktNag.Checked )
                    {
                        var czyBlad = false;
                        // When more than one ERP header matches the RS id, the mismatch is logged
                        // and the checks continue against the first header only.
                        if( faNag.Length > 1 )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText("Istnieje więcej niż jedna faktura w ERP, numer faktury w RS: " + nrRS);
                            this.txtLog.AppendText(Environment.NewLine);
                        }

                        var fafaktnag = faNag[ 0 ];
                        var rejestr = fafaktnag.rejestrFaktur;
                        // The ERP register only has to appear somewhere inside the RS number. For
                        // example, "IND" passes for "IND/123/09/2021"; this is a substring test,
                        // not a check of position.
                        if( !nrRS.Contains( rejestr ) )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText( "Faktura " + nrRS+" Faktura ma błędny rejestr, rejestr w ERP: " + rejestr +
                                                    ", numer faktury w RS: " + nrRS );
                            this.txtLog.AppendText( Environment.NewLine );
                        }

                        // Full DateTime values are compared, so a differing time of day also
                        // counts as a mismatch.
                        if( dataWystawienia != fafaktnag.dataWystawienia.Value )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText( "Faktura " + nrRS + " Faktura ma błędną datę wystawienia, data w ERP: " + fafaktnag.dataWystawienia.Value.ToShortDateString() +
                                                    ", data faktury RS: " + dataWystawienia.ToShortDateString() );
                            this.txtLog.AppendText( Environment.NewLine );
                        }

                        // Whatever RS selection mode is chosen, the ERP issue date must fall in
                        // the year and month on the form. For example, issue date 2021-10-01 with
                        // 2021/9 on the form is reported.
                        if( fafaktnag.dataWystawienia.Value.Year != rok
                            || fafaktnag.dataWystawienia.Value.Month != miesiac )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText(
                                $"Faktura {nrRS} Faktura ma błędną datę wystawienia - data nie zawiera się w miesiącu sprzedaży, data wystawienia: {fafaktnag.dataWystawienia.Value.ToShortDateString()}, rok/miesiąc sprzedaży: {rok}/{miesiac}" );
                            this.txtLog.AppendText( Environment.NewLine );
                        }

                        if( fafaktnag.walutaKwota.Value != wartBrutto )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText( $"Faktura {nrRS} Faktura ma błędną kwotę brutto, kwota w ERP: {fafaktnag.walutaKwota.Value}, kwota w RS: {wartBrutto}" );
                            this.txtLog.AppendText( Environment.NewLine );
                        }

                        if( fafaktnag.walutaKwota.Value == 0.00M )
                        {
                            this.txtLog.AppendText( "Ostrzeżenie: Faktura " + nrRS + " Faktura ma kwotę zerową, księgowanie tej faktury może być niemożliwe (może być konieczne jej usunięcie)" );
                            this.txtLog.AppendText( Environment.NewLine );
                        }

                        // The extra-info record is looked up by the header's four key fields. Its
                        // czynszKlucz and czynszAdres must equal the RS invoice id and the RS
                        // number, and a missing record is itself a mismatch.
                        var dodinfo = Faktura.FAFaktNagDodInfo.DajObiekt( fafaktnag.rejestrFaktur, fafaktnag.nrFaktury,
                            fafaktnag.rokSprzedazy, fafaktnag.miesiacSprzedazy );
                        if( dodinfo != null )
                        {
                            if( dodinfo.czynszKlucz != idFaktury.ToString() )
                            {
                                czyBlad = true;
                                this.txtLog.AppendText( $"Faktura {nrRS} Faktura ma błędny ID w ERP-DodInfo, ID w ERP: {dodinfo.czynszKlucz}, id faktury w RS: {idFaktury}" );
                                this.txtLog.AppendText( Environment.NewLine );
                            }

                            if( dodinfo.czynszAdres != nrRS )
                            {
                                czyBlad = true;
                                this.txtLog.AppendText( $"Faktura ma błędny numer w ERP-DodInfo, numer w ERP: {dodinfo.czynszAdres}, numer faktury w RS: {nrRS}" );
                                this.txtLog.AppendText( Environment.NewLine );
                            }
                        }
                        else
                        {
                            czyBlad = true;
                            this.txtLog.AppendText( $"Faktura nie ma wpisu w FaFaktNagDodInfo, numer faktury w RS: {nrRS}" );
                            this.txtLog.AppendText( Environment.NewLine );
                        }

                        // Line-level analysis runs only when the brutto totals differ. czyBlad was
                        // already set by the brutto comparison above, so the invoice counts as
                        // differing even if the corrections below make the totals agree.
                        if( ( fafaktnag.walutaKwota ?? 0.0M ) != wartBrutto )
                        {
                            var pozycjeRS = from p in dzs.Tables[ "001FY_POZFAKTURY" ].Rows.Cast<DataRow>() where ( long ) p[ "FAKTURYID" ] == idFaktury select p;
                            foreach( var pozycja in pozycjeRS )
                            {
                                var idPozycji = (long)pozycja[ "POZFAKTURYID" ];
                                var lp = (int)pozycja[ "LP" ];
                                var idWzorca = (long)pozycja[ "POZWZORCEID" ];
                                var idVatStawki = (long)pozycja[ "VATSTAWKIID" ];
                                var ilosc = (decimal)pozycja[ "ILOSC" ];
                                var cena = (decimal)pozycja[ "CENA" ];
                                var wartNetto2 = (decimal)pozycja[ "WARTOSCNETTO" ];
                                var wartBrut = (decimal)pozycja[ "WARTOSCBRUTTO" ];
                                var vatWartosc = (decimal)pozycja[ "VATWARTOSC" ];

                                // Each RS line is found in ERP by its RS line id. No match or
                                // several matches are logged and the line is skipped. A match is
                                // also skipped when its register, year, month or number differs
                                // from the header, meaning it belongs to another invoice.
                                var faFaktPozs = bazaERP.DajPozycjeFakturyDlaRSId( idPozycji );
                                if( faFaktPozs.Length == 0 )
                                {
                                    this.txtLog.AppendText( $"XXX Faktura {nrRS} Brak pozycji faktury lp: {lp} (rsidpozycji: {idPozycji}) w INFRA ERP" );
                                    this.txtLog.AppendText( Environment.NewLine );
                                    continue;
                                }
                                if( faFaktPozs.Length > 1 )
                                {
                                    this.txtLog.AppendText( $"XXX Faktura {nrRS} Więcej niż 1 pozycja w ERP dla RSidPozycji. lp: {lp} (rsidpozycji: {idPozycji})" );
                                    this.txtLog.AppendText( Environment.NewLine );
                                    continue;
                                }
                                var fafaktpoz = faFaktPozs[ 0 ];

                                var ok =
                                   fafaktpoz.rejestrFaktur == fafaktnag.rejestrFaktur &&
                                   fafaktpoz.rokSprzedazy == fafaktnag.rokSprzedazy &&
                                   fafaktpoz.miesiacSprzedazy == fafaktnag.miesiacSprzedazy &&
                                   fafaktpoz.nrFaktury == fafaktnag.nrFaktury;
                                if( !ok )
                                {
                                    this.txtLog.AppendText( $"XXX Faktura {nrRS}  Znalazłem pozycje o danym RSID, ale ona jest z innej faktury!!" );
                                    this.txtLog.AppendText( Environment.NewLine );

                                    continue;
                                }

                                // diffNetto is ERP minus RS: for example, ERP 100.00 and RS 99.99
                                // give 0.01. Any nonzero difference is logged. With chkPoprawNetto
                                // ticked, the ERP line takes the RS netto and VAT, is saved, and
                                // the header sums are recalculated at once.
                                var nettoPozBylo = fafaktpoz.nettoWartosc.Value;
                                var diffNetto = nettoPozBylo - wartNetto2;
                                if( diffNetto != 0 )
                                {
                                    this.txtLog.AppendText( $"Faktura {nrRS}  Pozcyja faktury ma inną kwotę netto (różnica: {diffNetto})!!! Faktura RS {nrRS} pozycja lp {lp} Kwota ERP: {fafaktpoz.nettoWartosc.GetValueOrDefault( 0 )}, Kwota w RS: {wartNetto2}" );
                                    this.txtLog.AppendText( Environment.NewLine );

                                    if( this.chkPoprawNetto.Checked )
                                    {
                                        this.txtLog.AppendText( $"AKTUALIZUJE WARTOŚCI Z RS. NETTO: {wartNetto2} BRUTTO: {wartBrut} VAT: {vatWartosc}; BYŁO NETTO: {fafaktpoz.nettoWartosc.Value} VAT: {fafaktpoz.vatWartosc.Value}" );
                                        this.txtLog.AppendText( Environment.NewLine );
                                        fafaktpoz.nettoWartosc = wartNetto2;
                                        fafaktpoz.vatWartosc = vatWartosc;
                                        fafaktpoz.Modyfikuj();
                                        Faktura.FAFaktNag.SprawdzSumyWgStawek( fafaktnag );
                                    }
                                }
                            }

                            // chkPoprawVAT only recalculates the header sums once more; it changes
                            // no line values.
                            if( this.chkPoprawVAT.Checked )
                            {
                                this.txtLog.AppendText( $"Faktura ma inną kwotę brutto, sprawdzam zaokrąglenia VAT-- Faktura RS {nrRS} Kwota ERP: {fafaktnag.walutaKwota ?? 0}, Kwota w RS: {wartBrutto}; różnica: {( fafaktnag.walutaKwota ?? 0.0M) - wartBrutto}" );
                                this.txtLog.AppendText( Environment.NewLine );

                                Faktura.FAFaktNag.SprawdzSumyWgStawek( fafaktnag );

                            }
                            // walutaKwota is read again because the recalculations above may have
                            // changed it. The result shows whether the invoice still differs after
                            // the optional corrections.
                            if( ( fafaktnag.walutaKwota ?? 0.0M ) != wartBrutto )
                            {
                                czyBlad = true;
                                this.txtLog.AppendText( $"Faktura ma inną kwotę brutto!!! Faktura RS {nrRS} Kwota ERP: {fafaktnag.walutaKwota ?? 0}, Kwota w RS: {wartBrutto}; różnica: {( fafaktnag.walutaKwota ?? 0.0M ) - wartBrutto}" );
                                this.txtLog.AppendText( Environment.NewLine );
                            }
                            else
                            {
                                this.txtLog.AppendText( $"Zaokrąglenie VAT lub aktalizacja NETTO poprawiło kwoty - są zgodne -- Faktura RS {nrRS} Kwota ERP: {fafaktnag.walutaKwota??0}, Kwota w RS: {wartBrutto}" );
                                this.txtLog.AppendText( Environment.NewLine );
                            }
                        }

                        // This second pass over the RS lines runs for every found invoice,
                        // whatever its totals. The header's ERP lines are loaded once here for the
                        // fallback match below.
                        var pozycje = dzs.Tables[ "001FY_POZFAKTURY" ].Rows.Cast<DataRow>().Where( p => ( long ) p[ "FAKTURYID" ] == idFaktury );
                        var pozycjeERP = bazaERP.DajPozycjeFaktury( fafaktnag.rejestrFaktur,
                                                                    fafaktnag.rokSprzedazy.Value, fafaktnag.miesiacSprzedazy.Value, fafaktnag.nrFaktury.Value );

                        foreach( var pozycja in pozycje )
                        {
                            var idPozycji = (long)pozycja[ "POZFAKTURYID" ];
                            var lp = (int)pozycja[ "LP" ];
                            var wartNetto2 = (decimal)pozycja[ "WARTOSCNETTO" ];

                            var idPozycjiCennikowej = pozycja.IsNull( "ID_POZYCJI_CENNIKOWEJ" ) ? 0 : ( long ) pozycja[ "ID_POZYCJI_CENNIKOWEJ" ];
                            var nazwaPozycjiCennikowej = pozycja.IsNull( "NAZWA_POZYCJI_CENNIKOWEJ" ) ? "" : ( string ) pozycja[ "NAZWA_POZYCJI_CENNIKOWEJ" ];
                            
                            var faFaktPozs = bazaERP.DajPozycjeFakturyDlaRSId( idPozycji );
                            // An RS line with no ERP line carrying its RS id is matched by lp, by
                            // netto within 0.01, and by a price-list code equal to the RS
                            // price-list id. For example, RS netto 99.99 matches ERP 100.00 but
                            // not 100.02. When a match is found, its extra-info kluczInfo is
                            // rewritten, or created, with the key built as in the insert branch.
                            if( faFaktPozs.Length == 0 )
                            {
                                this.txtLog.AppendText( $"XXX Faktura {nrRS} Brak pozycji faktury lp: {lp} (rsidpozycji: {idPozycji}) w INFRA ERP" );
                                this.txtLog.AppendText( Environment.NewLine );
                                var pozycjaNr = pozycjeERP.FirstOrDefault( p =>
                                   p.lp.Value == lp && Math.Abs( p.nettoWartosc.Value - wartNetto2 ) <= 0.01M &&
                                    p.kodPozycjiCennikowej == idPozycjiCennikowej.ToString() );
                                if( pozycjaNr != null )
                                {
                                    // Same kluczInfo rule as in the insert branch, including the
                                    // cut to 30 characters.
                                    var kluczInfo = idPozycji.ToString();

                                    var ujecieId = pozycja.IsNull( "UJECIEID" ) ? 0 : ( long ) pozycja[ "UJECIEID" ];
                                    var nazwaUjecie = pozycja[ "NAZWAUJECIE" ] as string;
                                    var opis = nazwaUjecie + "%" + idPozycjiCennikowej.ToString() + "%" + nazwaPozycjiCennikowej;
                                    var opisSplit = opis.Split( '%' );
                                    if( ujecieId > 0 )
                                    {
                                        kluczInfo += "|";
                                        kluczInfo += "Ujecie " + ujecieId.ToString();
                                        if( opisSplit.Length != 0 && opisSplit[ 0 ] != "" )
                                        {
                                            kluczInfo += "|";
                                            kluczInfo += opisSplit[ 0 ];
                                        }
                                        else if( opis != "" )
                                        {
                                            kluczInfo += "|";
                                            kluczInfo += opis;
                                        }
                                    }

                                    kluczInfo = kluczInfo.Length > 30 ? kluczInfo.Substring( 0, 30 ) : kluczInfo;
                                    // The extra-info record is found by the matched ERP line's
                                    // register, number, year, month and lp.
                                    var posDodInfo = Faktura.FAFaktPozDodInfo.DajObiekt(pozycjaNr.rejestrFaktur,
                                        pozycjaNr.nrFaktury, pozycjaNr.rokSprzedazy, pozycjaNr.miesiacSprzedazy,
                                        pozycjaNr.lp);

                                    if( posDodInfo != null )
                                    {
                                        this.txtLog.AppendText(
                                            $"+++ Faktura {nrRS} naprawiam id pozycji lp: {lp}, było rsID: {posDodInfo.kluczInfo} będzie {kluczInfo}" );
                                        this.txtLog.AppendText( Environment.NewLine );
                                        posDodInfo.kluczInfo = kluczInfo;
                                        posDodInfo.Modyfikuj();
                                    }
                                    else
                                    {
                                        var pozycjaFaFaktPozDodinfo = new Faktura.FAFaktPozDodInfo
                                        {
                                            rejestrFaktur = pozycjaNr.rejestrFaktur,
                                            rokSprzedazy = pozycjaNr.rokSprzedazy,
                                            miesiacSprzedazy = pozycjaNr.miesiacSprzedazy,
                                            nrFaktury = pozycjaNr.nrFaktury,
                                            nrFakturyZal = 0,
                                            kluczInfo = kluczInfo,
                                            lp = pozycjaNr.lp,
                                            lpZal = 0,
                                            miesiacSprzedazyZal = 0,
                                            rejestrFakturZal = "",
                                            rozliczonaZaliczka = false,
                                            rokSprzedazyZal = 0,
                                            oper = "INFRA",
                                            dataCzas = DateTime.Now
                                        };
                                        pozycjaFaFaktPozDodinfo.Dopisz();
                                    }

                                }
                                // Whether or not a fallback match was found, this RS line gets no
                                // further checks.
                                continue;
                            }
                            if( faFaktPozs.Length > 1 )
                            {
                                this.txtLog.AppendText( $"XXX Faktura {nrRS}  Więcej niż 1 pozycja w ERP dla RSidPozycji. lp: {lp} (rsidpozycji: {idPozycji})" );
                                this.txtLog.AppendText( Environment.NewLine );
                                continue;
                            }

                            var fapoz = faFaktPozs[ 0 ];
                            // The ERP line should carry the header register as kodCennika and the
                            // RS price-list id as text as kodPozycjiCennikowej, the values the
                            // insert branch writes. A difference is only logged and does not set
                            // czyBlad.
                            if( fapoz.kodCennika != rejestr || fapoz.kodPozycjiCennikowej != idPozycjiCennikowej.ToString() )
                            {
                                this.txtLog.AppendText( $"Faktura {nrRS}  Pozycja ma inny kod pozycji cennikowej! {lp} (rsidpozycji: {idPozycji}) Kod ERP: {fapoz.kodCennika}-{fapoz.kodPozycjiCennikowej}, KOD RS: {idPozycjiCennikowej}; nazwa pozycji RS: {nazwaPozycjiCennikowej}" );
                                this.txtLog.AppendText( Environment.NewLine );
                            }
                        }

                        if( czyBlad )
                        {
                            fakturZRoznicami++;
                        }

                        // The ERP amount is added even when the invoice differs, and 0 is added
                        // when it is null.
                        lacznaKwotaERP += fafaktnag.walutaKwota??0.0M;
                    }
                    else if( rbFakturyXIDokDod.Checked )
                    {
                        // The XIDokDod branch checks only the register taken from info2, by
                        // substring, and the exact document number. The first record is used when
                        // there are several, and its kwotaBrutto, or 0 when null, goes into the
                        // ERP total.
                        var czyBlad = false;
                        if( xIDokDod.Length > 1 )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText("Istnieje więcej niż jedna faktura w ERP, numer faktury w RS: " + nrRS);
                            this.txtLog.AppendText(Environment.NewLine);
                        }

                        var xIDokD = xIDokDod[ 0 ];
                        var rejestr = xIDokD.info2;
                        if( !nrRS.Contains( rejestr ) )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText("Faktura ma błędny rejestr, rejestr w ERP: " + rejestr + ", numer faktury w RS: " + nrRS);
                            this.txtLog.AppendText(Environment.NewLine);
                        }

                        if( xIDokD.nrDokumentu != nrRS )
                        {
                            czyBlad = true;
                            this.txtLog.AppendText("Faktura ma błędny numer w XIDokDod, numer w ERP: " + xIDokD.nrDokumentu + ", numer faktury w RS: " + nrRS);
                            this.txtLog.AppendText( Environment.NewLine );
                        }

                        if( czyBlad )
                        {
                            fakturZRoznicami++;
                        }

                        lacznaKwotaERP += xIDokD.kwotaBrutto.GetValueOrDefault( 0.0M );
                    }
                }
            }

            // The difference is RS total minus ERP total. Invoices skipped for missing contractors
            // or zero value add to the RS side only.
            this.txtLog.AppendText( $"Łączna kwota brutto faktur w RS {lacznaKwotaRS}, suma brutto ERP: {lacznaKwotaERP}, różnica: {lacznaKwotaRS-lacznaKwotaERP}" );
            this.txtLog.AppendText( Environment.NewLine );
            this.txtLog.AppendText( "KONIEC. Liczba brakujących/dopisanych faktur: " + brakujacychFaktur +
                                    "; liczba zerowych w RS, których nie ma w ERP: " + zerowychFakturRS );
            this.txtLog.AppendText( Environment.NewLine );
            btnWczytajFaktury.Enabled = true;
        }

        /// <summary>
        /// Replaces every occurrence of the register with a placeholder before splitting, so a
        /// register containing the separator adds no members. It then parses the member at the
        /// zero-based index. For example, "IND/123/09/2021" with "IND", '/' and index 1 gives
        /// ["######","123","09","2021"] and returns 123. int.Parse throws when that member is not a
        /// number, and an index past the last member throws IndexOutOfRangeException.
        /// </summary>
        private static int DajNumerFakturyRS( string nrFakturyRS, string rejestr, char separator, int indexCzlonuZNumerem )
        {
            var czlony = nrFakturyRS.Replace( rejestr, "######" ).Split( separator );
            return int.Parse( czlony[ indexCzlonuZNumerem ] );
        }


        /// <summary>
        /// Compares RS contractors with the ERP contractors linked to their RS ids. It counts
        /// contractors missing from ERP, contractors linked more than once, and records whose
        /// symbols differ from the split RS short name.
        /// </summary>
        private void btnSprawdzKTH_Click( object sender, EventArgs e )
        {
            BazaRS baza = new BazaRS( txtConnectionStringRS.Text );
            DataSet dzs = new DataSet();
            baza.WczytajKTH( dzs );
            // With chkSprawdzTylkoZFakturami, invoices of the chosen register and period are
            // loaded only to filter the contractor table. Contractors that are PLATNIKID on none
            // of them are removed, so recipients that are never payers are dropped.
            if( this.chkSprawdzTylkoZFakturami.Checked )
            {
                if( rbRokMiesiacRSWgNumeruFakt.Checked )
                {
                    baza.WczytajFakturyRokMiesiacWgNumeru(dzs, txtRejestrRS.Text, (int) this.numRok.Value, (int) this.numMiesiac.Value );
                }
                else
                {
                    baza.WczytajFakturyRokMiesiacWgDatyWystawienia( dzs, txtRejestrRS.Text, ( int ) this.numRok.Value, ( int ) this.numMiesiac.Value );                    
                }

                // Runs from the last row down, so RemoveAt does not shift rows that are still to
                // be visited.
                for( int i = dzs.Tables[ "001FY_KONTRAH" ].Rows.Count - 1; i >= 0; i-- )
                {
                    var wiersz = dzs.Tables[ "001FY_KONTRAH" ].Rows[ i ];
                    var id = (long)wiersz[ "IDKONTRAH" ];
                    var zleceniodawca = (from r in dzs.Tables[ "001FY_FAKTURY" ].Rows.Cast<DataRow>()
                                         where ( long ) r[ "PLATNIKID" ] == id
                                         select r).Any();
                    if( !zleceniodawca )
                    {
                        dzs.Tables[ "001FY_KONTRAH" ].Rows.RemoveAt( i );
                    }
                }
            }
            this.txtLog.AppendText( "Wszystkich KTH w RS: " +  dzs.Tables["001FY_KONTRAH"].Rows.Count);
            this.txtLog.AppendText( Environment.NewLine );
            BazaERP erp = new BazaERP( txtConnectionStringINFRA.Text );
            int count = 0;
            int powtorek = 0;
            int roznic = 0;
            foreach( DataRow kth in dzs.Tables[ "001FY_KONTRAH" ].Rows )
            {
                var idKthRS = ( long ) kth[ "IDKONTRAH" ];
                var nazwaskrRS = ( string ) kth[ "NAZWA_SKROT" ];
                var syslowERP = "";
                var syKTHERP = "";
                // With 3 characters, "ABC123" gives sySlow "ABC" and syKth "123". A name of 3
                // characters or fewer becomes sySlow in full, with an empty syKth.
                if( nazwaskrRS.Length > this.numIloscZnakowKth.Value )
                {
                    syslowERP = nazwaskrRS.Substring( 0,(int)this.numIloscZnakowKth.Value);
                    syKTHERP = nazwaskrRS.Substring( (int)this.numIloscZnakowKth.Value );
                }
                else
                {
                    syslowERP = nazwaskrRS;
                }
                // Missing and duplicate counts are kept apart from roznic. Each ERP record linked
                // to the RS id is compared on its own, so one RS contractor can add several
                // differences.
                var kthNaERP = erp.DajKthDlaRSId( idKthRS );
                if( kthNaERP.Length == 0 )
                {
                    count++;
                    this.txtLog.AppendText( "Brakuje KHT w ERP: " + idKthRS.ToString() + " nazwa skr: " + nazwaskrRS );
                    this.txtLog.AppendText( Environment.NewLine );
                    
                }
                else if( kthNaERP.Length > 1 )
                {
                    powtorek++;
                    this.txtLog.AppendText( "Wiele razy ten sam KHT w ERP: " + idKthRS.ToString() + " nazwa skr: " + nazwaskrRS );
                    this.txtLog.AppendText( Environment.NewLine );
                }
                foreach( var kthERP in kthNaERP )
                {
                    if( kthERP.sySlow != syslowERP || kthERP.syKth != syKTHERP )
                    {
                        roznic++;
                        this.txtLog.AppendText( "Różnice w KTH: " + idKthRS.ToString() + " nazwa skr: " + nazwaskrRS + " ERP Syslow=" + kthERP.sySlow + ", syKHT=" + kthERP.syKth);
                        this.txtLog.AppendText( Environment.NewLine );
                    }
                }


            }
            // When filtering is on, the total printed is the size of the filtered table.
            this.txtLog.AppendText( "Wszystkich KHT: " + dzs.Tables[ "001FY_KONTRAH" ].Rows.Count.ToString() + "; brakuje: " + count.ToString() + " powtórek: " + powtorek.ToString() + " różnic: " + roznic.ToString() );
            this.txtLog.AppendText( Environment.NewLine );
        }

        /// <summary>
        /// Reads every ERP contractor external-id record, removes all non-digit characters from
        /// extId1, and saves only records that changed. For example, "PL-00123" becomes "00123".
        /// btnPrzekazZaplaty_Click turns extId1 into an RS contractor id with Convert.ToInt64,
        /// which needs digits. char.IsDigit accepts any Unicode decimal digit, not only 0 to 9.
        /// </summary>
        private void btnNaprawExtId_Click( object sender, EventArgs e )
        {
            BazaERP erp = new BazaERP( txtConnectionStringINFRA.Text );
            DataSet dzs = new DataSet();
            XSlKthExtId.DajWszystko( dzs );
            List<XSlKthExtId> dane = new List<XSlKthExtId>();
            dzs.Tables[ 0 ].Rows.Cast<DataRow>().ToList().ForEach( l => dane.Add( XSlKthExtId.DataRow2XSlKthExtId( l ) ) );
            foreach( var dana in dane )
            {
                StringBuilder extid1 = new StringBuilder();
                var s = dana.extId1;

                foreach( char c in s )
                {
                    if( char.IsDigit( c ) ) extid1.Append( c );
                }
                if( s != extid1.ToString() )
                {
                    this.txtLog.AppendText( "Poprawiam ExtId dla kth: " + dana.sySlow + " " + dana.syKth );
                    this.txtLog.AppendText( Environment.NewLine );

                    dana.extId1 = extid1.ToString();
                    dana.Modyfikuj();
                }
            }
        }

        /// <summary>
        /// Handler shared by both radio buttons. Adding missing invoices is possible only with
        /// FAFaktNag, and chkPrzetranDoFK is usable only when adding is both possible and chosen.
        /// </summary>
        private void rbFakturyFAFaktNag_CheckedChanged( object sender, EventArgs e )
        {
            this.chkDopiszBrakujace.Enabled = this.rbFakturyFAFaktNag.Checked;
            this.chkPrzetranDoFK.Enabled = this.chkDopiszBrakujace.Enabled && this.chkDopiszBrakujace.Checked;
        }

        private void btnUsunPary_Click( object sender, EventArgs e )
        {
        }

        private void btnUsunParyRS_Click( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// For each ERP payment not yet transferred, builds two RS INSERT statements, a cash row in
        /// 001FY_KASAPOZ and a settlement row in 001FY_ROZRACH. It logs and runs them, then marks
        /// the payment transferred in ERP. A payment whose contractor or RS invoice cannot be found
        /// is skipped with a message box and stays untransferred.
        /// </summary>
        private void btnPrzekazZaplaty_Click( object sender, EventArgs e )
        {
            BazaERP erp = new BazaERP( txtConnectionStringINFRA.Text );
            FKRSAquaZaplaty[] zaplaty = erp.DajZaplatyDoPrzekazania();
            BazaRS baza = new BazaRS( txtConnectionStringRS.Text );
            // The whole RS invoice table is loaded once and searched in memory for each payment.
            DataTable fakturyRS = baza.DajZawartoscTabeli( "001FY_FAKTURY" );
            // Read once per click. It is incremented by one for each payment that reaches the
            // inserts and written as PLATNOSCZAPID of that payment's settlement row.
            long lastKasaPozID = baza.DajOstatniKasaPozID();
            Dictionary<RokMiesiac,int> liczbyKP = new Dictionary<RokMiesiac, int>();
            foreach( var zaplata  in zaplaty )
            {
                // A missing or non-positive RS contractor id is resolved through the ERP
                // contractor's external id. The resolved value is set on the payment object, which
                // is later passed to Modyfikuj.
                if( !zaplata.idKth.HasValue || zaplata.idKth.Value <= 0 )
                {
                    var extId = XSlKthExtId.DajObiekt( zaplata.sySlowERP, zaplata.syKthERP );
                    if( extId == null )
                    {
                        MessageBox.Show("Brak kth: " + zaplata.sySlowERP +" "+zaplata.syKthERP);
                        continue;
                    }
                    else
                    {
                        zaplata.idKth = Convert.ToInt64( extId.extId1 );
                    }
                }
                int rok = zaplata.dataZap.Value.Year;
                int miesiac = zaplata.dataZap.Value.Month;
                var rokMiesiac = new RokMiesiac(rok, miesiac );
                // liczbyKP caches the RS cash-row count per year and month, read at most once per
                // month per click. Each payment takes the next number and raises the cached value,
                // so numbers stay consecutive within one run. For example, 14 existing rows in
                // 2021-09 give the payments there the numbers 15, 16 and so on.
                if( !liczbyKP.ContainsKey( rokMiesiac ) )
                {
                    int l = baza.DajLiczbeKasaPoz( rok, miesiac);
                    liczbyKP[ rokMiesiac ] = l;
                }


                decimal wartoscFaktury = 0;
                DateTime dataFaktury;
                DateTime dataTerminu;
                // idFaktury "0" marks a payment not tied to an invoice: invoice and due dates
                // become the payment date, and the invoice value stays 0. Otherwise the RS invoice
                // is found by comparing its FAKTURYID, as text, with idFaktury.
                if( zaplata.idFaktury != "0" )
                {
                    DataRow fakturaRS = (from DataRow f in fakturyRS.Rows
                                         where( ( long ) f[ "FAKTURYID" ] ).ToString() == zaplata.idFaktury
                                         select f).FirstOrDefault();
                    if( fakturaRS == null )
                    {
                        MessageBox.Show( "Brak faktury w RS: " + zaplata.idFaktury );
                        continue;
                    }

                    dataFaktury = ( DateTime ) fakturaRS[ "DATAFAKTURY" ];
                    dataTerminu = ( DateTime ) fakturaRS[ "DATAPLATNOSCI" ];
                    wartoscFaktury = ( decimal ) fakturaRS[ "WARTOSCBRUTTO" ];
                }
                else
                {
                    dataFaktury = zaplata.dataZap.Value;
                    dataTerminu = zaplata.dataZap.Value;
                }



                int nrRS = liczbyKP[ rokMiesiac ];
                nrRS++;
                liczbyKP[ rokMiesiac ] = nrRS; 
                // For number 15 in 2021-09, the document number is "15/09/2021/I". nrwew is "056"
                // + "2021" + "09" + "000000015", that is "056202109000000015".
                string nrDokumentuRS = $"{nrRS}/{miesiac.ToString( "00" )}/{rok}/I";
                const string idKasa = "0";
                string nrwew = $"056{rok}{miesiac.ToString( "00" )}{nrRS.ToString( "000000000" )}";

                // A positive or zero amount goes to przychod, with rozchod 0. A negative amount
                // goes to rozchod and keeps its minus sign, with przychod 0: for example, -30
                // gives przychod 0 and rozchod -30.
                decimal przychod = zaplata.kwotaZap.Value>= Decimal.Zero ? zaplata.kwotaZap.Value:Decimal.Zero;
                decimal rozchod = zaplata.kwotaZap.Value < Decimal.Zero ? zaplata.kwotaZap.Value : Decimal.Zero;
               
                const string LiczbaPozycji = "1";
                const string Stanprzed = "0";
                const string LP = "1";
                const string Stanpo = "0";
                const string RODZAJ = "1";


                // The statement is built in two stages. The interpolated pieces are evaluated
                // first, and "{{5}}" in them yields a literal "{5}", which string.Format then
                // fills with opis together with {0} to {4}. Amounts use the invariant culture, so
                // the decimal separator is always a dot. Dates are written as yyyy-MM-dd, and
                // single quotes in opis are doubled inside the SQL literal.
                string sqlKP = "INSERT INTO \"001FY_KASAPOZ\" (FY_KASAID, NR, NUMERACJEID, NRWEW, DATA, CZAS, FY_KONTRAHID, OBROTWN, OBROTMA, FY_UWAGI_OPIS1ID, FY_UWAGI_DRUKID," +
                              " FY_UWAGI_NOTATKIID, LICZBA_POZYCJI, STANPRZED, LP, STANPO, OPIS2, RODZAJ)" +
                              string.Format(" VALUES ('{0}', '{1}', '56', '{2}', '{3}', NULL, '{4}', " + $"'{przychod.ToString(CultureInfo.InvariantCulture)}', '{rozchod.ToString( CultureInfo.InvariantCulture )}', NULL, NULL, " +
                                  $"NULL, '{LiczbaPozycji}', '{Stanprzed}', '{LP}', '{Stanpo}', '{{5}}', '{RODZAJ}');",
                                            idKasa, nrDokumentuRS, nrwew, zaplata.dataZap.Value.ToString("yyyy-MM-dd"), zaplata.idKth, zaplata.opis?.Replace( "'", "''" ) );

                // Incremented before the settlement statement below reads it.
                lastKasaPozID++;
                // string.Format fills {0} to {3} with the contractor id, the invoice id with
                // quotes doubled, the invoice date and the invoice value. Payment date, payment
                // amount, lastKasaPozID and due date are interpolated directly.
                string sqlrozrach = "INSERT INTO \"001FK_ROZRACH\" (PLATNIKID, FAKTURAID, DATANAL, KWOTANAL, ODSETKI, FK_DEKRETPOZKWOTANALID, FK_DEKRETPOZODSETKIID," +
                                    " " +
                                    $"PLATNOSCNALID, DATAZAP, KWOTAZAP, PLATNOSCZAPID, TERMINPLAT, FK_DEKRETPOZKWOTAZAPID, FY_DOWODYID, KOMPENSATAID, PLATNOSCODSID, DATAODS," +
                                    $" RODZAJ, DO_ZAPLATY) " +
                                    string.Format(" VALUES ('{0}', '{1}', '{2}', '{3}', '0.00', " +
                                                  $"0, NULL, NULL, '{zaplata.dataZap.Value.ToString( "yyyy-MM-dd" )}', '{zaplata.kwotaZap.Value.ToString(CultureInfo.InvariantCulture)}'," +
                                                  $" '{lastKasaPozID}', " +
                                                  $"'{dataTerminu.ToString( "yyyy-MM-dd" )}', NULL, NULL, 0, NULL, NULL, 0, 0);",
                                                  zaplata.idKth, zaplata.idFaktury?.Replace( "'", "''" ), dataFaktury.ToString( "yyyy-MM-dd" ), wartoscFaktury.ToString(CultureInfo.InvariantCulture)  );
                this.txtLog.AppendText( Environment.NewLine );
                this.txtLog.AppendText( sqlKP );
                this.txtLog.AppendText( Environment.NewLine);
                this.txtLog.AppendText( sqlrozrach );
                this.txtLog.AppendText( Environment.NewLine );
                // The cash row is inserted before the settlement row. The payment is marked
                // transferred, with oper "SYNC", only after both calls return, so a failing second
                // statement leaves the payment untransferred while the cash row may already be in
                // RS.
                baza.UruchomSQL( sqlKP );
                baza.UruchomSQL( sqlrozrach );
               zaplata.oper = "SYNC";
               zaplata.przekazano = true;
               zaplata.Modyfikuj();

            }
        }

        /// <summary>
        /// Opens the comparison window modally and passes only the RS connection string; using
        /// disposes the window once it closes.
        /// </summary>
        private void btnPorownanie_Click( object sender, EventArgs e )
        {
            using( var f = new FrmPorownanieBazy() )
            {
                f.DaneWprowadzoneConnectionStringRS = this.txtConnectionStringRS.Text;
                f.ShowDialog();
            }
        }

        /// <summary>
        /// For each RS invoice, sums its payments through DajSumeWplatFaktury. When a sum is
        /// returned and differs from WARTOSCZAPLACONO, the sum is written to the database through
        /// ZmienWartoscZaplaconoFaktury and to the DataRow. Invoices for which no sum is returned
        /// keep their value.
        /// </summary>
        private void btnPrzeliczFakturyZaplaconoSolroTor_Click( object sender, EventArgs e )
        {
            BazaRS baza = new BazaRS( txtConnectionStringRS.Text );
            DataTable fakturyRS = baza.DajZawartoscTabeli( "001FY_FAKTURY" );
            foreach( DataRow fakturaRS in fakturyRS.Rows )
            {
                long id = (long)fakturaRS[ "FAKTURYID" ];
                var wplaty = baza.DajSumeWplatFaktury( id );
                if( wplaty.HasValue )
                {
                    var zaplacono = ( decimal ) fakturaRS[ "WARTOSCZAPLACONO" ];
                    if( zaplacono != wplaty.Value )
                    {
                        fakturaRS["WARTOSCZAPLACONO"] = wplaty.Value;
                        baza.ZmienWartoscZaplaconoFaktury( id, wplaty.Value );
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as in rbFakturyFAFaktNag_CheckedChanged, re-evaluated when this box itself
        /// changes.
        /// </summary>
        private void chkDopiszBrakujace_CheckedChanged( object sender, EventArgs e )
        {
            this.chkPrzetranDoFK.Enabled = this.chkDopiszBrakujace.Enabled 
                && this.chkDopiszBrakujace.Checked;
        }

        /// <summary>
        /// Replaces the title set in the designer with the assembly name and version. When no
        /// version is returned, ?. yields null and only the name plus a trailing space remains.
        /// </summary>
        private void Form1_Load( object sender, EventArgs e )
        {
            this.Text = Assembly.GetExecutingAssembly().GetName().Name + " " + Assembly.GetExecutingAssembly().GetName().Version?.ToString();
        }
    }
}
