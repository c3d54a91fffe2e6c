namespace StanyMinimalne
{
    partial class frmZamowienia
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._gridView = new Sirius.GridView();
            this.myMainMenu = new System.Windows.Forms.MenuStrip();
            this.mnZestawienie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnZakoncz = new System.Windows.Forms.ToolStripMenuItem();
            this.filtrowanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDeleteFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNotatki = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDodajNotatke = new System.Windows.Forms.ToolStripMenuItem();
            this.mnHistoriaNotatek = new System.Windows.Forms.ToolStripMenuItem();
            this.mnKorekta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnKorygujStany = new System.Windows.Forms.ToolStripMenuItem();
            this.lWait = new System.Windows.Forms.Label();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.tcmdFilter = new System.Windows.Forms.ToolStripButton();
            this.tcmdDeleteFilter = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlMagazyn = new System.Windows.Forms.ToolStripLabel();
            this.tcmbMagazyn = new System.Windows.Forms.ToolStripComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            this.myMainMenu.SuspendLayout();
            this.myToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gridView
            // 
            this._gridView.AllowSorting = false;
            this._gridView.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this._gridView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._gridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this._gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._gridView.CaptionVisible = false;
            this._gridView.DataMember = "";
            this._gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridView.FlatMode = true;
            this._gridView.ForeColor = System.Drawing.Color.Black;
            this._gridView.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this._gridView.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
            this._gridView.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._gridView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this._gridView.Location = new System.Drawing.Point(0, 49);
            this._gridView.Name = "_gridView";
            this._gridView.ReadOnly = true;
            this._gridView.RowHeadersVisible = false;
            this._gridView.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this._gridView.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._gridView.Size = new System.Drawing.Size(1000, 451);
            this._gridView.TabIndex = 0;
            this._gridView.TabStop = false;
            // 
            // myMainMenu
            // 
            this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZestawienie,
            this.filtrowanieToolStripMenuItem,
            this.mnNotatki,
            this.mnKorekta});
            this.myMainMenu.Location = new System.Drawing.Point(0, 0);
            this.myMainMenu.Name = "myMainMenu";
            this.myMainMenu.Size = new System.Drawing.Size(1000, 24);
            this.myMainMenu.TabIndex = 2;
            // 
            // mnZestawienie
            // 
            this.mnZestawienie.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZakoncz});
            this.mnZestawienie.Name = "mnZestawienie";
            this.mnZestawienie.Text = "&Zestawienie";
            // 
            // mnZakoncz
            // 
            this.mnZakoncz.Name = "mnZakoncz";
            this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.mnZakoncz.Text = "&Zakończ";
            this.mnZakoncz.Click += new System.EventHandler(this.mnZakoncz_Click);
            // 
            // filtrowanieToolStripMenuItem
            // 
            this.filtrowanieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFilter,
            this.mnDeleteFilter});
            this.filtrowanieToolStripMenuItem.Name = "filtrowanieToolStripMenuItem";
            this.filtrowanieToolStripMenuItem.Text = "&Filtrowanie";
            // 
            // mnFilter
            // 
            this.mnFilter.Name = "mnFilter";
            this.mnFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnFilter.Text = "&Filtruj...";
            this.mnFilter.Click += new System.EventHandler(this.mnFilter_Click);
            // 
            // mnDeleteFilter
            // 
            this.mnDeleteFilter.Checked = true;
            this.mnDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnDeleteFilter.Name = "mnDeleteFilter";
            this.mnDeleteFilter.Text = "Usuń filtr";
            this.mnDeleteFilter.Click += new System.EventHandler(this.mnDeleteFilter_Click);
            // 
            // mnNotatki
            // 
            this.mnNotatki.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnDodajNotatke,
            this.mnHistoriaNotatek});
            this.mnNotatki.Name = "mnNotatki";
            this.mnNotatki.Text = "&Notatki";
            // 
            // mnDodajNotatke
            // 
            this.mnDodajNotatke.Name = "mnDodajNotatke";
            this.mnDodajNotatke.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnDodajNotatke.Text = "&Dodaj notatkę...";
            this.mnDodajNotatke.Click += new System.EventHandler(this.mnDodajNotatke_Click);
            // 
            // mnHistoriaNotatek
            // 
            this.mnHistoriaNotatek.Name = "mnHistoriaNotatek";
            this.mnHistoriaNotatek.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.mnHistoriaNotatek.Text = "&Historia notatek...";
            this.mnHistoriaNotatek.Click += new System.EventHandler(this.mnHistoriaNotatek_Click);
            // 
            // mnKorekta
            // 
            this.mnKorekta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnKorygujStany});
            this.mnKorekta.Name = "mnKorekta";
            this.mnKorekta.Text = "&Korekta";
            // 
            // mnKorygujStany
            // 
            this.mnKorygujStany.Name = "mnKorygujStany";
            this.mnKorygujStany.Text = "&Koryguj stany minimalne";
            this.mnKorygujStany.Click += new System.EventHandler(this.mnKorygujStany_Click);
            // 
            // lWait
            // 
            this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lWait.Location = new System.Drawing.Point(417, 240);
            this.lWait.Name = "lWait";
            this.lWait.Size = new System.Drawing.Size(166, 33);
            this.lWait.TabIndex = 3;
            this.lWait.Text = "Proszę czekać ...";
            this.lWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lWait.Visible = false;
            // 
            // myToolStrip
            // 
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcmdFilter,
            this.tcmdDeleteFilter,
            this.tsSeparator1,
            this.tlMagazyn,
            this.tcmbMagazyn});
            this.myToolStrip.Location = new System.Drawing.Point(0, 24);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(1000, 25);
            this.myToolStrip.TabIndex = 4;
            // 
            // tcmdFilter
            // 
            this.tcmdFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tcmdFilter.Name = "tcmdFilter";
            this.tcmdFilter.Text = "Filtruj...";
            this.tcmdFilter.Click += new System.EventHandler(this.mnFilter_Click);
            // 
            // tcmdDeleteFilter
            // 
            this.tcmdDeleteFilter.Checked = true;
            this.tcmdDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcmdDeleteFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tcmdDeleteFilter.Name = "tcmdDeleteFilter";
            this.tcmdDeleteFilter.Text = "Usuń filtr";
            this.tcmdDeleteFilter.Click += new System.EventHandler(this.mnDeleteFilter_Click);
            // 
            // tlMagazyn
            // 
            this.tlMagazyn.Name = "tlMagazyn";
            this.tlMagazyn.Text = "Magazyn:";
            // 
            // tcmbMagazyn
            // 
            this.tcmbMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcmbMagazyn.Name = "tcmbMagazyn";
            this.tcmbMagazyn.Size = new System.Drawing.Size(200, 25);
            this.tcmbMagazyn.SelectedIndexChanged += new System.EventHandler(this.tcmbMagazyn_SelectedIndexChanged);
            // 
            // frmZamowienia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 500);
            this.Controls.Add(this.lWait);
            this.Controls.Add(this._gridView);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.MainMenuStrip = this.myMainMenu;
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "frmZamowienia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ruch towarów i zamówienia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmZamowienia_FormClosed);
            this.Load += new System.EventHandler(this.frmZamowienia_Load);
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            this.myMainMenu.ResumeLayout(false);
            this.myMainMenu.PerformLayout();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private Sirius.GridView _gridView;
        private System.Windows.Forms.MenuStrip myMainMenu;
        private System.Windows.Forms.ToolStripMenuItem mnZestawienie;
        private System.Windows.Forms.ToolStripMenuItem mnZakoncz;
        private System.Windows.Forms.ToolStripMenuItem filtrowanieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnFilter;
        private System.Windows.Forms.ToolStripMenuItem mnDeleteFilter;
        private System.Windows.Forms.ToolStripMenuItem mnNotatki;
        private System.Windows.Forms.ToolStripMenuItem mnDodajNotatke;
        private System.Windows.Forms.ToolStripMenuItem mnHistoriaNotatek;
        private System.Windows.Forms.ToolStripMenuItem mnKorekta;
        private System.Windows.Forms.ToolStripMenuItem mnKorygujStany;
        private System.Windows.Forms.Label lWait;
        private System.Windows.Forms.ToolStrip myToolStrip;
        private System.Windows.Forms.ToolStripButton tcmdFilter;
        private System.Windows.Forms.ToolStripButton tcmdDeleteFilter;
        private System.Windows.Forms.ToolStripSeparator tsSeparator1;
        private System.Windows.Forms.ToolStripLabel tlMagazyn;
        private System.Windows.Forms.ToolStripComboBox tcmbMagazyn;
    }
}
