// Stand-in for SQL Server: a small TDS server over SQLite, for the program's databases here.
// It listens on 127.0.0.1, accepts one SQL login, keeps one SQLite file per database name in a
// folder and can load T-SQL scripts into a database before it serves.
//
//   dotnet SqlServer.dll --port 14330 --user sa --password Haslo --data /tmp/sql \
//       [--load SGT=sgt.sql] [--load Sello=sello.sql] [--no-serve]
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Parses the command line and loads each --load script into its database through Executor, with no
/// parameters and no result handler. Unless --no-serve is given, it then accepts clients and serves
/// each one on its own background thread. Unlike SQL Server, it listens only on the loopback
/// address.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        int port = 14330;
        string user = "sa", password = "", data = ".";
        bool serve = true;
        var loads = new List<(string Database, string Script)>();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[++i]); break;
                case "--user": user = args[++i]; break;
                case "--password": password = args[++i]; break;
                case "--data": data = args[++i]; break;
                case "--no-serve": serve = false; break;
                case "--load":
                    string[] pair = args[++i].Split('=', 2);
                    loads.Add((pair[0], pair[1]));
                    break;
                default:
                    Console.Error.WriteLine($"Unknown argument: {args[i]}");
                    return 2;
            }
        }
        Directory.CreateDirectory(data);
        var server = new Server(data, user, password);
        foreach (var (database, script) in loads)
        {
            using var db = server.Open(database, create: true);
            new Executor(db).Run(File.ReadAllText(script), new List<SqliteParameter>(), null);
            Console.WriteLine($"Loaded {script} into {database}.");
        }
        if (!serve)
            return 0;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"Listening on 127.0.0.1,{port}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(server, client).Run()) { IsBackground = true }.Start();
        }
    }
}

class Server
{
    readonly string _folder;
    public string User { get; }
    public string Password { get; }

    public Server(string folder, string user, string password)
    {
        _folder = folder;
        User = user;
        Password = password;
    }

    string PathOf(string database) => Path.Combine(_folder, database + ".db");

    public bool Exists(string database) => database.Length > 0 && File.Exists(PathOf(database));

    public SqliteConnection Open(string database, bool create = false)
    {
        var db = new SqliteConnection(new SqliteConnectionStringBuilder
        {
            DataSource = PathOf(database),
            Mode = create ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite,
            Pooling = false,
            DefaultTimeout = 30,
        }.ToString());
        db.Open();
        using var cmd = db.CreateCommand();
        cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA busy_timeout=30000;";
        cmd.ExecuteNonQuery();
        return db;
    }
}
