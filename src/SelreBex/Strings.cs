/*
 * Extension method that breaks text into lines no longer than a given length, keeping whole words
 * where it can. Words are split only on spaces, and runs of spaces collapse. A word that does not
 * fit fills the rest of the current line, and its remainder is cut into full-length pieces. For
 * example, "ab cdefgh" with length 4 gives "ab c", "defg" and "h".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SelreBex
{
    public static class Strings
    {
        /// <summary>
        /// Dzieli szyk znaków na tekst, rozdzielając je Wordwise (całymi wyrazami) na tablicę szyków znaków nie większych niż podana długość
        /// </summary>
        public static string[] SplitWordWise(this string tekst, int maxDlugoscLinii)
        {
            // Null or empty input returns an empty array.
            if (string.IsNullOrEmpty(tekst))
                return new string[0];
            var tablicaSlow = tekst.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder obecnaLinia = new StringBuilder();
            var wynik = new List<string>();
            for (int i = 0; i < tablicaSlow.Length; i++)
            {
                var noweSlowo = tablicaSlow[i];
                // The extra 1 counts the space needed before the word when the line already has
                // text.
                var sumaDlugosc = obecnaLinia.Length + noweSlowo.Length;
                if (obecnaLinia.Length > 0)
                    sumaDlugosc++;
                if (sumaDlugosc <= maxDlugoscLinii)
                {
                    if (obecnaLinia.Length > 0)
                        obecnaLinia.Append(' ');
                    obecnaLinia.Append(noweSlowo);
                    continue;
                }
                //Sprawdzamy czy może podzielić słowo na dwie części i zachować podział
                if (noweSlowo.Length > maxDlugoscLinii)
                {
                    // In the example, "ab" plus one space leaves 4 - 2 - 1 = 1 character, so "c"
                    // joins that line.
                    int iloscBrakujacychZnakow = maxDlugoscLinii - obecnaLinia.Length;
                    if (obecnaLinia.Length > 0)
                        iloscBrakujacychZnakow--;
                    if (iloscBrakujacychZnakow > 0)
                    {
                        if (obecnaLinia.Length > 0)
                            obecnaLinia.Append(' ');
                        obecnaLinia.Append(noweSlowo.Substring(0, iloscBrakujacychZnakow));
                        noweSlowo = noweSlowo.Substring(iloscBrakujacychZnakow);
                    }
                }
                wynik.Add(obecnaLinia.ToString());
                obecnaLinia.Clear();
                // Cuts the remainder into full-length pieces; in the example "defgh" yields
                // "defg". The loop shortens the word only when maxDlugoscLinii is positive.
                while (noweSlowo.Length > maxDlugoscLinii)
                {
                    //Tu obecna linia powinna być pustą
                    int iloscBrakujacychZnakow = maxDlugoscLinii - obecnaLinia.Length;
                    if (iloscBrakujacychZnakow > 0)
                    {
                        obecnaLinia.Append(noweSlowo.Substring(0, iloscBrakujacychZnakow));
                        noweSlowo = noweSlowo.Substring(iloscBrakujacychZnakow);
                    }
                    wynik.Add(obecnaLinia.ToString());
                    obecnaLinia.Clear();
                }
                // Whatever is left starts the next line, where later words can join it.
                if (noweSlowo.Length > 0)
                    obecnaLinia.Append(noweSlowo);
            }
            // Adds the last partly filled line.
            if (obecnaLinia.Length > 0)
                wynik.Add(obecnaLinia.ToString());
            return wynik.ToArray();
        }

    }
}
