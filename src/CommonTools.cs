using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace StanyMinimalne
{
    /// <summary>
    /// Wspólne narzędzia programu: folder danych użytkownika, log, skróty MD5, rejestr i listy.
    /// </summary>
    public static class CommonTools
    {
        /// <summary>
        /// Klucz programu w gałęzi HKCU rejestru.
        /// </summary>
        public static string AppRegistryPath = "Software\\StanyMinimalne";

        /// <summary>
        /// Folder danych użytkownika (plik konfiguracji config.tcf i log), tworzony przy pierwszym użyciu.
        /// </summary>
        public static string GetUserDataPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "StanyMinimalne");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Dopisuje wiersz z datą do pliku log.txt w folderze danych użytkownika. Błąd zapisu jest pomijany.
        /// </summary>
        public static void WriteToLog(string message)
        {
            try
            {
                File.AppendAllText(Path.Combine(GetUserDataPath(), "log.txt"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Skrót MD5 tekstu (UTF-8) jako małe litery szesnastkowe.
        /// </summary>
        public static string MD5(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Wynik zapytania jako widok tabeli.
        /// </summary>
        public static DataView GetDataView(SqlConnection connection, string sql)
        {
            DataTable table = new DataTable("Lista");
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connection))
            {
                adapter.Fill(table);
            }
            return table.DefaultView;
        }

        /// <summary>
        /// Wybiera w liście pozycję o podanej wartości: ComboItem po Value, inne pozycje po tekście.
        /// Brak wartości lub pozycji pozostawia wybór bez zmian.
        /// </summary>
        public static void SelectItem(ComboBox combo, object value)
        {
            if (value == null)
                return;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                ComboItem ci = combo.Items[i] as ComboItem;
                string itemValue = ci != null ? Convert.ToString(ci.Value) : combo.Items[i].ToString();
                if (itemValue == value.ToString())
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Rozszerzenia tekstów.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Tekst obcięty do podanej długości; null pozostaje null.
        /// </summary>
        public static string CutToLength(this string text, int length)
        {
            if (text == null || text.Length <= length)
                return text;
            return text.Substring(0, length);
        }

        /// <summary>
        /// Numer NIP bez znaków innych niż cyfry (myślników, spacji, prefiksu kraju).
        /// </summary>
        public static string RawNIP(this string nip)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in nip ?? string.Empty)
            {
                if (char.IsDigit(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Wartość do wstawienia w wyrażenie LIKE '%…%' filtra DataView: znaki wieloznaczne
        /// i nawiasy w nawiasach kwadratowych, apostrof podwojony.
        /// </summary>
        public static string EscapeLikeValue(this string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Substring, który nie rzuca wyjątku: zakres jest przycinany do długości tekstu.
        /// </summary>
        public static string SafeSubstring(this string text, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(text) || startIndex >= text.Length || length <= 0)
                return string.Empty;
            if (startIndex < 0)
                startIndex = 0;
            return text.Substring(startIndex, Math.Min(length, text.Length - startIndex));
        }
    }
}
