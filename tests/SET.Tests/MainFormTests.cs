/*
 * Starts on a database that already holds two characters, one current Goblin actor and an
 * encounter state at round 4, and checks that the window shows each of them at start. The
 * character grid lists only Aria and Borin, not the Goblin character stored inside its actor, and
 * the title begins with "SET ".
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SET.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartShowsStoredCharactersAndEncounter()
        {
            Actor goblin = new Actor(Session.Character("Goblin", "Monsters", 30, 3), 12, 0);
            goblin.CurrentActor = true;
            EncounterState state = new EncounterState();
            state.Round = 4;
            using (Session s = new Session(Session.Character("Aria", "Heroes", 40, 5), Session.Character("Borin", "Heroes", 50, 1), goblin, state))
            {
                DataGridView characters = s.Get<DataGridView>("CharacterDataGridView");
                Assert.Equal(new[] { "Aria", "Borin" }, characters.Rows.Cast<DataGridViewRow>().Select(r => ((Character)r.DataBoundItem).Name));
                Assert.Equal("Goblin", s.Actors.Single().Name);
                Assert.Equal("4", s.Get<Label>("RoundLabel").Text);
                Assert.StartsWith("SET ", s.Form.Text);
            }
        }
    }
}
