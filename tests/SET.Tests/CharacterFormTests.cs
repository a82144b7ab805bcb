/*
 * Drives the character dialogs of the main window through Session: creating, editing, filtering by
 * category and deleting characters, then reading back what the database holds after a restart.
 * Each test clicks a main-window button, fills the dialog it opens inside the answer function, and
 * names OK, Cancel, Yes or No to close it. Names reads the character grid's bound items in the
 * order they are shown.
 */
using System.Linq;
using System.Windows.Forms;
using Db4objects.Db4o;
using Xunit;

namespace SET.Tests
{
    public class CharacterFormTests
    {
        private static string[] Names(Session s)
        {
            // Reads the Character bound to each row, so the result follows the grid's order rather
            // than the order of storage.
            return s.Get<DataGridView>("CharacterDataGridView").Rows.Cast<DataGridViewRow>().Select(r => ((Character)r.DataBoundItem).Name).ToArray();
        }

        [Fact]
        public void NewCharacterIsStoredWithItsSkills()
        {
            using (Session s = new Session())
            {
                s.Click("NewCharacterButton", f =>
                {
                    Session.Get<TextBox>(f, "NameTextBox").Text = "Aria";
                    Session.Get<TextBox>(f, "CategoryTextBox").Text = "Heroes";
                    Session.Get<NumericUpDown>(f, "HpNumericUpDown").Value = 40;
                    Session.Get<NumericUpDown>(f, "InitiativeNumericUpDown").Value = -2;
                    // A row added with name and value cells stands for a new skill typed into the
                    // dialog.
                    Session.Get<DataGridView>(f, "SkillDataGridView").Rows.Add("Perception", 4m);
                    return "OK";
                });
                Assert.Equal(new[] { "Aria" }, Names(s));
                Assert.Contains("Heroes", s.Get<ComboBox>("CategoryComboBox").Items.Cast<string>());

                // Restart reopens the data file, so the query below sees what was written to it
                // rather than the objects the form held.
                s.Restart();
                Character aria = Program.DB.Query<Character>().Single();
                Assert.Equal(new object[] { "Heroes", 40m, -2m }, new object[] { aria.Category, aria.HP, aria.BaseInitiative });
                Assert.Equal("Perception", aria.Skills.Single().Name);
                Assert.Equal(4m, aria.Skills.Single().Value);
            }
        }

        // Edits the HP and the second skill's value, removes the first skill, and leaves by button.
        private static void Edit(Session s, decimal hp, decimal skillValue, string button)
        {
            s.Click("EditButton", f =>
            {
                Session.Get<NumericUpDown>(f, "HpNumericUpDown").Value = hp;
                DataGridView skills = Session.Get<DataGridView>(f, "SkillDataGridView");
                // The value is set on row 1 before row 0 is removed. Removing first would shift
                // the edited skill to row 0, and Rows[1] would then not exist.
                skills.Rows[1].Cells[1].Value = skillValue;
                skills.Rows.RemoveAt(0);
                return button;
            });
        }

        [Fact]
        public void EditStoresChangesAndCancelKeepsTheCharacter()
        {
            using (Session s = new Session(Session.Character("Aria", "Heroes", 40, 5, Session.Skill("Insight", 7), Session.Skill("Perception", 3))))
            {
                // Cancel must leave both HP 40 and the skill values 7 and 3 as they were stored.
                Edit(s, 1, 9, "Cancel");
                Character aria = Program.DB.Query<Character>().Single();
                Assert.Equal(40m, aria.HP);
                Assert.Equal(new[] { 7m, 3m }, aria.Skills.Select(k => k.Value));

                // With OK, Insight is dropped and Perception goes from 3 to 4. The Skill query
                // checks that the removed skill is gone from the database, not only from the
                // character's list.
                Edit(s, 45, 4, "OK");
                s.Restart();
                aria = Program.DB.Query<Character>().Single();
                Assert.Equal(45m, aria.HP);
                Assert.Equal(4m, aria.Skills.Single().Value);
                Assert.Equal("Perception", Program.DB.Query<Skill>().Single().Name);
            }
        }

        [Fact]
        public void CategoryListsOnlyItsCharactersAndAllListsEvery()
        {
            // Zed is stored between the two Heroes yet expected last under All, so the grid is
            // expected in name order.
            using (Session s = new Session(Session.Character("Aria", "Heroes", 40, 5), Session.Character("Zed", "Monsters", 10, 0), Session.Character("Borin", "Heroes", 50, 1)))
            {
                ComboBox category = s.Get<ComboBox>("CategoryComboBox");
                category.SelectedItem = "Heroes";
                Assert.Equal(new[] { "Aria", "Borin" }, Names(s));
                category.SelectedItem = "All";
                Assert.Equal(new[] { "Aria", "Borin", "Zed" }, Names(s));
            }
        }

        [Fact]
        public void DeleteAnsweredNoKeepsAndYesRemovesTheCharacterAndItsSkills()
        {
            using (Session s = new Session(Session.Character("Aria", "Heroes", 40, 5), Session.Character("Zed", "Monsters", 10, 0, Session.Skill("Bluff", 1))))
            {
                // Row 1 is Zed in the name-ordered grid.
                s.Select("CharacterDataGridView", 1);
                s.Click("DeleteButton", Session.Press("No"));
                Assert.Equal(new[] { "Aria", "Zed" }, Names(s));

                s.Click("DeleteButton", Session.Press("Yes"));
                Assert.Equal(new[] { "Aria" }, Names(s));
                Assert.Empty(Program.DB.Query<Skill>());

                // This Yes deletes Aria, the row left selected. With no characters left, Add, Edit
                // and Delete must open no box, and Add must put no actor in the encounter.
                s.Click("DeleteButton", Session.Press("Yes"));
                Assert.Empty(Names(s));
                Assert.Empty(s.Click("AddButton"));
                Assert.Empty(s.Click("EditButton"));
                Assert.Empty(s.Click("DeleteButton"));
                Assert.Empty(s.Actors);
            }
        }
    }
}
