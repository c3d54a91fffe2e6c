/*
 * A DataGrid bound to a DataView that sorts when a column header is left-clicked and saves column
 * widths to the registry after a resize drag. OnMouseDown records SortedColumn and SortAscent,
 * then calls MakeSort to set the view's Sort string from the first table style, and finally raises
 * SortChanged. A press on a column border sets _resizing, which OnMouseUp checks before saving the
 * widths.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Sirius
{
    /// <summary>
    /// DataGrid pokazujący DataView: sortowanie kliknięciem nagłówka kolumny (SortChanged)
    /// i zapamiętywanie w rejestrze szerokości kolumn zmienionych przez użytkownika.
    /// </summary>
    public class GridView : DataGrid
    {
        /// <summary>
        /// Set on every mouse press that is not a header click; true only when the press lands on a
        /// column border.
        /// </summary>
        private bool _resizing = false;

        public event EventHandler SortChanged;

        /// <summary>
        /// Numer stylu kolumny, według której sortuje MakeSort.
        /// </summary>
        public int SortedColumn { get; set; }

        public bool SortAscent { get; set; } = true;

        /// <summary>
        /// Klucz HKCU, pod którym szerokości kolumn są zapisywane według tekstu nagłówka.
        /// </summary>
        public string RegisterPrefsPath { get; set; }

        /// <summary>
        /// Liczba linii tekstu w wierszu.
        /// </summary>
        public int RowLines { get; set; } = 1;

        public int RowHeight
        {
            get { return TableStyles.Count > 0 ? TableStyles[0].PreferredRowHeight : PreferredRowHeight; }
            // Writes both the grid and the first table style, so the getter returns the new height
            // whether or not a style exists.
            set
            {
                PreferredRowHeight = value;
                if (TableStyles.Count > 0)
                    TableStyles[0].PreferredRowHeight = value;
            }
        }

        public DataView dataView
        {
            // Null when DataSource is anything other than a DataView, such as a DataTable;
            // MakeSort then does nothing and Count gives 0.
            get { return DataSource as DataView; }
        }

        public int Count
        {
            get { return dataView == null ? 0 : dataView.Count; }
        }

        public void MakeSort()
        {
            if (dataView == null || TableStyles.Count == 0)
                return;
            GridColumnStylesCollection columns = TableStyles[0].GridColumnStyles;
            if (SortedColumn < 0 || SortedColumn >= columns.Count)
                return;
            // Example: column 2 mapped to Nazwa, descending, gives "[Nazwa] DESC"; the brackets
            // keep names containing spaces valid.
            dataView.Sort = string.Format("[{0}] {1}", columns[SortedColumn].MappingName, SortAscent ? "ASC" : "DESC");
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && hit.Type == HitTestType.ColumnHeader)
            {
                // Ponowne kliknięcie tej samej kolumny odwraca kierunek, inna kolumna sortuje rosnąco.
                SortAscent = hit.Column != SortedColumn || !SortAscent;
                SortedColumn = hit.Column;
                MakeSort();
                // Raised even if MakeSort returned early without sorting.
                SortChanged?.Invoke(this, EventArgs.Empty);
                // Skipping base.OnMouseDown keeps the header click out of the grid's own handling.
                return;
            }
            _resizing = hit.Type == HitTestType.ColumnResize;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The base call runs first, so the widths read below already include the drag.
            base.OnMouseUp(e);
            if (!_resizing || string.IsNullOrEmpty(RegisterPrefsPath) || TableStyles.Count == 0)
                return;
            _resizing = false;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegisterPrefsPath))
            {
                // Widths are stored by header text, so two columns with the same header share one
                // value and untitled columns are not saved.
                foreach (DataGridColumnStyle column in TableStyles[0].GridColumnStyles)
                {
                    if (!string.IsNullOrEmpty(column.HeaderText))
                        key.SetValue(column.HeaderText, column.Width);
                }
            }
        }
    }
}
