/*
 * Builds a filter for an order list from a symbol, a name and operator-plus-value rows, and keeps
 * named filters in the stanyminimalne_Filtry table. The constructor loads the saved filters, hides
 * the optional rows that ProgramParameters leaves unset, closes the gaps they leave, then clears
 * every field. GetFilterDefinition flattens the controls into a "Key{op}{value}|" string, which
 * cmdSaveFilter_Click stores. SetFilterDefinition parses such a string back into the controls when
 * a saved filter is picked in cmbFiltry. OK and Cancel only hide the form, so the same instance
 * and its field values stay available to the code that opened it; Cancel clears them first.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing; 
using System; 
using System.Linq;

namespace StanyMinimalne
{
    /// <summary>
    /// A dialog form whose condition controls are public fields, so code outside the form can read
    /// them after it is hidden.
    /// </summary>
    public class frmZamowienia_Filter : Form
    {
        /// <summary>
        /// Every query here uses this connection. ReadFiltry runs from the constructor, so the
        /// connection must already be open when the form is created, because
        /// SqlCommand.ExecuteReader fails on a closed connection.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// True only while ReadFiltry sets the blank entry, so that cmbFiltry_SelectedIndexChanged
        /// does not copy the blank entry's empty definition into the fields.
        /// </summary>
        private bool _loadForm;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// userLogin is kept as the author written with each saved filter.
        /// </summary>
        public frmZamowienia_Filter(ProgramParameters parameters, SqlConnection connection, string userLogin)
        {
            InitializeComponent();
            this._connection = connection;
            _userLogin = userLogin;
            // Must follow the _connection assignment, because it queries the table. It leaves
            // cmbFiltry on its blank entry.
            this.ReadFiltry();
            // Counts the optional rows hidden so far.
            int ObniżenieFormatki = 0;
            // A visible row below a hidden one moves up by one row pitch for each hidden row
            // above it.
            int wysokoscWiersza = this.cmbDodatkowe2.Top - this.cmbDodatkowe1.Top;
            // A PoleDodatkowe value above zero shows the row under its configured name. Zero or
            // less hides the label, combo and box together.
            if (parameters.PoleDodatkowe1 > 0)
            {
                this.lDodatkowe1.Visible = this.cmbDodatkowe1.Visible = this.txtDodatkowe1.Visible = true;
                this.lDodatkowe1.Text = parameters.PoleDodatkoweNazwa1;
            }
            else
            {
                this.lDodatkowe1.Visible = this.cmbDodatkowe1.Visible = this.txtDodatkowe1.Visible = false;
                ObniżenieFormatki += 1;
            }
            if (parameters.PoleDodatkowe2 > 0)
            {
                this.lDodatkowe2.Visible = this.cmbDodatkowe2.Visible = this.txtDodatkowe2.Visible = true;
                this.lDodatkowe2.Text = parameters.PoleDodatkoweNazwa2;
                // Example: with row 1 hidden the count is 1, so row 2 moves from 368 to 368 - 26 =
                // 342, the slot row 1 left.
                this.lDodatkowe2.Top -= wysokoscWiersza * ObniżenieFormatki;
                this.cmbDodatkowe2.Top -= wysokoscWiersza * ObniżenieFormatki;
                this.txtDodatkowe2.Top -= wysokoscWiersza * ObniżenieFormatki;
            }
            else
            {
                this.lDodatkowe2.Visible = this.cmbDodatkowe2.Visible = this.txtDodatkowe2.Visible = false;
                ObniżenieFormatki += 1;
            }
            if (parameters.PoleDodatkowe3 > 0)
            {
                this.lDodatkowe3.Visible = this.cmbDodatkowe3.Visible = this.txtDodatkowe3.Visible = true;
                this.lDodatkowe3.Text = parameters.PoleDodatkoweNazwa3;
                // With rows 1 and 2 both hidden, row 3 rises by two pitches, from 394 to 394 - 52
                // = 342.
                this.lDodatkowe3.Top -= wysokoscWiersza * ObniżenieFormatki;
                this.cmbDodatkowe3.Top -= wysokoscWiersza * ObniżenieFormatki;
                this.txtDodatkowe3.Top -= wysokoscWiersza * ObniżenieFormatki;
            }
            else
            {
                this.lDodatkowe3.Visible = this.cmbDodatkowe3.Visible = this.txtDodatkowe3.Visible = false;
                ObniżenieFormatki += 1;
            }
            if (ObniżenieFormatki > 0)
            {
                // Each hidden extra field removes one row's height, and 5 more pixels are taken
                // off once. For example, a combo 21 pixels high with two fields hidden gives 21 *
                // 2 + 5 = 47. The visible optional rows have already moved up past the hidden
                // ones, so only the controls below them move here.
                int o = this.cmbDodatkowe1.Height * ObniżenieFormatki + 5;
                this.lWyliczane.Top -= o;
                this.cmbWyliczane.Top -= o;
                this.txtWyliczane.Top -= o;
                this.lFiltr.Top -= o;
                this.cmbFiltry.Top -= o;
                this.cmdDeleteFilter.Top -= o;
                this.cmdSaveFilter.Top -= o;
                this.Height -= o;
            }
            // Empties every text box and puts every combo on its first item, so each operator
            // combo shows "=".
            Reset();
        }

        /// <summary>
        /// Reloads cmbFiltry from the table, sorted by name, with a blank first entry whose Value
        /// is 0; cmdDeleteFilter_Click relies on that 0. Each other entry shows "name [author]",
        /// keeps f_Id in Value and the stored definition string in ValueEx.
        /// </summary>
        private void ReadFiltry()
        {
            this.cmbFiltry.Items.Clear();
            this.cmbFiltry.Items.Add(new ComboItem() { Text = "", Value = 0, ValueEx = "" });
            using (SqlCommand cmd = new SqlCommand("SELECT (f_Nazwa + ' [' + f_Autor + ']') AS w_Nazwa, f_Id, f_Filtr FROM stanyminimalne_Filtry ORDER BY f_Nazwa", this._connection))
            {
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Reader columns follow the SELECT: 0 is the display text, 1 the id and 2 the
                    // definition.
                    this.cmbFiltry.Items.Add(new ComboItem() { Text = dr.GetString(0), Value = dr.GetInt32(1), ValueEx = dr.GetString(2) });
                }
                // Closing the reader frees the connection for the next command, since without MARS
                // an open reader blocks further commands on it.
                dr.Close();
            }
            // Clearing the items dropped the selection, so the assignment below raises
            // SelectedIndexChanged. This flag makes the handler skip it.
            this._loadForm = true;
            this.cmbFiltry.SelectedIndex = 0;
            this._loadForm = false;
        }

        /// <summary>
        /// The button's DialogResult is OK. The form is only hidden, so its values stay readable
        /// and it can be shown again.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Clears the fields first, so the next showing does not start from the discarded entries.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Reset();
            this.Hide();
        }

        /// <summary>
        /// Walks the tab order with GetNextControl, starting after ActiveControl and stopping once
        /// ActiveControl itself has been handled. At the end of the order GetNextControl returns
        /// null, and null restarts at the first control, so the walk wraps. If nothing is active,
        /// the walk runs from the first control and ends at the null after the last. Labels and
        /// buttons match none of the checks.
        /// </summary>
        public void Reset()
        {
            Control c = this.ActiveControl;
            do
            {
                c = this.GetNextControl(c, true);
                if (c is TextBox)
                {
                    (c as TextBox).Text = string.Empty;
                }
                // Puts operator combos on "=" and cmbFiltry on its blank entry. If cmbFiltry was
                // on a saved filter, this raises its SelectedIndexChanged, which loads the blank
                // entry's empty definition.
                if (c is ComboBox)
                {
                    (c as ComboBox).SelectedIndex = 0;
                }
                if (c is DateTimePicker)
                {
                    if ((c as DateTimePicker).ShowCheckBox)
                        (c as DateTimePicker).Checked = false;
                }
            } while (c != this.ActiveControl);
        }

        /// <summary>
        /// Attached to txtSymbol and txtNazwa only.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlTools.TextBox_KeyPress(sender, e);
        }

        /// <summary>
        /// Setting ActiveControl as well makes txtSymbol the start and end point of later Reset
        /// walks.
        /// </summary>
        private void frmZamowienia_Filter_Load(object sender, EventArgs e)
        {
            this.txtSymbol.Focus();
            this.ActiveControl = this.txtSymbol;
        }

        /// <summary>
        /// Selects the whole text on entry, so typing replaces it.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).Select(0, (sender as TextBox).Text.Length);
        }

        /// <summary>
        /// Attached to the Leave event of every operator row's value box except
        /// txtWystawioneNaAllegro, which uses TxtIloscLeave.
        /// </summary>
        private void TxtWartoscLeave(object sender, EventArgs e)
        {
            ControlTools.Double_Leave(sender, e, "");
        }

        /// <summary>
        /// Paired with TxtWartoscLeave on the same boxes.
        /// </summary>
        private void TxtWartoscKeyPress(object sender, KeyPressEventArgs e)
        {
            ControlTools.Double_KeyPress(sender, e);
        }

        /// <summary>
        /// Asks for a name and refuses one already in the table. It then inserts the current
        /// definition with the user as author, reloads cmbFiltry and selects the new entry by its
        /// id.
        /// </summary>
        private void cmdSaveFilter_Click(object sender, EventArgs e)
        {
            string o = string.Empty;
            int Id = 0;

            using (frmFilterName fn = new frmFilterName())
            {
                if (fn.ShowDialog(this) == DialogResult.OK)
                {
                    o = fn.NazwaFiltru;
                }
            }
            // A cancelled name dialog leaves o empty, so nothing is saved.
            if (string.IsNullOrEmpty(o))
            {
                return;
            }

            string f = this.GetFilterDefinition();

            using (SqlCommand sc = new SqlCommand("", this._connection))
            {
                sc.CommandText = "SELECT f_Id FROM stanyminimalne_Filtry WHERE f_Nazwa = @nazwa";
                // This @nazwa parameter stays on the command. The INSERT and the final SELECT
                // below reuse it, so all three statements see the same CutToLength(20) name.
                sc.Parameters.AddWithValue("@nazwa", o.CutToLength(20));
                Object r = sc.ExecuteScalar();
                // The duplicate test matches the name only, whatever the author, even though the
                // list shows name and author together.
                if (r != null && !Convert.IsDBNull(r))
                {
                    MessageBox.Show(this, string.Format("Filtr o nazwie '{0}' jest już zdefiniowany.", o.CutToLength(20)), "Powtórzenie nazwy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // @autor and @filtr are added here. @nazwa is already on the command.
                sc.CommandText = "INSERT INTO stanyminimalne_Filtry (f_Autor, f_Nazwa, f_Filtr)";
                sc.CommandText += " VALUES(@autor, @nazwa, @filtr)";
                sc.Parameters.AddWithValue("@autor", this._userLogin.CutToLength(60));
                sc.Parameters.AddWithValue("@filtr", f);
                sc.ExecuteNonQuery();

                // The name was absent before the insert, so this lookup finds the new row. If
                // nothing comes back, Id stays 0, the Value of the blank entry.
                sc.CommandText = "SELECT f_Id FROM stanyminimalne_Filtry WHERE f_Nazwa = @nazwa";
                r = sc.ExecuteScalar();
                if (r != null && !Convert.IsDBNull(r))
                {
                    Int32.TryParse(r.ToString(), out Id);
                }
            }
            // ReadFiltry puts cmbFiltry back on the blank entry, so the new filter is selected
            // after it.
            this.ReadFiltry();
            CommonTools.SelectItem(this.cmbFiltry, Id);
        }

        /// <summary>
        /// Deletes the saved filter selected in cmbFiltry after a Yes/No question whose default
        /// button is No.
        /// </summary>
        private void cmdDeleteFilter_Click(object sender, EventArgs e)
        {
            // With nothing selected, or with the blank entry (Value 0) selected, there is nothing
            // to delete.
            if (this.cmbFiltry.SelectedIndex < 0 || (this.cmbFiltry.SelectedItem as ComboItem).Value.ToString() == "0")
            {
                return;
            }
            if (MessageBox.Show(this, string.Format("Czy usunąć filtr '{0}'?", (this.cmbFiltry.SelectedItem as ComboItem).Text), "Usunięcie filtra", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // The id comes from the selected item's Value, formatted into the SQL text.
            using (SqlCommand d = new SqlCommand(string.Format("DELETE FROM stanyminimalne_Filtry WHERE f_Id = {0}", (this.cmbFiltry.SelectedItem as ComboItem).Value.ToString()), this._connection))
            {
                d.ExecuteNonQuery();
            }

            // Reloading leaves cmbFiltry on the blank entry without touching the current fields,
            // because ReadFiltry suppresses the handler.
            this.ReadFiltry();
        }

        private void cmbFiltry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while ReadFiltry sets the blank entry.
            if (_loadForm) return;
            this.SetFilterDefinition((this.cmbFiltry.SelectedItem as ComboItem).ValueEx.ToString());
        }

        /// <summary>
        /// Fields are written in a fixed order, one "Key…|" entry each. Symbol and Nazwa use "=" as
        /// the separator; the other rows use the combo text as the operator. Keys do not always
        /// match control names: cmbRuchTowaru writes RuchTowaruPelny and cmbWystawioneNaAllegro
        /// writes WystawioneAllegro. SetFilterDefinition must use the same keys to read them back.
        /// </summary>
        private string GetFilterDefinition()
        {
            string r = string.Empty;

            r += string.Format("Symbol={0}|", this.txtSymbol.Text);
            r += string.Format("Nazwa={0}|", this.txtNazwa.Text);
            // For example, if the combo shows "<=" and the box holds "10", this produces
            // "RuchTowaruPelny<=10|". An empty box still writes the name and operator, as in
            // "RuchTowaruPelny<=|".
            r += string.Format("RuchTowaruPelny{0}{1}|", this.cmbRuchTowaru.Text, this.txtRuchTowaru.Text);
            r += string.Format("RuchTowaru7{0}{1}|", this.cmbRuchTowaru7.Text, this.txtRuchTowaru7.Text);
            r += string.Format("RuchTowaru3{0}{1}|", this.cmbRuchTowaru3.Text, this.txtRuchTowaru3.Text);
            r += string.Format("RuchTowaruDzis{0}{1}|", this.cmbRuchTowaruDzis.Text, this.txtRuchTowaruDzis.Text);
            r += string.Format("WydaniaOddzialy{0}{1}|", this.cmbWydaniaOddzialy.Text, this.txtWydaniaOddzialy.Text);
            r += string.Format("StanAktualny{0}{1}|", this.cmbStanAktualny.Text, this.txtStanAktualny.Text);
            r += string.Format("IloscZamowiona{0}{1}|", this.cmbIloscZamowiona.Text, this.txtIloscZamowiona.Text);
            r += string.Format("StanMinimalny{0}{1}|", this.cmbStanMinimalny.Text, this.txtStanMinimalny.Text);
            r += string.Format("StanRezerwowy{0}{1}|", this.cmbStanRezerwowy.Text, this.txtStanRezerwowy.Text);
            r += string.Format("Dodatkowe1{0}{1}|", this.cmbDodatkowe1.Text, this.txtDodatkowe1.Text);
            r += string.Format("Dodatkowe2{0}{1}|", this.cmbDodatkowe2.Text, this.txtDodatkowe2.Text);
            r += string.Format("Dodatkowe3{0}{1}|", this.cmbDodatkowe3.Text, this.txtDodatkowe3.Text);
            r += string.Format("Wyliczane{0}{1}|", this.cmbWyliczane.Text, this.txtWyliczane.Text);
            r += string.Format("WystawioneAllegro{0}{1}|", this.cmbWystawioneNaAllegro.Text, this.txtWystawioneNaAllegro.Text);
            return r;
        }

        private void SetFilterDefinition(string filter)
        {
            // Example: "Symbol=AB|Nazwa=|RuchTowaru7>=5|" loses its trailing "|" and splits into
            // "Symbol=AB", "Nazwa=" and "RuchTowaru7>=5". An empty string gives one empty entry
            // that matches no key, so every text box ends up empty.
            string[] f = filter.Trim( new char[] {'|' }).Trim().Split(new char[] { '|' });


            // Two-character operators are tried first, so ">=5" is not read as ">" followed by a
            // value of "=5".
            string[] operators = new string[] { ">", "<", ">=", "<=", "=", "<>" };

            string toFind = "Symbol";
            // Entries are found by StartsWith and the first match wins, so no key may be the start
            // of another key. Substring(key length + 1) skips the "=". A missing key yields null,
            // which leaves the box empty.
            string value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + 1)).FirstOrDefault();
            string op = f.Where(x => x.StartsWith(toFind)).Select(x => x.SafeSubstring(toFind.Length, 1)).FirstOrDefault();
            this.txtSymbol.Text = value;

            toFind = "Nazwa";
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + 1)).FirstOrDefault();
            op = f.Where(x => x.StartsWith(toFind)).Select(x => x.SafeSubstring(toFind.Length, 1)).FirstOrDefault();
            this.txtNazwa.Text = value;

            toFind = "RuchTowaruPelny";
            // Example: "RuchTowaruPelny>=5" has ">=" after the 15-character key, which is in
            // operators, so op is ">=" and value is Substring(17) = "5". "RuchTowaruPelny>5" gives
            // ">5", which is not an operator, so op is ">" and value is "5".
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            // When the key is absent, op is null, but the Where finds nothing, so this lambda
            // never runs and value is null too.
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbRuchTowaru, op);
            this.txtRuchTowaru.Text = value;

            toFind = "RuchTowaru7";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbRuchTowaru7, op);
            this.txtRuchTowaru7.Text = value;

            toFind = "RuchTowaru3";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbRuchTowaru3, op);
            this.txtRuchTowaru3.Text = value;


            toFind = "RuchTowaruDzis";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbRuchTowaruDzis, op);
            this.txtRuchTowaruDzis.Text = value;

            toFind = "WydaniaOddzialy";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbWydaniaOddzialy, op);
            this.txtWydaniaOddzialy.Text = value;

            toFind = "StanAktualny";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbStanAktualny, op);
            this.txtStanAktualny.Text = value;

            // The key is WystawioneAllegro, as GetFilterDefinition writes it, not the control
            // name.
            toFind = "WystawioneAllegro";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbWystawioneNaAllegro, op);
            this.txtWystawioneNaAllegro.Text = value;

            toFind = "IloscZamowiona";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbIloscZamowiona, op);
            this.txtIloscZamowiona.Text = value;

            toFind = "StanMinimalny";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbStanMinimalny, op);
            this.txtStanMinimalny.Text = value;

            toFind = "StanRezerwowy";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbStanRezerwowy, op);
            this.txtStanRezerwowy.Text = value;

            toFind = "Dodatkowe1";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbDodatkowe1, op);
            this.txtDodatkowe1.Text = value;

            toFind = "Dodatkowe2";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbDodatkowe2, op);
            this.txtDodatkowe2.Text = value;

            toFind = "Dodatkowe3";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbDodatkowe3, op);
            this.txtDodatkowe3.Text = value;

            // Wyliczane is read last, but the order here does not matter, since every key is
            // looked up on its own.
            toFind = "Wyliczane";
            op = f.Where(x => x.StartsWith(toFind)).Select(x =>
            {
                if (operators.Any(y => y == x.SafeSubstring(toFind.Length, 2)))
                {
                    return x.SafeSubstring(toFind.Length, 2);
                }
                return x.SafeSubstring(toFind.Length, 1);
            }).FirstOrDefault();
            value = f.Where(x => x.StartsWith(toFind)).Select(x => x.Substring(toFind.Length + op.Length)).FirstOrDefault();
            CommonTools.SelectItem(this.cmbWyliczane, op);
            this.txtWyliczane.Text = value;
        }

        /// <summary>
        /// Attached only to txtWystawioneNaAllegro. It uses ControlTools.Long_Leave where the other
        /// value boxes use Double_Leave.
        /// </summary>
        private void TxtIloscLeave(object sender, EventArgs e)
        {
            ControlTools.Long_Leave(sender, e);
        }

        /// <summary>
        /// Paired with TxtIloscLeave on txtWystawioneNaAllegro.
        /// </summary>
        private void TxtIloscKeyPress(object sender, KeyPressEventArgs e)
        {
            ControlTools.Long_KeyPress(sender, e);
        }

        /// <summary>
        /// Releases the designer container; base.Dispose disposes the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Operator rows sit 26 pixels apart. Each has a drop-down-only combo whose first item is
        /// "=" and a right-aligned value box. Rows Dodatkowe1 to Dodatkowe3 sit between
        /// StanRezerwowy and Wyliczane, the layout the constructor compacts. cmdOK and cmdCancel
        /// are also the form's Accept and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZamowienia_Filter));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmbStanAktualny = new System.Windows.Forms.ComboBox();
            this.txtStanAktualny = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbWyliczane = new System.Windows.Forms.ComboBox();
            this.txtWyliczane = new System.Windows.Forms.TextBox();
            this.lWyliczane = new System.Windows.Forms.Label();
            this.cmbStanRezerwowy = new System.Windows.Forms.ComboBox();
            this.txtStanRezerwowy = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbStanMinimalny = new System.Windows.Forms.ComboBox();
            this.txtStanMinimalny = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbIloscZamowiona = new System.Windows.Forms.ComboBox();
            this.txtIloscZamowiona = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbRuchTowaru3 = new System.Windows.Forms.ComboBox();
            this.txtRuchTowaru3 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRuchTowaru7 = new System.Windows.Forms.ComboBox();
            this.txtRuchTowaru7 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbRuchTowaru = new System.Windows.Forms.ComboBox();
            this.txtRuchTowaru = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbWydaniaOddzialy = new System.Windows.Forms.ComboBox();
            this.txtWydaniaOddzialy = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbDodatkowe1 = new System.Windows.Forms.ComboBox();
            this.txtDodatkowe1 = new System.Windows.Forms.TextBox();
            this.lDodatkowe1 = new System.Windows.Forms.Label();
            this.cmbDodatkowe2 = new System.Windows.Forms.ComboBox();
            this.txtDodatkowe2 = new System.Windows.Forms.TextBox();
            this.lDodatkowe2 = new System.Windows.Forms.Label();
            this.cmbDodatkowe3 = new System.Windows.Forms.ComboBox();
            this.txtDodatkowe3 = new System.Windows.Forms.TextBox();
            this.lDodatkowe3 = new System.Windows.Forms.Label();
            this.cmdSaveFilter = new System.Windows.Forms.Button();
            this.cmbFiltry = new System.Windows.Forms.ComboBox();
            this.lFiltr = new System.Windows.Forms.Label();
            this.cmdDeleteFilter = new System.Windows.Forms.Button();
            this.cmbWystawioneNaAllegro = new System.Windows.Forms.ComboBox();
            this.txtWystawioneNaAllegro = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbRuchTowaruDzis = new System.Windows.Forms.ComboBox();
            this.txtRuchTowaruDzis = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "Pokaż pozycje, które zawierają:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(364, 43);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(83, 27);
            this.cmdCancel.TabIndex = 36;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(364, 12);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(83, 27);
            this.cmdOK.TabIndex = 35;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmbStanAktualny
            // 
            this.cmbStanAktualny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStanAktualny.FormattingEnabled = true;
            this.cmbStanAktualny.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbStanAktualny.Location = new System.Drawing.Point(139, 212);
            this.cmbStanAktualny.Name = "cmbStanAktualny";
            this.cmbStanAktualny.Size = new System.Drawing.Size(46, 21);
            this.cmbStanAktualny.TabIndex = 12;
            // 
            // txtStanAktualny
            // 
            this.txtStanAktualny.Location = new System.Drawing.Point(187, 212);
            this.txtStanAktualny.Name = "txtStanAktualny";
            this.txtStanAktualny.Size = new System.Drawing.Size(168, 20);
            this.txtStanAktualny.TabIndex = 13;
            this.txtStanAktualny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStanAktualny.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtStanAktualny.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtStanAktualny.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 215);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(75, 13);
            this.label20.TabIndex = 104;
            this.label20.Text = "Stan aktualny:";
            // 
            // cmbWyliczane
            // 
            this.cmbWyliczane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWyliczane.FormattingEnabled = true;
            this.cmbWyliczane.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbWyliczane.Location = new System.Drawing.Point(139, 420);
            this.cmbWyliczane.Name = "cmbWyliczane";
            this.cmbWyliczane.Size = new System.Drawing.Size(46, 21);
            this.cmbWyliczane.TabIndex = 30;
            // 
            // txtWyliczane
            // 
            this.txtWyliczane.Location = new System.Drawing.Point(187, 420);
            this.txtWyliczane.Name = "txtWyliczane";
            this.txtWyliczane.Size = new System.Drawing.Size(168, 20);
            this.txtWyliczane.TabIndex = 31;
            this.txtWyliczane.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWyliczane.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtWyliczane.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtWyliczane.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // lWyliczane
            // 
            this.lWyliczane.AutoSize = true;
            this.lWyliczane.Location = new System.Drawing.Point(12, 423);
            this.lWyliczane.Name = "lWyliczane";
            this.lWyliczane.Size = new System.Drawing.Size(59, 13);
            this.lWyliczane.TabIndex = 108;
            this.lWyliczane.Text = "Wyliczane:";
            // 
            // cmbStanRezerwowy
            // 
            this.cmbStanRezerwowy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStanRezerwowy.FormattingEnabled = true;
            this.cmbStanRezerwowy.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbStanRezerwowy.Location = new System.Drawing.Point(139, 316);
            this.cmbStanRezerwowy.Name = "cmbStanRezerwowy";
            this.cmbStanRezerwowy.Size = new System.Drawing.Size(46, 21);
            this.cmbStanRezerwowy.TabIndex = 22;
            // 
            // txtStanRezerwowy
            // 
            this.txtStanRezerwowy.Location = new System.Drawing.Point(187, 316);
            this.txtStanRezerwowy.Name = "txtStanRezerwowy";
            this.txtStanRezerwowy.Size = new System.Drawing.Size(168, 20);
            this.txtStanRezerwowy.TabIndex = 23;
            this.txtStanRezerwowy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStanRezerwowy.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtStanRezerwowy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtStanRezerwowy.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 319);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(85, 13);
            this.label19.TabIndex = 107;
            this.label19.Text = "Stan rezerwowy:";
            // 
            // cmbStanMinimalny
            // 
            this.cmbStanMinimalny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStanMinimalny.FormattingEnabled = true;
            this.cmbStanMinimalny.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbStanMinimalny.Location = new System.Drawing.Point(139, 290);
            this.cmbStanMinimalny.Name = "cmbStanMinimalny";
            this.cmbStanMinimalny.Size = new System.Drawing.Size(46, 21);
            this.cmbStanMinimalny.TabIndex = 18;
            // 
            // txtStanMinimalny
            // 
            this.txtStanMinimalny.Location = new System.Drawing.Point(187, 290);
            this.txtStanMinimalny.Name = "txtStanMinimalny";
            this.txtStanMinimalny.Size = new System.Drawing.Size(168, 20);
            this.txtStanMinimalny.TabIndex = 19;
            this.txtStanMinimalny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStanMinimalny.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtStanMinimalny.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtStanMinimalny.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 293);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 106;
            this.label4.Text = "Stan minimalny:";
            // 
            // cmbIloscZamowiona
            // 
            this.cmbIloscZamowiona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIloscZamowiona.FormattingEnabled = true;
            this.cmbIloscZamowiona.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbIloscZamowiona.Location = new System.Drawing.Point(139, 264);
            this.cmbIloscZamowiona.Name = "cmbIloscZamowiona";
            this.cmbIloscZamowiona.Size = new System.Drawing.Size(46, 21);
            this.cmbIloscZamowiona.TabIndex = 16;
            // 
            // txtIloscZamowiona
            // 
            this.txtIloscZamowiona.Location = new System.Drawing.Point(187, 264);
            this.txtIloscZamowiona.Name = "txtIloscZamowiona";
            this.txtIloscZamowiona.Size = new System.Drawing.Size(168, 20);
            this.txtIloscZamowiona.TabIndex = 17;
            this.txtIloscZamowiona.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIloscZamowiona.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtIloscZamowiona.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtIloscZamowiona.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 267);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 13);
            this.label12.TabIndex = 105;
            this.label12.Text = "Ilość zamówiona:";
            // 
            // cmbRuchTowaru3
            // 
            this.cmbRuchTowaru3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRuchTowaru3.FormattingEnabled = true;
            this.cmbRuchTowaru3.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbRuchTowaru3.Location = new System.Drawing.Point(139, 134);
            this.cmbRuchTowaru3.Name = "cmbRuchTowaru3";
            this.cmbRuchTowaru3.Size = new System.Drawing.Size(46, 21);
            this.cmbRuchTowaru3.TabIndex = 6;
            // 
            // txtRuchTowaru3
            // 
            this.txtRuchTowaru3.Location = new System.Drawing.Point(187, 134);
            this.txtRuchTowaru3.Name = "txtRuchTowaru3";
            this.txtRuchTowaru3.Size = new System.Drawing.Size(168, 20);
            this.txtRuchTowaru3.TabIndex = 7;
            this.txtRuchTowaru3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRuchTowaru3.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtRuchTowaru3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtRuchTowaru3.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 137);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 13);
            this.label13.TabIndex = 103;
            this.label13.Text = "Ruch towaru 3:";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Location = new System.Drawing.Point(139, 30);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(216, 20);
            this.txtSymbol.TabIndex = 0;
            this.txtSymbol.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 99;
            this.label3.Text = "Symbol towaru:";
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(139, 56);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(216, 20);
            this.txtNazwa.TabIndex = 1;
            this.txtNazwa.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtNazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 100;
            this.label2.Text = "Nazwa towaru:";
            // 
            // cmbRuchTowaru7
            // 
            this.cmbRuchTowaru7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRuchTowaru7.FormattingEnabled = true;
            this.cmbRuchTowaru7.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbRuchTowaru7.Location = new System.Drawing.Point(139, 108);
            this.cmbRuchTowaru7.Name = "cmbRuchTowaru7";
            this.cmbRuchTowaru7.Size = new System.Drawing.Size(46, 21);
            this.cmbRuchTowaru7.TabIndex = 4;
            // 
            // txtRuchTowaru7
            // 
            this.txtRuchTowaru7.Location = new System.Drawing.Point(187, 108);
            this.txtRuchTowaru7.Name = "txtRuchTowaru7";
            this.txtRuchTowaru7.Size = new System.Drawing.Size(168, 20);
            this.txtRuchTowaru7.TabIndex = 5;
            this.txtRuchTowaru7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRuchTowaru7.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtRuchTowaru7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtRuchTowaru7.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 111);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 102;
            this.label10.Text = "Ruch towaru 7:";
            // 
            // cmbRuchTowaru
            // 
            this.cmbRuchTowaru.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRuchTowaru.FormattingEnabled = true;
            this.cmbRuchTowaru.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbRuchTowaru.Location = new System.Drawing.Point(139, 82);
            this.cmbRuchTowaru.Name = "cmbRuchTowaru";
            this.cmbRuchTowaru.Size = new System.Drawing.Size(46, 21);
            this.cmbRuchTowaru.TabIndex = 2;
            // 
            // txtRuchTowaru
            // 
            this.txtRuchTowaru.Location = new System.Drawing.Point(187, 82);
            this.txtRuchTowaru.Name = "txtRuchTowaru";
            this.txtRuchTowaru.Size = new System.Drawing.Size(168, 20);
            this.txtRuchTowaru.TabIndex = 3;
            this.txtRuchTowaru.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRuchTowaru.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtRuchTowaru.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtRuchTowaru.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 101;
            this.label5.Text = "Ruch towaru:";
            // 
            // cmbWydaniaOddzialy
            // 
            this.cmbWydaniaOddzialy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWydaniaOddzialy.FormattingEnabled = true;
            this.cmbWydaniaOddzialy.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbWydaniaOddzialy.Location = new System.Drawing.Point(139, 186);
            this.cmbWydaniaOddzialy.Name = "cmbWydaniaOddzialy";
            this.cmbWydaniaOddzialy.Size = new System.Drawing.Size(46, 21);
            this.cmbWydaniaOddzialy.TabIndex = 10;
            // 
            // txtWydaniaOddzialy
            // 
            this.txtWydaniaOddzialy.Location = new System.Drawing.Point(187, 186);
            this.txtWydaniaOddzialy.Name = "txtWydaniaOddzialy";
            this.txtWydaniaOddzialy.Size = new System.Drawing.Size(168, 20);
            this.txtWydaniaOddzialy.TabIndex = 11;
            this.txtWydaniaOddzialy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWydaniaOddzialy.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtWydaniaOddzialy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtWydaniaOddzialy.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 189);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 13);
            this.label6.TabIndex = 111;
            this.label6.Text = "Wydania na oddziały:";
            // 
            // cmbDodatkowe1
            // 
            this.cmbDodatkowe1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDodatkowe1.FormattingEnabled = true;
            this.cmbDodatkowe1.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbDodatkowe1.Location = new System.Drawing.Point(139, 342);
            this.cmbDodatkowe1.Name = "cmbDodatkowe1";
            this.cmbDodatkowe1.Size = new System.Drawing.Size(46, 21);
            this.cmbDodatkowe1.TabIndex = 24;
            // 
            // txtDodatkowe1
            // 
            this.txtDodatkowe1.Location = new System.Drawing.Point(187, 342);
            this.txtDodatkowe1.Name = "txtDodatkowe1";
            this.txtDodatkowe1.Size = new System.Drawing.Size(168, 20);
            this.txtDodatkowe1.TabIndex = 25;
            this.txtDodatkowe1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDodatkowe1.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtDodatkowe1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtDodatkowe1.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // lDodatkowe1
            // 
            this.lDodatkowe1.AutoSize = true;
            this.lDodatkowe1.Location = new System.Drawing.Point(12, 345);
            this.lDodatkowe1.Name = "lDodatkowe1";
            this.lDodatkowe1.Size = new System.Drawing.Size(96, 13);
            this.lDodatkowe1.TabIndex = 114;
            this.lDodatkowe1.Text = "Pole dodatkowe 1:";
            // 
            // cmbDodatkowe2
            // 
            this.cmbDodatkowe2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDodatkowe2.FormattingEnabled = true;
            this.cmbDodatkowe2.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbDodatkowe2.Location = new System.Drawing.Point(139, 368);
            this.cmbDodatkowe2.Name = "cmbDodatkowe2";
            this.cmbDodatkowe2.Size = new System.Drawing.Size(46, 21);
            this.cmbDodatkowe2.TabIndex = 26;
            // 
            // txtDodatkowe2
            // 
            this.txtDodatkowe2.Location = new System.Drawing.Point(187, 368);
            this.txtDodatkowe2.Name = "txtDodatkowe2";
            this.txtDodatkowe2.Size = new System.Drawing.Size(168, 20);
            this.txtDodatkowe2.TabIndex = 27;
            this.txtDodatkowe2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDodatkowe2.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtDodatkowe2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtDodatkowe2.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // lDodatkowe2
            // 
            this.lDodatkowe2.AutoSize = true;
            this.lDodatkowe2.Location = new System.Drawing.Point(12, 371);
            this.lDodatkowe2.Name = "lDodatkowe2";
            this.lDodatkowe2.Size = new System.Drawing.Size(96, 13);
            this.lDodatkowe2.TabIndex = 117;
            this.lDodatkowe2.Text = "Pole dodatkowe 2:";
            // 
            // cmbDodatkowe3
            // 
            this.cmbDodatkowe3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDodatkowe3.FormattingEnabled = true;
            this.cmbDodatkowe3.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbDodatkowe3.Location = new System.Drawing.Point(139, 394);
            this.cmbDodatkowe3.Name = "cmbDodatkowe3";
            this.cmbDodatkowe3.Size = new System.Drawing.Size(46, 21);
            this.cmbDodatkowe3.TabIndex = 28;
            // 
            // txtDodatkowe3
            // 
            this.txtDodatkowe3.Location = new System.Drawing.Point(187, 394);
            this.txtDodatkowe3.Name = "txtDodatkowe3";
            this.txtDodatkowe3.Size = new System.Drawing.Size(168, 20);
            this.txtDodatkowe3.TabIndex = 29;
            this.txtDodatkowe3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDodatkowe3.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtDodatkowe3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtDodatkowe3.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // lDodatkowe3
            // 
            this.lDodatkowe3.AutoSize = true;
            this.lDodatkowe3.Location = new System.Drawing.Point(12, 397);
            this.lDodatkowe3.Name = "lDodatkowe3";
            this.lDodatkowe3.Size = new System.Drawing.Size(96, 13);
            this.lDodatkowe3.TabIndex = 120;
            this.lDodatkowe3.Text = "Pole dodatkowe 3:";
            // 
            // cmdSaveFilter
            // 
            this.cmdSaveFilter.Location = new System.Drawing.Point(83, 451);
            this.cmdSaveFilter.Name = "cmdSaveFilter";
            this.cmdSaveFilter.Size = new System.Drawing.Size(83, 27);
            this.cmdSaveFilter.TabIndex = 32;
            this.cmdSaveFilter.Text = "&Zapisz filtr";
            this.cmdSaveFilter.UseVisualStyleBackColor = true;
            this.cmdSaveFilter.Click += new System.EventHandler(this.cmdSaveFilter_Click);
            // 
            // cmbFiltry
            // 
            this.cmbFiltry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltry.FormattingEnabled = true;
            this.cmbFiltry.Location = new System.Drawing.Point(83, 484);
            this.cmbFiltry.Name = "cmbFiltry";
            this.cmbFiltry.Size = new System.Drawing.Size(272, 21);
            this.cmbFiltry.TabIndex = 33;
            this.cmbFiltry.SelectedIndexChanged += new System.EventHandler(this.cmbFiltry_SelectedIndexChanged);
            // 
            // lFiltr
            // 
            this.lFiltr.AutoSize = true;
            this.lFiltr.Location = new System.Drawing.Point(13, 487);
            this.lFiltr.Name = "lFiltr";
            this.lFiltr.Size = new System.Drawing.Size(64, 13);
            this.lFiltr.TabIndex = 123;
            this.lFiltr.Text = "Wybierz filtr:";
            // 
            // cmdDeleteFilter
            // 
            this.cmdDeleteFilter.Location = new System.Drawing.Point(364, 480);
            this.cmdDeleteFilter.Name = "cmdDeleteFilter";
            this.cmdDeleteFilter.Size = new System.Drawing.Size(83, 27);
            this.cmdDeleteFilter.TabIndex = 34;
            this.cmdDeleteFilter.Text = "&Usuń filtr";
            this.cmdDeleteFilter.UseVisualStyleBackColor = true;
            this.cmdDeleteFilter.Click += new System.EventHandler(this.cmdDeleteFilter_Click);
            // 
            // cmbWystawioneNaAllegro
            // 
            this.cmbWystawioneNaAllegro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWystawioneNaAllegro.FormattingEnabled = true;
            this.cmbWystawioneNaAllegro.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbWystawioneNaAllegro.Location = new System.Drawing.Point(139, 238);
            this.cmbWystawioneNaAllegro.Name = "cmbWystawioneNaAllegro";
            this.cmbWystawioneNaAllegro.Size = new System.Drawing.Size(46, 21);
            this.cmbWystawioneNaAllegro.TabIndex = 14;
            // 
            // txtWystawioneNaAllegro
            // 
            this.txtWystawioneNaAllegro.Location = new System.Drawing.Point(187, 238);
            this.txtWystawioneNaAllegro.Name = "txtWystawioneNaAllegro";
            this.txtWystawioneNaAllegro.Size = new System.Drawing.Size(168, 20);
            this.txtWystawioneNaAllegro.TabIndex = 15;
            this.txtWystawioneNaAllegro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWystawioneNaAllegro.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtWystawioneNaAllegro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtIloscKeyPress);
            this.txtWystawioneNaAllegro.Leave += new System.EventHandler(this.TxtIloscLeave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 241);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(118, 13);
            this.label7.TabIndex = 127;
            this.label7.Text = "Wystawione na Allegro:";
            // 
            // cmbRuchTowaruDzis
            // 
            this.cmbRuchTowaruDzis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRuchTowaruDzis.FormattingEnabled = true;
            this.cmbRuchTowaruDzis.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbRuchTowaruDzis.Location = new System.Drawing.Point(139, 160);
            this.cmbRuchTowaruDzis.Name = "cmbRuchTowaruDzis";
            this.cmbRuchTowaruDzis.Size = new System.Drawing.Size(46, 21);
            this.cmbRuchTowaruDzis.TabIndex = 8;
            // 
            // txtRuchTowaruDzis
            // 
            this.txtRuchTowaruDzis.Location = new System.Drawing.Point(187, 160);
            this.txtRuchTowaruDzis.Name = "txtRuchTowaruDzis";
            this.txtRuchTowaruDzis.Size = new System.Drawing.Size(168, 20);
            this.txtRuchTowaruDzis.TabIndex = 9;
            this.txtRuchTowaruDzis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRuchTowaruDzis.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtRuchTowaruDzis.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtWartoscKeyPress);
            this.txtRuchTowaruDzis.Leave += new System.EventHandler(this.TxtWartoscLeave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 163);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 13);
            this.label8.TabIndex = 130;
            this.label8.Text = "Ruch towaru dziś:";
            // 
            // frmZamowienia_Filter
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(453, 511);
            this.Controls.Add(this.cmbRuchTowaruDzis);
            this.Controls.Add(this.txtRuchTowaruDzis);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbWystawioneNaAllegro);
            this.Controls.Add(this.txtWystawioneNaAllegro);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmdDeleteFilter);
            this.Controls.Add(this.lFiltr);
            this.Controls.Add(this.cmbFiltry);
            this.Controls.Add(this.cmdSaveFilter);
            this.Controls.Add(this.cmbDodatkowe3);
            this.Controls.Add(this.txtDodatkowe3);
            this.Controls.Add(this.lDodatkowe3);
            this.Controls.Add(this.cmbDodatkowe2);
            this.Controls.Add(this.txtDodatkowe2);
            this.Controls.Add(this.lDodatkowe2);
            this.Controls.Add(this.cmbDodatkowe1);
            this.Controls.Add(this.txtDodatkowe1);
            this.Controls.Add(this.lDodatkowe1);
            this.Controls.Add(this.cmbWydaniaOddzialy);
            this.Controls.Add(this.txtWydaniaOddzialy);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbStanAktualny);
            this.Controls.Add(this.txtStanAktualny);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.cmbWyliczane);
            this.Controls.Add(this.txtWyliczane);
            this.Controls.Add(this.lWyliczane);
            this.Controls.Add(this.cmbStanRezerwowy);
            this.Controls.Add(this.txtStanRezerwowy);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.cmbStanMinimalny);
            this.Controls.Add(this.txtStanMinimalny);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbIloscZamowiona);
            this.Controls.Add(this.txtIloscZamowiona);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cmbRuchTowaru3);
            this.Controls.Add(this.txtRuchTowaru3);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbRuchTowaru7);
            this.Controls.Add(this.txtRuchTowaru7);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbRuchTowaru);
            this.Controls.Add(this.txtRuchTowaru);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmZamowienia_Filter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtr";
            this.Load += new System.EventHandler(this.frmZamowienia_Filter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private Button cmdCancel;
        private Button cmdOK;
        /// <summary>
        /// Operator rows are public, so code outside the form can read the chosen operators and
        /// values.
        /// </summary>
        public ComboBox cmbStanAktualny;
        public TextBox txtStanAktualny;
        private Label label20;
        public ComboBox cmbWyliczane;
        public TextBox txtWyliczane;
        private Label lWyliczane;
        public ComboBox cmbStanRezerwowy;
        public TextBox txtStanRezerwowy;
        private Label label19;
        public ComboBox cmbStanMinimalny;
        public TextBox txtStanMinimalny;
        private Label label4;
        public ComboBox cmbIloscZamowiona;
        public TextBox txtIloscZamowiona;
        private Label label12;
        public ComboBox cmbRuchTowaru3;
        public TextBox txtRuchTowaru3;
        private Label label13;
        public TextBox txtSymbol;
        private Label label3;
        public TextBox txtNazwa;
        private Label label2;
        public ComboBox cmbRuchTowaru7;
        public TextBox txtRuchTowaru7;
        private Label label10;
        public ComboBox cmbRuchTowaru;
        public TextBox txtRuchTowaru;
        private Label label5;
        public ComboBox cmbWydaniaOddzialy;
        public TextBox txtWydaniaOddzialy;
        private Label label6;
        /// <summary>
        /// Written as f_Autor with each saved filter, passed through CutToLength(60) before the
        /// insert.
        /// </summary>
        private string _userLogin = string.Empty;
        public ComboBox cmbDodatkowe1;
        public TextBox txtDodatkowe1;
        private Label lDodatkowe1;
        public ComboBox cmbDodatkowe2;
        public TextBox txtDodatkowe2;
        private Label lDodatkowe2;
        public ComboBox cmbDodatkowe3;
        public TextBox txtDodatkowe3;
        private Label lDodatkowe3;
        private Button cmdSaveFilter;
        /// <summary>
        /// Holds ComboItem entries and is filled only by ReadFiltry.
        /// </summary>
        private ComboBox cmbFiltry;
        private Label lFiltr;
        private Button cmdDeleteFilter;
        public ComboBox cmbWystawioneNaAllegro;
        public TextBox txtWystawioneNaAllegro;
        private Label label7;
        public ComboBox cmbRuchTowaruDzis;
        public TextBox txtRuchTowaruDzis;
        private Label label8;
    }
}
