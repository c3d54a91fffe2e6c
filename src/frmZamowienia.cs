using System.ComponentModel;
using System.Windows.Forms;

namespace StanyMinimalne {
    /// <summary>
    /// Ruch towarów i zamówienia.
    /// </summary>
    public class frmZamowienia : Form {
        private int _userId;
        private string _userLogin;
        public frmZamowienia(int userId,string userLogin) {
            InitializeComponent();
            _userId = userId;
            _userLogin = userLogin;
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
            this.Name = "frmZamowienia";
            this.Text = "Ruch towarów i zamówienia";
        }

        #endregion
    }
}
