/*
 * Shows the operator's goods for one chosen warehouse with sales movement, stock, minimum stock,
 * ordered quantity, auction counts, extra fields and a computed value, and lets the user filter,
 * annotate and bulk-correct minimum stock. Load reads parameters, opens one SGT connection kept
 * for the form's lifetime, fills the warehouse combo and calls SetData, which rebuilds the table
 * through GetItems and GetAuctions, restyles the grid in FormatGrid and reapplies the current row
 * filter. ApplyFilter, the notes handlers and KorygujStanyMinimalne all work on the grid's
 * dataView, so they see only rows that pass the filter. The correction writes the computed value
 * back to the database and then reloads through SetData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using Sirius;

namespace StanyMinimalne
{
    /// <summary>
    /// Ruch towarów i zamówienia: lista towarów operatora dla wybranego magazynu z ruchem towaru,
    /// stanami, zamówieniami, aukcjami, polami dodatkowymi i wartością wyliczaną, z filtrem.
    /// </summary>
    public partial class frmZamowienia : Form
    {
        /// <summary>
        /// Operator id used as the key into the parameter dictionaries for warehouses, product
        /// groups and features.
        /// </summary>
        private int _userId;
        private string _userLogin;
        /// <summary>
        /// Opened in Load and disposed in FormClosed; every query on this form except the auction
        /// count runs on it.
        /// </summary>
        private SqlConnection _connectionSGT;
        private ProgramParameters _parameters;
        /// <summary>
        /// Filter dialog kept between uses so its fields survive; set back to null when the filter
        /// is removed.
        /// </summary>
        private frmZamowienia_Filter _filter = null;
        /// <summary>
        /// True while Load runs, so that setting the combo's first index there does not trigger a
        /// second SetData through tcmbMagazyn_SelectedIndexChanged.
        /// </summary>
        private bool _processing = false;
        /// <summary>
        /// Makes the invalid-rule warning appear once per form instance, although GetItems rebuilds
        /// the column on every reload.
        /// </summary>
        private bool _regulaZgloszona = false;
        /// <summary>
        /// Cursor saved by ShowAction(true) and restored by ShowAction(false).
        /// </summary>
        private Cursor _cursor = Cursors.Default;

        /// <summary>
        /// Kolumny liczbowe listy z nagłówkami jak etykiety okna filtra.
        /// </summary>
        private static readonly string[,] _kolumny = {
            { "RuchTowaru", "Ruch towaru" },
            { "RuchTowaru7", "Ruch towaru 7" },
            { "RuchTowaru3", "Ruch towaru 3" },
            { "RuchTowaruDzis", "Ruch towaru dziś" },
            { "WydaniaOddzialy", "Wydania na oddziały" },
            { "StanAktualny", "Stan aktualny" },
            { "StanMinimalny", "Stan minimalny" },
            { "WystawioneAllegro", "Wystawione na Allegro" },
            { "IloscZamowiona", "Ilość zamówiona" },
            { "StanRezerwowy", "Stan rezerwowy" },
            { "Dodatkowe1", "Pole dodatkowe 1" },
            { "Dodatkowe2", "Pole dodatkowe 2" },
            { "Dodatkowe3", "Pole dodatkowe 3" },
            { "Wyliczane", "Wyliczane" },
        };

        /// <summary>
        /// Only stores the operator; the connection and data are set up in Load.
        /// </summary>
        public frmZamowienia(int userId, string userLogin)
        {
            InitializeComponent();
            _userId = userId;
            _userLogin = userLogin;
        }
        #region Events Methods
        /// <summary>
        /// Any failure here is logged and closes the form; the finally block still hides the wait
        /// label and clears _processing.
        /// </summary>
        private void frmZamowienia_Load(object sender, EventArgs e)
        {
            try
            {
                ShowAction(true);
                _processing = true;
                // Parameters must be read before the connection and SetData, because GetItems and
                // FormatGrid rely on them.
                _parameters = new ProgramParameters();
                _parameters.Read();
                ConnectionsSettings o = new ConnectionsSettings();
                o.Read();
                _connectionSGT = new SqlConnection(o.GetConnectionStringSGT());
                _connectionSGT.Open();
                // Magazyny operatora, a gdy nie ma ich w parametrach - wszystkie.
                List<int> magazyny;
                // If the operator has no entry, magazyny stays null and the check below admits
                // every warehouse.
                _parameters.Magazyny.TryGetValue(_userId, out magazyny);
                using (SqlCommand cmd = new SqlCommand("SELECT mag_Id, mag_Symbol, mag_Nazwa FROM sl_Magazyn ORDER BY mag_Symbol", _connectionSGT))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // An empty list is treated like a missing one, so all warehouses are
                        // listed.
                        if (magazyny == null || magazyny.Count == 0 || magazyny.Contains(dr.GetInt32(0)))
                            tcmbMagazyn.Items.Add(new ComboItem() { Value = dr.GetInt32(0), Text = String.Format("{0} - {1}", dr.GetString(1), dr.GetString(2)) });
                    }
                }
                // With no warehouses the combo stays unselected and GetItems queries with
                // warehouse id 0.
                if (tcmbMagazyn.Items.Count > 0)
                    tcmbMagazyn.SelectedIndex = 0;
                // Lista zaczyna się uporządkowana według symbolu towaru.
                _gridView.SortedColumn = 1;
                // Runs directly rather than through the combo event, which _processing suppresses
                // while Load runs.
                SetData();
            }
            catch (Exception ex)
            {
                CommonTools.WriteToLog(String.Format("Błąd uruchomienia: {0}", ex.Message));
                Close();
            }
            finally
            {
                ShowAction(false);
                _processing = false;
            }
        }
        private void frmZamowienia_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the reused filter dialog and the long-lived connection when the form
            // closes.
            if (_filter != null)
                _filter.Dispose();
            if (_connectionSGT != null)
                _connectionSGT.Dispose();
        }
        private void tcmbMagazyn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the event raised by Load's own initial selection.
            if (_processing) return;
            try
            {
                ShowAction(true);
                SetData();
            }
            finally
            {
                ShowAction(false);
            }
        }
        private void mnZakoncz_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Shared by the menu item and the toolbar button, and keeps both pairs of check marks in
        /// step.
        /// </summary>
        private void mnFilter_Click(object sender, EventArgs e)
        {
            mnFilter.Checked = tcmdFilter.Checked = true;
            mnDeleteFilter.Checked = tcmdDeleteFilter.Checked = false;
            // Okno filtra jest tworzone raz i używane ponownie, więc pamięta wpisane wartości.
            if (_filter == null)
                _filter = new frmZamowienia_Filter(_parameters, _connectionSGT, _userLogin);
            // The filter is applied only on OK; cancelling keeps the previous row filter.
            _filter.ShowDialog(this);
            if (_filter.DialogResult == DialogResult.OK)
                ApplyFilter();
        }
        /// <summary>
        /// Disposing the dialog means the next Filtruj starts with empty fields; ApplyFilter with
        /// no dialog leaves only the base condition, which lets every loaded row through.
        /// </summary>
        private void mnDeleteFilter_Click(object sender, EventArgs e)
        {
            mnFilter.Checked = tcmdFilter.Checked = false;
            mnDeleteFilter.Checked = tcmdDeleteFilter.Checked = true;
            if (_filter != null)
            {
                _filter.Close();
                _filter.Dispose();
                _filter = null;
            }
            ApplyFilter();
        }
        /// <summary>
        /// Pairs must be called true then false; a second true before false would overwrite the
        /// saved cursor with the wait cursor.
        /// </summary>
        private void ShowAction(bool action)
        {
            if (action)
            {
                _cursor = Cursor;
                Cursor = Cursors.WaitCursor;
                lWait.Visible = true;
            }
            else
            {
                Cursor = _cursor;
                lWait.Visible = false;
            }
            // Forces an immediate repaint so the wait label shows before the blocking database
            // work that follows.
            Refresh();
        }
        #endregion
        #region Notatki
        /// <summary>
        /// Bieżący wiersz listy lub null, gdy lista jest pusta.
        /// </summary>
        private DataRowView CurrentItem()
        {
            // The row comes from dataView, so it is the row as shown after filtering and sorting,
            // not a position in the underlying table.
            if (_gridView.Count == 0 || _gridView.CurrentRowIndex < 0)
                return null;
            return _gridView.dataView[_gridView.CurrentRowIndex];
        }
        /// <summary>
        /// Nowa notatka do bieżącego towaru: autor, bieżący stan i wartości kolumn wiersza tak, jak są pokazane.
        /// </summary>
        private void mnDodajNotatke_Click(object sender, EventArgs e)
        {
            // The note is written only when a row is selected, the dialog returns OK and the text
            // is non-empty.
            DataRowView item = CurrentItem();
            if (item == null) return;
            string tresc;
            using (frmNotatka frm = new frmNotatka((string)item["Symbol"]))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                tresc = frm.Tresc;
            }
            if (String.IsNullOrEmpty(tresc))
                return;
            List<StanNotatkiModel> stany = new List<StanNotatkiModel>();
            // Snapshots every text column of the current grid style, skipping the arrow column, so
            // hidden extra fields are not recorded.
            foreach (DataGridColumnStyle col in _gridView.TableStyles[0].GridColumnStyles)
            {
                TextColumn tcol = col as TextColumn;
                if (tcol == null || col is ArrowColumn)
                    continue;
                // Code, header and the value as formatted on screen are each cut to 20 characters
                // to match the NVarChar(20) parameters below.
                stany.Add(new StanNotatkiModel()
                {
                    Kod = col.MappingName.CutToLength(20),
                    Nazwa = col.HeaderText.CutToLength(20),
                    Wartosc = tcol.FormatValue(item[col.MappingName]).CutToLength(20),
                });
            }
            // The note and its state rows are inserted in one transaction; if any insert throws
            // before Commit, disposing the uncommitted transaction rolls all of them back.
            using (SqlTransaction transaction = _connectionSGT.BeginTransaction())
            using (SqlCommand cmd = new SqlCommand("INSERT INTO stanyminimalne_Notatki (n_IdTowaru, n_Data, n_Tresc, n_Aktywna, n_Autor, n_Stan) VALUES (@idTowaru, @data, @tresc, 1, @autor, @stan); SELECT SCOPE_IDENTITY()", _connectionSGT, transaction))
            {
                cmd.Parameters.AddWithValue("@idTowaru", item["tw_Id"]);
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.Parameters.AddWithValue("@tresc", tresc.CutToLength(1000));
                cmd.Parameters.AddWithValue("@autor", _userLogin.CutToLength(60));
                cmd.Parameters.AddWithValue("@stan", item["StanAktualny"]);
                // SCOPE_IDENTITY comes back as a decimal, hence the conversion to int for the
                // child rows.
                int idNotatki = Convert.ToInt32(cmd.ExecuteScalar());
                cmd.CommandText = "INSERT INTO stanyminimalne_NotatkiStan (ns_IdNotatki, ns_Kod, ns_Nazwa, ns_Wartosc) VALUES (@idNotatki, @kod, @nazwa, @wartosc)";
                // The same command is reused for the child rows; clearing removes the note
                // parameters before the per-column ones are added.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@idNotatki", idNotatki);
                SqlParameter kod = cmd.Parameters.Add("@kod", SqlDbType.NVarChar, 20);
                SqlParameter nazwa = cmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 20);
                SqlParameter wartosc = cmd.Parameters.Add("@wartosc", SqlDbType.NVarChar, 20);
                // The three typed parameters are created once and only their values change per
                // column, one insert each.
                foreach (StanNotatkiModel stan in stany)
                {
                    kod.Value = stan.Kod;
                    nazwa.Value = stan.Nazwa;
                    wartosc.Value = stan.Wartosc;
                    cmd.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }
        private void mnHistoriaNotatek_Click(object sender, EventArgs e)
        {
            DataRowView item = CurrentItem();
            if (item == null) return;
            // Passes the product id and symbol of the row shown as current.
            using (frmHistoriaNotatek frm = new frmHistoriaNotatek(_connectionSGT, (int)item["tw_Id"], (string)item["Symbol"]))
            {
                frm.ShowDialog(this);
            }
        }
        #endregion
        #region Korekta
        private void mnKorygujStany_Click(object sender, EventArgs e)
        {
            // Count is the number of rows after filtering, so only visible products are corrected.
            if (_gridView.Count == 0)
                return;
            // The default button is No, so pressing Enter cancels the bulk change.
            if (MessageBox.Show(this, String.Format("Czy ustawić stany minimalne {0} towarów na wartości wyliczane?", _gridView.Count), "Korekta stanów minimalnych", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            List<string> headers;
            // Runs regardless of individual failures; the summary dialog then lists one line per
            // visible product.
            List<FormatedLine> lines = KorygujStanyMinimalne(out headers);
            using (frmPodsumowanie frm = new frmPodsumowanie(headers, lines))
            {
                frm.ShowDialog(this);
            }
            try
            {
                ShowAction(true);
                // Reloads so the grid shows the minimum stock just written.
                SetData();
            }
            finally
            {
                ShowAction(false);
            }
        }
        /// <summary>
        /// Wartość wyliczana każdego towaru z bieżącej (przefiltrowanej) listy staje się jego stanem
        /// minimalnym w wybranym magazynie. Zwraca linie podsumowania: Info ze starym i nowym stanem,
        /// Warning bez zapisu (brak wartości lub bez zmian), Error z komunikatem błędu.
        /// </summary>
        private List<FormatedLine> KorygujStanyMinimalne(out List<string> headers)
        {
            // Each update is committed on its own with no surrounding transaction, so an error on
            // one product does not undo or stop the others.
            ComboItem magazyn = tcmbMagazyn.SelectedItem as ComboItem;
            headers = new List<string>()
            {
                "Operacja: korekta stanów minimalnych",
                String.Format("Magazyn: {0}", tcmbMagazyn.Text),
                String.Format("Operator: {0}", _userLogin),
                String.Format("Data: {0:dd-MM-yyyy HH:mm:ss}", DateTime.Now),
            };
            List<FormatedLine> lines = new List<FormatedLine>();
            using (SqlCommand cmd = new SqlCommand("UPDATE tw_Stan SET st_StanMin = @min WHERE st_TowId = @idTowaru AND st_MagId = @mag", _connectionSGT))
            {
                // The same warehouse id 0 fallback as in GetItems, used when no warehouse is
                // selected.
                cmd.Parameters.AddWithValue("@mag", magazyn == null ? 0 : magazyn.Value);
                // Money stores four decimal places, which is why the computed value is rounded to
                // 4 places before comparing and writing.
                SqlParameter min = cmd.Parameters.Add("@min", SqlDbType.Money);
                SqlParameter idTowaru = cmd.Parameters.Add("@idTowaru", SqlDbType.Int);
                foreach (DataRowView item in _gridView.dataView)
                {
                    FormatedLine line = new FormatedLine() { Header = String.Format("{0}: ", item["Symbol"]) };
                    lines.Add(line);
                    // Rows get DBNull here when no rule is configured or the rule was rejected in
                    // GetItems.
                    if (item["Wyliczane"] == DBNull.Value)
                    {
                        line.Status = FormatedLine.EStatus.Warning;
                        line.Text = "brak wartości wyliczanej, stan minimalny bez zmian";
                        continue;
                    }
                    // The old value is the StanMinimalny loaded into the grid, not re-read from
                    // the database.
                    decimal stary = (decimal)item["StanMinimalny"];
                    // Example: Wyliczane 12.34567 rounds to 12.3457; if StanMinimalny is already
                    // 12.3457 the row is reported unchanged and no update runs.
                    decimal nowy = Math.Round((decimal)item["Wyliczane"], 4);
                    if (nowy == stary)
                    {
                        line.Status = FormatedLine.EStatus.Warning;
                        line.Text = String.Format("stan minimalny {0:#,##0.###} bez zmian", stary);
                        continue;
                    }
                    try
                    {
                        min.Value = nowy;
                        idTowaru.Value = item["tw_Id"];
                        // Zero affected rows means the product has no stock record in this
                        // warehouse; throwing routes it to the Error line below.
                        if (cmd.ExecuteNonQuery() == 0)
                            throw new InvalidOperationException("brak stanu towaru w magazynie");
                        line.Status = FormatedLine.EStatus.Info;
                        line.Text = String.Format("stan minimalny {0:#,##0.###} -> {1:#,##0.###}", stary, nowy);
                    }
                    catch (Exception ex)
                    {
                        line.Status = FormatedLine.EStatus.Error;
                        line.Text = String.Format("błąd: {0}", ex.Message);
                    }
                }
            }
            return lines;
        }
        #endregion
        #region DataGridView
        /// <summary>
        /// Suma ilości z pozycji dokumentów towaru z wybranego magazynu spełniających warunek.
        /// </summary>
        private static string Ilosc(string warunek)
        {
            // Correlated subquery that refers to the outer alias t, so it only works inside
            // GetItems' SELECT; a product with no matching lines gets 0 instead of NULL.
            return "(SELECT ISNULL(SUM(p.ob_Ilosc), 0) FROM dok_Pozycja p JOIN dok__Dokument d ON d.dok_Id = p.ob_DokHanId"
                + " WHERE p.ob_TowId = t.tw_Id AND d.dok_MagId = @mag AND " + warunek + ")";
        }
        /// <summary>
        /// Lista towarów dla wybranego magazynu.
        /// </summary>
        private DataTable GetItems()
        {
            // The sales conditions count document types 2, 11 and 21; branch rows split them into
            // documents for branch recipients and all others, including those with no recipient.
            const string wydania = "d.dok_Typ IN (2, 11, 21)";
            const string oddzialy = "d.dok_OdbiorcaId IN (SELECT od_IdKh FROM stanyminimalne_Oddzialy)";
            const string klienci = "(d.dok_OdbiorcaId IS NULL OR d.dok_OdbiorcaId NOT IN (SELECT od_IdKh FROM stanyminimalne_Oddzialy))";
            // Reader indices 0 to 10 below follow this column order; inserting a column before
            // IloscZamowiona shifts every index read by position.
            string sql = "SELECT t.tw_Id, t.tw_Symbol AS Symbol, t.tw_Nazwa AS Nazwa"
                + ", " + Ilosc(wydania + " AND d.dok_DataWyst >= @od30 AND " + klienci) + " AS RuchTowaru"
                + ", " + Ilosc(wydania + " AND d.dok_DataWyst >= @od7 AND " + klienci) + " AS RuchTowaru7"
                + ", " + Ilosc(wydania + " AND d.dok_DataWyst >= @od3 AND " + klienci) + " AS RuchTowaru3"
                + ", " + Ilosc(wydania + " AND d.dok_DataWyst >= @dzis AND " + klienci) + " AS RuchTowaruDzis"
                + ", " + Ilosc(wydania + " AND d.dok_DataWyst >= @od30 AND " + oddzialy) + " AS WydaniaOddzialy"
                + ", (SELECT ISNULL(SUM(s.st_Stan), 0) FROM tw_Stan s WHERE s.st_TowId = t.tw_Id AND s.st_MagId = @mag) AS StanAktualny"
                + ", (SELECT ISNULL(SUM(s.st_StanMin), 0) FROM tw_Stan s WHERE s.st_TowId = t.tw_Id AND s.st_MagId = @mag) AS StanMinimalny"
                + ", " + Ilosc("d.dok_Typ = 15") + " AS IloscZamowiona"
                + ", t.tw_Pole1, t.tw_Pole2, t.tw_Pole3, t.tw_Pole4, t.tw_Pole5, t.tw_Pole6, t.tw_Pole7, t.tw_Pole8"
                + " FROM tw__Towar t WHERE 1 = 1";
            DataTable table = new DataTable("Lista");
            using (SqlCommand cmd = new SqlCommand("", _connectionSGT))
            {
                // Grupy i cechy operatora ograniczają listę; bez nich są wszystkie towary.
                List<int> ids;
                // The group and feature lists each add their own numbered parameters; an empty or
                // missing list adds no condition.
                if (_parameters.GrupyTowarowe.TryGetValue(_userId, out ids) && ids.Count > 0)
                    sql += " AND t.tw_IdGrupa IN (" + Parametry(cmd, "@g", ids) + ")";
                if (_parameters.Cechy.TryGetValue(_userId, out ids) && ids.Count > 0)
                    sql += " AND EXISTS (SELECT 1 FROM tw_CechaTw c WHERE c.cht_IdTowar = t.tw_Id AND c.cht_IdCecha IN (" + Parametry(cmd, "@c", ids) + "))";
                // The date windows start at midnight: @od30 is today minus 30 days, so RuchTowaru
                // covers that day through today, and RuchTowaruDzis covers today only.
                cmd.CommandText = sql + " ORDER BY t.tw_Symbol";
                ComboItem magazyn = tcmbMagazyn.SelectedItem as ComboItem;
                cmd.Parameters.AddWithValue("@mag", magazyn == null ? 0 : magazyn.Value);
                cmd.Parameters.AddWithValue("@od30", DateTime.Today.AddDays(-30));
                cmd.Parameters.AddWithValue("@od7", DateTime.Today.AddDays(-7));
                cmd.Parameters.AddWithValue("@od3", DateTime.Today.AddDays(-3));
                cmd.Parameters.AddWithValue("@dzis", DateTime.Today);
                table.Columns.Add("tw_Id", typeof(int));
                table.Columns.Add("Symbol", typeof(string));
                table.Columns.Add("Nazwa", typeof(string));
                // Stops one short of the end so that Wyliczane, the last entry of _kolumny, is not
                // added here; it is added after the rows as an expression column.
                for (int i = 0; i < _kolumny.GetLength(0) - 1; i++)
                    table.Columns.Add(_kolumny[i, 0], typeof(decimal));
                // Queried before the reader opens; a null result leaves WystawioneAllegro as
                // DBNull for every row instead of 0.
                Dictionary<string, int> aukcje = GetAuctions();
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        DataRow row = table.NewRow();
                        row["tw_Id"] = dr.GetInt32(0);
                        row["Symbol"] = dr.GetString(1);
                        row["Nazwa"] = dr.GetString(2);
                        row["RuchTowaru"] = Convert.ToDecimal(dr[3]);
                        row["RuchTowaru7"] = Convert.ToDecimal(dr[4]);
                        row["RuchTowaru3"] = Convert.ToDecimal(dr[5]);
                        row["RuchTowaruDzis"] = Convert.ToDecimal(dr[6]);
                        row["WydaniaOddzialy"] = Convert.ToDecimal(dr[7]);
                        row["StanAktualny"] = Convert.ToDecimal(dr[8]);
                        row["StanMinimalny"] = Convert.ToDecimal(dr[9]);
                        row["IloscZamowiona"] = Convert.ToDecimal(dr[10]);
                        if (aukcje != null)
                        {
                            int n;
                            // Lookup is by product symbol and ignores case; a symbol with no
                            // auctions gets 0.
                            row["WystawioneAllegro"] = aukcje.TryGetValue(dr.GetString(1), out n) ? n : 0;
                        }
                        // Each of these holds the numbered extra field chosen in the parameters,
                        // or DBNull when none is chosen or the text is not a number.
                        row["StanRezerwowy"] = Pole(dr, _parameters.PoleStanRezerwowy);
                        row["Dodatkowe1"] = Pole(dr, _parameters.PoleDodatkowe1);
                        row["Dodatkowe2"] = Pole(dr, _parameters.PoleDodatkowe2);
                        row["Dodatkowe3"] = Pole(dr, _parameters.PoleDodatkowe3);
                        table.Rows.Add(row);
                    }
                }
            }
            // Added after all rows are loaded so its expression can use any of the other columns;
            // ADO.NET evaluates it per row.
            DataColumn wyliczane = table.Columns.Add("Wyliczane", typeof(decimal));
            if (!String.IsNullOrWhiteSpace(_parameters.RegulaWyliczana))
            {
                try
                {
                    // A rule that does not parse or names a missing column throws here.
                    wyliczane.Expression = _parameters.RegulaWyliczana;
                }
                catch (Exception ex)
                {
                    // Clearing the expression leaves the column as plain DBNull values, which
                    // KorygujStanyMinimalne reports as missing computed values.
                    wyliczane.Expression = String.Empty;
                    // Błędna reguła jest zgłaszana raz, a kolumna pozostaje pusta.
                    if (!_regulaZgloszona)
                    {
                        _regulaZgloszona = true;
                        MessageBox.Show(this, String.Format("Reguła wyliczania '{0}' jest niepoprawna: {1}", _parameters.RegulaWyliczana, ex.Message), "Reguła wyliczania", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return table;
        }
        private static string Parametry(SqlCommand cmd, string prefix, List<int> ids)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < ids.Count; i++)
            {
                names.Add(prefix + i);
                cmd.Parameters.AddWithValue(prefix + i, ids[i]);
            }
            return String.Join(", ", names);
        }
        /// <summary>
        /// Wartość pola dodatkowego towaru o numerze 1-8 jako liczba; pole nieustawione lub nie liczba daje pustą wartość.
        /// </summary>
        private static object Pole(SqlDataReader dr, int numer)
        {
            // A field number outside 1 to 8 means the extra field is not configured.
            if (numer < 1 || numer > 8)
                return DBNull.Value;
            // Reads by name, so it does not depend on the position of tw_Pole1 to tw_Pole8 in the
            // SELECT.
            object value = dr["tw_Pole" + numer];
            decimal d;
            // Parses with the current culture first and falls back to the invariant culture; a
            // NULL field arrives as DBNull, is not a string, and so yields DBNull.
            if (value is string && (decimal.TryParse((string)value, NumberStyles.Number, CultureInfo.CurrentCulture, out d) || decimal.TryParse((string)value, NumberStyles.Number, CultureInfo.InvariantCulture, out d)))
                return d;
            return DBNull.Value;
        }
        /// <summary>
        /// Liczba aukcji w bazie Sello według symbolu towaru; null, gdy Sello jest niedostępne.
        /// </summary>
        private Dictionary<string, int> GetAuctions()
        {
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            // Returns null, not an empty dictionary, when the Sello connection test fails or the
            // database check fails, so callers can tell missing data from no auctions.
            if (!o.ConnectionTestSello() || !o.IsDatabaseSello())
                return null;
            Dictionary<string, int> aukcje = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            // Uses its own short-lived connection, opened and closed on every call, that is on
            // every SetData.
            using (SqlConnection conn = new SqlConnection(o.GetConnectionStringSello()))
            using (SqlCommand cmd = new SqlCommand("SELECT au_Symbol, COUNT(*) FROM au__Auction WHERE au_Symbol IS NOT NULL GROUP BY au_Symbol", conn))
            {
                conn.Open();
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                        aukcje[dr.GetString(0)] = Convert.ToInt32(dr[1]);
                }
            }
            return aukcje;
        }
        /// <summary>
        /// Called on load, on warehouse change and after correction; the old row filter is read
        /// from the previous view before the data source is replaced.
        /// </summary>
        private void SetData()
        {
            DataTable table = GetItems();
            string filter = _gridView.dataView == null ? String.Empty : _gridView.dataView.RowFilter;
            _gridView.DataSource = table.DefaultView;
            FormatGrid(_gridView);
            // Reapplied after FormatGrid so the filter survives the reload of a new table.
            table.DefaultView.RowFilter = filter;
            _gridView.MakeSort();
            ActiveControl = _gridView;
        }
        private void FormatGrid(GridView gv)
        {
            gv.RegisterPrefsPath = String.Format("{0}\\Zamowienia\\Lista", CommonTools.AppRegistryPath);
            // Column widths and row height are read from this per-user key, which is created if
            // missing.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(gv.RegisterPrefsPath);
            gv.TableStyles.Clear();
            DataGridTableStyle columnStyles = new DataGridTableStyle()
            {
                AllowSorting = false,
                ColumnHeadersVisible = true,
                RowHeadersVisible = false,
                DataGrid = gv,
                ForeColor = gv.ForeColor,
                AlternatingBackColor = Color.FromArgb(240, 240, 240),
                BackColor = Color.White,
                GridLineColor = Color.FromArgb(231, 231, 234),
                HeaderBackColor = Color.Gray,
                HeaderForeColor = Color.FromArgb(255, 255, 255),
                SelectionBackColor = Color.FromArgb(12, 7, 169),
                SelectionForeColor = Color.FromArgb(255, 255, 255),
                RowHeaderWidth = 0,
                ReadOnly = true,
                MappingName = gv.dataView.Table.TableName,
            };
            // The arrow column maps tw_Id and is skipped by the note snapshot.
            columnStyles.GridColumnStyles.Add(new ArrowColumn(gv) { Width = 20, MappingName = "tw_Id", HeaderText = String.Empty });
            AddColumn(gv, columnStyles, rk, "Symbol", "Symbol towaru", 100, null);
            AddColumn(gv, columnStyles, rk, "Nazwa", "Nazwa towaru", 200, null);
            string[] nazwy = { _parameters.PoleDodatkoweNazwa1, _parameters.PoleDodatkoweNazwa2, _parameters.PoleDodatkoweNazwa3 };
            int[] pola = { _parameters.PoleDodatkowe1, _parameters.PoleDodatkowe2, _parameters.PoleDodatkowe3 };
            // Grid order follows _kolumny, including Wyliczane, which GetItems added separately.
            for (int i = 0; i < _kolumny.GetLength(0); i++)
            {
                string kolumna = _kolumny[i, 0];
                string naglowek = _kolumny[i, 1];
                if (kolumna.StartsWith("Dodatkowe"))
                {
                    // The last character of the name gives the index into pola and nazwy; for
                    // example Dodatkowe2 gives '2' minus '1' = 1.
                    int n = kolumna[kolumna.Length - 1] - '1';
                    // Pola dodatkowe są widoczne tylko, gdy są ustawione w parametrach.
                    if (pola[n] <= 0) continue;
                    // A configured display name replaces the default header; an empty one keeps
                    // the default.
                    naglowek = String.IsNullOrEmpty(nazwy[n]) ? naglowek : nazwy[n];
                }
                AddColumn(gv, columnStyles, rk, kolumna, naglowek, 80, "{0:#,##0.###}");
            }
            gv.TableStyles.Add(columnStyles);
            int nW;
            // The default height is the font height times 1.25, truncated, times RowLines; for
            // example a 13-pixel font gives 16 per line.
            if (Int32.TryParse(rk.GetValue("RowHeight", (int)(this.Font.GetHeight() * 1.25) * gv.RowLines).ToString(), out nW))
                gv.RowHeight = nW;
            rk.Close();
        }
        private static void AddColumn(GridView gv, DataGridTableStyle columnStyles, RegistryKey rk, string kolumna, string naglowek, int szerokosc, string format)
        {
            TextColumn col = new TextColumn(gv, gv.Font)
            {
                MappingName = kolumna,
                HeaderText = naglowek,
                StringFormat = format,
                StringAlignment = format == null ? StringAlignment.Near : StringAlignment.Far,
            };
            // Links the style to the column's position in the bound table; a name not in the table
            // gives -1.
            col.ListNumber = gv.dataView.Table.Columns.IndexOf(kolumna);
            int nW = szerokosc;
            // The stored width is keyed by header text, so renaming a header or an extra field's
            // display name loses its saved width and the default is used.
            if (rk != null && Int32.TryParse(rk.GetValue(naglowek, szerokosc).ToString(), out nW))
                col.Width = nW;
            columnStyles.GridColumnStyles.Add(col);
        }
        #endregion DataGridView
        #region Filter
        /// <summary>
        /// Filtr listy z pól okna filtra: symbol i nazwa jako LIKE, każde pole liczbowe z wartością jako "kolumna operator wartość".
        /// </summary>
        private void ApplyFilter()
        {
            // Base condition so every further clause can begin with AND; with no filter dialog it
            // is the whole filter.
            string expr = "(tw_Id <> -1)";
            if (_filter != null)
            {
                if (!String.IsNullOrWhiteSpace(_filter.txtSymbol.Text))
                    expr += String.Format(" AND (Symbol LIKE '%{0}%')", _filter.txtSymbol.Text.Trim().EscapeLikeValue());
                if (!String.IsNullOrWhiteSpace(_filter.txtNazwa.Text))
                    expr += String.Format(" AND (Nazwa LIKE '%{0}%')", _filter.txtNazwa.Text.Trim().EscapeLikeValue());
                var pola = new[] {
                    Tuple.Create(_filter.cmbRuchTowaru, _filter.txtRuchTowaru, "RuchTowaru"),
                    Tuple.Create(_filter.cmbRuchTowaru7, _filter.txtRuchTowaru7, "RuchTowaru7"),
                    Tuple.Create(_filter.cmbRuchTowaru3, _filter.txtRuchTowaru3, "RuchTowaru3"),
                    Tuple.Create(_filter.cmbRuchTowaruDzis, _filter.txtRuchTowaruDzis, "RuchTowaruDzis"),
                    Tuple.Create(_filter.cmbWydaniaOddzialy, _filter.txtWydaniaOddzialy, "WydaniaOddzialy"),
                    Tuple.Create(_filter.cmbStanAktualny, _filter.txtStanAktualny, "StanAktualny"),
                    Tuple.Create(_filter.cmbWystawioneNaAllegro, _filter.txtWystawioneNaAllegro, "WystawioneAllegro"),
                    Tuple.Create(_filter.cmbIloscZamowiona, _filter.txtIloscZamowiona, "IloscZamowiona"),
                    Tuple.Create(_filter.cmbStanMinimalny, _filter.txtStanMinimalny, "StanMinimalny"),
                    Tuple.Create(_filter.cmbStanRezerwowy, _filter.txtStanRezerwowy, "StanRezerwowy"),
                    Tuple.Create(_filter.cmbDodatkowe1, _filter.txtDodatkowe1, "Dodatkowe1"),
                    Tuple.Create(_filter.cmbDodatkowe2, _filter.txtDodatkowe2, "Dodatkowe2"),
                    Tuple.Create(_filter.cmbDodatkowe3, _filter.txtDodatkowe3, "Dodatkowe3"),
                    Tuple.Create(_filter.cmbWyliczane, _filter.txtWyliczane, "Wyliczane"),
                };
                foreach (var pole in pola)
                {
                    decimal n;
                    // Entries with empty or unparsable text are skipped silently; the number is
                    // parsed with the current culture.
                    if (!String.IsNullOrWhiteSpace(pole.Item2.Text) && decimal.TryParse(pole.Item2.Text.Trim(), out n))
                        expr += String.Format(" AND ({0} {1} {2})", pole.Item3, pole.Item1.Text.Trim(), n.ToString(CultureInfo.InvariantCulture));
                }
            }
            _gridView.dataView.RowFilter = expr;
        }
        #endregion
    }
}
