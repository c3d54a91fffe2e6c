/*
 * Provides display-only column styles for the Sirius GridView. TextColumn reads a cell by column
 * number or by mapping, formats it and paints it, and the subclasses reuse that lookup and
 * background fill to show dates, a current-row arrow or ImageList images. Row height follows the
 * column's font, or the grid's font when none is given.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sirius
{
    /// <summary>
    /// Kolumna tekstowa GridView: wartość z kolumny tabeli o numerze ListNumber, formatowana
    /// przez StringFormat (np. "{0:#,##0.000}") i wyrównana według StringAlignment.
    /// </summary>
    public class TextColumn : DataGridColumnStyle
    {
        protected GridView _grid;
        protected Font _font;

        /// <summary>
        /// The default of -1 means the value comes from the column's mapping instead of from a
        /// position in the row.
        /// </summary>
        public int ListNumber { get; set; } = -1;

        public string StringFormat { get; set; }

        public StringAlignment StringAlignment { get; set; } = StringAlignment.Near;

        public TextColumn(GridView grid, Font font)
        {
            _grid = grid;
            _font = font;
        }

        /// <summary>
        /// Position lookup needs DataRowView items and ListNumber set; any other list uses the base
        /// class lookup.
        /// </summary>
        protected object GetValue(CurrencyManager source, int rowNum)
        {
            DataRowView row = source.List[rowNum] as DataRowView;
            if (row != null && ListNumber >= 0)
                return row[ListNumber];
            return GetColumnValueAtRow(source, rowNum);
        }

        /// <summary>
        /// StringFormat is a composite format with the value as argument 0, so "{0:#,##0.000}"
        /// turns 1234.5 into 1234.500 with the current culture's group and decimal separators; null
        /// and DBNull print as empty text.
        /// </summary>
        public virtual string FormatValue(object value)
        {
            if (value == null || Convert.IsDBNull(value))
                return string.Empty;
            return string.IsNullOrEmpty(StringFormat) ? value.ToString() : string.Format(StringFormat, value);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // The background is filled first because DrawString paints only the glyphs; the text
            // is centered vertically and ends with an ellipsis when it is too wide.
            g.FillRectangle(backBrush, bounds);
            using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
            {
                format.Alignment = StringAlignment;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(FormatValue(GetValue(source, rowNum)), _font ?? _grid.Font, foreBrush, bounds, format);
            }
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
        {
            Paint(g, bounds, source, rowNum, Brushes.White, Brushes.Black, alignToRight);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            Paint(g, bounds, source, rowNum, false);
        }

        /// <summary>
        /// Abort, Commit and Edit do nothing, so the column opens no editor and Commit reports
        /// success without writing a value back.
        /// </summary>
        protected override void Abort(int rowNum)
        {
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            return true;
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
        }

        protected override int GetMinimumHeight()
        {
            return (_font ?? _grid.Font).Height;
        }

        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return GetMinimumHeight();
        }

        protected override Size GetPreferredSize(Graphics g, object value)
        {
            return new Size(Width, GetMinimumHeight());
        }
    }

    /// <summary>
    /// Kolumna daty: StringFormat jest formatem daty, np. "dd-MM-yyyy HH:mm:ss".
    /// </summary>
    public class DateColumn : TextColumn
    {
        public DateColumn(GridView grid, Font font) : base(grid, font)
        {
        }

        /// <summary>
        /// Here StringFormat is a DateTime format string, not a composite one, and it is applied
        /// only to DateTime values; anything else goes through the base formatting.
        /// </summary>
        public override string FormatValue(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(StringFormat);
            return base.FormatValue(value);
        }
    }

    /// <summary>
    /// Kolumna znacznika: strzałka w bieżącym wierszu.
    /// </summary>
    public class ArrowColumn : TextColumn
    {
        public ArrowColumn(GridView grid) : base(grid, grid.Font)
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            // Only the grid's current row gets the arrow; other rows show just the background.
            if (rowNum != _grid.CurrentRowIndex)
                return;
            // This draws a right-pointing triangle whose side h is half the smaller cell
            // dimension: for a 20x16 cell at (0,0), h is 8, x is 6 and y is 8, giving the points
            // (6,4), (14,8) and (6,12).
            int h = Math.Min(bounds.Height, bounds.Width) / 2;
            int x = bounds.Left + (bounds.Width - h) / 2;
            int y = bounds.Top + bounds.Height / 2;
            g.FillPolygon(foreBrush, new Point[] { new Point(x, y - h / 2), new Point(x + h, y), new Point(x, y + h / 2) });
        }
    }

    /// <summary>
    /// Kolumna obrazka: obrazek z ImageList o numerze równym wartości komórki.
    /// </summary>
    public class ImageColumn : TextColumn
    {
        private ImageList _images;

        public StringAlignment ImageAlignment { get; set; } = StringAlignment.Near;

        public ImageColumn(GridView grid, ImageList images) : base(grid, grid.Font)
        {
            _images = images;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            object value = GetValue(source, rowNum);
            if (value == null || Convert.IsDBNull(value))
                return;
            // The cell value is an index into the ImageList; null, DBNull or an index outside the
            // list leaves only the background.
            int index = Convert.ToInt32(value);
            if (index < 0 || index >= _images.Images.Count)
                return;
            Image image = _images.Images[index];
            int x = bounds.Left;
            // For a 40-pixel cell and a 16-pixel image, Center shifts x by 12 and Far by 24; the
            // image is always centered vertically and drawn at its own size.
            if (ImageAlignment == StringAlignment.Center)
                x += (bounds.Width - image.Width) / 2;
            else if (ImageAlignment == StringAlignment.Far)
                x += bounds.Width - image.Width;
            g.DrawImage(image, x, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
