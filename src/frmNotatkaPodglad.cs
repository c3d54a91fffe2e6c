/*
 * Displays one note read-only. The constructor uses the passed connection, which must already be
 * open because nothing here opens it. It first reads the note's date, author and text. It then
 * reuses the same command, with its @id parameter, to read the note's saved values in ns_Id order
 * into the list view. The connection is neither closed nor disposed here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Podgląd notatki: data, autor, treść i wartości zapisane z notatką (stanyminimalne_NotatkiStan).
    /// </summary>
    public class frmNotatkaPodglad : Form {
        public frmNotatkaPodglad(SqlConnection connection,int idNotatki) {
            InitializeComponent();
            using(SqlCommand cmd = new SqlCommand("SELECT n_Data, n_Autor, n_Tresc FROM stanyminimalne_Notatki WHERE n_Id = @id",connection)) {
                cmd.Parameters.AddWithValue("@id",idNotatki);
                using(SqlDataReader dr = cmd.ExecuteReader()) {
                    // If no note has this id, the labels and text box stay empty and no error is
                    // raised.
                    if(dr.Read()) {
                        // Example: 5 March 2024 at 14:07:09 is shown as "05-03-2024 14:07:09".
                        lDataWartosc.Text = dr.GetDateTime(0).ToString("dd-MM-yyyy HH:mm:ss");
                        lAutorWartosc.Text = dr.GetString(1);
                        txtTresc.Text = dr.GetString(2);
                    }
                }
                List<StanNotatkiModel> stany = new List<StanNotatkiModel>();
                // Only the command text changes; the @id parameter added above stays attached, so
                // the second query filters by the same note. The first reader is already disposed,
                // so the connection is free for a new reader.
                cmd.CommandText = "SELECT ns_Kod, ns_Nazwa, ns_Wartosc FROM stanyminimalne_NotatkiStan WHERE ns_IdNotatki = @id ORDER BY ns_Id";
                using(SqlDataReader dr = cmd.ExecuteReader()) {
                    while(dr.Read()) {
                        stany.Add(new StanNotatkiModel() { Kod = dr.GetString(0),Nazwa = dr.GetString(1),Wartosc = dr.GetString(2) });
                    }
                }
                foreach(StanNotatkiModel stan in stany) {
                    // Name fills the first column and the value string fills the right-aligned
                    // second column.
                    lvStany.Items.Add(new ListViewItem(new string[] { stan.Nazwa,stan.Wartosc }));
                }
            }
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private Label lData;
        private Label lDataWartosc;
        private Label lAutor;
        private Label lAutorWartosc;
        private TextBox txtTresc;
        private ListView lvStany;
        private ColumnHeader chNazwa;
        private ColumnHeader chWartosc;
        private Button cmdOK;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lData = new System.Windows.Forms.Label();
            this.lDataWartosc = new System.Windows.Forms.Label();
            this.lAutor = new System.Windows.Forms.Label();
            this.lAutorWartosc = new System.Windows.Forms.Label();
            this.txtTresc = new System.Windows.Forms.TextBox();
            this.lvStany = new System.Windows.Forms.ListView();
            this.chNazwa = new System.Windows.Forms.ColumnHeader();
            this.chWartosc = new System.Windows.Forms.ColumnHeader();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lData.AutoSize = true;
            this.lData.Location = new System.Drawing.Point(12,12);
            this.lData.Name = "lData";
            this.lData.Text = "Data:";
            this.lDataWartosc.AutoSize = true;
            this.lDataWartosc.Location = new System.Drawing.Point(60,12);
            this.lDataWartosc.Name = "lDataWartosc";

            this.lAutor.AutoSize = true;
            this.lAutor.Location = new System.Drawing.Point(12,32);
            this.lAutor.Name = "lAutor";
            this.lAutor.Text = "Autor:";
            this.lAutorWartosc.AutoSize = true;
            this.lAutorWartosc.Location = new System.Drawing.Point(60,32);
            this.lAutorWartosc.Name = "lAutorWartosc";

            this.txtTresc.Location = new System.Drawing.Point(12,54);
            this.txtTresc.Multiline = true;
            this.txtTresc.Name = "txtTresc";
            this.txtTresc.ReadOnly = true;
            this.txtTresc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTresc.Size = new System.Drawing.Size(400,90);
            this.txtTresc.TabIndex = 1;

            this.lvStany.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNazwa,
            this.chWartosc});
            this.lvStany.FullRowSelect = true;
            this.lvStany.Location = new System.Drawing.Point(12,150);
            this.lvStany.Name = "lvStany";
            this.lvStany.Size = new System.Drawing.Size(400,200);
            this.lvStany.TabIndex = 2;
            this.lvStany.View = System.Windows.Forms.View.Details;
            this.chNazwa.Text = "Nazwa";
            this.chNazwa.Width = 200;
            this.chWartosc.Text = "Wartość";
            this.chWartosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chWartosc.Width = 170;

            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(337,358);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75,27);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;

            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(424,394);
            this.Controls.Add(this.lData);
            this.Controls.Add(this.lDataWartosc);
            this.Controls.Add(this.lAutor);
            this.Controls.Add(this.lAutorWartosc);
            this.Controls.Add(this.txtTresc);
            this.Controls.Add(this.lvStany);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotatkaPodglad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Podgląd notatki";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
