/*
 * Edits two sets of SQL Server connection settings, SGT and Sello, each with a server, a database
 * and either Windows authentication or a user and password. The constructor fills the fields from
 * ConnectionsSettings.Read. The test buttons check a settings object built from the fields as
 * typed. Only OK writes the settings, and the button's DialogResult then closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Konfiguracja połączeń ze źródłami danych SGT i Sello. OK zapisuje ustawienia, Anuluj nie zapisuje nic.
    /// </summary>
    public class frmConnectionsConfig : Form {
        public frmConnectionsConfig() {
            InitializeComponent();
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            txtSerwerSGT.Text = o.DataSourceSGT;
            chkWindowsSGT.Checked = o.IntegratedSecuritySGT;
            txtUzytkownikSGT.Text = o.UserSGT;
            txtHasloSGT.Text = o.PasswordSGT;
            txtBazaSGT.Text = o.DatabaseSGT;
            txtSerwerSello.Text = o.DataSourceSello;
            chkWindowsSello.Checked = o.IntegratedSecuritySello;
            txtUzytkownikSello.Text = o.UserSello;
            txtHasloSello.Text = o.PasswordSello;
            txtBazaSello.Text = o.DatabaseSello;
            // Setting Checked to its current value raises no CheckedChanged, so the enabled state
            // of the login fields is set explicitly here.
            chkWindows_CheckedChanged(null,EventArgs.Empty);
        }
        /// <summary>
        /// Ustawienia z pól okna.
        /// </summary>
        private ConnectionsSettings GetSettings() {
            // Server, user and database are trimmed; the password is kept exactly as typed.
            return new ConnectionsSettings() {
                DataSourceSGT = txtSerwerSGT.Text.Trim(),
                IntegratedSecuritySGT = chkWindowsSGT.Checked,
                UserSGT = txtUzytkownikSGT.Text.Trim(),
                PasswordSGT = txtHasloSGT.Text,
                DatabaseSGT = txtBazaSGT.Text.Trim(),
                DataSourceSello = txtSerwerSello.Text.Trim(),
                IntegratedSecuritySello = chkWindowsSello.Checked,
                UserSello = txtUzytkownikSello.Text.Trim(),
                PasswordSello = txtHasloSello.Text,
                DatabaseSello = txtBazaSello.Text.Trim(),
            };
        }
        /// <summary>
        /// One handler serves both checkboxes and updates both groups: Windows authentication
        /// disables the user and password fields.
        /// </summary>
        private void chkWindows_CheckedChanged(object sender,EventArgs e) {
            txtUzytkownikSGT.Enabled = txtHasloSGT.Enabled = !chkWindowsSGT.Checked;
            txtUzytkownikSello.Enabled = txtHasloSello.Enabled = !chkWindowsSello.Checked;
        }
        private void cmdTestSGT_Click(object sender,EventArgs e) {
            ConnectionsSettings o = GetSettings();
            Cursor = Cursors.WaitCursor;
            // The database check runs only after the connection test succeeds, which gives three
            // outcomes: no connection, valid, or not an SGT database.
            lTestSGT.Text = !o.ConnectionTestSGT() ? "Brak połączenia" : o.IsDatabaseSGT() ? "Połączenie poprawne" : "To nie jest baza SGT";
            Cursor = Cursors.Default;
        }
        private void cmdTestSello_Click(object sender,EventArgs e) {
            ConnectionsSettings o = GetSettings();
            Cursor = Cursors.WaitCursor;
            // This gives the same three-way result for Sello.
            lTestSello.Text = !o.ConnectionTestSello() ? "Brak połączenia" : o.IsDatabaseSello() ? "Połączenie poprawne" : "To nie jest baza Sello";
            Cursor = Cursors.Default;
        }
        private void cmdOK_Click(object sender,EventArgs e) {
            // Cancel has no handler, so closing the dialog any way other than OK leaves the stored
            // settings unchanged.
            GetSettings().Write();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private GroupBox grpSGT;
        private Label lSerwerSGT;
        private TextBox txtSerwerSGT;
        private CheckBox chkWindowsSGT;
        private Label lUzytkownikSGT;
        private TextBox txtUzytkownikSGT;
        private Label lHasloSGT;
        private TextBox txtHasloSGT;
        private Label lBazaSGT;
        private TextBox txtBazaSGT;
        private Button cmdTestSGT;
        private Label lTestSGT;
        private GroupBox grpSello;
        private Label lSerwerSello;
        private TextBox txtSerwerSello;
        private CheckBox chkWindowsSello;
        private Label lUzytkownikSello;
        private TextBox txtUzytkownikSello;
        private Label lHasloSello;
        private TextBox txtHasloSello;
        private Label lBazaSello;
        private TextBox txtBazaSello;
        private Button cmdTestSello;
        private Label lTestSello;
        private Button cmdOK;
        private Button cmdCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Both groups share the same layout, with the password boxes masked by '*'; through
        /// AcceptButton and CancelButton, Enter triggers OK and Esc triggers Cancel.
        /// </summary>
        private void InitializeComponent() {
            this.grpSGT = new System.Windows.Forms.GroupBox();
            this.lSerwerSGT = new System.Windows.Forms.Label();
            this.txtSerwerSGT = new System.Windows.Forms.TextBox();
            this.chkWindowsSGT = new System.Windows.Forms.CheckBox();
            this.lUzytkownikSGT = new System.Windows.Forms.Label();
            this.txtUzytkownikSGT = new System.Windows.Forms.TextBox();
            this.lHasloSGT = new System.Windows.Forms.Label();
            this.txtHasloSGT = new System.Windows.Forms.TextBox();
            this.lBazaSGT = new System.Windows.Forms.Label();
            this.txtBazaSGT = new System.Windows.Forms.TextBox();
            this.cmdTestSGT = new System.Windows.Forms.Button();
            this.lTestSGT = new System.Windows.Forms.Label();
            this.grpSello = new System.Windows.Forms.GroupBox();
            this.lSerwerSello = new System.Windows.Forms.Label();
            this.txtSerwerSello = new System.Windows.Forms.TextBox();
            this.chkWindowsSello = new System.Windows.Forms.CheckBox();
            this.lUzytkownikSello = new System.Windows.Forms.Label();
            this.txtUzytkownikSello = new System.Windows.Forms.TextBox();
            this.lHasloSello = new System.Windows.Forms.Label();
            this.txtHasloSello = new System.Windows.Forms.TextBox();
            this.lBazaSello = new System.Windows.Forms.Label();
            this.txtBazaSello = new System.Windows.Forms.TextBox();
            this.cmdTestSello = new System.Windows.Forms.Button();
            this.lTestSello = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpSGT.SuspendLayout();
            this.grpSello.SuspendLayout();
            this.SuspendLayout();

            this.grpSGT.Controls.Add(this.lSerwerSGT);
            this.grpSGT.Controls.Add(this.txtSerwerSGT);
            this.grpSGT.Controls.Add(this.chkWindowsSGT);
            this.grpSGT.Controls.Add(this.lUzytkownikSGT);
            this.grpSGT.Controls.Add(this.txtUzytkownikSGT);
            this.grpSGT.Controls.Add(this.lHasloSGT);
            this.grpSGT.Controls.Add(this.txtHasloSGT);
            this.grpSGT.Controls.Add(this.lBazaSGT);
            this.grpSGT.Controls.Add(this.txtBazaSGT);
            this.grpSGT.Controls.Add(this.cmdTestSGT);
            this.grpSGT.Controls.Add(this.lTestSGT);
            this.grpSGT.Location = new System.Drawing.Point(12,12);
            this.grpSGT.Name = "grpSGT";
            this.grpSGT.Size = new System.Drawing.Size(300,180);
            this.grpSGT.TabIndex = 0;
            this.grpSGT.TabStop = false;
            this.grpSGT.Text = "SGT";

            this.lSerwerSGT.AutoSize = true;
            this.lSerwerSGT.Location = new System.Drawing.Point(8,22);
            this.lSerwerSGT.Name = "lSerwerSGT";
            this.lSerwerSGT.Text = "Serwer:";
            this.txtSerwerSGT.Location = new System.Drawing.Point(100,19);
            this.txtSerwerSGT.Name = "txtSerwerSGT";
            this.txtSerwerSGT.Size = new System.Drawing.Size(190,20);
            this.txtSerwerSGT.TabIndex = 0;

            this.chkWindowsSGT.AutoSize = true;
            this.chkWindowsSGT.Location = new System.Drawing.Point(100,45);
            this.chkWindowsSGT.Name = "chkWindowsSGT";
            this.chkWindowsSGT.TabIndex = 1;
            this.chkWindowsSGT.Text = "Uwierzytelnianie Windows";
            this.chkWindowsSGT.CheckedChanged += new System.EventHandler(this.chkWindows_CheckedChanged);

            this.lUzytkownikSGT.AutoSize = true;
            this.lUzytkownikSGT.Location = new System.Drawing.Point(8,72);
            this.lUzytkownikSGT.Name = "lUzytkownikSGT";
            this.lUzytkownikSGT.Text = "Użytkownik:";
            this.txtUzytkownikSGT.Location = new System.Drawing.Point(100,69);
            this.txtUzytkownikSGT.Name = "txtUzytkownikSGT";
            this.txtUzytkownikSGT.Size = new System.Drawing.Size(190,20);
            this.txtUzytkownikSGT.TabIndex = 2;

            this.lHasloSGT.AutoSize = true;
            this.lHasloSGT.Location = new System.Drawing.Point(8,98);
            this.lHasloSGT.Name = "lHasloSGT";
            this.lHasloSGT.Text = "Hasło:";
            this.txtHasloSGT.Location = new System.Drawing.Point(100,95);
            this.txtHasloSGT.Name = "txtHasloSGT";
            this.txtHasloSGT.PasswordChar = '*';
            this.txtHasloSGT.Size = new System.Drawing.Size(190,20);
            this.txtHasloSGT.TabIndex = 3;

            this.lBazaSGT.AutoSize = true;
            this.lBazaSGT.Location = new System.Drawing.Point(8,124);
            this.lBazaSGT.Name = "lBazaSGT";
            this.lBazaSGT.Text = "Baza danych:";
            this.txtBazaSGT.Location = new System.Drawing.Point(100,121);
            this.txtBazaSGT.Name = "txtBazaSGT";
            this.txtBazaSGT.Size = new System.Drawing.Size(190,20);
            this.txtBazaSGT.TabIndex = 4;

            this.cmdTestSGT.Location = new System.Drawing.Point(100,147);
            this.cmdTestSGT.Name = "cmdTestSGT";
            this.cmdTestSGT.Size = new System.Drawing.Size(75,25);
            this.cmdTestSGT.TabIndex = 5;
            this.cmdTestSGT.Text = "Testuj";
            this.cmdTestSGT.UseVisualStyleBackColor = true;
            this.cmdTestSGT.Click += new System.EventHandler(this.cmdTestSGT_Click);
            this.lTestSGT.AutoSize = true;
            this.lTestSGT.Location = new System.Drawing.Point(181,153);
            this.lTestSGT.Name = "lTestSGT";

            this.grpSello.Controls.Add(this.lSerwerSello);
            this.grpSello.Controls.Add(this.txtSerwerSello);
            this.grpSello.Controls.Add(this.chkWindowsSello);
            this.grpSello.Controls.Add(this.lUzytkownikSello);
            this.grpSello.Controls.Add(this.txtUzytkownikSello);
            this.grpSello.Controls.Add(this.lHasloSello);
            this.grpSello.Controls.Add(this.txtHasloSello);
            this.grpSello.Controls.Add(this.lBazaSello);
            this.grpSello.Controls.Add(this.txtBazaSello);
            this.grpSello.Controls.Add(this.cmdTestSello);
            this.grpSello.Controls.Add(this.lTestSello);
            this.grpSello.Location = new System.Drawing.Point(12,198);
            this.grpSello.Name = "grpSello";
            this.grpSello.Size = new System.Drawing.Size(300,180);
            this.grpSello.TabIndex = 1;
            this.grpSello.TabStop = false;
            this.grpSello.Text = "Sello";

            this.lSerwerSello.AutoSize = true;
            this.lSerwerSello.Location = new System.Drawing.Point(8,22);
            this.lSerwerSello.Name = "lSerwerSello";
            this.lSerwerSello.Text = "Serwer:";
            this.txtSerwerSello.Location = new System.Drawing.Point(100,19);
            this.txtSerwerSello.Name = "txtSerwerSello";
            this.txtSerwerSello.Size = new System.Drawing.Size(190,20);
            this.txtSerwerSello.TabIndex = 0;

            this.chkWindowsSello.AutoSize = true;
            this.chkWindowsSello.Location = new System.Drawing.Point(100,45);
            this.chkWindowsSello.Name = "chkWindowsSello";
            this.chkWindowsSello.TabIndex = 1;
            this.chkWindowsSello.Text = "Uwierzytelnianie Windows";
            this.chkWindowsSello.CheckedChanged += new System.EventHandler(this.chkWindows_CheckedChanged);

            this.lUzytkownikSello.AutoSize = true;
            this.lUzytkownikSello.Location = new System.Drawing.Point(8,72);
            this.lUzytkownikSello.Name = "lUzytkownikSello";
            this.lUzytkownikSello.Text = "Użytkownik:";
            this.txtUzytkownikSello.Location = new System.Drawing.Point(100,69);
            this.txtUzytkownikSello.Name = "txtUzytkownikSello";
            this.txtUzytkownikSello.Size = new System.Drawing.Size(190,20);
            this.txtUzytkownikSello.TabIndex = 2;

            this.lHasloSello.AutoSize = true;
            this.lHasloSello.Location = new System.Drawing.Point(8,98);
            this.lHasloSello.Name = "lHasloSello";
            this.lHasloSello.Text = "Hasło:";
            this.txtHasloSello.Location = new System.Drawing.Point(100,95);
            this.txtHasloSello.Name = "txtHasloSello";
            this.txtHasloSello.PasswordChar = '*';
            this.txtHasloSello.Size = new System.Drawing.Size(190,20);
            this.txtHasloSello.TabIndex = 3;

            this.lBazaSello.AutoSize = true;
            this.lBazaSello.Location = new System.Drawing.Point(8,124);
            this.lBazaSello.Name = "lBazaSello";
            this.lBazaSello.Text = "Baza danych:";
            this.txtBazaSello.Location = new System.Drawing.Point(100,121);
            this.txtBazaSello.Name = "txtBazaSello";
            this.txtBazaSello.Size = new System.Drawing.Size(190,20);
            this.txtBazaSello.TabIndex = 4;

            this.cmdTestSello.Location = new System.Drawing.Point(100,147);
            this.cmdTestSello.Name = "cmdTestSello";
            this.cmdTestSello.Size = new System.Drawing.Size(75,25);
            this.cmdTestSello.TabIndex = 5;
            this.cmdTestSello.Text = "Testuj";
            this.cmdTestSello.UseVisualStyleBackColor = true;
            this.cmdTestSello.Click += new System.EventHandler(this.cmdTestSello_Click);
            this.lTestSello.AutoSize = true;
            this.lTestSello.Location = new System.Drawing.Point(181,153);
            this.lTestSello.Name = "lTestSello";

            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(156,386);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75,27);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);

            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(237,386);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75,27);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(324,421);
            this.Controls.Add(this.grpSGT);
            this.Controls.Add(this.grpSello);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectionsConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Konfiguracja źródeł danych";
            this.grpSGT.ResumeLayout(false);
            this.grpSGT.PerformLayout();
            this.grpSello.ResumeLayout(false);
            this.grpSello.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
