/*
 * Exercises notes on frmZamowienia rows over the data from ZamowieniaTests.Data, then reads them
 * back through frmHistoriaNotatek, its filter dialog and the single-note preview. Each dialog is
 * answered by queueing Ui.AnswerDialog before the handler that opens it. A second test runs the
 * minimum-stock correction with a rule over an extra field and checks its report lines and the
 * values written to tw_Stan.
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
    public class NotatkiTests
    {
        static void AddNote(frmZamowienia frm, string text)
        {
            // The answer must be queued first: the handler opens the dialog modally and returns
            // only after the polling timer has filled it and closed it with OK.
            Ui.AnswerDialog<frmNotatka>(n => Ui.Set(n, "txtTresc", text));
            Ui.Invoke(frm, "mnDodajNotatke_Click");
        }

        static DataView History(frmHistoriaNotatek h)
        {
            // Later filter changes are read through this same view, so it is fetched once.
            return Ui.Field<GridView>(h, "_gridView").dataView;
        }

        [Fact]
        public void NoteIsListedByItsHistoryWithTheRowsValuesAndTheHistoryFilters()
        {
            ZamowieniaTests.Data();
            using (frmZamowienia frm = ZamowieniaTests.Open(1))
            {
                Ui.Field<GridView>(frm, "_gridView").CurrentRowIndex = 0;
                AddNote(frm, "Zamówić więcej");
                // Blank text adds no note: three calls leave a count of 2.
                AddNote(frm, "   ");
                // With SKL chosen, the next note stores FARBA-B's stock there, 7; the first note
                // stored 40 from MAG.
                Ui.Field<ToolStripComboBox>(frm, "tcmbMagazyn").SelectedIndex = 1;
                AddNote(frm, "Sprawdzić dostawę");
            }
            Assert.Equal(2, Fixture.Sql("SELECT COUNT(*) FROM stanyminimalne_Notatki"));
            using (SqlConnection conn = Fixture.Connect())
            using (frmHistoriaNotatek h = new frmHistoriaNotatek(conn, 1, "FARBA-B"))
            {
                h.Show();
                DataView notes = History(h);
                // The rows are sorted here, so the check does not depend on the grid's order.
                Assert.Equal(new[] { "Sprawdzić dostawę|ADAM|7|1", "Zamówić więcej|ADAM|40|1" },
                    notes.Cast<DataRowView>().Select(r => string.Format("{0}|{1}|{2:0.##}|{3}", r["n_Tresc"], r["n_Autor"], r["n_Stan"], r["w_Aktywna"])).OrderBy(x => x));

                // "DOSTAW" finds "Sprawdzić dostawę", so the text match ignores case and also
                // finds text inside the note.
                Ui.AnswerDialog<frmHistoriaNotatek_Filter>(f => f.txtTresc.Text = "DOSTAW");
                Ui.Field<ToolStripMenuItem>(h, "mnFilter").PerformClick();
                Assert.Equal(new[] { "Sprawdzić dostawę" }, notes.Cast<DataRowView>().Select(r => (string)r["n_Tresc"]));
                Ui.Field<ToolStripMenuItem>(h, "mnDeleteFilter").PerformClick();
                Assert.Equal(2, notes.Count);
                // Stan > 10 keeps only the note saved at stock 40.
                Ui.AnswerDialog<frmHistoriaNotatek_Filter>(f => { f.cmbIlosc.SelectedItem = ">"; f.txtIlosc.Text = "10"; });
                Ui.Field<ToolStripMenuItem>(h, "mnFilter").PerformClick();
                Assert.Equal(new[] { "Zamówić więcej" }, notes.Cast<DataRowView>().Select(r => (string)r["n_Tresc"]));

                // After that filter, the one row left is "Zamówić więcej". The preview shows its
                // values: movement 3.5 in the current culture's format, stock 40 and FARBA-B's two
                // auctions.
                int id = (int)notes[0]["n_Id"];
                using (frmNotatkaPodglad podglad = new frmNotatkaPodglad(conn, id))
                {
                    Dictionary<string, string> values = Ui.Find<ListView>(podglad, "lvStany").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                    Assert.Equal("FARBA-B", values["Symbol towaru"]);
                    Assert.Equal("Farba biała", values["Nazwa towaru"]);
                    Assert.Equal(string.Format("{0:#,##0.###}", 3.5m), values["Ruch towaru"]);
                    Assert.Equal("40", values["Stan aktualny"]);
                    Assert.Equal("2", values["Wystawione na Allegr"]);
                    Assert.Equal("Zamówić więcej", Ui.Find<TextBox>(podglad, "txtTresc").Text);
                }
                Ui.Field<ToolStripMenuItem>(h, "mnDeleteFilter").PerformClick();
                // An upper date bound of today keeps both notes, which were written today.
                Ui.AnswerDialog<frmHistoriaNotatek_Filter>(f => { f.dtpDataDo.Value = DateTime.Today; f.dtpDataDo.Checked = true; });
                Ui.Field<ToolStripMenuItem>(h, "mnFilter").PerformClick();
                Assert.Equal(2, notes.Count);
            }
        }

        [Fact]
        public void CorrectionWritesTheComputedMinimumAndReportsEachItem()
        {
            ZamowieniaTests.Data();
            Fixture.Sql("INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_IdGrupa, tw_Pole8) VALUES (4,'KLUCZ','Klucz',2,'7')");
            ProgramParameters p = new ProgramParameters();
            p.Read();
            p.PoleDodatkowe1 = 8;
            // With PoleDodatkowe1 = 8, the rule is tw_Pole8 minus 1, so FARBA-B's '12' gives the
            // 11 checked below.
            p.RegulaWyliczana = "Dodatkowe1 - 1";
            p.Write();
            using (frmZamowienia frm = ZamowieniaTests.Open(1))
            {
                // args carries the out parameter, which MethodInfo.Invoke copies back into
                // args[0].
                object[] args = { null };
                List<FormatedLine> lines = (List<FormatedLine>)Ui.Invoke(frm, "KorygujStanyMinimalne", args);
                Assert.Contains("Magazyn: MAG - Główny", (List<string>)args[0]);
                // KLUCZ, which has no tw_Stan row, reports Error. FARBA-C, whose tw_Pole8 is NULL,
                // reports Warning and keeps its minimum of 5.
                Assert.Equal(new[] { "FARBA-B: Info", "FARBA-C: Warning", "KLUCZ: Error", "MLOTEK: Warning" },
                    lines.Select(l => l.Header + l.Status));
            }
            Assert.Equal(11m, Fixture.Sql("SELECT st_StanMin FROM tw_Stan WHERE st_TowId = 1 AND st_MagId = 1"));
            Assert.Equal(5m, Fixture.Sql("SELECT st_StanMin FROM tw_Stan WHERE st_TowId = 2 AND st_MagId = 1"));
            // MLOTEK's '3' minus 1 is 2, the same as its old minimum.
            Assert.Equal(2m, Fixture.Sql("SELECT st_StanMin FROM tw_Stan WHERE st_TowId = 3 AND st_MagId = 1"));
            // FARBA-B's SKL row keeps its 1, so only MAG was corrected.
            Assert.Equal(1m, Fixture.Sql("SELECT st_StanMin FROM tw_Stan WHERE st_TowId = 1 AND st_MagId = 2"));
        }
    }
}
