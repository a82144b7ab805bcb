/*
 * Opens a db4o database file in a "SET" folder under the user's application data. It shares the
 * database through the static DB field and runs the main window. The finally block closes the
 * database even if the message loop throws.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Db4objects.Db4o;
using Db4objects.Db4o.Config;

namespace SET
{
    static class Program
    {
        public static IObjectContainer DB;
        public static AutoCompleteStringCollection DiceAutoComplete = new AutoCompleteStringCollection();

        [STAThread]
        static void Main()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SET");
            // Does nothing if the folder already exists.
            Directory.CreateDirectory(folder);
            // Must be opened before MainForm runs, since forms use Program.DB.
            DB = OpenDatabase(Path.Combine(folder, "SET.yap"));
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            finally
            {
                DB.Close();
            }
        }

        public static IObjectContainer OpenDatabase(string file)
        {
            IEmbeddedConfiguration config = Db4oEmbedded.NewConfiguration();
            // Store writes the skill and condition lists of a character or actor too: each class needs its own line
            config.Common.ObjectClass(typeof(Character)).CascadeOnUpdate(true);
            config.Common.ObjectClass(typeof(Actor)).CascadeOnUpdate(true);
            return Db4oEmbedded.OpenFile(config, file);
        }
    }
}
