/*
 * Shows a summary of completed operations in a rich text box, with header strings first and then
 * one row for each FormatedLine, colored by its status. The result can be saved as an RTF file.
 * The RichTextBoxExtensions overload at the end of the file appends each colored piece.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StanyMinimalne
{
    /// <summary>
    /// Okno dialogowe do wyświetlania podsumownia operacji
    /// </summary>
    public class frmPodsumowanie : Form
    {

        /// <summary>
        /// Empty headers are skipped entirely, but every line adds a newline even when both of its
        /// parts are empty, so lines map one-to-one to rows. A line's Header is always black, while
        /// its Text is black for Info, green for Warning and red for Error.
        /// </summary>
        public frmPodsumowanie(IList<string> headers, IList<FormatedLine> lines)
        {
            InitializeComponent();
            foreach (var header in headers)
            {
                if (!string.IsNullOrEmpty(header))
                {
                    txtBox.AppendText(header, Color.Black);
                    txtBox.AppendText(Environment.NewLine);
                }
            }
            foreach (var line in lines)
            {
                if (!string.IsNullOrEmpty(line.Header))
                    txtBox.AppendText(line.Header, Color.Black);
                Color col = Color.Black;
                if (line.Status == FormatedLine.EStatus.Warning)
                    col = Color.Green;
                if (line.Status == FormatedLine.EStatus.Error)
                    col = Color.Red;
                if (!string.IsNullOrEmpty(line.Text))
                    txtBox.AppendText(line.Text, col);
                txtBox.AppendText(Environment.NewLine);
            }
        }

        private void CmdSaveClick(object sender, EventArgs e)
        {
            // Cancelling the dialog writes nothing. SaveFile given only a path writes RTF, which
            // matches the dialog's filter.
            if (mySaveFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            txtBox.SaveFile(mySaveFileDialog.FileName);
        }

        #region UI Code

        private System.ComponentModel.IContainer components;
        private SaveFileDialog mySaveFileDialog;
        private RichTextBox txtBox;
        private Button cmdSave;
        private Button cmdOk;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPodsumowanie));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.txtBox = new System.Windows.Forms.RichTextBox();
            this.mySaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(626, 220);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(94, 28);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(12, 220);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(94, 27);
            this.cmdSave.TabIndex = 2;
            this.cmdSave.Text = "Zapisz do pliku";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.CmdSaveClick);
            // 
            // txtBox
            // 
            this.txtBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtBox.Location = new System.Drawing.Point(12, 12);
            this.txtBox.Name = "txtBox";
            this.txtBox.Size = new System.Drawing.Size(708, 202);
            this.txtBox.TabIndex = 3;
            this.txtBox.Text = "";
            // 
            // mySaveFileDialog
            // 
            this.mySaveFileDialog.CreatePrompt = true;
            this.mySaveFileDialog.DefaultExt = "rtf";
            this.mySaveFileDialog.Filter = "RTF files|*.rtf";
            this.mySaveFileDialog.Title = "Podaj plik do zapisania podsumowania korekty";
            // 
            // frmPodsumowanie
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 256);
            this.Controls.Add(this.txtBox);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPodsumowanie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Podsumowanie wykonanych operacji";
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Format pojedyńczej linii
    /// </summary>
    public class FormatedLine
    {
        public string Header { get; set; }
        public string Text { get; set; }
        public EStatus Status { get; set; }

        public enum EStatus
        {
            Info,
            Warning,
            Error
        }
    }

    /// <summary>
    /// Some util RTF extensions for text color and append!
    /// </summary>
    static class RichTextBoxExtensions
    {
        public static void AppendText(this RichTextBox box, string text, Color color)
        {
            // Moving the caret to the end with an empty selection makes the color apply only to
            // the appended text. The plain AppendText call below uses the RichTextBox instance
            // method, not this overload, and the color is reset afterwards so later plain appends
            // use the default color.
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;

            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }
    }
}
