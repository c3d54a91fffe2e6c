/*
 * Edits ProgramParameters. The constructor reads them, fills the operator list and four checklists
 * from dictionary tables through the open connection, builds four field combos and selects the
 * first operator. The warehouse, group and feature checklists show one operator at a time: each
 * selection change first stores the current ticks in that operator's dictionary entries and then
 * loads the new operator's ticks. OK stores the visible operator once more, copies the shared
 * settings and writes everything; Cancel writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Parametry programu: dla każdego operatora magazyny, grupy i cechy towarów, a wspólnie oddziały,
    /// pola stanu rezerwowego i pól dodatkowych oraz reguła wyliczania.
    /// </summary>
    public class frmParametry : Form {
        /// <summary>
        /// Borrowed connection that must already be open; the form neither opens nor disposes it.
        /// </summary>
        private SqlConnection _connection;
        private ProgramParameters _parameters = new ProgramParameters();
        /// <summary>
        /// uz_Id whose ticks the checklists show; 0 means no operator yet, so KeepOperator skips
        /// saving.
        /// </summary>
        private int _operator = 0;
        public frmParametry(SqlConnection connection) {
            InitializeComponent();
            _connection = connection;
            _parameters.Read();
            FillList(lbOperatorzy.Items,"SELECT uz_Id, uz_Identyfikator FROM pd_Uzytkownik ORDER BY uz_Identyfikator");
            FillList(clbMagazyny.Items,"SELECT mag_Id, mag_Symbol + ' - ' + mag_Nazwa FROM sl_Magazyn ORDER BY mag_Symbol");
            FillList(clbGrupy.Items,"SELECT grt_Id, grt_Nazwa FROM sl_GrupaTw ORDER BY grt_Nazwa");
            FillList(clbCechy.Items,"SELECT ctw_Id, ctw_Nazwa FROM sl_CechaTw ORDER BY ctw_Nazwa");
            FillList(clbOddzialy.Items,"SELECT kh_Id, kh_Symbol FROM kh__Kontrahent ORDER BY kh_Symbol");
            // Branches are shared by all operators, so they are ticked once here; the per-operator
            // lists get their ticks in lbOperatorzy_SelectedIndexChanged.
            SetChecked(clbOddzialy,_parameters.Oddzialy);
            // Pozycja 0 to "brak", pozycje 1-8 to nazwy pól dodatkowych towaru z tw_Parametr.
            List<ComboItem> pola = new List<ComboItem>() { new ComboItem() { Text = "(brak)",Value = 0 } };
            using(SqlCommand cmd = new SqlCommand("SELECT twp_Nazwa1, twp_Nazwa2, twp_Nazwa3, twp_Nazwa4, twp_Nazwa5, twp_Nazwa6, twp_Nazwa7, twp_Nazwa8 FROM tw_Parametr",_connection))
            using(SqlDataReader dr = cmd.ExecuteReader()) {
                // row is false when tw_Parametr has no row, and then every item shows only its
                // number, such as "3. ".
                bool row = dr.Read();
                for(int i = 1; i <= 8; i++) {
                    // Reader columns are 0-based while field numbers run 1-8, hence i - 1.
                    // Example: twp_Nazwa3 = "Kolor" gives the item "3. Kolor" with Value 3.
                    string nazwa = row && !dr.IsDBNull(i - 1) ? dr.GetString(i - 1) : String.Empty;
                    pola.Add(new ComboItem() { Text = String.Format("{0}. {1}",i,nazwa),Value = i });
                }
            }
            foreach(ComboBox cmb in new ComboBox[] { cmbStanRezerwowy,cmbDodatkowe1,cmbDodatkowe2,cmbDodatkowe3 }) {
                cmb.Items.AddRange(pola.ToArray());
                // "(brak)" is selected first, so each combo has an item selected before the stored
                // field number is applied.
                cmb.SelectedIndex = 0;
            }
            CommonTools.SelectItem(cmbStanRezerwowy,_parameters.PoleStanRezerwowy);
            CommonTools.SelectItem(cmbDodatkowe1,_parameters.PoleDodatkowe1);
            CommonTools.SelectItem(cmbDodatkowe2,_parameters.PoleDodatkowe2);
            CommonTools.SelectItem(cmbDodatkowe3,_parameters.PoleDodatkowe3);
            txtRegula.Text = _parameters.RegulaWyliczana;
            // Setting SelectedIndex raises SelectedIndexChanged, which loads the first operator's
            // ticks; _operator is still 0, so nothing is saved under a wrong id.
            if(lbOperatorzy.Items.Count > 0) { lbOperatorzy.SelectedIndex = 0; }
        }
        private void FillList(System.Collections.IList items,string sql) {
            using(SqlCommand cmd = new SqlCommand(sql,_connection))
            using(SqlDataReader dr = cmd.ExecuteReader()) {
                while(dr.Read()) {
                    // Column 0 must be an int id and column 1 a string label; the warehouse query
                    // builds its label as symbol and name joined by " - ".
                    items.Add(new ComboItem() { Value = dr.GetInt32(0),Text = dr.GetString(1) });
                }
            }
        }
        private static void SetChecked(CheckedListBox list,List<int> ids) {
            for(int i = 0; i < list.Items.Count; i++) {
                // A null list, as for an operator with no entry, unticks every item.
                list.SetItemChecked(i,ids != null && ids.Contains((int)((ComboItem)list.Items[i]).Value));
            }
        }
        private static List<int> GetChecked(CheckedListBox list) {
            List<int> ids = new List<int>();
            foreach(ComboItem item in list.CheckedItems) { ids.Add((int)item.Value); }
            return ids;
        }
        /// <summary>
        /// Zaznaczenia bieżącego operatora do słownika parametrów; operator bez zaznaczeń nie ma wpisu.
        /// </summary>
        private static void Keep(Dictionary<int,List<int>> dictionary,int userId,CheckedListBox list) {
            List<int> ids = GetChecked(list);
            if(ids.Count > 0) { dictionary[userId] = ids; } else { dictionary.Remove(userId); }
        }
        private void KeepOperator() {
            // Before any operator has been shown there are no ticks to store.
            if(_operator == 0) { return; }
            Keep(_parameters.Magazyny,_operator,clbMagazyny);
            Keep(_parameters.GrupyTowarowe,_operator,clbGrupy);
            Keep(_parameters.Cechy,_operator,clbCechy);
        }
        private void lbOperatorzy_SelectedIndexChanged(object sender,EventArgs e) {
            // Must run before _operator changes; otherwise the visible ticks would be lost or
            // filed under the newly selected operator.
            KeepOperator();
            ComboItem item = lbOperatorzy.SelectedItem as ComboItem;
            // A null selection sets 0, so the next KeepOperator call is skipped.
            _operator = item == null ? 0 : (int)item.Value;
            List<int> ids;
            SetChecked(clbMagazyny,_parameters.Magazyny.TryGetValue(_operator,out ids) ? ids : null);
            SetChecked(clbGrupy,_parameters.GrupyTowarowe.TryGetValue(_operator,out ids) ? ids : null);
            SetChecked(clbCechy,_parameters.Cechy.TryGetValue(_operator,out ids) ? ids : null);
        }
        private void cmdOK_Click(object sender,EventArgs e) {
            // The visible operator's ticks are otherwise stored only on a selection change, so
            // they are saved here before writing.
            KeepOperator();
            _parameters.Oddzialy = GetChecked(clbOddzialy);
            // The cast relies on each combo holding the ComboItems built in the constructor, with
            // index 0 selected as a fallback.
            _parameters.PoleStanRezerwowy = (int)((ComboItem)cmbStanRezerwowy.SelectedItem).Value;
            _parameters.PoleDodatkowe1 = (int)((ComboItem)cmbDodatkowe1.SelectedItem).Value;
            _parameters.PoleDodatkowe2 = (int)((ComboItem)cmbDodatkowe2.SelectedItem).Value;
            _parameters.PoleDodatkowe3 = (int)((ComboItem)cmbDodatkowe3.SelectedItem).Value;
            _parameters.RegulaWyliczana = txtRegula.Text.Trim();
            _parameters.Write();
            // This button has no designer DialogResult, so the result is set here and the form
            // closes only after Write has completed.
            DialogResult = DialogResult.OK;
            Close();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private Label lOperatorzy;
        private ListBox lbOperatorzy;
        private Label lMagazyny;
        private CheckedListBox clbMagazyny;
        private Label lGrupy;
        private CheckedListBox clbGrupy;
        private Label lCechy;
        private CheckedListBox clbCechy;
        private GroupBox grpWspolne;
        private Label lOddzialy;
        private CheckedListBox clbOddzialy;
        private Label lStanRezerwowy;
        private ComboBox cmbStanRezerwowy;
        private Label lDodatkowe1;
        private ComboBox cmbDodatkowe1;
        private Label lDodatkowe2;
        private ComboBox cmbDodatkowe2;
        private Label lDodatkowe3;
        private ComboBox cmbDodatkowe3;
        private Label lRegula;
        private TextBox txtRegula;
        private Label lRegulaInfo;
        private Button cmdOK;
        /// <summary>
        /// Cancel has DialogResult Cancel and no handler, so edits held in _parameters are never
        /// written.
        /// </summary>
        private Button cmdCancel;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lOperatorzy = new System.Windows.Forms.Label();
            this.lbOperatorzy = new System.Windows.Forms.ListBox();
            this.lMagazyny = new System.Windows.Forms.Label();
            this.clbMagazyny = new System.Windows.Forms.CheckedListBox();
            this.lGrupy = new System.Windows.Forms.Label();
            this.clbGrupy = new System.Windows.Forms.CheckedListBox();
            this.lCechy = new System.Windows.Forms.Label();
            this.clbCechy = new System.Windows.Forms.CheckedListBox();
            this.grpWspolne = new System.Windows.Forms.GroupBox();
            this.lOddzialy = new System.Windows.Forms.Label();
            this.clbOddzialy = new System.Windows.Forms.CheckedListBox();
            this.lStanRezerwowy = new System.Windows.Forms.Label();
            this.cmbStanRezerwowy = new System.Windows.Forms.ComboBox();
            this.lDodatkowe1 = new System.Windows.Forms.Label();
            this.cmbDodatkowe1 = new System.Windows.Forms.ComboBox();
            this.lDodatkowe2 = new System.Windows.Forms.Label();
            this.cmbDodatkowe2 = new System.Windows.Forms.ComboBox();
            this.lDodatkowe3 = new System.Windows.Forms.Label();
            this.cmbDodatkowe3 = new System.Windows.Forms.ComboBox();
            this.lRegula = new System.Windows.Forms.Label();
            this.txtRegula = new System.Windows.Forms.TextBox();
            this.lRegulaInfo = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpWspolne.SuspendLayout();
            this.SuspendLayout();

            this.lOperatorzy.AutoSize = true;
            this.lOperatorzy.Location = new System.Drawing.Point(12,9);
            this.lOperatorzy.Name = "lOperatorzy";
            this.lOperatorzy.Text = "Operatorzy:";
            this.lbOperatorzy.Location = new System.Drawing.Point(12,25);
            this.lbOperatorzy.Name = "lbOperatorzy";
            this.lbOperatorzy.Size = new System.Drawing.Size(150,238);
            this.lbOperatorzy.TabIndex = 0;
            this.lbOperatorzy.SelectedIndexChanged += new System.EventHandler(this.lbOperatorzy_SelectedIndexChanged);

            this.lMagazyny.AutoSize = true;
            this.lMagazyny.Location = new System.Drawing.Point(172,9);
            this.lMagazyny.Name = "lMagazyny";
            this.lMagazyny.Text = "Magazyny:";
            this.clbMagazyny.CheckOnClick = true;
            this.clbMagazyny.Location = new System.Drawing.Point(172,25);
            this.clbMagazyny.Name = "clbMagazyny";
            this.clbMagazyny.Size = new System.Drawing.Size(180,238);
            this.clbMagazyny.TabIndex = 1;

            this.lGrupy.AutoSize = true;
            this.lGrupy.Location = new System.Drawing.Point(362,9);
            this.lGrupy.Name = "lGrupy";
            this.lGrupy.Text = "Grupy towarów:";
            this.clbGrupy.CheckOnClick = true;
            this.clbGrupy.Location = new System.Drawing.Point(362,25);
            this.clbGrupy.Name = "clbGrupy";
            this.clbGrupy.Size = new System.Drawing.Size(180,238);
            this.clbGrupy.TabIndex = 2;

            this.lCechy.AutoSize = true;
            this.lCechy.Location = new System.Drawing.Point(552,9);
            this.lCechy.Name = "lCechy";
            this.lCechy.Text = "Cechy towarów:";
            this.clbCechy.CheckOnClick = true;
            this.clbCechy.Location = new System.Drawing.Point(552,25);
            this.clbCechy.Name = "clbCechy";
            this.clbCechy.Size = new System.Drawing.Size(180,238);
            this.clbCechy.TabIndex = 3;

            this.grpWspolne.Controls.Add(this.lOddzialy);
            this.grpWspolne.Controls.Add(this.clbOddzialy);
            this.grpWspolne.Controls.Add(this.lStanRezerwowy);
            this.grpWspolne.Controls.Add(this.cmbStanRezerwowy);
            this.grpWspolne.Controls.Add(this.lDodatkowe1);
            this.grpWspolne.Controls.Add(this.cmbDodatkowe1);
            this.grpWspolne.Controls.Add(this.lDodatkowe2);
            this.grpWspolne.Controls.Add(this.cmbDodatkowe2);
            this.grpWspolne.Controls.Add(this.lDodatkowe3);
            this.grpWspolne.Controls.Add(this.cmbDodatkowe3);
            this.grpWspolne.Controls.Add(this.lRegula);
            this.grpWspolne.Controls.Add(this.txtRegula);
            this.grpWspolne.Controls.Add(this.lRegulaInfo);
            this.grpWspolne.Location = new System.Drawing.Point(12,272);
            this.grpWspolne.Name = "grpWspolne";
            this.grpWspolne.Size = new System.Drawing.Size(720,200);
            this.grpWspolne.TabIndex = 4;
            this.grpWspolne.TabStop = false;
            this.grpWspolne.Text = "Wszyscy operatorzy";

            this.lOddzialy.AutoSize = true;
            this.lOddzialy.Location = new System.Drawing.Point(8,18);
            this.lOddzialy.Name = "lOddzialy";
            this.lOddzialy.Text = "Oddziały (kontrahenci):";
            this.clbOddzialy.CheckOnClick = true;
            this.clbOddzialy.Location = new System.Drawing.Point(8,34);
            this.clbOddzialy.Name = "clbOddzialy";
            this.clbOddzialy.Size = new System.Drawing.Size(200,154);
            this.clbOddzialy.TabIndex = 0;

            this.lStanRezerwowy.AutoSize = true;
            this.lStanRezerwowy.Location = new System.Drawing.Point(220,21);
            this.lStanRezerwowy.Name = "lStanRezerwowy";
            this.lStanRezerwowy.Text = "Pole stanu rezerwowego:";
            this.cmbStanRezerwowy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStanRezerwowy.Location = new System.Drawing.Point(370,18);
            this.cmbStanRezerwowy.Name = "cmbStanRezerwowy";
            this.cmbStanRezerwowy.Size = new System.Drawing.Size(200,21);
            this.cmbStanRezerwowy.TabIndex = 1;

            this.lDodatkowe1.AutoSize = true;
            this.lDodatkowe1.Location = new System.Drawing.Point(220,48);
            this.lDodatkowe1.Name = "lDodatkowe1";
            this.lDodatkowe1.Text = "Pole dodatkowe 1:";
            this.cmbDodatkowe1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDodatkowe1.Location = new System.Drawing.Point(370,45);
            this.cmbDodatkowe1.Name = "cmbDodatkowe1";
            this.cmbDodatkowe1.Size = new System.Drawing.Size(200,21);
            this.cmbDodatkowe1.TabIndex = 2;

            this.lDodatkowe2.AutoSize = true;
            this.lDodatkowe2.Location = new System.Drawing.Point(220,75);
            this.lDodatkowe2.Name = "lDodatkowe2";
            this.lDodatkowe2.Text = "Pole dodatkowe 2:";
            this.cmbDodatkowe2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDodatkowe2.Location = new System.Drawing.Point(370,72);
            this.cmbDodatkowe2.Name = "cmbDodatkowe2";
            this.cmbDodatkowe2.Size = new System.Drawing.Size(200,21);
            this.cmbDodatkowe2.TabIndex = 3;

            this.lDodatkowe3.AutoSize = true;
            this.lDodatkowe3.Location = new System.Drawing.Point(220,102);
            this.lDodatkowe3.Name = "lDodatkowe3";
            this.lDodatkowe3.Text = "Pole dodatkowe 3:";
            this.cmbDodatkowe3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDodatkowe3.Location = new System.Drawing.Point(370,99);
            this.cmbDodatkowe3.Name = "cmbDodatkowe3";
            this.cmbDodatkowe3.Size = new System.Drawing.Size(200,21);
            this.cmbDodatkowe3.TabIndex = 4;

            this.lRegula.AutoSize = true;
            this.lRegula.Location = new System.Drawing.Point(220,129);
            this.lRegula.Name = "lRegula";
            this.lRegula.Text = "Reguła wyliczania:";
            this.txtRegula.Location = new System.Drawing.Point(370,126);
            this.txtRegula.MaxLength = 255;
            this.txtRegula.Name = "txtRegula";
            this.txtRegula.Size = new System.Drawing.Size(340,20);
            this.txtRegula.TabIndex = 5;
            this.lRegulaInfo.Location = new System.Drawing.Point(220,150);
            this.lRegulaInfo.Name = "lRegulaInfo";
            this.lRegulaInfo.Size = new System.Drawing.Size(490,44);
            this.lRegulaInfo.Text = "Wyrażenie kolumny listy towarów, np. StanMinimalny - StanAktualny. Kolumny: RuchTowaru, RuchTowaru7, RuchTowaru3, RuchTowaruDzis, WydaniaOddzialy, StanAktualny, StanMinimalny, WystawioneAllegro, IloscZamowiona, StanRezerwowy, Dodatkowe1, Dodatkowe2, Dodatkowe3.";

            this.cmdOK.Location = new System.Drawing.Point(576,480);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75,27);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);

            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(657,480);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75,27);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(744,516);
            this.Controls.Add(this.lOperatorzy);
            this.Controls.Add(this.lbOperatorzy);
            this.Controls.Add(this.lMagazyny);
            this.Controls.Add(this.clbMagazyny);
            this.Controls.Add(this.lGrupy);
            this.Controls.Add(this.clbGrupy);
            this.Controls.Add(this.lCechy);
            this.Controls.Add(this.clbCechy);
            this.Controls.Add(this.grpWspolne);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmParametry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametry programu";
            this.grpWspolne.ResumeLayout(false);
            this.grpWspolne.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
