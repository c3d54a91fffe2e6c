using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Parametry programu.
    /// </summary>
    public class frmParametry : Form {
        private SqlConnection _connection;
        public frmParametry(SqlConnection connection) {
            InitializeComponent();
            _connection = connection;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.Name = "frmParametry";
            this.Text = "Parametry programu";
        }

        #endregion
    }
}
