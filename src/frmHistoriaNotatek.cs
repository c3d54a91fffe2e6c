/*
 * Shows the notes recorded for one product in a read-only grid, queried by product id, with
 * in-memory filtering, sorting by column and a modal preview of a single note. On load the window
 * geometry is restored from the registry, the rows are queried and the column styles built, the
 * filter is applied and the list is sorted by date, newest first. On close the row height and
 * geometry go back to the registry. Filtering rebuilds the DataView RowFilter from the fields of a
 * reused filter dialog. Sorting is driven by the menus and by the grid, and SortChanged keeps the
 * menu checks in step with the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Win32;
using Sirius;

namespace StanyMinimalne
{
    public partial class frmHistoriaNotatek : Form
    {
        /// <summary>
        /// Connection used for the notes query in SetData and passed on to the note preview form.
        /// </summary>
        private SqlConnection _connectionSGT;
        private string _symbol = string.Empty;
        /// <summary>
        /// Product id put into the WHERE clause in SetData; as an int it can only add a number to
        /// the SQL text.
        /// </summary>
        private int _idTowaru = 0;
        /// <summary>
        /// True only while the Load handler runs; ComboFilter_SelectedIndexChanged and NotePreview
        /// return at once while it is set.
        /// </summary>
        private bool _processing = false;
        /// <summary>
        /// Cursor in effect before ShowAction(true) swapped in the wait cursor; ShowAction(false)
        /// puts it back.
        /// </summary>
        private Cursor _cursor = Cursors.Default;
        /// <summary>
        /// Filter dialog, created on first use and kept so its field values survive between
        /// openings; null means no filter, which ApplyFilter reduces to its base expression.
        /// </summary>
        private frmHistoriaNotatek_Filter _filter = null;
        public frmHistoriaNotatek(SqlConnection connectionSGT, int idTowaru, string symbol)
        {
            InitializeComponent();
            _connectionSGT = connectionSGT;
            _idTowaru = idTowaru;
            _symbol = symbol;
        }
        #region Events Methods
        private void frmHistoriaNotatek_Load(object sender, EventArgs e)
        {
            // The product symbol is added to the caption only when given, e.g. "Historia notatek -
            // ABC".
            if (!String.IsNullOrEmpty(_symbol))
            {
                Text += String.Format(" - {0}", _symbol);
            }
            try
            {
                ReadGUIFromRegistry();       // Odczyt danych z rejestru o ustawieniu okna aplikacji
                ShowAction(true);            // Operacja danych
                _processing = true;
                // SetData must run first: it fills the grid and builds the column styles that
                // ApplyFilter and SortList later read through the grid's view and table style.
                SetData();                   // Ustawienie danych
                ApplyFilter();               // filtrowanie listy
                // Subscribed only after the data load, so syncing the menus from the grid starts
                // from here.
                _gridView.SortChanged += new EventHandler(SortChanged);
                // The first item of the order menu is the date entry, so with the next call the
                // list opens sorted by date, newest first.
                SortList(mnUporzadkuj.DropDownItems[0], null);  // Uporządkowanie listy
                SortList(mnMalejaco, null);  // Uporządkowanie listy malejąco
            }
            catch (Exception ex)
            {
                // On any load failure the error is logged and the form closes; the finally block
                // still restores the cursor and clears _processing.
                CommonTools.WriteToLog(String.Format("Błąd uruchomienia: {0}", ex.Message));
                Close();
            }
            finally
            {
                ShowAction(false);           // Operacja danych
                _processing = false;
            }
        }
        private void frmHistoriaNotatek_FormClosed(object sender, FormClosedEventArgs e)
        {
            WriteGUIToRegistry();        // Usatwienie danych w rejestrze dotyczącego wielkości okna i położenia aplikacji
        }
        private void frmHistoriaNotatek_ResizeEnd(object sender, EventArgs e)
        {
            // Centers the wait label over the grid; with grid top 55, height 412 and label height
            // 33 it lands at 55 + (412 - 33) / 2 = 244.
            lWait.Top = _gridView.Top + (_gridView.Height - lWait.Height) / 2;
            lWait.Left = _gridView.Left + (_gridView.Width - lWait.Width) / 2;
        }
        private void mnZakoncz_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void mnFilter_Click(object sender, EventArgs e)
        {
            // The menu item and toolbar button are kept in step, and the on and off entries are
            // always checked as opposites.
            mnFilter.Checked = tcmdFilter.Checked = true;
            mnDeleteFilter.Checked = tcmdDeleteFilter.Checked = false;
            // The dialog is made once and reused, so reopening it shows the last criteria; the
            // list is refiltered only when it ends with OK.
            if (_filter == null)
                _filter = new frmHistoriaNotatek_Filter();
            _filter.ShowDialog(this);
            if (_filter.DialogResult == DialogResult.OK)
                ApplyFilter();
        }
        private void mnDeleteFilter_Click(object sender, EventArgs e)
        {
            mnFilter.Checked = tcmdFilter.Checked = false;
            mnDeleteFilter.Checked = tcmdDeleteFilter.Checked = true;
            // Disposing and nulling the dialog makes ApplyFilter fall back to its base expression
            // and makes the next Filter click start with empty fields.
            if (_filter != null)
            {
                _filter.Close();
                _filter.Dispose();
                _filter = null;
            }
            ApplyFilter();
        }
        /// <summary>
        /// True saves the current cursor and shows the wait cursor and label, false restores both;
        /// Refresh repaints at once because the caller goes on to work on the UI thread.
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
            Refresh();
        }
        #endregion
        #region Registry
        private void ReadGUIFromRegistry()
        {
            RegistryKey myKeyApp;
            // CreateSubKey opens the key or creates it when absent, so on a first run every
            // GetValue below returns its default.
            myKeyApp = Registry.CurrentUser.CreateSubKey(String.Format("{0}\\HistoriaNotatek", CommonTools.AppRegistryPath));
            int wartosc;
            // A maximized state wins and the stored bounds are not applied; otherwise each stored
            // value is used only if it parses as an integer.
            if ((FormWindowState)myKeyApp.GetValue("State", FormWindowState.Normal) == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                // The default X centers the form on the primary screen, e.g. a 1920-pixel screen
                // and a 948-pixel form give (1920 - 948) / 2 = 486.
                wartosc = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - Width) / 2;
                if (int.TryParse(myKeyApp.GetValue("X", wartosc).ToString(), out wartosc))
                    Left = wartosc;
                wartosc = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height) / 2;
                if (int.TryParse(myKeyApp.GetValue("Y", wartosc).ToString(), out wartosc))
                    Top = wartosc;
                wartosc = MinimumSize.Width;
                // Stored sizes below the form's minimum are raised to it, e.g. a saved width of
                // 700 with a minimum of 800 gives 800.
                if (int.TryParse(myKeyApp.GetValue("Width", wartosc).ToString(), out wartosc))
                    Width = (wartosc < MinimumSize.Width ? MinimumSize.Width : wartosc);
                wartosc = MinimumSize.Height;
                if (int.TryParse(myKeyApp.GetValue("Height", wartosc).ToString(), out wartosc))
                    Height = (wartosc < MinimumSize.Height ? MinimumSize.Height : wartosc);
            }
            myKeyApp.Close();
        }
        private void WriteGUIToRegistry()
        {
            // The row height goes to the Lista subkey, the same path FormatGrid reads it from, and
            // is saved even when the form is minimized.
            string path = CommonTools.AppRegistryPath + "\\HistoriaNotatek\\Lista";
            RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(path);
            }
            if (key != null)
            {
                key.SetValue("RowHeight", _gridView.RowHeight);
                key.Close();
            }
            // A minimized window's position and size are not meaningful, so nothing else is
            // written in that state.
            if (WindowState == FormWindowState.Minimized)
                return;
            path = CommonTools.AppRegistryPath + "\\HistoriaNotatek";
            key = Registry.CurrentUser.OpenSubKey(path, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(path);
            }
            if (key == null)
                return;
            key.SetValue("State", (int)WindowState);
            // Bounds are written only in the normal state, so closing while maximized keeps the
            // last normal bounds for the next restore.
            if (WindowState == FormWindowState.Normal)
            {
                key.SetValue("X", Left);
                key.SetValue("Y", Top);
                key.SetValue("Width", Width);
                key.SetValue("Height", Height);
            }
            key.Close();
        }
        #endregion
        /// <summary>
        /// X is the sum of the widths of the columns before the one mapped to name and Width is its
        /// own width, e.g. widths 20, 120, 80 and the third name give X 140, Width 80; an unknown
        /// name gives X equal to the total width and Width 0; Y and Height are always 0.
        /// </summary>
        private System.Drawing.Rectangle GetColumnBounds(GridView gv, string name)
        {
            int i = 0;
            int x = 0;
            foreach (DataGridColumnStyle col in gv.TableStyles[0].GridColumnStyles)
            {
                if (col.MappingName == name)
                {
                    x = col.Width;
                    break;
                }
                i += col.Width;
            }
            return new System.Drawing.Rectangle(i, 0, x, 0);
        }
        #region Sort Methods
        /// <summary>
        /// Shared handler for the order and direction menu items: the two direction items set
        /// SortAscent, and any other item is taken as a column item whose Tag is matched against
        /// column MappingNames; MakeSort runs in every case.
        /// </summary>
        private void SortList(Object sender, EventArgs arg)
        {
            if (sender.Equals(mnRosnaco))
            {
                mnRosnaco.Checked = true;
                mnMalejaco.Checked = false;
                _gridView.SortAscent = true;
            }
            else if (sender.Equals(mnMalejaco))
            {
                mnRosnaco.Checked = false;
                mnMalejaco.Checked = true;
                _gridView.SortAscent = false;
            }
            else
            {
                // Columns are counted in table-style order with the arrow column first, so the
                // date item (Tag n_Data) yields index 1 and the Aktywna item yields 5; a Tag
                // matching nothing leaves index 0.
                int nR = 0;
                int nc = 0;
                foreach (DataGridColumnStyle col in _gridView.TableStyles[0].GridColumnStyles)
                {
                    if (!String.IsNullOrEmpty(col.MappingName))
                    {
                        if (col.MappingName == ((ToolStripMenuItem)sender).Tag.ToString())
                        {
                            ((ToolStripMenuItem)sender).Checked = true;
                            nR = nc;
                            break;
                        }
                        else
                        {
                            nc++;
                        }
                    }
                }
                _gridView.SortedColumn = nR;
            }
            this._gridView.MakeSort();
        }
        /// <summary>
        /// Menu item i stands for grid column i + 1 because column 0 is the arrow column, which has
        /// no menu item; e.g. SortedColumn 2 (n_Stan) checks the second item, Ilość.
        /// </summary>
        private void SortChanged(object sender, EventArgs arg)
        {
            for (int i = 0; i < mnUporzadkuj.DropDownItems.Count; i++)
            {
                ((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = (i == _gridView.SortedColumn - 1);
            }
            mnRosnaco.Checked = _gridView.SortAscent;
            mnMalejaco.Checked = !_gridView.SortAscent;
        }
        #endregion
        #region DataGridView
        private void SetData()
        {
            // n_Aktywna is reduced to 0 or 1 in w_Aktywna, matching the two images, at indexes 0
            // and 1, in the image list handed to the Aktywna column.
            string sql = String.Format(
                "SELECT n_Stan,n_Data,n_Tresc,n_Autor,CASE WHEN n_Aktywna = 1 THEN 1 ELSE 0 END AS w_Aktywna,n_Id FROM stanyminimalne_Notatki WHERE n_IdTowaru = {0}"
                , _idTowaru);

            DataView dv = CommonTools.GetDataView(_connectionSGT, sql);

            // Binding comes before FormatGrid, which reads the bound table through gv.dataView for
            // the style's MappingName and each column's ListNumber.
            _gridView.DataSource = dv;
            FormatGrid(_gridView);
            // Initial order is column 1, the date, ascending; the Load handler then switches it to
            // descending.
            _gridView.SortAscent = true;
            _gridView.SortedColumn = 1;
            _gridView.MakeSort();

            ActiveControl = _gridView;
            _gridView.Focus();
        }
        private void FormatGrid(GridView gv)
        {
            // Points the grid's stored preferences at the same key from which the column widths
            // and row height below are read.
            gv.RegisterPrefsPath = String.Format("{0}\\HistoriaNotatek\\Lista", CommonTools.AppRegistryPath);
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(gv.RegisterPrefsPath);

            // Existing styles, the designer's included, are removed so only the style built here
            // applies; its MappingName must equal the bound table's name for the grid to use it.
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
            using (rk)
            {
                // The first column shows n_Id under an empty header, 20 pixels wide, with no
                // stored width; SortList and SortChanged count it as column 0.
                ArrowColumn acol = new ArrowColumn(gv)
                {
                    Width = 20,
                    MappingName = "n_Id",
                    HeaderText = String.Empty,
                };
                columnStyles.GridColumnStyles.Add(acol);

                DateColumn dcol = new DateColumn(gv, gv.Font)
                {
                    MappingName = "n_Data",
                    HeaderText = "Data",
                    StringFormat = "dd-MM-yyyy HH:mm:ss",
                };
                // ListNumber is the column's position in the query result: n_Stan 0, n_Data 1,
                // n_Tresc 2, n_Autor 3, w_Aktywna 4, n_Id 5.
                dcol.ListNumber = gv.dataView.Table.Columns.IndexOf(dcol.MappingName);
                int nW = 120;
                // Each width comes from a registry value named after the header text and falls
                // back to the default when missing or not an integer, so renaming a header drops
                // its saved width.
                if (rk != null) Int32.TryParse(rk.GetValue(dcol.HeaderText, nW).ToString(), out nW);
                dcol.Width = nW;
                columnStyles.GridColumnStyles.Add(dcol);

                // Quantities are right-aligned and shown with three decimals and group separators.
                TextColumn col = new TextColumn(gv, gv.Font)
                {
                    MappingName = "n_Stan",
                    HeaderText = "Ilość",
                    StringAlignment = StringAlignment.Far,
                    StringFormat = "{0:#,##0.000}",
                };
                col.ListNumber = gv.dataView.Table.Columns.IndexOf(col.MappingName);
                nW = 80;
                if (rk != null) Int32.TryParse(rk.GetValue(col.HeaderText, nW).ToString(), out nW);
                col.Width = nW;
                columnStyles.GridColumnStyles.Add(col);

                col = new TextColumn(gv, gv.Font)
                {
                    MappingName = "n_Tresc",
                    HeaderText = "Treść"
                };
                col.ListNumber = gv.dataView.Table.Columns.IndexOf(col.MappingName);
                nW = 200;
                if (rk != null) Int32.TryParse(rk.GetValue(col.HeaderText, nW).ToString(), out nW);
                col.Width = nW;
                columnStyles.GridColumnStyles.Add(col);

                col = new TextColumn(gv, gv.Font)
                {
                    MappingName = "n_Autor",
                    HeaderText = "Autor",
                };
                col.ListNumber = gv.dataView.Table.Columns.IndexOf(col.MappingName);
                nW = 100;
                if (rk != null) Int32.TryParse(rk.GetValue(col.HeaderText, nW).ToString(), out nW);
                col.Width = nW;
                columnStyles.GridColumnStyles.Add(col);

                ImageColumn imcol = new ImageColumn(this._gridView, myImageList)
                {
                    MappingName = "w_Aktywna",
                    HeaderText = "Aktywna",
                    ImageAlignment = StringAlignment.Center,
                    ReadOnly = false,
                };
                imcol.ListNumber = this._gridView.dataView.Table.Columns.IndexOf(imcol.MappingName);
                nW = 60;
                if (rk != null) Int32.TryParse(rk.GetValue(imcol.HeaderText, nW).ToString(), out nW);
                imcol.Width = nW;
                columnStyles.GridColumnStyles.Add(imcol);
                gv.TableStyles.Add(columnStyles);
                // The default row height is the form font's height times 1.25, truncated, times
                // RowLines; e.g. a font height of 13.0 and one line give 16.
                if (Int32.TryParse(rk.GetValue("RowHeight", (int)(this.Font.GetHeight() * 1.25) * gv.RowLines).ToString(), out nW))
                    gv.RowHeight = nW;
            }
        }
        // -------- Sterowanie gridview ------------
        private int GetColumnPosition(GridView gv, int A_nIndexColumn)
        {
            // Result is the grid's Left plus the widths of the columns before the index, minus the
            // horizontal scroll offset; e.g. widths 20, 120, 80, index 2, offset 30 and Left 0
            // give 110. Indexes past the column count add nothing.
            int Result = 0;
            int nW = 0;
            int nX = 0;

            // The scroll offset comes from an HScrollBar among the grid's child controls; with
            // none it stays 0.
            foreach (Control ctl in gv.Controls)
            {
                if (ctl.GetType().Equals(typeof(HScrollBar)))
                {
                    nX = ((HScrollBar)ctl).Value;
                }
            }

            if (gv.TableStyles.Count < 1)
            {
                return Result;
            }

            for (nW = 0; nW < A_nIndexColumn; nW++)
            {
                if (nW < gv.TableStyles[0].GridColumnStyles.Count)
                {
                    Result = Result + gv.TableStyles[0].GridColumnStyles[nW].Width;
                }
            }

            Result = gv.Left - nX + Result;

            return Result;
        }
        private Int32 GetColumnWidth(GridView gv, Int32 A_nIndexColumn)
        {
            // Returns 0 when there is no table style or the index is past the last column.
            Int32 Result = 0;

            if (gv.TableStyles.Count < 1)
            {
                return Result;
            }

            if (A_nIndexColumn >= gv.TableStyles[0].GridColumnStyles.Count)
            {
                return Result;
            }

            Result = gv.TableStyles[0].GridColumnStyles[A_nIndexColumn].Width;

            return Result;
        }
        #endregion DataGridView
        #region Filter
        private void ApplyFilter()
        {
            // The id test gives a starting term so each optional clause below can be added with "
            // AND".
            string expr = "(n_Id <> -1)";
            decimal n;
            n = 0;
            if (_filter != null)
            {
                // The "from" date drops rows with no date, while the "to" date keeps them. The "to"
                // date takes in the whole of its day, so the bound is the next day's midnight.
                if (_filter.dtpDataOd.Checked)
                {
                    expr = expr + " AND (n_Data IS NOT NULL) AND (n_Data >= '" + _filter.dtpDataOd.Value.ToShortDateString() + "')";
                }
                if (_filter.dtpDataDo.Checked)
                {
                    expr = expr + " AND ((n_Data IS NULL) OR (n_Data < '" + _filter.dtpDataDo.Value.AddDays(1).ToShortDateString() + "'))";
                }
                if(!string.IsNullOrWhiteSpace(_filter.txtTresc.Text))
                {
                    // Text criteria are trimmed and passed through EscapeLikeValue, then wrapped
                    // in % so they match anywhere in the text.
                    expr += $" AND (n_Tresc LIKE '%{_filter.txtTresc.Text.Trim().EscapeLikeValue()}%')";
                }
                if (!string.IsNullOrWhiteSpace(_filter.txtAutor.Text))
                {
                    expr += $" AND (n_Autor LIKE '%{_filter.txtAutor.Text.Trim().EscapeLikeValue()}%')";
                }
                // The quantity is parsed with the current culture and written back with a dot,
                // which DataView expressions expect; e.g. "1,5" becomes "1.5". The comparison
                // operator is taken from cmbIlosc.
                if ((!String.IsNullOrEmpty(_filter.txtIlosc.Text)) && decimal.TryParse(_filter.txtIlosc.Text.Trim(), out n))
                {
                    expr = expr + " AND (n_Stan " + _filter.cmbIlosc.Text.Trim() + " " + n.ToString().Replace(',', '.') + ")";
                }
            }
            // Assigning RowFilter refilters the rows already loaded; no database query runs.
            _gridView.dataView.RowFilter = expr;
        }
        #endregion
        private void ComboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_processing) return;
            ApplyFilter();
        }
        private void mnNotePreview_Click(object sender, EventArgs e)
        {
            NotePreview(_gridView);
        }
        private void NotePreview(GridView gridView)
        {
            // Nothing happens while loading or when the list is empty; the id comes from the
            // current row of the view, which reflects the active filter and sort, and a zero or
            // unparsable id opens nothing.
            if (_processing || gridView.Count == 0) return;
            int _idNotatki = 0;
            int.TryParse(gridView.dataView[gridView.CurrentCell.RowNumber]["n_Id"].ToString(), out _idNotatki);
            if (_idNotatki == 0) return;

            // The preview is modal and is disposed when it closes.
            using (frmNotatkaPodglad frm = new frmNotatkaPodglad(_connectionSGT, _idNotatki))
            {
                frm.ShowDialog(this);
            }
        }

        private void _gridView_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click on a cell acts; the clicked row becomes current first, so the
            // context menu's preview opens the note under the mouse, not the one selected before.
            if (e.Button != MouseButtons.Right) return;
            if (_gridView.HitTest(e.X, e.Y).Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
            {
                _gridView.CurrentRowIndex = _gridView.HitTest(e.X, e.Y).Row;
                this.cmnNotatki.Show(_gridView, e.X, e.Y);
            }
        }
    }
}
