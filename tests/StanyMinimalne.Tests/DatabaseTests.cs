/*
 * Checks the program's database side on a new database per test: schema setup run through frmMain,
 * the round trip of ProgramParameters, the operator list of frmLogin, and the source checks of
 * ConnectionsSettings. Each test creates its database through Fixture, which rewrites the saved
 * connection settings, so Fixture.Connect and Fixture.Sql then reach that database.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Xunit;

namespace StanyMinimalne.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share a single Fixture and never run in parallel, which
    /// matters because each test rewrites the same saved settings.
    /// </summary>
    [Collection("Program")]
    public class DatabaseTests
    {
        /// <summary>
        /// Lists a dbo table's columns in the order sys.columns returns them; an unknown table
        /// gives an empty list, since OBJECT_ID yields NULL and no row matches.
        /// </summary>
        static List<string> Columns(string table)
        {
            List<string> columns = new List<string>();
            using (SqlConnection conn = Fixture.Connect())
            using (SqlCommand cmd = new SqlCommand("SELECT name FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[" + table + "]')", conn))
            using (SqlDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                    columns.Add(dr.GetString(0));
            }
            return columns;
        }

        [Fact]
        public void SchemaSetupCreatesTheProgramsTablesWithTheirFinalColumnsAndRunsAgain()
        {
            Fixture.NewSgt();
            using (frmMain frm = new frmMain())
            {
                Ui.Invoke(frm, "DatabaseStructure");
                // Fixture.Sql binds its first extra argument to @p0.
                Fixture.Sql("INSERT INTO stanyminimalne_Notatki (n_IdTowaru, n_Data, n_Tresc, n_Aktywna, n_Autor, n_Stan) VALUES (1, @p0, 'x', 1, 'ADAM', 2)", System.DateTime.Now);
                // The second run happens with a row already stored; the final count of 1 shows
                // that the tables were kept, not dropped and recreated.
                Ui.Invoke(frm, "DatabaseStructure");
            }
            // The lists are compared in order, so an extra, missing or reordered column fails the
            // test.
            Assert.Equal(new[] { "n_Id", "n_IdTowaru", "n_Data", "n_Tresc", "n_Aktywna", "n_Autor", "n_Stan" }, Columns("stanyminimalne_Notatki"));
            Assert.Equal(new[] { "ns_Id", "ns_IdNotatki", "ns_Kod", "ns_Wartosc", "ns_Nazwa" }, Columns("stanyminimalne_NotatkiStan"));
            Assert.Equal(new[] { "pum_Id", "pum_UserId", "pum_MagId" }, Columns("stanyminimalne_ParamUserMag"));
            Assert.Equal(new[] { "pug_Id", "pug_UserId", "pug_GroupTwId" }, Columns("stanyminimalne_ParamUserGroupTw"));
            Assert.Equal(new[] { "puc_Id", "puc_UserId", "puc_CharTwId" }, Columns("stanyminimalne_ParamUserCharTw"));
            Assert.Equal(new[] { "od_Id", "od_IdKh" }, Columns("stanyminimalne_Oddzialy"));
            Assert.Equal(new[] { "f_Id", "f_Autor", "f_Nazwa", "f_Filtr" }, Columns("stanyminimalne_Filtry"));
            Assert.Equal(1, Fixture.Sql("SELECT COUNT(*) FROM stanyminimalne_Notatki"));
        }

        [Fact]
        public void ParametersWrittenAreReadBackAndASecondWriteReplacesTheFirst()
        {
            Fixture.NewProgramDatabase();
            // These are the eight field names, P1 to P8, that the parameter names are read from
            // below.
            Fixture.Sql("INSERT INTO tw_Parametr (twp_Nazwa1, twp_Nazwa2, twp_Nazwa3, twp_Nazwa4, twp_Nazwa5, twp_Nazwa6, twp_Nazwa7, twp_Nazwa8) VALUES ('P1','P2','P3','P4','P5','P6','P7','P8')");
            ProgramParameters p = new ProgramParameters()
            {
                Magazyny = new Dictionary<int, List<int>> { { 1, new List<int> { 1, 2 } }, { 2, new List<int> { 3 } } },
                GrupyTowarowe = new Dictionary<int, List<int>> { { 1, new List<int> { 5 } } },
                Cechy = new Dictionary<int, List<int>> { { 2, new List<int> { 7, 8 } } },
                Oddzialy = new List<int> { 10, 11 },
                PoleStanRezerwowy = 4,
                PoleDodatkowe1 = 2,
                PoleDodatkowe2 = 8,
                PoleDodatkowe3 = 0,
                RegulaWyliczana = "StanMinimalny - StanAktualny",
            };
            p.Write();
            p.Magazyny.Remove(2);
            p.Oddzialy = new List<int> { 12 };
            p.RegulaWyliczana = "RuchTowaru7 * 2";
            // The second Write has key 2 removed and a new Oddzialy list, and both changes read
            // back, so Write replaces the stored set instead of merging it.
            p.Write();

            ProgramParameters r = new ProgramParameters();
            r.Read();
            Assert.Equal(new[] { 1 }, r.Magazyny.Keys);
            Assert.Equal(new[] { 1, 2 }, r.Magazyny[1]);
            Assert.Equal(new[] { 5 }, r.GrupyTowarowe[1]);
            Assert.Equal(new[] { 7, 8 }, r.Cechy[2]);
            Assert.Equal(new[] { 12 }, r.Oddzialy);
            Assert.Equal(4, r.PoleStanRezerwowy);
            Assert.Equal("RuchTowaru7 * 2", r.RegulaWyliczana);
            // Names follow the field numbers: PoleDodatkowe1 = 2 gives twp_Nazwa2 "P2", 8 gives
            // "P8", and PoleDodatkowe3 = 0 names no field, so the result is null.
            Assert.Equal("P2", r.PoleDodatkoweNazwa1);
            Assert.Equal("P8", r.PoleDodatkoweNazwa2);
            Assert.Null(r.PoleDodatkoweNazwa3);
            // Two writes still leave one adr__Ewid row with the StanyMinimalne symbol.
            Assert.Equal(1, Fixture.Sql("SELECT COUNT(*) FROM adr__Ewid WHERE adr_Symbol = 'StanyMinimalne'"));
        }

        [Fact]
        public void LoginListsTheErpsOperatorsAndGivesTheChosenOne()
        {
            Fixture.NewSgt();
            Fixture.Sql("INSERT INTO pd_Uzytkownik (uz_Id, uz_Identyfikator, uz_Imie, uz_Nazwisko) VALUES (1, 'ADAM', 'Adam', 'Nowak'), (7, 'EWA', NULL, NULL)");
            using (frmLogin frm = new frmLogin())
            {
                System.Windows.Forms.ComboBox operators = Ui.Find<System.Windows.Forms.ComboBox>(frm, "cmbOperator");
                // An entry adds the first and last name in brackets; with both names NULL, only
                // the identifier is shown.
                Assert.Equal(new[] { "ADAM (Adam Nowak)", "EWA" }, operators.Items.Cast<object>().Select(i => i.ToString()));
                operators.SelectedIndex = 1;
                Ui.Set(frm, "txtHaslo", "tajne");
                // Ui.Invoke passes (null, EventArgs.Empty) to the click handler.
                Ui.Invoke(frm, "cmdOK_Click");
                Assert.Equal(7, frm.Id);
                Assert.Equal("EWA", frm.User);
                Assert.Equal("tajne", frm.Password);
            }
        }

        [Fact]
        public void SourcesAreTestedByLoginAndByTheirTables()
        {
            string sgt = Fixture.NewSgt();
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            Assert.True(o.ConnectionTestSGT());
            Assert.True(o.IsDatabaseSGT());
            Assert.True(o.IsDatabaseSello());

            // Pointing each source at the other's database makes its check fail, so each check
            // looks for its own tables, not only for a working login.
            o.DatabaseSello = sgt;
            Assert.False(o.IsDatabaseSello());
            o.DatabaseSGT = "Sello";
            Assert.False(o.IsDatabaseSGT());

            // Only the password changes here, so the false result comes from the login itself.
            o.PasswordSGT = "zle";
            Assert.False(o.ConnectionTestSGT());
        }
    }
}
