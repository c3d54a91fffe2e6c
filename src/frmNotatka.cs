/*
 * Dialog for typing a note's text. The constructor appends the given symbol to the title, and
 * Tresc returns the typed text with surrounding whitespace removed; OK and Cancel close the form
 * only through their DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Treść nowej notatki do towaru (najwyżej 1000 znaków).
    /// </summary>
    public class frmNotatka : Form {
        public string Tresc {
            // Input made only of spaces or line breaks yields an empty string.
            get { return txtTresc.Text.Trim(); }
        }
        public frmNotatka(string symbol) {
            InitializeComponent();
            // Example: symbol "ABC" turns the title into "Nowa notatka - ABC".
            Text += String.Format(" - {0}",symbol);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private TextBox txtTresc;
        private Button cmdOK;
        private Button cmdCancel;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.txtTresc = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.txtTresc.Location = new System.Drawing.Point(12,12);
            this.txtTresc.MaxLength = 1000;
            this.txtTresc.Multiline = true;
            this.txtTresc.Name = "txtTresc";
            this.txtTresc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTresc.Size = new System.Drawing.Size(400,120);
            this.txtTresc.TabIndex = 0;

            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(256,140);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75,27);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;

            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(337,140);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75,27);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(424,176);
            this.Controls.Add(this.txtTresc);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotatka";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nowa notatka";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
