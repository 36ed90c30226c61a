using System;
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

        public Okno(string rs = null, string erp = null)
        {
            Form.Show();
            Application.DoEvents();
            Pole<TextBox>("txtConnectionStringRS").Text = rs ?? Bazy.RS;
            Pole<TextBox>("txtConnectionStirngINFRA").Text = erp ?? Bazy.ERP;
        }

        public T Pole<T>(string nazwa)
        {
            return (T)typeof(Form1).GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Zaznacz(string nazwa, bool zaznaczone)
        {
            var pole = Pole<Control>(nazwa);
            if (pole is RadioButton rb) rb.Checked = zaznaczone; else ((CheckBox)pole).Checked = zaznaczone;
        }

        public string Kliknij(string przycisk)
        {
            var log = Pole<TextBox>("txtLog");
            log.Clear();
            Pole<Button>(przycisk).PerformClick();
            return log.Text;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
