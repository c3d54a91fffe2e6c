/*
 * Drives frmParametry against a program database holding two operators, two warehouses, groups,
 * characteristics, contractors and eight field names. Checked-list choices are made per operator,
 * while the branch, field and rule settings are shared. OK saves them, and they are read back
 * through ProgramParameters. A second dialog shows them again and, when disposed without OK,
 * leaves them unchanged.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Xunit;

namespace StanyMinimalne.Tests
{
    [Collection("Program")]
    public class ParametryTests
    {
        /// <summary>
        /// Each dictionary table holds ids 1 and 2 and the contractors hold 1 to 3, so in the
        /// checks below, list position i stands for id i + 1.
        /// </summary>
        static void Data()
        {
            Fixture.NewProgramDatabase();
            Fixture.Sql("INSERT INTO pd_Uzytkownik (uz_Id, uz_Identyfikator, uz_Imie, uz_Nazwisko) VALUES (1, 'ADAM', 'Adam', 'Nowak'), (2, 'EWA', 'Ewa', 'Kowalska')");
            Fixture.Sql("INSERT INTO sl_Magazyn (mag_Id, mag_Symbol, mag_Nazwa) VALUES (1, 'MAG', 'Główny'), (2, 'SKL', 'Sklep')");
            Fixture.Sql("INSERT INTO sl_GrupaTw (grt_Id, grt_Nazwa) VALUES (1, 'Farby'), (2, 'Narzędzia')");
            Fixture.Sql("INSERT INTO sl_CechaTw (ctw_Id, ctw_Nazwa) VALUES (1, 'Promocja'), (2, 'Wycofany')");
            Fixture.Sql("INSERT INTO kh__Kontrahent (kh_Id, kh_Symbol) VALUES (1, 'KLIENT'), (2, 'ODDZ-KRK'), (3, 'ODDZ-WAW')");
            Fixture.Sql("INSERT INTO tw_Parametr (twp_Nazwa1, twp_Nazwa2, twp_Nazwa3, twp_Nazwa4, twp_Nazwa5, twp_Nazwa6, twp_Nazwa7, twp_Nazwa8) VALUES ('Rezerwa','Paleta','P3','P4','P5','P6','P7','Karton')");
        }

        /// <summary>
        /// Checks by list position, not by id.
        /// </summary>
        static void Check(Form frm, string list, int index)
        {
            Ui.Find<CheckedListBox>(frm, list).SetItemChecked(index, true);
        }

        [Fact]
        public void ChoicesForTwoOperatorsAreSavedByOkAndShownAgain()
        {
            Data();
            using (SqlConnection conn = Fixture.Connect())
            {
                using (frmParametry frm = new frmParametry(conn))
                {
                    Assert.Equal(2, Ui.Find<ListBox>(frm, "lbOperatorzy").Items.Count);
                    // Position 8 holds field 8 with its twp_Nazwa8 name, so a combo's index equals
                    // the field number it saves.
                    Assert.Equal("8. Karton", Ui.Find<ComboBox>(frm, "cmbDodatkowe1").Items[8].ToString());
                    Check(frm, "clbMagazyny", 1);
                    Check(frm, "clbGrupy", 0);
                    // Selecting the second operator switches the lists to that operator, and the
                    // choices already made stay with operator 1, as the saved values show.
                    Ui.Find<ListBox>(frm, "lbOperatorzy").SelectedIndex = 1;
                    Check(frm, "clbMagazyny", 0);
                    Check(frm, "clbCechy", 0);
                    Check(frm, "clbCechy", 1);
                    Check(frm, "clbOddzialy", 1);
                    Check(frm, "clbOddzialy", 2);
                    // Index 1 saves as PoleStanRezerwowy 1, and index 8 saves field 8, whose name
                    // reads back as Karton; cmbDodatkowe1 stays at 0.
                    Ui.Find<ComboBox>(frm, "cmbStanRezerwowy").SelectedIndex = 1;
                    Ui.Find<ComboBox>(frm, "cmbDodatkowe2").SelectedIndex = 8;
                    Ui.Set(frm, "txtRegula", "StanMinimalny - StanAktualny");
                    Ui.Invoke(frm, "cmdOK_Click");
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }
                ProgramParameters p = new ProgramParameters();
                p.Read();
                Assert.Equal(new[] { 2 }, p.Magazyny[1]);
                Assert.Equal(new[] { 1 }, p.GrupyTowarowe[1]);
                // Operator 1 checked no characteristic, so no key is stored for it.
                Assert.False(p.Cechy.ContainsKey(1));
                Assert.Equal(new[] { 1 }, p.Magazyny[2]);
                Assert.Equal(new[] { 1, 2 }, p.Cechy[2]);
                // Contractor positions 1 and 2 give branch ids 2 and 3.
                Assert.Equal(new[] { 2, 3 }, p.Oddzialy);
                Assert.Equal(1, p.PoleStanRezerwowy);
                Assert.Equal(0, p.PoleDodatkowe1);
                Assert.Equal("Karton", p.PoleDodatkoweNazwa2);
                Assert.Equal("StanMinimalny - StanAktualny", p.RegulaWyliczana);

                // Reopening shows operator 1's saved warehouse, SKL, checked and the saved field
                // name.
                using (frmParametry frm = new frmParametry(conn))
                {
                    Assert.Equal(1, Ui.Find<CheckedListBox>(frm, "clbMagazyny").CheckedItems.Count);
                    Assert.Equal("SKL - Sklep", Ui.Find<CheckedListBox>(frm, "clbMagazyny").CheckedItems[0].ToString());
                    Assert.Equal("8. Karton", Ui.Find<ComboBox>(frm, "cmbDodatkowe2").Text);
                    // Cancel: the dialog closes without OK and nothing is saved.
                    Check(frm, "clbGrupy", 1);
                    Ui.Find<CheckedListBox>(frm, "clbOddzialy").SetItemChecked(1, false);
                    Ui.Set(frm, "txtRegula", "1");
                }
                ProgramParameters q = new ProgramParameters();
                q.Read();
                Assert.Equal(new[] { 1 }, q.GrupyTowarowe[1]);
                Assert.Equal(new[] { 2, 3 }, q.Oddzialy);
                Assert.Equal("StanMinimalny - StanAktualny", q.RegulaWyliczana);
            }
        }
    }
}
