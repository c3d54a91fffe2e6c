/*
 * Runs the program's startup sequence and then acts as a menu for the parameters and orders
 * windows. The constructor may first show the connection settings dialog. Load then checks which
 * data sources answer, brings its own tables in the SGT database up to date, and checks the
 * company's NIP and its latest document date against a built-in list and a cut-off date. It then
 * requires a login. The logged-in user's id and login stay in two fields that later decide which
 * buttons work. Each handler reads ConnectionsSettings again and opens its own SqlConnection,
 * which it closes in a finally block.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace StanyMinimalne {
    public class frmMain : Form {
        /// <summary>
        /// Stays 0 until the login dialog succeeds, and Load closes the form while it is still 0.
        /// The value 1 is the only one that enables cmdParametry.
        /// </summary>
        private int _userId = 0;
        /// <summary>
        /// Passed together with _userId to frmZamowienia when the orders window is opened.
        /// </summary>
        private string _userLogin = string.Empty;
        public frmMain() {
            InitializeComponent();
            // Runs before Load, so RefreshDataSourcesStatus reads whatever settings the user saves
            // here. The dialog's result is ignored, so the form opens even if the user cancels.
            if(!ConnectionsSettings.FileExists()) {
                using(frmConnectionsConfig o = new frmConnectionsConfig())
                o.ShowDialog(this);
            }
        }
        private void cmdConnectionsConfig_Click(object sender,EventArgs e) {
            using(frmConnectionsConfig o = new frmConnectionsConfig()) {
                // Settings are read only at Load, so after a confirmed change the form tells the
                // user to restart and closes instead of reconnecting.
                if(o.ShowDialog(this) == DialogResult.OK) {
                    MessageBox.Show(this,"Zmianie uległy parametry połączenia ze źródłami danych.\nProszę ponownie uruchomić program.","Zmiana danych - restart",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    this.Close();
                }
            }
        }
        /// <summary>
        /// The Enabled state of the two test buttons is where the program keeps whether each source
        /// is available. Later code in Load tests cmdTestSGT.Enabled instead of repeating the
        /// connection test.
        /// </summary>
        private void RefreshDataSourcesStatus() {
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            // A source counts as available only when the connection test and the database check
            // both pass. Because of short-circuit evaluation, the database check is skipped when
            // the connection fails.
            cmdTestSGT.Enabled = o.ConnectionTestSGT() && o.IsDatabaseSGT();
            cmdTestSGT.Text = cmdTestSGT.Enabled ? "dostępne" : "niedostępne";
            cmdTestSello.Enabled = o.ConnectionTestSello() && o.IsDatabaseSello();
            cmdTestSello.Text = cmdTestSello.Enabled ? "dostępne" : "niedostępne";
            // The orders button is tied to SGT availability alone, so a missing Sello source does
            // not block it.
            cmdRuch.Enabled = cmdTestSGT.Enabled;
        }
        private void frmMain_Load(object sender,EventArgs e) {
            RefreshDataSourcesStatus();
            // With SGT unavailable, the schema setup, the NIP check and the login are all skipped.
            // _userId stays 0, and both feature buttons remain disabled.
            if(!cmdTestSGT.Enabled) { return; }
            // Runs before any other SGT query, so later forms can assume the stanyminimalne_
            // tables and columns exist.
            DatabaseStructure();
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            SqlConnection conn = null;
            try {
                conn = new SqlConnection(o.GetConnectionStringSGT());
                conn.Open();
                // Stays at today's date when MAX returns NULL, which happens when none of the
                // listed document types exist.
                DateTime dataNajnowszegoDokumentu = DateTime.Today;
                DateTime dataWygasniecia = new DateTime(2021,2,3);
                // Each entry is compared with the hash by exact, case-sensitive string equality. A
                // match therefore needs CommonTools.MD5 to return the same hex form as these
                // entries.
                System.Collections.Generic.List<string> hashList = new System.Collections.Generic.List<string>{
                    "e11170b8cbd2d74102651cb967fa28e5",
                    "72a1672e7bddb00ae779a61aa9b6a0c0",
                    "4256871ebe80e937f71a09704936f142",
                    "c5647d0f7a6bf93be9e333a02eada682",
                    "6f12fd386e8d48a0d935a4850948a8d4",
                    "cadcca0c3574ff1a0d6cbd7944f513cf",
                    "5b6247095502283cba4fc727134e48dd",
                    "11fb18c9a82e34803c2100733d326a7b",
                    "a72f37d2d66344cf644fea4a0364a3f7",
                    "9486df9ab79dcedc825722371558de68",
                    "cb6b702d8a028117bd57a5356423816e",
                    "01b1fc4dc18284dd241bc191d6a39385"
                };
                String podmiotNip = String.Empty;
                // ExecuteScalar returns the first column of the first row, null when no row
                // matches, or DBNull for a NULL column. In both of the last two cases podmiotNip
                // stays empty and is hashed as such.
                using(SqlCommand cmd = new SqlCommand("SELECT adr_NIP FROM adr__Ewid WHERE (adr_TypAdresu = 8) AND (adr_IdObiektu = 1)",conn)) {
                    Object result = cmd.ExecuteScalar();
                    if(result != null && !Convert.IsDBNull(result)) { podmiotNip = result.ToString(); }
                    // Reuses the same command object and connection and only swaps the query text.
                    cmd.CommandText = "SELECT MAX(dok_DataWyst) AS w_Data FROM dok__Dokument WHERE dok_Typ IN (1,2,16,21)";
                    result = cmd.ExecuteScalar();
                    if(result != null && !Convert.IsDBNull(result)) { dataNajnowszegoDokumentu = Convert.ToDateTime(result); }
                }
                // The hash is taken from podmiotNip.RawNIP(), not from the column text as stored.
                if(!hashList.Exists(x => x == CommonTools.MD5(podmiotNip.RawNIP()))) {
                    // An unlisted NIP is refused only once either today's date or the newest
                    // document date is after dataWygasniecia. For example, a document dated one
                    // day after the cut-off triggers the refusal even when the system clock is
                    // still earlier.
                    if(DateTime.Today > dataWygasniecia || dataNajnowszegoDokumentu > dataWygasniecia) {
                        String msg = String.Format("Program nie jest przeznaczony do pracy z podmiotem o numerze NIP '{0}'.",podmiotNip);
                        System.Windows.Forms.MessageBox.Show(this,msg,"Niepoprawny numer NIP",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
                        // Close alone would not stop this method, so return is needed to skip the
                        // login dialog.
                        Close();
                        return;
                    }
                }
            } catch(System.Exception) {
            } finally {
                // Runs on every path out of the try, including the early return after the refusal
                // message.
                if(conn != null) { conn.Close(); conn.Dispose(); }
            }
            using(frmLogin frm = new frmLogin()) {
                // A user is accepted only when the dialog returns OK and ConnectionTestSGTSfera
                // accepts the entered credentials. Otherwise both fields keep their initial
                // values.
                if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK && o.ConnectionTestSGTSfera(frm.User,frm.Password)) {
                    _userId = frm.Id;
                    _userLogin = frm.User;
                }
            }
            // A cancelled dialog or rejected credentials leave _userId at 0, which closes the main
            // form.
            if(_userId == 0) { Close(); return; }
            cmdParametry.Enabled = (_userId == 1);
        }
        /// <summary>
        /// Runs every time the form loads, so each statement is guarded by IF EXISTS or IF NOT
        /// EXISTS and does nothing once it has been applied. The order matters.
        /// stanyminimalne_Notatki is created with its first column set, and later statements drop
        /// n_IdUser, n_DataModyfikacji, n_Timestamp and n_Ilosc, then add n_Autor and n_Stan.
        /// Existing databases skip the CREATE, so future column changes must be added as new
        /// guarded statements after these rather than by editing a CREATE.
        /// </summary>
        private void DatabaseStructure() {
            SqlConnection conn = null;
            try {
                ConnectionsSettings o = new ConnectionsSettings();
                o.Read();
                conn = new SqlConnection(o.GetConnectionStringSGT());
                conn.Open();
                // One command object is reused; only CommandText is replaced before each
                // ExecuteNonQuery.
                using(SqlCommand cmd = new SqlCommand()) {
                    cmd.Connection = conn;
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND  TABLE_NAME = 'stanyminimalne_ParamUserMag') BEGIN";
                    cmd.CommandText += " CREATE TABLE [dbo].[stanyminimalne_ParamUserMag](";
                    cmd.CommandText += " [pum_Id] [int] IDENTITY(1,1) NOT NULL,[pum_UserId] [int] NOT NULL,[pum_MagId] [int] NOT NULL";
                    cmd.CommandText += " CONSTRAINT [PK_stanyminimalne_ParamUserMag] PRIMARY KEY CLUSTERED ("; // Ograniczenie klucza podstawowego:
                    cmd.CommandText += "	[pum_Id] ASC"; // Klucz podstawowy musi mieć unikalną wartość.
                    cmd.CommandText += " )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    cmd.CommandText += " ) ON [PRIMARY] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND  TABLE_NAME = 'stanyminimalne_ParamUserGroupTw') BEGIN";
                    cmd.CommandText += " CREATE TABLE [dbo].[stanyminimalne_ParamUserGroupTw](";
                    cmd.CommandText += " [pug_Id] [int] IDENTITY(1,1) NOT NULL,[pug_UserId] [int] NOT NULL,[pug_GroupTwId] [int] NOT NULL";
                    cmd.CommandText += " CONSTRAINT [PK_stanyminimalne_ParamUserGroupTw] PRIMARY KEY CLUSTERED ("; // Ograniczenie klucza podstawowego:
                    cmd.CommandText += "	[pug_Id] ASC"; // Klucz podstawowy musi mieć unikalną wartość.
                    cmd.CommandText += " )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    cmd.CommandText += " ) ON [PRIMARY] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND  TABLE_NAME = 'stanyminimalne_Notatki') BEGIN";
                    cmd.CommandText += " CREATE TABLE [dbo].[stanyminimalne_Notatki](";
                    cmd.CommandText += " [n_Id] [int] IDENTITY(1,1) NOT NULL,[n_IdTowaru] [int] NOT NULL, [n_Ilosc] [int] NOT NULL, [n_Data] [datetime] NOT NULL,[n_Tresc] [nvarchar](1000) NOT NULL,";
                    cmd.CommandText += " [n_Aktywna] [bit] NOT NULL,[n_IdUser] [int] NOT NULL,[n_DataModyfikacji] [datetime] NOT NULL,[n_Timestamp] [timestamp] NOT NULL,";
                    cmd.CommandText += " CONSTRAINT [PK_stanyminimalne_Notatki] PRIMARY KEY CLUSTERED ("; // Ograniczenie klucza podstawowego:
                    cmd.CommandText += "	[n_Id] ASC"; // Klucz podstawowy musi mieć unikalną wartość.
                    cmd.CommandText += " )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    cmd.CommandText += " ) ON [PRIMARY] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND  TABLE_NAME = 'stanyminimalne_Oddzialy') BEGIN";
                    cmd.CommandText += " CREATE TABLE [dbo].[stanyminimalne_Oddzialy](";
                    cmd.CommandText += " [od_Id] [int] IDENTITY(1,1) NOT NULL,[od_IdKh] [int] NOT NULL,";
                    cmd.CommandText += " CONSTRAINT [PK_stanyminimalne_Oddzialy] PRIMARY KEY CLUSTERED ("; // Ograniczenie klucza podstawowego:
                    cmd.CommandText += "	[od_Id] ASC"; // Klucz podstawowy musi mieć unikalną wartość.
                    cmd.CommandText += " )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    cmd.CommandText += " ) ON [PRIMARY] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND  TABLE_NAME = 'stanyminimalne_Filtry') BEGIN";
                    cmd.CommandText += " CREATE TABLE [dbo].[stanyminimalne_Filtry](";
                    cmd.CommandText += " [f_Id] [int] IDENTITY(1,1) NOT NULL,[f_Autor] [nvarchar](60) NOT NULL,[f_Nazwa] [nvarchar](20) NOT NULL,[f_Filtr] [nvarchar](MAX) NOT NULL,";
                    cmd.CommandText += " CONSTRAINT [PK_stanyminimalne_Filtry] PRIMARY KEY CLUSTERED ("; // Ograniczenie klucza podstawowego:
                    cmd.CommandText += "	[f_Id] ASC"; // Klucz podstawowy musi mieć unikalną wartość.
                    cmd.CommandText += " )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    cmd.CommandText += " ) ON [PRIMARY] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND  TABLE_NAME = 'stanyminimalne_NotatkiStan') BEGIN";
                    cmd.CommandText += " CREATE TABLE [dbo].[stanyminimalne_NotatkiStan](";
                    cmd.CommandText += " [ns_Id] [int] IDENTITY(1,1) NOT NULL,[ns_IdNotatki] [int] NOT NULL, [ns_Kod] [nvarchar](20) NOT NULL, [ns_Wartosc] [nvarchar](20) NOT NULL,";
                    cmd.CommandText += " CONSTRAINT [PK_stanyminimalne_NotatkiStan] PRIMARY KEY CLUSTERED ("; // Ograniczenie klucza podstawowego:
                    cmd.CommandText += "	[ns_Id] ASC"; // Klucz podstawowy musi mieć unikalną wartość.
                    cmd.CommandText += " )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    cmd.CommandText += " ) ON [PRIMARY] END";
                    cmd.ExecuteNonQuery();
                    // A NOT NULL column added to a table that already has rows needs the DEFAULT,
                    // which fills every existing row with an empty string.
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[stanyminimalne_NotatkiStan]') AND name = 'ns_Nazwa') BEGIN";
                    cmd.CommandText += " ALTER TABLE stanyminimalne_NotatkiStan ADD [ns_Nazwa] [nvarchar](20) NOT NULL DEFAULT('') END";
                    cmd.ExecuteNonQuery();
                    // Dropped only if present, so databases created after this column was removed
                    // skip the statement.
                    cmd.CommandText = "IF EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[stanyminimalne_Notatki]') AND name = 'n_IdUser') BEGIN";
                    cmd.CommandText += " ALTER TABLE stanyminimalne_Notatki DROP COLUMN [n_IdUser] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[stanyminimalne_Notatki]') AND name = 'n_DataModyfikacji') BEGIN";
                    cmd.CommandText += " ALTER TABLE stanyminimalne_Notatki DROP COLUMN [n_DataModyfikacji] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[stanyminimalne_Notatki]') AND name = 'n_Autor') BEGIN";
                    cmd.CommandText += " ALTER TABLE stanyminimalne_Notatki ADD [n_Autor] [nvarchar](60) NOT NULL DEFAULT('') END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[stanyminimalne_Notatki]') AND name = 'n_Timestamp') BEGIN";
                    cmd.CommandText += " ALTER TABLE stanyminimalne_Notatki DROP COLUMN [n_Timestamp] END";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "IF EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[stanyminimalne_Notatki]') AND name = 'n_Ilosc') BEGIN";
                    cmd.CommandText += " ALTER TABLE stanyminimalne_Notatki DROP COLUMN [n_Ilosc] END";
                    cmd.ExecuteNonQuery();
                    // Existing notes receive 0 through the DEFAULT when the column is added.
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[stanyminimalne_Notatki]') AND name = 'n_Stan') BEGIN";
                    cmd.CommandText += " ALTER TABLE stanyminimalne_Notatki ADD [n_Stan] [money] NOT NULL DEFAULT(0) END";
                    cmd.ExecuteNonQuery();
                    // Comes after the Notatki changes. A failure in any earlier statement jumps to
                    // the catch, so this table would not be created on that run.
                    cmd.CommandText = "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND  TABLE_NAME = 'stanyminimalne_ParamUserCharTw') BEGIN";
                    cmd.CommandText += " CREATE TABLE [dbo].[stanyminimalne_ParamUserCharTw](";
                    cmd.CommandText += " [puc_Id] [int] IDENTITY(1,1) NOT NULL,[puc_UserId] [int] NOT NULL,[puc_CharTwId] [int] NOT NULL";
                    cmd.CommandText += " CONSTRAINT [PK_stanyminimalne_ParamUserCharTw] PRIMARY KEY CLUSTERED ("; // Ograniczenie klucza podstawowego:
                    cmd.CommandText += "	[puc_Id] ASC"; // Klucz podstawowy musi mieć unikalną wartość.
                    cmd.CommandText += " )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    cmd.CommandText += " ) ON [PRIMARY] END";
                    cmd.ExecuteNonQuery();
                }
            } catch(System.Exception ex) {
                MessageBox.Show(ex.Message);
            } finally {
                if(conn != null) { conn.Close(); conn.Dispose(); }
            }
        }
        /// <summary>
        /// The open connection is handed to frmParametry for as long as the modal dialog is shown.
        /// It is closed only after ShowDialog returns.
        /// </summary>
        private void cmdParametry_Click(object sender,EventArgs e) {
            SqlConnection conn = null;
            try {
                ConnectionsSettings o = new ConnectionsSettings();
                o.Read();
                conn = new SqlConnection(o.GetConnectionStringSGT());
                conn.Open();
                using(frmParametry frm = new frmParametry(conn)) {
                    frm.ShowDialog(this);
                }
            } catch(Exception ex) {
                // Errors here are written to the log and not shown, so a failed connection leaves
                // the user with no dialog and no message.
                CommonTools.WriteToLog(String.Format("Parametry: {0}",ex.Message));
            } finally {
                if(conn != null) { conn.Close(); conn.Dispose(); }
            }
        }
        /// <summary>
        /// Opens without its own availability check; cmdRuch is enabled only when SGT was available
        /// at Load.
        /// </summary>
        private void cmdRuch_Click(object sender,EventArgs e) {
            using(frmZamowienia frm = new frmZamowienia(_userId,_userLogin)) {
                frm.ShowDialog(this);
            }
        }
        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-owned container disposed in Dispose; it may stay null when no components are
        /// registered.
        /// </summary>
        private IContainer components;
        private Button cmdParametry;
        private Button cmdRuch;
        private GroupBox groupBox1;
        private Button cmdConnectionsConfig;
        /// <summary>
        /// Never clickable as a button in practice: RefreshDataSourcesStatus uses its Enabled state
        /// and text as the SGT availability indicator.
        /// </summary>
        private Button cmdTestSGT;
        private Button cmdTestSello;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.cmdParametry = new System.Windows.Forms.Button();
            this.cmdRuch = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdConnectionsConfig = new System.Windows.Forms.Button();
            this.cmdTestSGT = new System.Windows.Forms.Button();
            this.cmdTestSello = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            this.cmdParametry.Enabled = false;
            this.cmdParametry.Font = new System.Drawing.Font("Microsoft Sans Serif",14.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
            this.cmdParametry.Image = ((System.Drawing.Image)(resources.GetObject("cmdParametry.Image")));
            this.cmdParametry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdParametry.Location = new System.Drawing.Point(12,127);
            this.cmdParametry.Name = "cmdParametry";
            this.cmdParametry.Size = new System.Drawing.Size(306,68);
            this.cmdParametry.TabIndex = 5;
            this.cmdParametry.Text = "Parametry programu";
            this.cmdParametry.UseVisualStyleBackColor = true;
            this.cmdParametry.Click += new System.EventHandler(this.cmdParametry_Click);

            this.cmdRuch.Font = new System.Drawing.Font("Microsoft Sans Serif",14.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
            this.cmdRuch.Image = ((System.Drawing.Image)(resources.GetObject("cmdRuch.Image")));
            this.cmdRuch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRuch.Location = new System.Drawing.Point(12,201);
            this.cmdRuch.Name = "cmdRuch";
            this.cmdRuch.Size = new System.Drawing.Size(306,68);
            this.cmdRuch.TabIndex = 6;
            this.cmdRuch.Text = "Ruch towarów i zamówienia";
            this.cmdRuch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdRuch.UseVisualStyleBackColor = true;
            this.cmdRuch.Click += new System.EventHandler(this.cmdRuch_Click);
            this.groupBox1.Controls.Add(this.cmdConnectionsConfig);
            this.groupBox1.Controls.Add(this.cmdTestSGT);
            this.groupBox1.Controls.Add(this.cmdTestSello);
            this.groupBox1.Location = new System.Drawing.Point(12,12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(306,98);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Źródła danych";

            this.cmdConnectionsConfig.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
            this.cmdConnectionsConfig.Image = ((System.Drawing.Image)(resources.GetObject("cmdConnectionsConfig.Image")));
            this.cmdConnectionsConfig.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdConnectionsConfig.Location = new System.Drawing.Point(6,19);
            this.cmdConnectionsConfig.Name = "cmdConnectionsConfig";
            this.cmdConnectionsConfig.Size = new System.Drawing.Size(80,68);
            this.cmdConnectionsConfig.TabIndex = 2;
            this.cmdConnectionsConfig.Text = "Konfiguracja";
            this.cmdConnectionsConfig.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdConnectionsConfig.UseVisualStyleBackColor = true;
            this.cmdConnectionsConfig.Click += new System.EventHandler(this.cmdConnectionsConfig_Click);

            this.cmdTestSGT.Enabled = false;
            this.cmdTestSGT.Image = ((System.Drawing.Image)(resources.GetObject("cmdTestSGT.Image")));
            this.cmdTestSGT.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdTestSGT.Location = new System.Drawing.Point(140,19);
            this.cmdTestSGT.Name = "cmdTestSGT";
            this.cmdTestSGT.Size = new System.Drawing.Size(80,68);
            this.cmdTestSGT.TabIndex = 0;
            this.cmdTestSGT.Text = "niedostępne";
            this.cmdTestSGT.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdTestSGT.UseVisualStyleBackColor = true;

            this.cmdTestSello.Enabled = false;
            this.cmdTestSello.Image = ((System.Drawing.Image)(resources.GetObject("cmdTestSello.Image")));
            this.cmdTestSello.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdTestSello.Location = new System.Drawing.Point(221,19);
            this.cmdTestSello.Name = "cmdTestSello";
            this.cmdTestSello.Size = new System.Drawing.Size(80,68);
            this.cmdTestSello.TabIndex = 1;
            this.cmdTestSello.Text = "niedostępne";
            this.cmdTestSello.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdTestSello.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328,276);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdRuch);
            this.Controls.Add(this.cmdParametry);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stany minimalne";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
