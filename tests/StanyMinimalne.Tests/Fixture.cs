using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace StanyMinimalne.Tests
{
    /// <summary>
    /// Shared by every test: the program's settings folder points at a fresh temporary folder
    /// before any test touches ConnectionsSettings.
    /// </summary>
    public class Fixture
    {
        public Fixture()
        {
            string home = Path.Combine(Path.GetTempPath(), "stanyminimalne-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        }

        public static void WriteSettings(string server, string database, string user = "sa", string password = "")
        {
            new ConnectionsSettings()
            {
                DataSourceSGT = server, UserSGT = user, PasswordSGT = password, DatabaseSGT = database,
                DataSourceSello = server, UserSello = user, PasswordSello = password, DatabaseSello = "Sello",
            }.Write();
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
    }
}
