/*
 * Compares two RS databases, one taken from each connection-string box, and writes each difference
 * as a line in the result box. Table names from both sides are trimmed and sorted, and a name
 * found on one side only is reported. For each name found on both sides, the rows are turned into
 * text and compared in both directions with Roznica, so a row stored twice on one side and once on
 * the other is reported once. Each click clears the previous report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SelreBex.SolroTor;

namespace SelreBex
{
    /// <summary>
    /// Porównuje bazę RS z wprowadzonymi danymi z inną bazą RS: tabele tylko w jednej z nich
    /// i wiersze, które ma tylko jedna z tabel o tej samej nazwie.
    /// </summary>
    public partial class FrmPorownanieBazy : Form
    {
        public FrmPorownanieBazy()
        {
            InitializeComponent();
        }

        public string DaneWprowadzoneConnectionStringRS
        {
            get { return this.txtConnectionStringRS.Text; }
            set { this.txtConnectionStringRS.Text = value; }
        }

        private void btnPorownaj_Click( object sender, EventArgs e )
        {
            BazaRS bazaDane = new BazaRS( this.txtConnectionStringRS.Text );
            BazaRS bazaPorownanie = new BazaRS( this.txtConnectionStringRSPorownanie.Text );
            this.txtWynik.Clear();
            // Trimming makes a name padded with spaces equal to the unpadded one. Except and
            // Intersect below compare names with case, so names that differ only in case count as
            // different tables.
            var tabeleDane = bazaDane.DajWszystkieTabele().Select( t => t.Trim() ).OrderBy( t => t ).ToList();
            var tabelePorownanie = bazaPorownanie.DajWszystkieTabele().Select( t => t.Trim() ).OrderBy( t => t ).ToList();
            foreach( var tabela in tabeleDane.Except( tabelePorownanie ) )
            {
                Loguj( "Tabela tylko w bazie z danymi: " + tabela );
            }
            foreach( var tabela in tabelePorownanie.Except( tabeleDane ) )
            {
                Loguj( "Tabela tylko w bazie do porównania: " + tabela );
            }
            foreach( var tabela in tabeleDane.Intersect( tabelePorownanie ) )
            {
                var wierszeDane = DajWiersze( bazaDane.DajZawartoscTabeli( tabela ) );
                var wierszePorownanie = DajWiersze( bazaPorownanie.DajZawartoscTabeli( tabela ) );
                foreach( var wiersz in Roznica( wierszeDane, wierszePorownanie ) )
                {
                    Loguj( tabela + ": wiersz tylko w bazie z danymi: " + wiersz );
                }
                foreach( var wiersz in Roznica( wierszePorownanie, wierszeDane ) )
                {
                    Loguj( tabela + ": wiersz tylko w bazie do porównania: " + wiersz );
                }
            }
            Loguj( "KONIEC porównania" );
        }

        /// <summary>
        /// Columns are joined by position, so rows match only when both tables list their columns
        /// in the same order. DBNull is written as NULL and other values use the invariant culture,
        /// so a row (1, DBNull, 2.5) reads "1; NULL; 2.5" on any machine.
        /// </summary>
        private static List<string> DajWiersze( DataTable dt )
        {
            return dt.Rows.Cast<DataRow>()
                .Select( r => string.Join( "; ", r.ItemArray.Select( v => v is DBNull ? "NULL" : Convert.ToString( v, CultureInfo.InvariantCulture ) ) ) )
                .ToList();
        }

        /// <summary>
        /// Wiersze z a, których nie ma w b; powtórzony wiersz liczy się tyle razy, ile występuje.
        /// </summary>
        private static List<string> Roznica( List<string> a, List<string> b )
        {
            // Works on a copy so the caller's b is left unchanged. Each row of a uses up one equal
            // row of the copy, and rows that find nothing left are kept in a's order. Example: a =
            // [x, x, y] and b = [x] give [x, y].
            var pozostale = new List<string>( b );
            return a.Where( w => !pozostale.Remove( w ) ).ToList();
        }

        private void Loguj( string tekst )
        {
            this.txtWynik.AppendText( tekst );
            this.txtWynik.AppendText( Environment.NewLine );
        }
    }
}
