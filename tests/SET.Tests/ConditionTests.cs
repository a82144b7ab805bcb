/*
 * Covers conditions on actors: adding and removing them through the condition dialog, applying
 * them with the Next button as turns change, and keeping them across restarts. Condition builds
 * bare condition objects whose rule flags the tests set afterwards. Listed reads the item texts of
 * the condition list box. TurnOrder checks that the troll with initiative 10 comes ahead of Aria
 * with 5, and it hands back the actors currently bound to the grid, so they must be fetched again
 * after each restart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SET.Tests
{
    public class ConditionTests
    {
        private static Condition Condition(string text, decimal amount = 0)
        {
            Condition c = new Condition();
            c.Text = text;
            c.Amount = amount;
            return c;
        }

        private static string[] Listed(Session s)
        {
            return s.Get<ListBox>("ConditionListBox").Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void ConditionFormAddsAConditionAndCancelAddsNone()
        {
            using (Session s = new Session(Session.Character("Aria", "Heroes", 40, 5)))
            {
                // Puts the one stored character into the encounter, so the condition buttons have
                // an actor to work on.
                s.Click("AddButton");
                s.Click("AddConditionButton", f =>
                {
                    Session.Get<TextBox>(f, "TextTextBox").Text = "Dazed";
                    Session.Get<RadioButton>(f, "SaveEndsRadioButton").Checked = true;
                    return "OK";
                });
                s.Click("AddConditionButton", f =>
                {
                    Session.Get<TextBox>(f, "TextTextBox").Text = "Burning";
                    Session.Get<RadioButton>(f, "OngoingDamageRadioButton").Checked = true;
                    Session.Get<NumericUpDown>(f, "AmountNumericUpDown").Value = 5;
                    return "OK";
                });
                // Cancel after typing Prone must add nothing, which leaves only two conditions
                // listed.
                s.Click("AddConditionButton", f =>
                {
                    Session.Get<TextBox>(f, "TextTextBox").Text = "Prone";
                    return "Cancel";
                });
                Assert.Equal(new[] { "Dazed (save ends)", "Burning - ongoing damage 5" }, Listed(s));
                Assert.True(s.Get<Button>("DeleteConditionButton").Enabled);

                s.Get<ListBox>("ConditionListBox").SelectedIndex = 0;
                s.Click("DeleteConditionButton");
                Assert.Equal(new[] { "Burning - ongoing damage 5" }, Listed(s));
            }
        }

        [Fact]
        public void NextAppliesTheTurnRulesOfConditions()
        {
            Actor first = new Actor(Session.Character("Troll", "Monsters", 30, 0), 10, 0);
            // The troll is set below its 30 HP so that regeneration of 3 has room to show: 20
            // becomes 23.
            first.CurrentHP = 20;
            first.Conditions.Add(Condition("Regenerating", 3));
            first.Conditions[0].Regeneration = true;
            first.Conditions.Add(Condition("Shielded"));
            first.Conditions[1].UntilStartOfNextTurn = true;
            Actor second = new Actor(Session.Character("Aria", "Heroes", 30, 0), 5, 0);
            second.Conditions.Add(Condition("Burning", 5));
            second.Conditions[0].OngoingDamage = true;
            second.Conditions.Add(Condition("Dazed"));
            second.Conditions[1].SaveEnds = true;
            second.Conditions.Add(Condition("Marked"));
            second.Conditions[2].UntilEndOfNextTurn = true;
            second.Conditions.Add(Condition("Prone"));
            // Actors passed to Session are stored as they are and form the encounter at start.
            using (Session s = new Session(first, second))
            {
                TurnOrder(s, out first, out second);
                // The first Next gives the troll its turn. Regeneration lifts 20 to 23, and
                // Shielded, which lasts until the start of its next turn, is dropped. One box
                // reports the ongoing conditions.
                Assert.Equal(new[] { "Ongoing conditions!" }, s.Click("NextButton", Session.Press("OK")));
                Assert.Equal(23m, first.CurrentHP);
                Assert.Equal(new[] { "Regenerating" }, first.Conditions.Select(c => c.Text));

                // On Aria's turn, Burning takes 5, bringing 30 down to 25, and none of her four
                // conditions ends yet.
                s.Click("NextButton", Session.Press("OK"));
                Assert.Equal(25m, second.CurrentHP);
                Assert.Equal(4, second.ConditionCount);

                // Ending Aria's turn asks whether Dazed was saved; No keeps it, while Marked,
                // which lasts until the end of her next turn, goes. The troll's turn then reports
                // its conditions again.
                Assert.Equal(new[] { "Saved?", "Ongoing conditions!" }, s.Click("NextButton", Session.Press("No"), Session.Press("OK")));
                Assert.Equal(new[] { "Burning", "Dazed", "Prone" }, second.Conditions.Select(c => c.Text));

                // After the restart the troll is still current and Aria's 25 HP was kept. Her next
                // turn burns her to 20, and Yes to the save drops Dazed.
                s.Restart();
                TurnOrder(s, out first, out second);
                s.Click("NextButton", Session.Press("OK"));
                Assert.Equal(20m, second.CurrentHP);
                s.Click("NextButton", Session.Press("Yes"), Session.Press("OK"));
                Assert.Equal(new[] { "Burning", "Prone" }, second.Conditions.Select(c => c.Text));
            }
        }

        [Fact]
        public void ConditionsAndSkillsChangedAfterASaveSurviveRestart()
        {
            using (Session s = new Session(Session.Character("Aria", "Heroes", 40, 5, Session.Skill("Perception", 4))))
            {
                // Aria, with Perception 4, joins the encounter and gets Marked until the end of
                // her next turn.
                s.Click("AddButton");
                s.Click("AddConditionButton", f =>
                {
                    Session.Get<TextBox>(f, "TextTextBox").Text = "Marked";
                    Session.Get<RadioButton>(f, "UntilEndOfNextTurnRadioButton").Checked = true;
                    return "OK";
                });
                // Her turn starts, and then her stored character is deleted while her actor stays
                // in the encounter.
                s.Click("NextButton", Session.Press("OK"));
                s.Click("DeleteButton", Session.Press("Yes"));
                s.Click("AddConditionButton", f =>
                {
                    Session.Get<TextBox>(f, "TextTextBox").Text = "Dazed";
                    return "OK";
                });
                // With one actor, Next ends her turn and starts it again. This removes Marked but
                // keeps Dazed, which has no rule flag set.
                s.Click("NextButton", Session.Press("OK"));

                s.Restart();
                // The condition list and the Perception label of 14 must both come back from
                // storage even though the character was deleted.
                Assert.Equal(new[] { "Dazed" }, Listed(s));
                Assert.Equal("14", s.Get<Label>("PerceptionLabel").Text);
            }
        }

        private static void TurnOrder(Session s, out Actor first, out Actor second)
        {
            // Actors are read from the grid, so these are the objects the form uses, not the ones
            // the test built.
            List<Actor> actors = s.Actors;
            Assert.Equal(new[] { "Troll", "Aria" }, actors.Select(a => a.Name));
            first = actors[0];
            second = actors[1];
        }
    }
}
