/*
 * Opens Form1 for tests, fills its connection-string boxes and reaches its private designer fields
 * through reflection, so tests can tick options, click buttons and read the log. Kliknij clears
 * txtLog first, so the returned text holds only what that click wrote.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SelreBex.Tests
{
    /// <summary>
    /// Form1 tak, jak tworzy go Program: pola okna czytane po nazwach z projektanta.
    /// </summary>
    public sealed class Okno : IDisposable
    {
        public readonly Form1 Form = new Form1();

        public Okno()
        {
            Form.Show();
            Application.DoEvents();
            Pole<TextBox>("txtConnectionStringRS").Text = Bazy.RS;
            Pole<TextBox>("txtConnectionStringINFRA").Text = Bazy.ERP;
        }

        public T Pole<T>(string nazwa)
        {
            // GetField returns null for an unknown name, so a misspelt name ends in
            // NullReferenceException, and a wrong T ends in InvalidCastException.
            return (T)typeof(Form1).GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Zaznacz(string nazwa, bool zaznaczone)
        {
            var pole = Pole<Control>(nazwa);
            // Any control that is not a RadioButton is cast to CheckBox.
            if (pole is RadioButton rb) rb.Checked = zaznaczone; else ((CheckBox)pole).Checked = zaznaczone;
        }

        public string Kliknij(string przycisk)
        {
            var log = Pole<TextBox>("txtLog");
            log.Clear();
            Pole<Button>(przycisk).PerformClick();
            return log.Text;
        }

        /// <summary>
        /// Klika przycisk, który otwiera okno modalne: wOknie dostaje to okno, potem jest ono zamykane.
        /// </summary>
        public string Kliknij(string przycisk, Action<Form> wOknie)
        {
            // A WinForms timer ticks on the UI thread inside the modal dialog's message loop, so
            // it reaches the dialog while PerformClick is still blocked. Stopping it first makes
            // the callback run once, and closing the dialog lets the click return.
            var zegar = new Timer { Interval = 50 };
            zegar.Tick += (s, e) =>
            {
                var okno = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (okno == null) return;
                zegar.Stop();
                wOknie(okno);
                okno.Close();
            };
            zegar.Start();
            try { return Kliknij(przycisk); }
            finally { zegar.Dispose(); }
        }

        public static string TekstKomunikatu(Form komunikat)
        {
            return (string)komunikat.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(komunikat);
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
