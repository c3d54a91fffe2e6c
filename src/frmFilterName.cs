/*
 * Dialog asking for a filter name, which NazwaFiltru returns trimmed; OK and Cancel close it with
 * the matching DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Nazwa zapisywanego filtra.
    /// </summary>
    public class frmFilterName : Form {
        public string NazwaFiltru {
            get { return txtNazwa.Text.Trim(); }
        }
        public frmFilterName() {
            InitializeComponent();
        }
        /// <summary>
        /// Rejects '|' so the name cannot break the separator of saved filter entries.
        /// </summary>
        private void TextBox_KeyPress(object sender,KeyPressEventArgs e) {
            ControlTools.TextBox_KeyPress(sender,e);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private Label lNazwa;
        private TextBox txtNazwa;
        private Button cmdOK;
        private Button cmdCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// The name is limited to 20 characters; Enter and Esc map to OK and Cancel.
        /// </summary>
        private void InitializeComponent() {
            this.lNazwa = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lNazwa.AutoSize = true;
            this.lNazwa.Location = new System.Drawing.Point(12,15);
            this.lNazwa.Name = "lNazwa";
            this.lNazwa.Text = "Nazwa filtra:";
            this.txtNazwa.Location = new System.Drawing.Point(90,12);
            this.txtNazwa.MaxLength = 20;
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(180,20);
            this.txtNazwa.TabIndex = 0;
            this.txtNazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);

            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(114,42);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75,27);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;

            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(195,42);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75,27);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(282,78);
            this.Controls.Add(this.lNazwa);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilterName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zapisanie filtra";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
