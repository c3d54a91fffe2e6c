/*
 * Holds connection settings for two SQL Server databases, labelled SGT and Sello, and stores them
 * in a config file in the user data folder as a BinaryFormatter stream in which each field is
 * encrypted separately. Read deserializes the file into a fresh instance through a binder that
 * admits only this type, then copies its values onto the current object. Write serializes the
 * current object, and the ISerializable members send every value through Encrypt on the way out
 * and Decrypt on the way in. From the stored values the class builds connection strings, checks
 * that a server opens within five seconds, checks that an expected table answers, and can start a
 * COM session to test operator credentials.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace StanyMinimalne
{
    /// <summary>
    /// Implements ISerializable so that the serialization constructor and GetObjectData decide what
    /// goes into the file. That way every property is written as an encrypted string rather than as
    /// a raw field.
    /// </summary>
    [Serializable]
    public class ConnectionsSettings : ISerializable
    {
        /// <summary>
        /// The five SGT properties feed GetConnectionString and RunSGTSfera. When
        /// IntegratedSecuritySGT is true, UserSGT and PasswordSGT are not put into the connection
        /// string.
        /// </summary>
        public string DataSourceSGT { get; set; }

        public bool IntegratedSecuritySGT { get; set; }

        public string UserSGT { get; set; }

        public string PasswordSGT { get; set; }

        public string DatabaseSGT { get; set; }
               
        /// <summary>
        /// The Sello properties mirror the SGT set and are only used to build the Sello connection
        /// string.
        /// </summary>
        public string DataSourceSello { get; set; }

        public bool IntegratedSecuritySello { get; set; }

        public string UserSello { get; set; }

        public string PasswordSello { get; set; }

        public string DatabaseSello { get; set; }

        //Kod do serializacji i deserializacji klasy
        private string _key = "<encryption-key>";

        /// <summary>
        /// Static, so the path is worked out once from CommonTools.GetUserDataPath and shared by
        /// FileExists, Read and Write.
        /// </summary>
        private static string _fileName = Path.Combine(CommonTools.GetUserDataPath(), "config.tcf");

        public ConnectionsSettings()
        {
        }

        /// <summary>
        /// Called by BinaryFormatter during Read. A field that is missing from the stream comes
        /// back from TryGetString as an empty string, and Decrypt passes an empty string through
        /// unchanged. So a missing text field ends up empty, and a missing flag compares unequal to
        /// "True" and ends up false.
        /// </summary>
        public ConnectionsSettings(SerializationInfo info, StreamingContext ctxt)
        {
            DataSourceSGT = Decrypt(TryGetString(info, "DataSourceSGT"), true);
            IntegratedSecuritySGT = Decrypt(TryGetString(info, "IntegratedSecuritySGT"), true) == bool.TrueString;
            UserSGT = Decrypt(TryGetString(info, "UserSGT"), true);
            PasswordSGT = Decrypt(TryGetString(info, "PasswordSGT"), true);
            DatabaseSGT = Decrypt(TryGetString(info, "DatabaseSGT"), true);

            DataSourceSello = Decrypt(TryGetString(info, "DataSourceSello"), true);
            IntegratedSecuritySello = Decrypt(TryGetString(info, "IntegratedSecuritySello"), true) == bool.TrueString;
            UserSello = Decrypt(TryGetString(info, "UserSello"), true);
            PasswordSello = Decrypt(TryGetString(info, "PasswordSello"), true);
            DatabaseSello = Decrypt(TryGetString(info, "DatabaseSello"), true);
        }

        /// <summary>
        /// Booleans are first turned into the strings "True" or "False" so that every entry can be
        /// encrypted as text. The names given here must match the keys read in the serialization
        /// constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("DataSourceSGT", Encrypt(DataSourceSGT, true));
            info.AddValue("IntegratedSecuritySGT", Encrypt(IntegratedSecuritySGT ? bool.TrueString : bool.FalseString, true));
            info.AddValue("UserSGT", Encrypt(UserSGT, true));
            info.AddValue("PasswordSGT", Encrypt(PasswordSGT, true));
            info.AddValue("DatabaseSGT", Encrypt(DatabaseSGT, true));

            info.AddValue("DataSourceSello", Encrypt(DataSourceSello, true));
            info.AddValue("IntegratedSecuritySello", Encrypt(IntegratedSecuritySello ? bool.TrueString : bool.FalseString, true));
            info.AddValue("UserSello", Encrypt(UserSello, true));
            info.AddValue("PasswordSello", Encrypt(PasswordSello, true));
            info.AddValue("DatabaseSello", Encrypt(DatabaseSello, true));
        }

        public static bool FileExists()
        {
            return File.Exists(_fileName);
        }

        #region SGT - TUTAJ BĘDĄ WYWOŁYWANE METODY DO KONFIGURACJI POŁĄCZENIA Z BAZĄ SGT

        /// <summary>
        /// Metoda przypisuje do zmiennej connStr String skonstruowany
        /// na podstawie wartości podanych w oknie konfiguracji.
        /// 4.0.0.4 - Do connStr dodana jest wartość connection timeout=60.
        /// </summary>
        public string GetConnectionStringSGT()
        {
            // The SGT and Sello methods differ only in which property set they pass to the shared
            // builder.
            return GetConnectionString(DataSourceSGT, IntegratedSecuritySGT, UserSGT, PasswordSGT, DatabaseSGT);
        }

        public bool ConnectionTestSGT()
        {
            string connStr = GetConnectionStringSGT();
            // The wait is 5000 ms, well below the 60-second ConnectTimeout in the connection
            // string, so a slow server is reported as false after five seconds.
            return TestWithTimeout(() => ConnectionTest(connStr), 5000);
        }

        /// <summary>
        /// Returns true only if the connection opens and the query against dok__Dokument runs
        /// without throwing. Any failure, including a missing table or an empty connection string,
        /// returns false.
        /// </summary>
        public bool IsDatabaseSGT()
        {
            string connStr = GetConnectionStringSGT();
            bool isDatabase = false;
            using (SqlConnection sqlConn = new SqlConnection(connStr))
            {
                try
                {
                    sqlConn.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT dok_Id FROM dok__Dokument", sqlConn))
                    {
                        // ExecuteScalar is used only to prove the table can be queried, so its
                        // value is discarded.
                        cmd.ExecuteScalar();
                        isDatabase = true;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (sqlConn.State == System.Data.ConnectionState.Open)
                        sqlConn.Close();
                }
            }

            return isDatabase;
        }

        #endregion SGT - TUTAJ BĘDĄ WYWOŁYWANE METODY DO KONFIGURACJI POŁĄCZENIA Z BAZĄ SGT

        #region Sello - TUTAJ BĘDĄ WYWOŁYWANE METODY DO KONFIGURACJI POŁĄCZENIA Z BAZĄ SELLO

        /// <summary>
        /// Metoda przypisuje do zmiennej connStr String skonstruowany
        /// na podstawie wartości podanych w oknie konfiguracji.
        /// 4.0.0.4 - Do connStr dodana jest wartość connection timeout=60.
        /// </summary>
        public string GetConnectionStringSello()
        {
            return GetConnectionString(DataSourceSello, IntegratedSecuritySello, UserSello, PasswordSello, DatabaseSello);
        }

        public bool ConnectionTestSello()
        {
            var connStr = GetConnectionStringSello();
            return TestWithTimeout(() => ConnectionTest(connStr), 5000);
        }

        /// <summary>
        /// Works like IsDatabaseSGT but probes au__Auction on the Sello connection.
        /// </summary>
        public bool IsDatabaseSello()
        {
            string connStr = GetConnectionStringSello();
            bool isDatabase = false;
            using (SqlConnection sqlConn = new SqlConnection(connStr))
            {
                try
                {
                    sqlConn.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT au_Id FROM au__Auction", sqlConn))
                    {
                        cmd.ExecuteScalar();
                        isDatabase = true;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (sqlConn.State == System.Data.ConnectionState.Open)
                        sqlConn.Close();
                }
            }

            return isDatabase;
        }

        #endregion Sello - TUTAJ BĘDĄ WYWOŁYWANE METODY DO KONFIGURACJI POŁĄCZENIA Z BAZĄ SELLO

        /// <summary>
        /// Metoda sprawdza poprawność podanych danych logowania do SGT - próba zalogowania się i otwarcia SGT.
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="password">Hasło</param>
        /// <returns>Informację o sukcesie lub porażce w powyższej operacji.</returns>
        public bool ConnectionTestSGTSfera(string login, string password)
        {
            // The same preconditions that GetConnectionString needs are checked here before any
            // COM object is created, plus a non-empty operator login.
            if (string.IsNullOrEmpty(this.DataSourceSGT) || string.IsNullOrEmpty(this.DatabaseSGT) ||
                string.IsNullOrEmpty(login))
                return false;

            if (!this.IntegratedSecuritySGT && string.IsNullOrEmpty(this.UserSGT))
                return false;

            //Subiekt GT
            InsERT.Subiekt sgt = RunSGTSfera(login, password);
            if (sgt == null)
                return false;

            // A session was opened, so it is ended at once; this method only tests whether logon
            // succeeds.
            sgt.Zakoncz();
            return true;
        }

        private InsERT.Subiekt RunSGTSfera(string login, string password)
        {
            // Both COM objects are created from fixed CLSIDs. The second one only supplies
            // Szyfruj, which encodes each password before it is handed to the first.
            InsERT.GT gt = (InsERT.GT)Activator.CreateInstance(
                          Marshal.GetTypeFromCLSID(new Guid("F8605331-7454-4A45-98DB-A69EBB3D2947")));
            InsERT.Dodatki dod = (InsERT.Dodatki)Activator.CreateInstance(
                          Marshal.GetTypeFromCLSID(new Guid("E75FAF1E-827E-4971-A436-7921540C40DE")));
            if (gt == null)
                return null;

            //tutaj zasilamy obiekt GT Object nazwa serwera, nazwa bazy, tryb i nazwa uzytkownika oraz jego haslo
            gt.Serwer = this.DataSourceSGT;
            // Windows authentication needs no SQL user. Mixed authentication sets UserSGT and the
            // encoded PasswordSGT.
            if (this.IntegratedSecuritySGT)
            {
                gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaWindows;
            }
            else
            {
                gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
                gt.Uzytkownik = this.UserSGT;
                gt.UzytkownikHaslo = dod.Szyfruj(this.PasswordSGT);
            }
            // The raw DatabaseSGT is passed here, without the renaming that GetConnectionString
            // applies.
            gt.Baza = this.DatabaseSGT;
            gt.Produkt = InsERT.ProduktEnum.gtaProduktSubiekt;// (Sfera)
            gt.Operator = login;
            gt.OperatorHaslo = dod.Szyfruj(password);

            int optymalizacja = 0;
            int tryb = 6;
            InsERT.Subiekt sgt = null;
            // A failed start is logged and leaves sgt null, which ConnectionTestSGTSfera reports
            // as false.
            try
            {
                sgt = (InsERT.Subiekt)gt.Uruchom(optymalizacja, tryb);
            }
            catch (Exception ex)
            {
                CommonTools.WriteToLog(string.Format("Próba uruchomienia Subiekta - {0}", ex.Message));
            }

            return sgt;
        }

        #region Odczyt/Zapis

        /// <summary>
        /// When the file does not exist, the current property values are left untouched.
        /// </summary>
        public void Read()
        {
            if (!FileExists())
                return;

            using (Stream stream = File.Open(_fileName, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    // The binder rejects every type name except this class, so only
                    // ConnectionsSettings can be built from the file.
                    bin.Binder = new SettingsBinder();
                    ConnectionsSettings cs = (ConnectionsSettings)bin.Deserialize(stream);
                    // Deserialization creates a separate object, so its values are copied onto
                    // this instance.
                    SetValues(cs);
                }
                catch (Exception exc)
                {
                    CommonTools.WriteToLog(string.Format("[Odczyt] Przy otwarciu pliku '{0}' wystąpił błąd: {1}.", _fileName, exc.Message));
                }
            }
        }

        public void Write()
        {
            // FileMode.Create replaces any earlier file of the same name.
            using (Stream stream = File.Open(_fileName, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    bin.Serialize(stream, this);
                }
                catch (Exception exc)
                {
                    CommonTools.WriteToLog(string.Format("[Zapis] Przy otwarciu pliku '{0}' wystąpił błąd: {1}.", _fileName, exc.Message));
                }
            }
        }

        #endregion Odczyt/Zapis

        #region Metody prywatne

        /// <summary>
        /// If the action has not finished within timeout milliseconds, false is returned. The task
        /// is not cancelled and keeps running in the background.
        /// </summary>
        private bool TestWithTimeout(Func<bool> action, int timeout)
        {
            var task = Task.Factory.StartNew(action);
            if (!task.Wait(timeout))
                return false;

            return task.Result;
        }

        /// <summary>
        /// Returns an empty string when the data source or database is empty, or when SQL
        /// authentication is chosen but no user is set. The database name is rewritten for
        /// InitialCatalog: a leading digit gets an underscore in front, and hyphens and spaces
        /// become underscores, so "1-Firma A" becomes "_1_Firma_A".
        /// </summary>
        private string GetConnectionString(string dataSource, bool integratedSecurity, string user, string password, string database)
        {
            if (string.IsNullOrEmpty(dataSource) || string.IsNullOrEmpty(database))
                return string.Empty;

            string normalizedDatabase = Char.IsDigit(database[0]) ? "_" + database : database;
            normalizedDatabase = normalizedDatabase.Replace("-", "_");
            normalizedDatabase = normalizedDatabase.Replace(" ", "_");

            if (integratedSecurity)
            {
                return new SqlConnectionStringBuilder() { DataSource = dataSource, InitialCatalog = normalizedDatabase,
                    IntegratedSecurity = true, ConnectTimeout = 60 }.ConnectionString;
            }
            else if (!string.IsNullOrEmpty(user))
            {
                return new SqlConnectionStringBuilder() { DataSource = dataSource, InitialCatalog = normalizedDatabase,
                    UserID = user, Password = password, ConnectTimeout = 60 }.ConnectionString;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// True only if Open succeeds; any exception, including one from an empty connection
        /// string, yields false.
        /// </summary>
        private bool ConnectionTest(string connectionString)
        {
            bool result = false;

            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                try
                {
                    sqlConn.Open();
                    result = true;
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (sqlConn.State == System.Data.ConnectionState.Open)
                        sqlConn.Close();
                }
            }
            return result;
        }

        //Encrypting connections settings strings
        private string Encrypt(string toEncrypt, bool useHashing)
        {
            // An empty input is returned as-is, and Decrypt treats an empty input the same way, so
            // empty values survive a save and load unchanged.
            if (toEncrypt.Length == 0)
                return toEncrypt;

            byte[] keyArray;
            byte[] encryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

            // Every call in this class passes true, so the key is always the 16-byte MD5 hash of
            // _key, which TripleDES uses as a two-part key.
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));
                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(_key);

            // ECB with PKCS7 padding always fills a whole 8-byte block. For example, a 5-byte
            // UTF-8 value becomes 8 cipher bytes, which is 12 Base64 characters.
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider() { Key = keyArray, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(encryptArray, 0, encryptArray.Length);
            tdes.Clear();

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        //Decrypting connections settings strings
        private string Decrypt(string cipherString, bool useHashing)
        {
            if (cipherString.Length == 0)
                return cipherString;

            byte[] keyArray;
            // The input must be Base64 produced by Encrypt with the same _key. Otherwise
            // FromBase64String or TransformFinalBlock throws, and the exception reaches Read,
            // which logs it.
            byte[] encryptArray = Convert.FromBase64String(cipherString);

            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));
                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(_key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider() { Key = keyArray, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(encryptArray, 0, encryptArray.Length);
            tdes.Clear();

            return UTF8Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// Copies every property one by one; a new property must be added here, in GetObjectData
        /// and in the serialization constructor, or it will not survive a save and load.
        /// </summary>
        private void SetValues(ConnectionsSettings cs)
        {
            DataSourceSGT = cs.DataSourceSGT;
            IntegratedSecuritySGT = cs.IntegratedSecuritySGT;
            UserSGT = cs.UserSGT;
            PasswordSGT = cs.PasswordSGT;
            DatabaseSGT = cs.DatabaseSGT;

            DataSourceSello= cs.DataSourceSello;
            IntegratedSecuritySello = cs.IntegratedSecuritySello;
            UserSello = cs.UserSello;
            PasswordSello = cs.PasswordSello;
            DatabaseSello = cs.DatabaseSello;
        }

        /// <summary>
        /// Swallows the exception SerializationInfo throws for a missing name, so files written
        /// without some fields still load with empty values.
        /// </summary>
        private string TryGetString(SerializationInfo info, string token)
        {
            string result = string.Empty;
            try
            {
                result = info.GetString(token);
            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// Returning the type only on an exact full-name match makes any other type name in the
        /// stream end the read with a SerializationException, which Read logs.
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ConnectionsSettings).FullName)
                    return typeof(ConnectionsSettings);

                throw new SerializationException(string.Format("Niedozwolony typ w pliku konfiguracji: {0}", typeName));
            }
        }

        #endregion Metody prywatne
    }
}
