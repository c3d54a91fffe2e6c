/*
 * Tests frmZamowienia: its per-warehouse list of item figures, the limits set per operator, the
 * filter dialog and saved filter presets. Data fills a program database with items, stock rows,
 * documents of several types and ages, a branch contractor, and auctions in the second database.
 * Open shows the form for an operator, and List and Row read its grid's DataView by item symbol.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Sirius;
using Xunit;

namespace StanyMinimalne.Tests
{
    [Collection("Program")]
    public class ZamowieniaTests
    {
        /// <summary>
        /// Three items in warehouse 1, documents over the last 40 days, contractor 2 a branch, auctions in Sello.
        /// </summary>
        internal static void Data()
        {
            Fixture.NewProgramDatabase();
            Fixture.Sql("INSERT INTO sl_Magazyn (mag_Id, mag_Symbol, mag_Nazwa) VALUES (1, 'MAG', 'Główny'), (2, 'SKL', 'Sklep')");
            Fixture.Sql("INSERT INTO tw_Parametr (twp_Nazwa1, twp_Nazwa2, twp_Nazwa3, twp_Nazwa4, twp_Nazwa5, twp_Nazwa6, twp_Nazwa7, twp_Nazwa8) VALUES ('Rezerwa','P2','P3','P4','P5','P6','P7','Karton')");
            Fixture.Sql("INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_IdGrupa, tw_Pole1, tw_Pole8) VALUES (1,'FARBA-B','Farba biała',1,'5','12'), (2,'FARBA-C','Farba czarna',1,NULL,NULL), (3,'MLOTEK','Młotek',2,'x','3')");
            Fixture.Sql("INSERT INTO tw_CechaTw (cht_IdTowar, cht_IdCecha) VALUES (1,1), (3,1)");
            Fixture.Sql("INSERT INTO tw_Stan (st_TowId, st_MagId, st_Stan, st_StanMin) VALUES (1,1,40,10), (2,1,3.5,5), (3,1,0,2), (1,2,7,1)");
            DateTime today = DateTime.Today.AddHours(10);
            // Dates are relative to 10:00 today, so the figures do not depend on the day the test
            // runs; @p0 to @p4 are today and 5, 20, 40 and 1 days back.
            Fixture.Sql("INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_DataWyst, dok_MagId, dok_OdbiorcaId) VALUES (10,2,@p0,1,1), (11,11,@p1,1,2), (12,21,@p2,1,NULL), (13,2,@p3,1,1), (14,15,@p4,1,NULL), (15,2,@p0,2,1), (16,1,@p0,1,1)",
                today, today.AddDays(-5), today.AddDays(-20), today.AddDays(-40), today.AddDays(-1));
            Fixture.Sql("INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_Ilosc) VALUES (1,10,1,2), (2,11,1,6), (3,12,1,1.5), (4,13,1,100), (5,14,1,20), (6,15,1,9), (7,10,3,1), (8,14,2,4), (9,16,1,50)");
            // Contractor 2, the receiver of document 11, becomes a branch.
            Fixture.Sql("INSERT INTO stanyminimalne_Oddzialy (od_IdKh) VALUES (2)");
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            using (SqlConnection conn = new SqlConnection(o.GetConnectionStringSello()))
            {
                conn.Open();
                // The second database is shared by every test, so its auction table is emptied
                // before each fill.
                new SqlCommand("DELETE FROM au__Auction", conn).ExecuteNonQuery();
                new SqlCommand("INSERT INTO au__Auction (au_Id, au_Symbol) VALUES (1,'FARBA-B'), (2,'FARBA-B'), (3,'MLOTEK')", conn).ExecuteNonQuery();
            }
        }

        internal static frmZamowienia Open(int userId)
        {
            // This name becomes the author of the notes added on the form.
            frmZamowienia frm = new frmZamowienia(userId, "ADAM");
            frm.Show();
            return frm;
        }

        internal static DataView List(frmZamowienia frm)
        {
            return Ui.Field<GridView>(frm, "_gridView").dataView;
        }

        internal static DataRowView Row(DataView view, string symbol)
        {
            // Single throws if a symbol is missing or repeated.
            return view.Cast<DataRowView>().Single(r => (string)r["Symbol"] == symbol);
        }

        [Fact]
        public void ListShowsEachItemsFiguresForTheChosenWarehouse()
        {
            Data();
            // This row serves as the stored parameters. Its '1' and '8' match the StanRezerwowy 5
            // and Dodatkowe1 12 read from FARBA-B's tw_Pole1 and tw_Pole8, and its rule drives
            // Wyliczane.
            Fixture.Sql("INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Kod, adr_NazwaPelna, adr_Skrytka, adr_NrDomu, adr_NrLokalu, adr_Symbol) VALUES (-1,-1,-1,'1','StanMinimalny - StanAktualny + RuchTowaru7','8','0','0','StanyMinimalne')");
            using (frmZamowienia frm = Open(1))
            {
                DataView view = List(frm);
                Assert.Equal(3, view.Count);
                DataRowView b = Row(view, "FARBA-B");
                // FARBA-B in MAG: RuchTowaru 3.5 is documents 10 and 12 (2 + 1.5), without
                // document 13 at 40 days, documents 14 and 16, or branch document 11.
                // WydaniaOddzialy 6 is document 11, and IloscZamowiona 20 is document 14.
                // Wyliczane is 10 - 40 + 2 = -28.
                Assert.Equal(new object[] { 3.5m, 2m, 2m, 2m, 6m, 40m, 10m, 20m, 5m, 12m, -28m },
                    new[] { "RuchTowaru", "RuchTowaru7", "RuchTowaru3", "RuchTowaruDzis", "WydaniaOddzialy", "StanAktualny", "StanMinimalny", "IloscZamowiona", "StanRezerwowy", "Dodatkowe1", "Wyliczane" }.Select(c => b[c]));
                DataRowView m = Row(view, "MLOTEK");
                Assert.Equal(1m, m["RuchTowaruDzis"]);
                // MLOTEK's tw_Pole1 'x' is not a number, so StanRezerwowy is DBNull, not zero.
                Assert.Equal(DBNull.Value, m["StanRezerwowy"]);
                Assert.Equal(3m, m["Dodatkowe1"]);
                Assert.Equal(0m, Row(view, "FARBA-C")["RuchTowaru"]);
                Assert.Equal(4m, Row(view, "FARBA-C")["IloscZamowiona"]);

                ToolStripComboBox magazyn = Ui.Field<ToolStripComboBox>(frm, "tcmbMagazyn");
                // Choosing SKL reloads the list, so List is read again: document 15 gives movement
                // 9, and the SKL stock row gives 7.
                magazyn.SelectedIndex = 1;
                Assert.Equal("SKL - Sklep", magazyn.Text);
                Assert.Equal(9m, Row(List(frm), "FARBA-B")["RuchTowaru"]);
                Assert.Equal(7m, Row(List(frm), "FARBA-B")["StanAktualny"]);
            }
        }

        [Fact]
        public void AuctionsAreCountedPerSymbolFromSello()
        {
            Data();
            using (frmZamowienia frm = Open(1))
            {
                // FARBA-C has no auction and shows 0, not DBNull.
                Assert.Equal(2m, Row(List(frm), "FARBA-B")["WystawioneAllegro"]);
                Assert.Equal(0m, Row(List(frm), "FARBA-C")["WystawioneAllegro"]);
            }
        }

        [Fact]
        public void OperatorsWarehousesGroupsAndCharacteristicsLimitTheList()
        {
            Data();
            ProgramParameters p = new ProgramParameters();
            p.Read();
            // Operator 2 is limited to SKL, group 1 and characteristic 1. Only FARBA-B passes:
            // FARBA-C lacks the characteristic, and MLOTEK is in group 2. Operator 3, limited to
            // group 2, sees only MLOTEK.
            p.Magazyny[2] = new List<int> { 2 };
            p.GrupyTowarowe[2] = new List<int> { 1 };
            p.Cechy[2] = new List<int> { 1 };
            p.GrupyTowarowe[3] = new List<int> { 2 };
            p.Write();
            using (frmZamowienia frm = Open(2))
            {
                Assert.Equal(new[] { "FARBA-B" }, List(frm).Cast<DataRowView>().Select(r => (string)r["Symbol"]));
                // Only the allowed warehouse is offered, and stock comes from it.
                Assert.Single(Ui.Field<ToolStripComboBox>(frm, "tcmbMagazyn").Items);
                Assert.Equal(7m, Row(List(frm), "FARBA-B")["StanAktualny"]);
            }
            using (frmZamowienia frm = Open(3))
                Assert.Equal(new[] { "MLOTEK" }, List(frm).Cast<DataRowView>().Select(r => (string)r["Symbol"]));
        }

        [Fact]
        public void FilterDialogsFieldsKeepOnlyMatchingRowsUntilRemoved()
        {
            Data();
            using (frmZamowienia frm = Open(1))
            {
                Ui.AnswerDialog<frmZamowienia_Filter>(f =>
                {
                    // "farba" matches either case. Stock > 3 drops MLOTEK (0), and movement < 1
                    // drops FARBA-B (3.5), which leaves FARBA-C (stock 3.5, movement 0).
                    f.txtSymbol.Text = "farba";
                    f.cmbStanAktualny.SelectedItem = ">";
                    f.txtStanAktualny.Text = "3";
                    f.cmbRuchTowaru.SelectedItem = "<";
                    f.txtRuchTowaru.Text = "1";
                });
                Ui.Invoke(frm, "mnFilter_Click");
                Assert.Equal(new[] { "FARBA-C" }, List(frm).Cast<DataRowView>().Select(r => (string)r["Symbol"]));
                // Removing the filter brings back all three rows.
                Ui.Invoke(frm, "mnDeleteFilter_Click");
                Assert.Equal(3, List(frm).Count);
            }
        }

        [Fact]
        public void PresetSavedAndChosenAgainFillsTheFieldsItSaved()
        {
            Data();
            ProgramParameters p = new ProgramParameters();
            p.Read();
            using (SqlConnection conn = Fixture.Connect())
            using (frmZamowienia_Filter f = new frmZamowienia_Filter(p, conn, "ADAM"))
            {
                f.Show();
                f.txtSymbol.Text = "FAR";
                f.cmbRuchTowaru.SelectedItem = ">=";
                f.txtRuchTowaru.Text = "10";
                f.cmbRuchTowaru7.SelectedItem = "<>";
                f.txtRuchTowaru7.Text = "2";
                // Values come back as typed, so "1,5" returns unchanged.
                f.txtWyliczane.Text = "1,5";
                Ui.AnswerDialog<frmFilterName>(n => Ui.Set(n, "txtNazwa", "Farby"));
                // The preset is named through frmFilterName, and the combo then shows that name
                // with its author in brackets.
                Ui.Invoke(f, "cmdSaveFilter_Click");
                ComboBox filtry = Ui.Find<ComboBox>(f, "cmbFiltry");
                Assert.Equal("Farby [ADAM]", filtry.Text);
                // Reset empties the fields, so the values checked next can only come from choosing
                // the preset.
                f.Reset();
                Assert.Equal("", f.txtRuchTowaru.Text);
                filtry.SelectedIndex = 1;
                Assert.Equal("FAR", f.txtSymbol.Text);
                Assert.Equal(">=", f.cmbRuchTowaru.Text);
                Assert.Equal("10", f.txtRuchTowaru.Text);
                Assert.Equal("<>", f.cmbRuchTowaru7.Text);
                Assert.Equal("2", f.txtRuchTowaru7.Text);
                Assert.Equal("1,5", f.txtWyliczane.Text);
                // A field left empty at saving stays empty.
                Assert.Equal("", f.txtRuchTowaru3.Text);
            }
        }
    }
}
