using System;
using System.Globalization;
using System.Windows.Forms;

namespace StanyMinimalne
{
    /// <summary>
    /// Obsługa wprowadzania w polach tekstowych: tekst, liczby dziesiętne i całkowite.
    /// </summary>
    public static class ControlTools
    {
        /// <summary>
        /// Pole tekstowe filtra: każdy znak poza '|', który rozdziela wpisy zapisanego filtra.
        /// </summary>
        public static void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = e.KeyChar == '|';
        }

        /// <summary>
        /// Liczba dziesiętna: cyfry, jeden separator dziesiętny (kropka lub przecinek), minus na początku.
        /// </summary>
        public static void Double_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                e.Handled = true;
                if (!box.Text.Contains(separator))
                    box.SelectedText = separator;
                return;
            }
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || (e.KeyChar == '-' && box.SelectionStart == 0));
        }

        /// <summary>
        /// Po wyjściu z pola liczba jest zapisywana w podanym formacie; tekst, który nie jest liczbą, jest czyszczony.
        /// </summary>
        public static void Double_Leave(object sender, EventArgs e, string format)
        {
            TextBox box = (TextBox)sender;
            decimal value;
            if (box.Text.Length > 0)
                box.Text = decimal.TryParse(box.Text, out value) ? value.ToString(format) : string.Empty;
        }

        /// <summary>
        /// Liczba całkowita: tylko cyfry.
        /// </summary>
        public static void Long_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar));
        }

        public static void Long_Leave(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            long value;
            if (box.Text.Length > 0)
                box.Text = long.TryParse(box.Text, out value) ? value.ToString() : string.Empty;
        }
    }
}
