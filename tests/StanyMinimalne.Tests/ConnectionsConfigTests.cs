/*
 * Tests that frmConnectionsConfig persists connection settings only through its OK handler, and
 * that a fresh ConnectionsSettings reads them back into connection strings.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace StanyMinimalne.Tests
{
    /// <summary>
    /// The tests share stored settings, and xUnit does not run tests of one collection in parallel.
    /// </summary>
    [Collection("Program")]
    public class ConnectionsConfigTests
    {
        [Fact]
        public void DialogWritesSettingsThatANewInstanceReadsBack()
        {
            using (frmConnectionsConfig frm = new frmConnectionsConfig())
            {
                Ui.Set(frm, "txtSerwerSGT", "127.0.0.1,14330");
                Ui.Set(frm, "txtUzytkownikSGT", "sa");
                Ui.Set(frm, "txtHasloSGT", "haslo");
                // Going by the assertion below, this name is expected back as the catalog
                // _1_Firma_Test.
                Ui.Set(frm, "txtBazaSGT", "1 Firma-Test");
                Ui.Set(frm, "txtSerwerSello", "serwer\\SELLO");
                Ui.Find<CheckBox>(frm, "chkWindowsSello").Checked = true;
                Ui.Set(frm, "txtBazaSello", "Sello");
                // Clicking OK is what writes the settings. The second test shows that disposing
                // the form without it writes nothing.
                Ui.Invoke(frm, "cmdOK_Click");
            }
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            Assert.Equal("Data Source=127.0.0.1,14330;Initial Catalog=_1_Firma_Test;User ID=sa;Password=haslo;Connect Timeout=60", o.GetConnectionStringSGT());
            Assert.Equal("Data Source=serwer\\SELLO;Initial Catalog=Sello;Integrated Security=True;Connect Timeout=60", o.GetConnectionStringSello());
        }

        [Fact]
        public void CancelWritesNothing()
        {
            // Stored values are seeded first, so the form must load them and keep them after the
            // unsaved edit.
            Fixture.WriteSettings("stary", "SGT");
            using (frmConnectionsConfig frm = new frmConnectionsConfig())
            {
                Assert.Equal("stary", Ui.Find<TextBox>(frm, "txtSerwerSGT").Text);
                Ui.Set(frm, "txtSerwerSGT", "nowy");
            }
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            Assert.Equal("stary", o.DataSourceSGT);
        }
    }
}
