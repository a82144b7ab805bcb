/*
 * Exercises the encounter half of the main window: adding characters as actors, rolling and
 * editing initiative, stepping turns and rounds, hit points, defence modifiers, resetting,
 * deleting actors and the dice roller. WithEncounter stores Aria, Borin and Goblin and adds one
 * actor for each listed row of the name-ordered character grid, where 0 is Aria, 1 is Borin and 2
 * is Goblin. A row given twice adds two actors of the same character. Each test disposes its
 * Session when it ends.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SET.Tests
{
    public class EncounterTests
    {
        private static Session WithEncounter(params int[] rows)
        {
            Session s = new Session(Session.Character("Aria", "Heroes", 40, 5), Session.Character("Borin", "Heroes", 50, 1), Session.Character("Goblin", "Monsters", 30, 3));
            foreach (int row in rows)
            {
                s.Select("CharacterDataGridView", row);
                s.Click("AddButton");
            }
            return s;
        }

        [Fact]
        public void RollInitiativeOrdersTheEncounterAndNextStepsRounds()
        {
            using (Session s = WithEncounter(0, 1, 2, 2))
            {
                // Yes answers the one question box the roll asks.
                s.Click("RollInitiativeButton", Session.Press("Yes"));
                // Each roll must fall between BaseInitiative + 1 and + 20, as a d20 would. The
                // list is ordered by initiative from high to low, with Sort breaking ties.
                Assert.All(s.Actors, a => Assert.InRange(a.Initiative, a.BaseInitiative + 1, a.BaseInitiative + 20));
                Assert.Equal(s.Actors.OrderByDescending(a => a.Initiative).ThenBy(a => a.Sort), s.Actors);

                // Six steps over four actors: steps 1 to 4 make up round 1, step 5 starts round 2
                // with actor 0, and step 6 makes actor 1 current.
                for (int i = 0; i < 6; i++)
                {
                    s.Click("NextButton");
                }
                Assert.Equal("2", s.Get<Label>("RoundLabel").Text);
                Assert.Equal(new[] { false, true, false, false }, s.Actors.Select(a => a.CurrentActor));
            }
        }

        [Fact]
        public void AnAddedCharacterShowsItsPassivePerceptionAndSkills()
        {
            using (Session s = new Session(Session.Character("Aria", "Heroes", 40, 5, Session.Skill("Perception", 4), Session.Skill("Arcana", 9)), Session.Character("Borin", "Heroes", 50, 1, Session.Skill("Stealth", 8))))
            {
                DataGridView skills = s.Get<DataGridView>("SkillDataGridView");
                s.Click("AddButton");
                // Perception 4 shows 14 on the label, while Insight, which Aria lacks, shows 0.
                Assert.Equal("14", s.Get<Label>("PerceptionLabel").Text);
                Assert.Equal("0", s.Get<Label>("InsightLabel").Text);
                Assert.Equal(new[] { "Perception", "Arcana" }, skills.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

                s.Select("CharacterDataGridView", 1);
                s.Click("AddButton");
                // After a skill row is selected in Aria's list, switching to Borin must leave only
                // Borin's Stealth in the grid.
                s.Select("ActorDataGridView", s.Actors.FindIndex(a => a.Name == "Aria"));
                s.Select("SkillDataGridView", 1);
                s.Select("ActorDataGridView", s.Actors.FindIndex(a => a.Name == "Borin"));
                Assert.Equal(new[] { "Stealth" }, skills.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            }
        }

        [Fact]
        public void DamageUsesTempHpFirstAndHealingStartsFromZero()
        {
            using (Session s = WithEncounter(2))
            {
                // One amount box feeds the temp HP, damage and heal buttons.
                NumericUpDown amount = s.Get<NumericUpDown>("HpNumericUpDown");
                Label hp = s.Get<Label>("HpLabel");
                amount.Value = 5;
                s.Click("TempHpButton");
                amount.Value = 8;
                s.Click("DamageButton");
                // The 5 temp HP absorb the first 5 of 8 damage, so 30 drops by 3 to 27 and the
                // temp HP is used up.
                Assert.Equal("27 / 30", hp.Text);
                Assert.Equal("0", s.Get<Label>("TempHpLabel").Text);
                Assert.Equal(Color.Green, hp.ForeColor);

                amount.Value = 15;
                s.Click("DamageButton");
                // Another 15 leaves 12, which turns the label red. A further 15 gives -3 and dark
                // blue, and one more 15 gives -18 and black.
                Assert.Equal(Color.Red, hp.ForeColor);
                s.Click("DamageButton");
                Assert.Equal("-3 / 30", hp.Text);
                Assert.Equal(Color.DarkBlue, hp.ForeColor);
                s.Click("DamageButton");
                Assert.Equal(Color.Black, hp.ForeColor);

                amount.Value = 8;
                s.Click("HealButton");
                // Healing 8 from -18 gives 8, not -10, so healing counts up from zero; 50 more
                // stops at the maximum of 30.
                Assert.Equal("8 / 30", hp.Text);
                amount.Value = 50;
                s.Click("HealButton");
                Assert.Equal("30 / 30", hp.Text);
            }
        }

        [Fact]
        public void DefenceModifierChangesTheDefenceAndClearAllResetsIt()
        {
            using (Session s = WithEncounter(0))
            {
                // Aria's character sets no Will, so the -2 modifier alone makes the label read -2.
                s.Get<NumericUpDown>("WillNumericUpDown").Value = -2;
                Assert.Equal("-2", s.Get<Label>("WillLabel").Text);
                s.Click("ClearAllButton");
                Assert.Equal("0", s.Get<Label>("WillLabel").Text);
                Assert.Equal(0m, s.Actors[0].CurrentWill);

                foreach (string defence in new[] { "Ac", "Fort", "Ref", "Will" })
                {
                    // All four modifiers are changed before the only actor is deleted, and the
                    // Will label must then read 99 with no actor left.
                    s.Get<NumericUpDown>(defence + "NumericUpDown").Value = 1;
                }
                s.Click("DeleteActorButton", Session.Press("Yes"));
                Assert.Empty(s.Actors);
                Assert.Equal("99", s.Get<Label>("WillLabel").Text);
            }
        }

        [Fact]
        public void EditingInitiativeReordersAndALetterIsRefused()
        {
            using (Session s = WithEncounter(0, 1))
            {
                DataGridView grid = s.Get<DataGridView>("ActorDataGridView");
                Actor borin = s.Actors[1];
                // Column 1 is expected to hold initiative. Typing 12 for Borin, against Aria's
                // unrolled 0, must move him to the top.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "12";
                grid.EndEdit();
                // Lets pending window messages run so the grid's reordering is finished before the
                // check.
                Application.DoEvents();
                Assert.Same(borin, s.Actors[0]);

                // Row 1 is now Aria. A letter typed into column 2 must bring up an Error box,
                // which is answered with OK.
                grid.CurrentCell = grid.Rows[1].Cells[2];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "x";
                // EndEdit goes through Run rather than Click because the box comes from finishing
                // the edit, not from a button.
                Assert.Equal(new[] { "Error" }, s.Run(() => grid.EndEdit(), Session.Press("OK")));
            }
        }

        [Fact]
        public void ResetAnsweredNoKeepsAndYesClearsTheEncounterOrder()
        {
            using (Session s = WithEncounter(0, 1))
            {
                s.Click("RollInitiativeButton", Session.Press("Yes"));
                // One step starts round 1, so there is a round for Reset to keep or clear.
                s.Click("NextButton");
                decimal[] rolled = s.Actors.Select(a => a.Initiative).ToArray();
                s.Click("ResetButton", Session.Press("No"));
                Assert.Equal(rolled, s.Actors.Select(a => a.Initiative));
                Assert.Equal("1", s.Get<Label>("RoundLabel").Text);

                s.Click("ResetButton", Session.Press("Yes"));
                Assert.Equal("0", s.Get<Label>("RoundLabel").Text);
                // Yes clears the round, the initiative, the tie order and the current-actor flag
                // alike.
                Assert.All(s.Actors, a => Assert.Equal(new object[] { 0m, 0m, false }, new object[] { a.Initiative, a.Sort, a.CurrentActor }));
            }
        }

        [Fact]
        public void DiceRollerRollsAnExpressionAndReportsABadOne()
        {
            using (Session s = new Session())
            {
                TextBox input = s.Get<TextBox>("InputTextBox");
                TextBox result = s.Get<TextBox>("ResultTextBox");
                input.Text = "2d6+3";
                s.Click("RollButton");
                // 2d6+3 ranges from 1+1+3 = 5 to 6+6+3 = 15, and a rolled expression must also be
                // added to the autocomplete list.
                Assert.InRange(int.Parse(result.Text), 5, 15);
                Assert.Contains("2d6+3", Program.DiceAutoComplete.Cast<string>());

                s.Click("D20Button");
                Assert.Equal("d20", input.Text);
                Assert.InRange(int.Parse(result.Text), 1, 20);

                input.Text = "3d+";
                // A malformed expression must produce a single Error box and leave the main window
                // open.
                Assert.Equal(new[] { "Error" }, s.Click("RollButton", Session.Press("OK")));
                Assert.True(s.Form.Visible);
            }
        }

        [Fact]
        public void AnActorAddedDuringARoundRollsInitiative()
        {
            using (Session s = WithEncounter(1))
            {
                // Next starts round 1 with Borin, so Aria joins mid-round and must roll; with base
                // 5 that gives 6 to 25.
                s.Click("NextButton");
                s.Select("CharacterDataGridView", 0);
                s.Click("AddButton");
                Assert.InRange(s.Actors.Single(a => a.Name == "Aria").Initiative, 6, 25);
            }
        }

        [Fact]
        public void DeletingTheCurrentActorPassesTheTurnAndTheEncounterSurvivesRestart()
        {
            using (Session s = WithEncounter(0, 1, 2, 2))
            {
                // Two steps make Borin, at row 1, the current actor, and No must keep all four
                // actors.
                s.Click("NextButton");
                s.Click("NextButton");
                s.Select("ActorDataGridView", 1);
                s.Click("DeleteActorButton", Session.Press("No"));
                Assert.Equal(4, s.Actors.Count);
                s.Click("DeleteActorButton", Session.Press("Yes"));
                Assert.Equal(new[] { "Aria", "Goblin", "Goblin" }, s.Actors.Select(a => a.Name));
                // Deleting the current actor passes the turn to the Goblin that moves up into row
                // 1.
                Assert.True(s.Actors[1].CurrentActor);

                // Row 2, the second Goblin, is not current. After the restart the current turn and
                // round 1 must still be as they were.
                s.Select("ActorDataGridView", 2);
                s.Click("DeleteActorButton", Session.Press("Yes"));
                s.Restart();
                Assert.Equal(new[] { "Aria", "Goblin" }, s.Actors.Select(a => a.Name));
                Assert.True(s.Actors[1].CurrentActor);
                Assert.Equal("1", s.Get<Label>("RoundLabel").Text);
            }
        }
    }
}
