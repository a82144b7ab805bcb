/*
 * Test harness used by every test class here. It points the static Program.DB at a fresh temporary
 * db4o file, stores any given objects, opens MainForm and then works the form by control name.
 * Click and Run answer the modal boxes an action opens by polling for them with a timer on the UI
 * thread. Actors and Select read the grids and move their selection. Because Program.DB is a
 * single static shared by all tests, the tests are set to run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SET.Tests
{
    // Starts MainForm as Program.Main does, on a temporary data file, and drives it through its controls.
    public class Session : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, which the constructor deletes so that
        /// OpenDatabase makes a new data file at that path.
        /// </summary>
        private readonly string m_File = Path.GetTempFileName();
        public MainForm Form;

        public Session(params object[] stored)
        {
            File.Delete(m_File);
            Program.DB = Program.OpenDatabase(m_File);
            foreach (object o in stored)
            {
                // Objects are stored before the form is created, so MainForm finds them when it
                // first loads.
                Program.DB.Store(o);
            }
            Start();
        }

        private void Start()
        {
            Form = new MainForm();
            Form.Show();
            // Lets the load and layout messages run so the grids are filled before a test reads
            // them.
            Application.DoEvents();
        }

        // Closes the window and the data file, as the program ends, and starts again on the same file.
        public void Restart()
        {
            Form.Close();
            Program.DB.Close();
            Program.DB = Program.OpenDatabase(m_File);
            Start();
        }

        public void Dispose()
        {
            Form.Close();
            Program.DB.Close();
            File.Delete(m_File);
        }

        public T Get<T>(string name) where T : Control
        {
            // Searches every nested control. A missing name throws on [0] rather than returning
            // null.
            return (T)Form.Controls.Find(name, true)[0];
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static Func<Form, string> Press(string button)
        {
            // An answer that fills in nothing and only presses the named button.
            return form => button;
        }

        public List<string> Click(string button, params Func<Form, string>[] answers)
        {
            return Run(() => Get<Button>(button).PerformClick(), answers);
        }

        // Runs action; each dialog or message box it opens is handed in turn to the next answer,
        // which fills it and names the button to press. Returns the captions of the boxes answered.
        public List<string> Run(Action action, params Func<Form, string>[] answers)
        {
            Queue<Func<Form, string>> queue = new Queue<Func<Form, string>>(answers);
            List<string> captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal box runs its own message
            // loop, so ticks keep arriving while action waits inside the box.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The newest visible form other than the main window is taken as the box to
                // answer.
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible);
                if (modal == null) return;
                captions.Add(modal.Text);
                if (queue.Count == 0)
                {
                    // A box no answer was given for is closed, and fails the run below.
                    modal.Close();
                    return;
                }
                string text = queue.Dequeue()(modal);
                // The button is found by its text anywhere in the box, so the answer must name it
                // exactly.
                Controls(modal).OfType<Button>().First(b => b.Text == text).PerformClick();
            };
            timer.Start();
            try
            {
                action();
                // Lets messages posted by action run before the checks below.
                Application.DoEvents();
            }
            finally
            {
                // The timer is disposed even if action throws, so it cannot answer boxes opened by
                // a later run.
                timer.Dispose();
            }
            // Fails if an answer went unused or if a box came without one.
            Assert.Empty(queue);
            Assert.Equal(answers.Length, captions.Count);
            return captions;
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            // Depth-first list of every control under parent, at any depth.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        public List<Actor> Actors
        {
            // The bound Actor objects in displayed order, read fresh on each call.
            get { return Get<DataGridView>("ActorDataGridView").Rows.Cast<DataGridViewRow>().Select(r => (Actor)r.DataBoundItem).ToList(); }
        }

        public void Select(string grid, int row)
        {
            DataGridView view = Get<DataGridView>(grid);
            // Moving the current cell to the row's last column also changes the current row.
            // Selected marks the row, and DoEvents lets the selection handlers run.
            view.CurrentCell = view.Rows[row].Cells[view.Columns.Count - 1];
            view.Rows[row].Selected = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Builds an unsaved character, with skills appended in the order given.
        /// </summary>
        public static Character Character(string name, string category, decimal hp, decimal initiative, params Skill[] skills)
        {
            Character c = new Character();
            c.Name = name;
            c.Category = category;
            c.HP = hp;
            c.BaseInitiative = initiative;
            c.Skills.AddRange(skills);
            return c;
        }

        public static Skill Skill(string name, decimal value)
        {
            Skill s = new Skill();
            s.Name = name;
            s.Value = value;
            return s;
        }
    }
}
