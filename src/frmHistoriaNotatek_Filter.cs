/*
 * Collects note-history filter criteria: an optional date range through checkable pickers, content
 * and author text, and a quantity comparison built from an operator and a value. OK only hides the
 * form, and Cancel resets the fields and then hides it, so one instance keeps its control values
 * between showings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Filtr historii notatek: zakres dat, treść, autor i ilość (operator i wartość).
    /// Pola są publiczne; okno jest tylko ukrywane, więc wartości pozostają do odczytu.
    /// </summary>
    public class frmHistoriaNotatek_Filter : Form {
        public frmHistoriaNotatek_Filter() {
            InitializeComponent();
            // Reset must run after InitializeComponent, because selecting index 0 needs the six
            // operator items that InitializeComponent adds; index 0 is "=".
            Reset();
        }
        /// <summary>
        /// Czyści pola: daty bez zaznaczenia, teksty puste, operator "=".
        /// </summary>
        public void Reset() {
            dtpDataOd.Checked = dtpDataDo.Checked = false;
            txtTresc.Text = txtAutor.Text = txtIlosc.Text = string.Empty;
            cmbIlosc.SelectedIndex = 0;
        }
        private void cmdOK_Click(object sender,EventArgs e) {
            // The button's DialogResult is OK, so a modal ShowDialog returns OK; hiding keeps the
            // entered criteria on this instance.
            this.Hide();
        }
        private void cmdCancel_Click(object sender,EventArgs e) {
            // Cancel clears everything, including criteria accepted on an earlier showing, so a
            // cancelled filter ends empty rather than restored.
            Reset();
            this.Hide();
        }
        private void TxtIloscKeyPress(object sender,KeyPressEventArgs e) {
            ControlTools.Double_KeyPress(sender,e);
        }
        private void TxtIloscLeave(object sender,EventArgs e) {
            ControlTools.Double_Leave(sender,e,"");
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private Label lDataOd;
        public DateTimePicker dtpDataOd;
        private Label lDataDo;
        public DateTimePicker dtpDataDo;
        private Label lTresc;
        public TextBox txtTresc;
        private Label lAutor;
        public TextBox txtAutor;
        private Label lIlosc;
        public ComboBox cmbIlosc;
        public TextBox txtIlosc;
        private Button cmdOK;
        private Button cmdCancel;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lDataOd = new System.Windows.Forms.Label();
            this.dtpDataOd = new System.Windows.Forms.DateTimePicker();
            this.lDataDo = new System.Windows.Forms.Label();
            this.dtpDataDo = new System.Windows.Forms.DateTimePicker();
            this.lTresc = new System.Windows.Forms.Label();
            this.txtTresc = new System.Windows.Forms.TextBox();
            this.lAutor = new System.Windows.Forms.Label();
            this.txtAutor = new System.Windows.Forms.TextBox();
            this.lIlosc = new System.Windows.Forms.Label();
            this.cmbIlosc = new System.Windows.Forms.ComboBox();
            this.txtIlosc = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lDataOd.AutoSize = true;
            this.lDataOd.Location = new System.Drawing.Point(12,15);
            this.lDataOd.Name = "lDataOd";
            this.lDataOd.Text = "Data od:";
            this.dtpDataOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDataOd.Location = new System.Drawing.Point(90,12);
            this.dtpDataOd.Name = "dtpDataOd";
            this.dtpDataOd.ShowCheckBox = true;
            this.dtpDataOd.Size = new System.Drawing.Size(140,20);
            this.dtpDataOd.TabIndex = 0;

            this.lDataDo.AutoSize = true;
            this.lDataDo.Location = new System.Drawing.Point(12,41);
            this.lDataDo.Name = "lDataDo";
            this.lDataDo.Text = "Data do:";
            this.dtpDataDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDataDo.Location = new System.Drawing.Point(90,38);
            this.dtpDataDo.Name = "dtpDataDo";
            this.dtpDataDo.ShowCheckBox = true;
            this.dtpDataDo.Size = new System.Drawing.Size(140,20);
            this.dtpDataDo.TabIndex = 1;

            this.lTresc.AutoSize = true;
            this.lTresc.Location = new System.Drawing.Point(12,67);
            this.lTresc.Name = "lTresc";
            this.lTresc.Text = "Treść:";
            this.txtTresc.Location = new System.Drawing.Point(90,64);
            this.txtTresc.Name = "txtTresc";
            this.txtTresc.Size = new System.Drawing.Size(200,20);
            this.txtTresc.TabIndex = 2;

            this.lAutor.AutoSize = true;
            this.lAutor.Location = new System.Drawing.Point(12,93);
            this.lAutor.Name = "lAutor";
            this.lAutor.Text = "Autor:";
            this.txtAutor.Location = new System.Drawing.Point(90,90);
            this.txtAutor.Name = "txtAutor";
            this.txtAutor.Size = new System.Drawing.Size(200,20);
            this.txtAutor.TabIndex = 3;

            this.lIlosc.AutoSize = true;
            this.lIlosc.Location = new System.Drawing.Point(12,119);
            this.lIlosc.Name = "lIlosc";
            this.lIlosc.Text = "Ilość:";
            this.cmbIlosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIlosc.FormattingEnabled = true;
            this.cmbIlosc.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>"});
            this.cmbIlosc.Location = new System.Drawing.Point(90,116);
            this.cmbIlosc.Name = "cmbIlosc";
            this.cmbIlosc.Size = new System.Drawing.Size(46,21);
            this.cmbIlosc.TabIndex = 4;
            this.txtIlosc.Location = new System.Drawing.Point(140,116);
            this.txtIlosc.Name = "txtIlosc";
            this.txtIlosc.Size = new System.Drawing.Size(150,20);
            this.txtIlosc.TabIndex = 5;
            this.txtIlosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIlosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtIloscKeyPress);
            this.txtIlosc.Leave += new System.EventHandler(this.TxtIloscLeave);

            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(300,12);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(83,27);
            this.cmdOK.TabIndex = 6;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);

            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(300,43);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(83,27);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);

            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(395,148);
            this.Controls.Add(this.lDataOd);
            this.Controls.Add(this.dtpDataOd);
            this.Controls.Add(this.lDataDo);
            this.Controls.Add(this.dtpDataDo);
            this.Controls.Add(this.lTresc);
            this.Controls.Add(this.txtTresc);
            this.Controls.Add(this.lAutor);
            this.Controls.Add(this.txtAutor);
            this.Controls.Add(this.lIlosc);
            this.Controls.Add(this.cmbIlosc);
            this.Controls.Add(this.txtIlosc);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHistoriaNotatek_Filter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtr";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
