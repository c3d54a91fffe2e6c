/*
 * Loads and saves this program's settings in the SQL Server database reached through the SGT
 * connection string of ConnectionsSettings. Read first fills per-operator lists of warehouses,
 * item groups and characteristics, plus a flat branch list, from link tables. It then takes the
 * numeric settings and the calculation rule from the one adr__Ewid row whose adr_Symbol equals
 * _AppId, and turns up to three additional-field numbers into names from tw_Parametr. Write goes
 * the other way: it deletes and refills each link table, then updates or inserts that adr__Ewid
 * row. Callers change the public properties between the two calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace StanyMinimalne
{
    /// <summary>
    /// System parameters for program
    /// </summary>
    public class ProgramParameters
    {
        /// <summary>
        /// Application identifier
        /// </summary>
        private const string _AppId = "StanyMinimalne";
        /// <summary>
        /// Dictionary where:
        /// Key - operator (user) identifier,
        /// Value - list of storage management (Warehouse) identifiers
        /// </summary>
        public Dictionary<int, List<int>> Magazyny
        { get; set; }
         /// <summary>
        /// Dictionary where:
        /// Key - operator (user) identifier,
        /// Value - list of item types (group) identifiers
        /// </summary>
       public Dictionary<int, List<int>> GrupyTowarowe
        { get; set; }
        /// <summary>
        /// Dictionary where:
        /// Key - operator (user) identifier,
        /// Value - list of item characteristics identifiers
        /// </summary>
        public Dictionary<int, List<int>> Cechy
        { get; set; }
        /// <summary>
        /// Number of the reserve stock field
        /// </summary>
        public int PoleStanRezerwowy
        { get; set; }
        /// <summary>
        /// Calculation rule
        /// </summary>
        public string RegulaWyliczana
        { get; set; }
        /// <summary>
        /// Number of the additional item field (1-8)
        /// </summary>
        public int PoleDodatkowe1
        { get; set; }
        /// <summary>
        /// Number of the additional item field (1-8)
        /// </summary>
        public int PoleDodatkowe2
        { get; set; }
        /// <summary>
        /// Number of the additional item field (1-8)
        /// </summary>
        public int PoleDodatkowe3
        { get; set; }


        /// <summary>
        /// Name of the additional item field
        /// </summary>
        public string PoleDodatkoweNazwa1
        { get; private set; }
        /// <summary>
        /// Name of the additional item field
        /// </summary>
        public string PoleDodatkoweNazwa2
        { get; private set; }
        /// <summary>
        /// Name of the additional item field
        /// </summary>
        public string PoleDodatkoweNazwa3
        { get; private set; }

        /// <summary>
        /// Branch identifiers read from od_IdKh; unlike the dictionaries above, this list is not
        /// split by operator.
        /// </summary>
        public List<int> Oddzialy { get; set; }

        /// <summary>
        /// Read program parameters from database (with executing access limitation)
        /// </summary>
        public void Read()
        {
            // setup empty params
            if (Magazyny == null)
                Magazyny = new Dictionary<int, List<int>>();
            // Existing collections are kept, so a second Read merges rows into what is already
            // loaded instead of replacing it; only null properties get new empty ones.
            if (GrupyTowarowe == null)
                GrupyTowarowe = new Dictionary<int, List<int>>();
            if (Cechy == null)
                Cechy = new Dictionary<int, List<int>>();
            if (Oddzialy == null)
                Oddzialy = new List<int>();
            ConnectionsSettings connSettings = new ConnectionsSettings();
            connSettings.Read();
            //
            // first open connection and read all program parameters
            //
            using (SqlConnection connection = new SqlConnection(connSettings.GetConnectionStringSGT()))
            {
                connection.Open();

                // Each link table is read the same way: column 0 is the operator id and column 1
                // the linked id. A row for an unseen operator creates its list, and repeated pairs
                // are skipped, so rows (5,2), (5,2), (5,7) give Magazyny[5] = {2,7}.
                using (var command = new SqlCommand("SELECT pum_UserId, pum_MagId FROM stanyminimalne_ParamUserMag ORDER BY pum_UserId", connection))
                {
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        if (!Magazyny.ContainsKey(reader.GetInt32(0)))
                            Magazyny.Add(reader.GetInt32(0), new List<int>());
                        if (!Magazyny[reader.GetInt32(0)].Contains(reader.GetInt32(1)))
                            Magazyny[reader.GetInt32(0)].Add(reader.GetInt32(1));
                    }
                    // The reader is closed before the same command runs its next query, because by
                    // default a connection allows only one open reader at a time.
                    reader.Close();
                    command.CommandText = "SELECT pug_UserId, pug_GroupTwId FROM stanyminimalne_ParamUserGroupTw ORDER BY pug_UserId";
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        if (!GrupyTowarowe.ContainsKey(reader.GetInt32(0)))
                            GrupyTowarowe.Add(reader.GetInt32(0), new List<int>());
                        if (!GrupyTowarowe[reader.GetInt32(0)].Contains(reader.GetInt32(1)))
                            GrupyTowarowe[reader.GetInt32(0)].Add(reader.GetInt32(1));
                    }
                    reader.Close();
                    command.CommandText = "SELECT puc_UserId, puc_CharTwId FROM stanyminimalne_ParamUserCharTw ORDER BY puc_UserId";
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        if (!Cechy.ContainsKey(reader.GetInt32(0)))
                            Cechy.Add(reader.GetInt32(0), new List<int>());
                        if (!Cechy[reader.GetInt32(0)].Contains(reader.GetInt32(1)))
                            Cechy[reader.GetInt32(0)].Add(reader.GetInt32(1));
                    }
                    reader.Close();
                    // Branches form one flat list, and duplicates are skipped as above.
                    command.CommandText = "SELECT od_IdKh FROM stanyminimalne_Oddzialy";
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        if (!Oddzialy.Contains(reader.GetInt32(0)))
                            Oddzialy.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                    // Only the first matching row is used; if no row exists for _AppId, the scalar
                    // properties keep the values they already had.
                    command.CommandText = string.Format("SELECT adr_Kod, adr_NazwaPelna, adr_Skrytka, adr_NrDomu, adr_NrLokalu FROM adr__Ewid WHERE (adr_Symbol LIKE '{0}')", _AppId);

                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        // Numbers are stored as text in the address columns adr_Kod, adr_Skrytka,
                        // adr_NrDomu and adr_NrLokalu; text that does not parse gives 0, so "3"
                        // gives 3 and "abc" gives 0.
                        int field = 0;
                        int.TryParse(reader.GetString(0), out field);
                        PoleStanRezerwowy = field;

                        RegulaWyliczana = reader.GetString(1);

                        field = 0;
                        int.TryParse(reader.GetString(2), out field);
                        PoleDodatkowe1 = field;

                        field = 0;
                        int.TryParse(reader.GetString(3), out field);
                        PoleDodatkowe2 = field;

                        field = 0;
                        int.TryParse(reader.GetString(4), out field);
                        PoleDodatkowe3 = field;
                    }
                    reader.Close();
                    // Only the first row of tw_Parametr is read, and its eight name columns are
                    // indexed by the additional-field numbers.
                    command.CommandText = "SELECT twp_Nazwa1, twp_Nazwa2, twp_Nazwa3, twp_Nazwa4, twp_Nazwa5, twp_Nazwa6, twp_Nazwa7, twp_Nazwa8 FROM tw_Parametr";

                    reader = command.ExecuteReader();
                    // Field numbers are 1-based while reader columns are 0-based, so
                    // PoleDodatkowe2 = 3 reads column 2, twp_Nazwa3. A number of 0, whether unset
                    // or unparsable, leaves the matching name untouched, which is null on a new
                    // object.
                    if (reader.Read())
                    {
                        // Oczekujemy, że pole1 będzie z przedziału <1, 8>
                        if (PoleDodatkowe1 > 0)
                            PoleDodatkoweNazwa1 = reader.GetString(PoleDodatkowe1 - 1);
                        if (PoleDodatkowe2 > 0)
                            PoleDodatkoweNazwa2 = reader.GetString(PoleDodatkowe2 - 1);
                        if (PoleDodatkowe3 > 0)
                            PoleDodatkoweNazwa3 = reader.GetString(PoleDodatkowe3 - 1);
                    }
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Write application parameters to database
        /// </summary>
        public void Write()
        {
            // Write expects Magazyny, GrupyTowarowe, Cechy and Oddzialy to be non-null, as Read
            // leaves them, because each one is enumerated below.
            ConnectionsSettings connSettings = new ConnectionsSettings();            
            connSettings.Read();

            using (SqlConnection connection = new SqlConnection(connSettings.GetConnectionStringSGT()))
            {
                connection.Open();

                using (SqlCommand command = new SqlCommand("", connection))
                {
                    // Each link table is cleared and refilled in its own transaction, which is
                    // committed before the next table starts. The rows of one table are replaced
                    // together, but the four tables are not replaced as one unit.
                    command.Transaction = connection.BeginTransaction();

                    command.CommandText = "DELETE FROM stanyminimalne_ParamUserMag";
                    command.ExecuteNonQuery();
                    // Every (operator, id) pair becomes one row, so Magazyny[5] = {2,7} inserts
                    // (5,2) and (5,7). An operator with an empty list leaves no row, so the next
                    // Read will not recreate its key.
                    foreach (var x in Magazyny)
                    {
                        foreach (var y in x.Value)
                        {
                            command.CommandText = string.Format("INSERT INTO stanyminimalne_ParamUserMag (pum_UserId, pum_MagId) VALUES ({0},{1})", x.Key, y);
                            command.ExecuteNonQuery();
                        }
                    }
                    command.Transaction.Commit();

                    command.Transaction = connection.BeginTransaction();
                    command.CommandText = "DELETE FROM stanyminimalne_ParamUserGroupTw";
                    command.ExecuteNonQuery();
                    foreach (var x in GrupyTowarowe)
                    {
                        foreach (var y in x.Value)
                        {
                            command.CommandText = string.Format("INSERT INTO stanyminimalne_ParamUserGroupTw (pug_UserId, pug_GroupTwId) VALUES ({0},{1})", x.Key, y);
                            command.ExecuteNonQuery();
                        }
                    }
                    command.Transaction.Commit();

                    command.Transaction = connection.BeginTransaction();
                    command.CommandText = "DELETE FROM stanyminimalne_ParamUserCharTw";
                    command.ExecuteNonQuery();
                    foreach (var x in Cechy)
                    {
                        foreach (var y in x.Value)
                        {
                            command.CommandText = string.Format("INSERT INTO stanyminimalne_ParamUserCharTw (puc_UserId, puc_CharTwId) VALUES ({0},{1})", x.Key, y);
                            command.ExecuteNonQuery();
                        }
                    }
                    command.Transaction.Commit();

                    command.Transaction = connection.BeginTransaction();
                    command.CommandText = "DELETE FROM stanyminimalne_Oddzialy";
                    command.ExecuteNonQuery();
                    // Branches carry no operator id, so each list entry becomes one row.
                    foreach (var x in Oddzialy)
                    {
                        command.CommandText = string.Format("INSERT INTO stanyminimalne_Oddzialy (od_IdKh) VALUES ({0})", x);
                        command.ExecuteNonQuery();
                    }
                    command.Transaction.Commit();
                    // params
                    command.CommandText = "SELECT CASE WHEN ISNULL(MIN(adr_Id),0) > 0 THEN -1 ELSE MIN(adr_Id)-1 END AS w_Id FROM adr__Ewid";
                    // The query above picks an id for a new adr__Ewid row that is below every
                    // existing id and never positive: a minimum of 5 gives -1, and a minimum of -3
                    // gives -4. With an empty table MIN is NULL and the scalar is DBNull, so
                    // TryParse fails and id stays 0.
                    int id = 0;
                    int.TryParse(command.ExecuteScalar().ToString(), out id);

                    // One batch either updates the existing row for _AppId or inserts a new one.
                    // It uses the same column mapping that Read parses: adr_Kod holds the
                    // reserve-stock field, adr_NazwaPelna the rule, and adr_Skrytka, adr_NrDomu
                    // and adr_NrLokalu the three additional fields.
                    string upSql = string.Format("IF EXISTS(SELECT * FROM adr__Ewid WHERE adr_Symbol LIKE '{0}')", _AppId);
                    upSql += string.Format(" UPDATE adr__Ewid SET adr_Kod = '{1}', adr_NazwaPelna = @regula, adr_Skrytka = '{2}', adr_NrDomu = '{3}', adr_NrLokalu = '{4}' WHERE (adr_Symbol LIKE '{0}')",
                        _AppId, PoleStanRezerwowy, PoleDodatkowe1, PoleDodatkowe2, PoleDodatkowe3);
                    upSql += " ELSE ";
                    upSql += " INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Kod, adr_NazwaPelna, adr_Skrytka, adr_NrDomu, adr_NrLokalu, adr_Symbol)";
                    // On insert, the new id also fills adr_IdObiektu and adr_TypAdresu, since {0}
                    // is repeated. The placeholder numbers differ from the UPDATE because id is
                    // the first format argument here.
                    upSql += string.Format(" VALUES({0},{0},{0},'{2}',@regula,'{3}','{4}','{5}','{1}')",
                                id, _AppId, PoleStanRezerwowy, PoleDodatkowe1, PoleDodatkowe2, PoleDodatkowe3);
                    command.CommandText = upSql;
                    // The rule text is the only value sent as a parameter, @regula, and both
                    // branches of the batch use it. It is first passed through CutToLength(255),
                    // and an empty string is used when that call returns null.
                    command.Parameters.AddWithValue("@regula", RegulaWyliczana.CutToLength(255) ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
