/*
 * Shows an operator login dialog. The constructor reads connection settings, loads every row of
 * pd_Uzytkownik into the operator combo and selects the first one; a failure is only logged, which
 * leaves the list empty. On OK, the chosen operator's id and login and the typed password are
 * copied into properties that only this form sets. With no operator selected, the click is turned
 * into DialogResult.None so the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Logowanie operatora: lista operatorów z bazy SGT (pd_Uzytkownik) i hasło.
    /// </summary>
    public class frmLogin : Form {
        /// <summary>
        /// Identyfikator wybranego operatora (uz_Id).
        /// </summary>
        public int Id { get; private set; }
        /// <summary>
        /// Login wybranego operatora (uz_Identyfikator).
        /// </summary>
        public string User { get; private set; }
        /// <summary>
        /// Password text exactly as typed, neither trimmed nor checked here; it is set only by a
        /// successful OK click.
        /// </summary>
        public string Password { get; private set; }
        public frmLogin() {
            InitializeComponent();
            try {
                ConnectionsSettings o = new ConnectionsSettings();
                o.Read();
                using(SqlConnection conn = new SqlConnection(o.GetConnectionStringSGT()))
                using(SqlCommand cmd = new SqlCommand("SELECT uz_Id, uz_Identyfikator, uz_Imie, uz_Nazwisko FROM pd_Uzytkownik ORDER BY uz_Identyfikator",conn)) {
                    conn.Open();
                    using(SqlDataReader dr = cmd.ExecuteReader()) {
                        while(dr.Read()) {
                            // First and last name joined and trimmed; a DBNull formats as empty,
                            // so both missing gives length 0. Example: login "op1", first name
                            // "Anna", last name NULL gives "Anna", so the item text is "op1
                            // (Anna)".
                            string nazwa = String.Format("{0} {1}",dr[2],dr[3]).Trim();
                            // Value holds uz_Id as int and ValueEx holds the login string;
                            // cmdOK_Click casts them back to those types.
                            cmbOperator.Items.Add(new ComboItem() {
                                Text = nazwa.Length > 0 ? String.Format("{0} ({1})",dr.GetString(1),nazwa) : dr.GetString(1),
                                Value = dr.GetInt32(0),
                                ValueEx = dr.GetString(1)
                            });
                        }
                    }
                }
            } catch(Exception ex) {
                // The exception is swallowed and the constructor goes on, so the form opens with
                // whatever items were added before the failure.
                CommonTools.WriteToLog(String.Format("Lista operatorów: {0}",ex.Message));
            }
            // The first operator is selected only when rows were loaded; otherwise SelectedItem
            // stays null and OK refuses to close.
            if(cmbOperator.Items.Count > 0) { cmbOperator.SelectedIndex = 0; }
        }
        private void cmdOK_Click(object sender,EventArgs e) {
            ComboItem item = cmbOperator.SelectedItem as ComboItem;
            if(item == null) {
                // The button's DialogResult OK would close the form after this handler; setting
                // None cancels that close.
                DialogResult = DialogResult.None;
                return;
            }
            Id = (int)item.Value;
            User = (string)item.ValueEx;
            Password = txtHaslo.Text;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private Label lOperator;
        private ComboBox cmbOperator;
        private Label lHaslo;
        private TextBox txtHaslo;
        private Button cmdOK;
        private Button cmdCancel;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lOperator = new System.Windows.Forms.Label();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.lHaslo = new System.Windows.Forms.Label();
            this.txtHaslo = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lOperator.AutoSize = true;
            this.lOperator.Location = new System.Drawing.Point(12,15);
            this.lOperator.Name = "lOperator";
            this.lOperator.Text = "Operator:";
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.Location = new System.Drawing.Point(80,12);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(220,21);
            this.cmbOperator.TabIndex = 0;

            this.lHaslo.AutoSize = true;
            this.lHaslo.Location = new System.Drawing.Point(12,42);
            this.lHaslo.Name = "lHaslo";
            this.lHaslo.Text = "Hasło:";
            this.txtHaslo.Location = new System.Drawing.Point(80,39);
            this.txtHaslo.Name = "txtHaslo";
            this.txtHaslo.PasswordChar = '*';
            this.txtHaslo.Size = new System.Drawing.Size(220,20);
            this.txtHaslo.TabIndex = 1;

            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(144,70);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75,27);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);

            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(225,70);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75,27);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(312,106);
            this.Controls.Add(this.lOperator);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.lHaslo);
            this.Controls.Add(this.txtHaslo);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logowanie";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
