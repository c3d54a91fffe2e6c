namespace StanyMinimalne
{
    partial class frmHistoriaNotatek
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistoriaNotatek));
            this._gridView = new Sirius.GridView();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.myMainMenu = new System.Windows.Forms.MenuStrip();
            this.mnZestawienie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnZakoncz = new System.Windows.Forms.ToolStripMenuItem();
            this.filtrowanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDeleteFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWidok = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUporzadkuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIlosc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTresc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAutor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAktywna = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMalejaco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRosnaco = new System.Windows.Forms.ToolStripMenuItem();
            this.notatkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNotePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.lWait = new System.Windows.Forms.Label();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.tcmdFilter = new System.Windows.Forms.ToolStripButton();
            this.tcmdDeleteFilter = new System.Windows.Forms.ToolStripButton();
            this.cmnNotePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnNotatki = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            this.myMainMenu.SuspendLayout();
            this.myToolStrip.SuspendLayout();
            this.cmnNotatki.SuspendLayout();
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
            this._gridView.Location = new System.Drawing.Point(0, 55);
            this._gridView.Name = "_gridView";
            this._gridView.ReadOnly = true;
            this._gridView.RowHeadersVisible = false;
            this._gridView.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this._gridView.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._gridView.Size = new System.Drawing.Size(948, 412);
            this._gridView.TabIndex = 0;
            this._gridView.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this._gridView.TabStop = false;
            this._gridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this._gridView_MouseClick);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AllowSorting = false;
            this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridTableStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridTableStyle1.DataGrid = this._gridView;
            this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dataGridTableStyle1.ReadOnly = true;
            this.dataGridTableStyle1.RowHeadersVisible = false;
            this.dataGridTableStyle1.RowHeaderWidth = 0;
            this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.MediumOrchid;
            this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
            // 
            // myMainMenu
            // 
            this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZestawienie,
            this.filtrowanieToolStripMenuItem,
            this.mnWidok,
            this.notatkiToolStripMenuItem});
            this.myMainMenu.Location = new System.Drawing.Point(0, 0);
            this.myMainMenu.Name = "myMainMenu";
            this.myMainMenu.Size = new System.Drawing.Size(948, 24);
            this.myMainMenu.TabIndex = 2;
            this.myMainMenu.Text = "menuStrip1";
            // 
            // mnZestawienie
            // 
            this.mnZestawienie.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZakoncz});
            this.mnZestawienie.Name = "mnZestawienie";
            this.mnZestawienie.Size = new System.Drawing.Size(81, 20);
            this.mnZestawienie.Text = "&Zestawienie";
            // 
            // mnZakoncz
            // 
            this.mnZakoncz.Image = ((System.Drawing.Image)(resources.GetObject("mnZakoncz.Image")));
            this.mnZakoncz.Name = "mnZakoncz";
            this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.mnZakoncz.Size = new System.Drawing.Size(160, 22);
            this.mnZakoncz.Text = "&Zakończ";
            this.mnZakoncz.Click += new System.EventHandler(this.mnZakoncz_Click);
            // 
            // filtrowanieToolStripMenuItem
            // 
            this.filtrowanieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFilter,
            this.mnDeleteFilter});
            this.filtrowanieToolStripMenuItem.Name = "filtrowanieToolStripMenuItem";
            this.filtrowanieToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.filtrowanieToolStripMenuItem.Text = "&Filtrowanie";
            // 
            // mnFilter
            // 
            this.mnFilter.Image = ((System.Drawing.Image)(resources.GetObject("mnFilter.Image")));
            this.mnFilter.Name = "mnFilter";
            this.mnFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnFilter.Size = new System.Drawing.Size(153, 22);
            this.mnFilter.Text = "&Filtruj...";
            this.mnFilter.Click += new System.EventHandler(this.mnFilter_Click);
            // 
            // mnDeleteFilter
            // 
            this.mnDeleteFilter.Checked = true;
            this.mnDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("mnDeleteFilter.Image")));
            this.mnDeleteFilter.Name = "mnDeleteFilter";
            this.mnDeleteFilter.Size = new System.Drawing.Size(153, 22);
            this.mnDeleteFilter.Text = "Usuń filtr";
            this.mnDeleteFilter.Click += new System.EventHandler(this.mnDeleteFilter_Click);
            // 
            // mnWidok
            // 
            this.mnWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnUporzadkuj,
            this.mnMalejaco,
            this.mnRosnaco});
            this.mnWidok.Name = "mnWidok";
            this.mnWidok.Size = new System.Drawing.Size(53, 20);
            this.mnWidok.Text = "&Widok";
            // 
            // mnUporzadkuj
            // 
            this.mnUporzadkuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnData,
            this.mnIlosc,
            this.mnTresc,
            this.mnAutor,
            this.mnAktywna});
            this.mnUporzadkuj.Name = "mnUporzadkujB";
            this.mnUporzadkuj.Size = new System.Drawing.Size(153, 22);
            this.mnUporzadkuj.Text = "&Uporządkuj wg";
            // 
            // mnData
            // 
            this.mnData.Checked = true;
            this.mnData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnData.Name = "mnData";
            this.mnData.Size = new System.Drawing.Size(152, 22);
            this.mnData.Tag = "n_Data";
            this.mnData.Text = "&1 Data";
            this.mnData.Click += new System.EventHandler(this.SortList);
            // 
            // mnIlosc
            // 
            this.mnIlosc.Name = "mnIlosc";
            this.mnIlosc.Size = new System.Drawing.Size(152, 22);
            this.mnIlosc.Tag = "n_Stan";
            this.mnIlosc.Text = "&2 Ilość";
            this.mnIlosc.Click += new System.EventHandler(this.SortList);
            // 
            // mnTresc
            // 
            this.mnTresc.Name = "mnTresc";
            this.mnTresc.Size = new System.Drawing.Size(152, 22);
            this.mnTresc.Tag = "n_Tresc";
            this.mnTresc.Text = "&3 Treść";
            this.mnTresc.Click += new System.EventHandler(this.SortList);
            // 
            // mnAutor
            // 
            this.mnAutor.Name = "mnAutor";
            this.mnAutor.Size = new System.Drawing.Size(152, 22);
            this.mnAutor.Tag = "n_Autor";
            this.mnAutor.Text = "&4 Autor";
            this.mnAutor.Click += new System.EventHandler(this.SortList);
            // 
            // mnAktywna
            // 
            this.mnAktywna.Name = "mnAktywna";
            this.mnAktywna.Size = new System.Drawing.Size(152, 22);
            this.mnAktywna.Tag = "w_Aktywna";
            this.mnAktywna.Text = "&5 Aktywna";
            this.mnAktywna.Click += new System.EventHandler(this.SortList);
            // 
            // mnMalejaco
            // 
            this.mnMalejaco.Image = ((System.Drawing.Image)(resources.GetObject("mnMalejacoB.Image")));
            this.mnMalejaco.Name = "mnMalejacoB";
            this.mnMalejaco.Size = new System.Drawing.Size(153, 22);
            this.mnMalejaco.Text = "&Malejąco";
            this.mnMalejaco.Click += new System.EventHandler(this.SortList);
            // 
            // mnRosnaco
            // 
            this.mnRosnaco.Checked = true;
            this.mnRosnaco.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnRosnaco.Image = ((System.Drawing.Image)(resources.GetObject("mnRosnacoB.Image")));
            this.mnRosnaco.Name = "mnRosnacoB";
            this.mnRosnaco.Size = new System.Drawing.Size(153, 22);
            this.mnRosnaco.Text = "&Rosnąco";
            this.mnRosnaco.Click += new System.EventHandler(this.SortList);
            // 
            // notatkiToolStripMenuItem
            // 
            this.notatkiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnNotePreview});
            this.notatkiToolStripMenuItem.Name = "notatkiToolStripMenuItem";
            this.notatkiToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.notatkiToolStripMenuItem.Text = "&Notatki";
            // 
            // mnNotePreview
            // 
            this.mnNotePreview.Image = ((System.Drawing.Image)(resources.GetObject("mnNotePreview.Image")));
            this.mnNotePreview.Name = "mnNotePreview";
            this.mnNotePreview.Size = new System.Drawing.Size(167, 22);
            this.mnNotePreview.Text = "Podgląd notatki...";
            this.mnNotePreview.Click += new System.EventHandler(this.mnNotePreview_Click);
            // 
            // lWait
            // 
            this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lWait.Location = new System.Drawing.Point(382, 210);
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
            this.myToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcmdFilter,
            this.tcmdDeleteFilter});
            this.myToolStrip.Location = new System.Drawing.Point(0, 24);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(948, 31);
            this.myToolStrip.TabIndex = 4;
            // 
            // tcmdFilter
            // 
            this.tcmdFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcmdFilter.Image = ((System.Drawing.Image)(resources.GetObject("tcmdFilter.Image")));
            this.tcmdFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcmdFilter.Name = "tcmdFilter";
            this.tcmdFilter.Size = new System.Drawing.Size(28, 28);
            this.tcmdFilter.Text = "Włączenie filtrowania";
            this.tcmdFilter.Click += new System.EventHandler(this.mnFilter_Click);
            // 
            // tcmdDeleteFilter
            // 
            this.tcmdDeleteFilter.Checked = true;
            this.tcmdDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcmdDeleteFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tcmdDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("tcmdDeleteFilter.Image")));
            this.tcmdDeleteFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcmdDeleteFilter.Name = "tcmdDeleteFilter";
            this.tcmdDeleteFilter.Size = new System.Drawing.Size(28, 28);
            this.tcmdDeleteFilter.Text = "Usunięcie filtrowania";
            this.tcmdDeleteFilter.Click += new System.EventHandler(this.mnDeleteFilter_Click);
            // 
            // cmnNotePreview
            // 
            this.cmnNotePreview.Image = ((System.Drawing.Image)(resources.GetObject("cmnNotePreview.Image")));
            this.cmnNotePreview.Name = "cmnNotePreview";
            this.cmnNotePreview.Size = new System.Drawing.Size(167, 22);
            this.cmnNotePreview.Text = "Podgląd notatki...";
            this.cmnNotePreview.Click += new System.EventHandler(this.mnNotePreview_Click);
            // 
            // cmnNotatki
            // 
            this.cmnNotatki.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnNotePreview});
            this.cmnNotatki.Name = "cmnNotatkiBraki";
            this.cmnNotatki.Size = new System.Drawing.Size(168, 26);
            // 
            // myImageList
            // 
            this.myImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myImageList.ImageStream")));
            this.myImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.myImageList.Images.SetKeyName(0, "delete.ico");
            this.myImageList.Images.SetKeyName(1, "check.ico");
            // 
            // frmHistoriaNotatek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(948, 467);
            this.Controls.Add(this.lWait);
            this.Controls.Add(this._gridView);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "frmHistoriaNotatek";
            this.Text = "Historia notatek";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmHistoriaNotatek_FormClosed);
            this.Load += new System.EventHandler(this.frmHistoriaNotatek_Load);
            this.ResizeEnd += new System.EventHandler(this.frmHistoriaNotatek_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            this.myMainMenu.ResumeLayout(false);
            this.myMainMenu.PerformLayout();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            this.cmnNotatki.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Sirius.GridView _gridView;
        private System.Windows.Forms.MenuStrip myMainMenu;
        private System.Windows.Forms.ToolStripMenuItem mnZestawienie;
        private System.Windows.Forms.ToolStripMenuItem mnZakoncz;
        private System.Windows.Forms.ToolStripMenuItem mnWidok;
        private System.Windows.Forms.Label lWait;
        private System.Windows.Forms.ToolStrip myToolStrip;
        private System.Windows.Forms.ToolStripButton tcmdFilter;
        private System.Windows.Forms.ToolStripButton tcmdDeleteFilter;
        private System.Windows.Forms.ToolStripMenuItem mnUporzadkuj;
        private System.Windows.Forms.ToolStripMenuItem mnData;
        private System.Windows.Forms.ToolStripMenuItem mnIlosc;
        private System.Windows.Forms.ToolStripMenuItem mnTresc;
        private System.Windows.Forms.ToolStripMenuItem mnAutor;
        private System.Windows.Forms.ToolStripMenuItem mnAktywna;
        private System.Windows.Forms.ToolStripMenuItem filtrowanieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnFilter;
        private System.Windows.Forms.ToolStripMenuItem mnDeleteFilter;
        private System.Windows.Forms.ToolStripMenuItem mnMalejaco;
        private System.Windows.Forms.ToolStripMenuItem mnRosnaco;
        private System.Windows.Forms.ToolStripMenuItem notatkiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnNotePreview;
        private System.Windows.Forms.ToolStripMenuItem cmnNotePreview;
        private System.Windows.Forms.ContextMenuStrip cmnNotatki;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.ImageList myImageList;
    }
}
