using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace StanyMinimalne.Tests
{
    /// <summary>
    /// Shared by every test: the program's settings folder points at a fresh temporary folder
    /// before any test touches ConnectionsSettings, and the SQL Server stand-in (stubs/SqlServer)
    /// runs on a free port with its databases in a temporary folder.
    /// </summary>
    public class Fixture : IDisposable
    {
        public const string User = "sa", Password = "Haslo-1";
        public static string Server;
        static string _root, _temp, _data, _dll;
        readonly Process _server;

        public Fixture()
        {
            _temp = Path.Combine(Path.GetTempPath(), "stanyminimalne-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_temp);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _temp);
            _data = Path.Combine(_temp, "sql");
            _root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(_root, "stubs", "SqlServer")))
                _root = Path.GetDirectoryName(_root);
            _dll = Directory.GetFiles(Path.Combine(_root, "stubs", "SqlServer", "bin"), "SqlServer.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = "127.0.0.1," + port;
            NewDatabase("Sello", "sello.sql");
            _server = Start(string.Format("--port {0} --user {1} --password {2}", port, User, Password));
            string line;
            while ((line = _server.StandardOutput.ReadLine()) != null && !line.StartsWith("Listening"))
            {
            }
        }

        static Process Start(string arguments)
        {
            return Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" --data \"{1}\" {2}", _dll, _data, arguments))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
        }

        /// <summary>
        /// Creates a database in the stand-in from its schema scripts (stubs/SqlServer).
        /// </summary>
        public static void NewDatabase(string name, params string[] scripts)
        {
            Process p = Start(string.Join(" ", scripts.Select(s => string.Format("--load {0}=\"{1}\"", name, Path.Combine(_root, "stubs", "SqlServer", s)))) + " --no-serve");
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
        }

        /// <summary>
        /// A new SGT database with the ERP's tables, set as the program's SGT source; Sello is the shared one.
        /// </summary>
        public static string NewSgt()
        {
            string name = "SGT" + Guid.NewGuid().ToString("N").Substring(0, 8);
            NewDatabase(name, "sgt.sql");
            WriteSettings(Server, name, User, Password);
            return name;
        }

        public static void WriteSettings(string server, string database, string user = User, string password = Password)
        {
            new ConnectionsSettings()
            {
                DataSourceSGT = server, UserSGT = user, PasswordSGT = password, DatabaseSGT = database,
                DataSourceSello = server, UserSello = user, PasswordSello = password, DatabaseSello = "Sello",
            }.Write();
        }

        public static SqlConnection Connect()
        {
            ConnectionsSettings o = new ConnectionsSettings();
            o.Read();
            SqlConnection conn = new SqlConnection(o.GetConnectionStringSGT());
            conn.Open();
            return conn;
        }

        public static object Sql(string sql, params object[] values)
        {
            using (SqlConnection conn = Connect())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// A new SGT database with the program's own tables, created by frmMain's schema setup.
        /// </summary>
        public static void NewProgramDatabase()
        {
            NewSgt();
            using (frmMain frm = new frmMain())
                Ui.Invoke(frm, "DatabaseStructure");
        }

        public void Dispose()
        {
            if (!_server.HasExited)
                _server.Kill();
            _server.WaitForExit();
            Directory.Delete(_temp, true);
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<Fixture>
    {
    }

    /// <summary>
    /// Reaches a form's controls by name and calls its handlers, as a click would.
    /// </summary>
    public static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Set(Control parent, string name, string text)
        {
            Find<Control>(parent, name).Text = text;
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (args.Length == 0 && m.GetParameters().Length == 2)
                args = new object[] { null, EventArgs.Empty };
            return m.Invoke(target, args);
        }

        /// <summary>
        /// Answers the next modal dialog of type T: once it is open, fills it and closes it with OK.
        /// </summary>
        public static void AnswerDialog<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                timer.Dispose();
                answer(dialog);
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
