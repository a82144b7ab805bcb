/*
 * Runs an encounter tracker window with four parts: a list of characters stored in the db4o
 * database Program.DB, a turn-ordered list of actors made from those characters, a detail panel
 * for the selected actor, and a dice roller. The encounter state is the in-memory actors list, the
 * currentActor reference and an EncounterState object that holds the round and the conditions
 * waiting to be removed. NextButton_Click moves the turn and handles conditions.
 * SaveEncounterState replaces every stored Actor and EncounterState with the in-memory ones after
 * turn changes, actor deletions, initiative rolls and on close. UpdateActorData copies the
 * selected grid row's actor into the detail controls, and the edit handlers write changes straight
 * back to that same actor object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Db4objects.Db4o;
using Db4objects.Db4o.Linq;
using System.Text.RegularExpressions;

namespace SET
{
    public class MainForm : Form
    {
        /// <summary>
        /// The actor whose turn it is, or null before the first Next, after a reset, or once the
        /// last actor is deleted. While an actor holds this role its CurrentActor flag is true, and
        /// the grid's check column shows that flag.
        /// </summary>
        private Actor currentActor = null;
        /// <summary>
        /// One generator is shared by every roll, so successive rolls continue the same random
        /// sequence.
        /// </summary>
        private Random m_Random = new Random();
        /// <summary>
        /// Distinct categories of non-actor characters, rebuilt by LoadCategories and offered in
        /// the combo box after "All".
        /// </summary>
        private string[] m_Categories;
        /// <summary>
        /// Replaced by the stored actors in LoadEncounterState, which also binds it to
        /// actorBindingSource. Handlers use grid row indexes and binding indexes as list positions,
        /// so after every actors.Sort() the bindings are reset to keep the three orders the same.
        /// </summary>
        private List<Actor> actors = new List<Actor>();
        /// <summary>
        /// Holds the round counter and the conditions to drop at the end of the current turn. It is
        /// replaced by the stored EncounterState when the database has one.
        /// </summary>
        private EncounterState state = new EncounterState();

        public MainForm()
        {
            InitializeComponent();
            this.Text = Application.ProductName + " " + Application.ProductVersion.ToString() + " (alpha)";

 
        }

        /// <summary>
        /// Used inside the Character queries so that Actor objects returned by those queries are
        /// left out of the character list and the category list.
        /// </summary>
        private static bool isNotActor(object o)
        {
            return !(o is Actor);
        }
        /// <summary>
        /// Collects the current actor's UntilEndOfNextTurn conditions into
        /// state.ConditionsToRemove, or null when there are none. The next NextButton_Click removes
        /// them from this actor before passing the turn. It reads currentActor rather than its
        /// parameter, so currentActor must be assigned before the call.
        /// </summary>
        private void setConditionsToRemove(Actor a)
        {           
            IEnumerable<Condition> conditionsToRemove = currentActor.Conditions.Where(c => c.UntilEndOfNextTurn);
            if (conditionsToRemove.Count() > 0)
            {
                // ToArray snapshots the matches, so later removals from Conditions do not change
                // the stored set.
                state.ConditionsToRemove = conditionsToRemove.ToArray();
            }
            else {
                state.ConditionsToRemove = null;
            }
        }

        /// <summary>
        /// Shows only characters of the selected category, or every character when the combo text
        /// is "All", ordered by Name.
        /// </summary>
        private void RefreshCharacters()
        {
            IEnumerable<Character> characters;
            if (CategoryComboBox.Text != "All")
            {
                characters = from Character c in Program.DB
                             where isNotActor(c) && c.Category == CategoryComboBox.Text
                             orderby c.Name
                             select c;
            }
            else
            {
                characters = from Character c in Program.DB
                             where isNotActor(c)
                             orderby c.Name
                             select c;
            }
            // The position is reset before the source is swapped. ToList runs the database query
            // once, so the grid binds to a fixed list rather than a live query.
            characterBindingSource.Position = 0;
            characterBindingSource.DataSource = characters.ToList();
        }
        /// <summary>
        /// Categories are loaded before the character list because RefreshCharacters filters on the
        /// combo text that LoadCategories sets. The encounter is restored last.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            InputTextBox.AutoCompleteCustomSource = Program.DiceAutoComplete;
            LoadCategories();
            RefreshCharacters();
            LoadEncounterState();
        }
        private void LoadCategories()
        { 
            IEnumerable<string> categories = from Character c in Program.DB
                                            where isNotActor(c)
                                            select c.Category;
            
            // Distinct leaves one entry per category, for example three characters in "Goblins"
            // give one item.
            m_Categories = categories.Distinct().ToArray();

            CategoryComboBox.Items.Clear();

            CategoryComboBox.Items.Add("All");
            CategoryComboBox.Items.AddRange(m_Categories);
            // Setting the text to "All" makes RefreshCharacters skip the category filter.
            CategoryComboBox.Text = "All";				
		}
		private void NewCharacterButton_Click(object sender, EventArgs e)
		{
			// Opens CharacterForm with no character. Categories are reloaded as well as the list,
			// so a category first used in the dialog appears in the combo box.
			CharacterForm Dialog = new CharacterForm(null);
			Dialog.ShowDialog(this);
            LoadCategories();
            RefreshCharacters();
		}

        private void AddButton_Click(object sender, EventArgs e)
        {	
            if (CharacterDataGridView.SelectedRows.Count == 0) return;
          
            // Wraps the selected character in a new Actor, with 0 and 0 as the other two
            // arguments.
            Actor a = new Actor((Character)CharacterDataGridView.SelectedRows[0].DataBoundItem, 0, 0);
            // Once the encounter is running (Round > 0), a late joiner rolls initiative against
            // the existing actors at once. Before that, initiative waits for RollInitiativeButton.
            if (state.Round > 0) a.RollInitiative(actors.ToArray());
            actors.Add(a);
            // Sorting and then resetting the bindings puts the new actor in its place in the turn
            // order. It is written to the database only at the next SaveEncounterState.
            actors.Sort();
            actorBindingSource.ResetBindings(true); 
            DeleteActorButton.Enabled = true;
            NextButton.Enabled = true;
            ResetButton.Enabled = true;
        }
        /// <summary>
        /// The initiative, sort and name cells can be edited in the grid. After an edit the list is
        /// re-sorted so the turn order follows the new numbers, and the detail panel is refreshed.
        /// </summary>
        private void ActorDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            actors.Sort();
            actorBindingSource.ResetBindings(true); 
            UpdateActorData();
            
        }
       
        /// <summary>
        /// Only the list is refreshed here, so the combo box does not show a new category from this
        /// dialog until LoadCategories runs again.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            if (CharacterDataGridView.SelectedRows.Count == 0) return;
            CharacterForm Dialog = new CharacterForm((Character)CharacterDataGridView.SelectedRows[0].DataBoundItem);
            Dialog.ShowDialog(this);
            RefreshCharacters();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (CharacterDataGridView.SelectedRows.Count == 0) return;
            if (MessageBox.Show("Delete Character?", "Delete Character?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Character _Character = (Character)CharacterDataGridView.SelectedRows[0].DataBoundItem;
                // Each Skill is deleted one by one before the character, so the character's skill
                // records are removed from the database along with it.
                foreach (Skill skill in _Character.Skills)
                {
                    Program.DB.Delete(skill);
                }
                Program.DB.Delete(_Character);
                RefreshCharacters();
            }
        }

        private void DeleteActorButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete Actor?", "Delete Actor?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The grid row index is used directly as an index into actors, which holds because
                // the grid is bound to that list in order.
                int selected = ActorDataGridView.SelectedRows[0].Index;
                int newSelection = selected;
                Actor _Actor = actors[selected];
                if (actors.Count > 1)
                {
                    // The selection moves to the following actor and wraps to the first one after
                    // the last row. With 4 actors, deleting index 3 selects index 0 and deleting
                    // index 1 selects index 2.
                    if (selected == actors.Count - 1)
                    {
                        newSelection = 0;
                    }
                    else
                    {
                        newSelection = selected + 1;
                    }
                    // If the removed actor held the turn, the turn passes to that next actor. This
                    // happens before Remove, while newSelection still points into the old list.
                    if (_Actor.CurrentActor)
                    {
                        actors[newSelection].CurrentActor = true;
                        currentActor = actors[newSelection];
                    }  
                }
  
                // The actor's conditions are deleted from the database. The actor itself
                // disappears from storage at the SaveEncounterState below, which rewrites all
                // actors.
                foreach (Condition c in _Actor.Conditions)
                {
                    Program.DB.Delete(c);
                }                  
                actors.Remove(_Actor);
                actorBindingSource.ResetBindings(false);
                // With no actors left, the round, the pending conditions and the current actor are
                // cleared, and the detail panel is disabled and reset to its designer texts.
                if (actors.Count == 0)
                {
                    DeleteActorButton.Enabled = false;
                    NextButton.Enabled = false;
                    ResetButton.Enabled = false;
                    RollInitiativeButton.Enabled = false;

                    state.Round = 0;
                    state.ConditionsToRemove = null;
                    currentActor = null;

                    AcNumericUpDown.Enabled = false;
                    FortNumericUpDown.Enabled = false;
                    RefNumericUpDown.Enabled = false;
                    WillNumericUpDown.Enabled = false;
                    TextTextBox.Enabled = false;
                    HpNumericUpDown.Enabled = false;
                    DamageButton.Enabled = false;
                    TempHpButton.Enabled = false;
                    HealButton.Enabled = false;
                    ClearAllButton.Enabled = false;
                    ConditionListBox.Enabled = false;
                    AddConditionButton.Enabled = false;

                    skillBindingSource.DataSource = null;
                    skillBindingSource.ResetBindings(true);
                    conditionBindingSource.DataSource = null;
                    conditionBindingSource.ResetBindings(true);

                    NameLabel.Text = "Name";
                    TextTextBox.Text = "";
                    AcLabel.Text = "99";
                    FortLabel.Text = "99";
                    RefLabel.Text = "99";
                    WillLabel.Text = "99";
                    HpLabel.Text = "99";
                    TempHpLabel.Text = "99";
                    AcNumericUpDown.Value = 0;
                    FortNumericUpDown.Value = 0;
                    RefNumericUpDown.Value = 0;
                    WillNumericUpDown.Value = 0;
                    InitiativeLabel.Text = "99";
                    RoundLabel.Text = "0";

                    PerceptionLabel.Text = "99";
                    InsightLabel.Text = "99";
                    StealthLabel.Text = "99";

                    NameLabel.ForeColor = Color.Black;
                    HpLabel.ForeColor = Color.Black;
                    HpTextLabel.ForeColor = Color.Black;
                }
                else
                {
                    // After Remove, the actor that followed the deleted one has moved up to index
                    // selected. Deleting index 1 of 4 makes old index 2 the new index 1, so row
                    // selected is chosen. Row 0 is used when the selection wrapped around.
                    if (newSelection == 0)
                    {
                        ActorDataGridView.Rows[0].Selected = true;
                    }
                    else
                    {
                        ActorDataGridView.Rows[selected].Selected = true;
                    }
                }
                SaveEncounterState();
            }
        }
        /// <summary>
        /// Fills the detail panel from the actor bound to the first selected row. Callers must make
        /// sure a row is selected. The controls are enabled because the panel now has an actor to
        /// edit.
        /// </summary>
        private void UpdateActorData()
        {
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            AcNumericUpDown.Enabled = true;
            FortNumericUpDown.Enabled = true;
            RefNumericUpDown.Enabled = true;
            WillNumericUpDown.Enabled = true;
            TextTextBox.Enabled = true;
            HpNumericUpDown.Enabled = true;
            DamageButton.Enabled = true;
            TempHpButton.Enabled = true;
            HealButton.Enabled = true;
            ClearAllButton.Enabled = true;
            ConditionListBox.Enabled = true;
            AddConditionButton.Enabled = true;
            RollInitiativeButton.Enabled = true;

            NameLabel.Text = a.Name;
            TextTextBox.Text = a.Text;
            AcLabel.Text = a.CurrentAC.ToString();
            FortLabel.Text = a.CurrentFort.ToString();
            RefLabel.Text = a.CurrentRef.ToString();
            WillLabel.Text = a.CurrentWill.ToString();
            HpLabel.Text = a.CurrentHP.ToString() + " / " + a.HP;
            TempHpLabel.Text = a.TempHP.ToString();
            // The up-downs show modifiers, not totals: AC 16 with CurrentAC 18 shows 2. Setting
            // Value can raise ValueChanged, and those handlers compute base plus modifier, which
            // gives back the same current value.
            AcNumericUpDown.Value = a.CurrentAC - a.AC;
            FortNumericUpDown.Value = a.CurrentFort - a.Fort;
            RefNumericUpDown.Value = a.CurrentRef - a.Ref;
            WillNumericUpDown.Value = a.CurrentWill - a.Will;
            InitiativeLabel.Text = a.BaseInitiative.ToString();

            // Passive scores are skill value plus 10, for example Perception 7 shows 17. The label
            // shows "0" when the actor lacks the skill, and the first match wins if a name appears
            // twice.
            IEnumerable<Skill> s = from skill in a.Skills
                                   where skill.Name == "Insight"
                                   select skill;
            
            if (s.Count() > 0)
            {
                InsightLabel.Text = (s.First().Value + 10).ToString();
            }
            else
            {
                InsightLabel.Text = "0";
            }
            s = from skill in a.Skills
                where skill.Name == "Perception"
                select skill;

            if (s.Count() > 0)
            {
                PerceptionLabel.Text = (s.First().Value + 10).ToString();
            }
            else
            {
                PerceptionLabel.Text = "0";
            }
            s = from skill in a.Skills
                where skill.Name == "Stealth"
                select skill;

            if (s.Count() > 0)
            {
                StealthLabel.Text = (s.First().Value + 10).ToString();
            }
            else
            {
                StealthLabel.Text = "0";
            }

            // Both lists are rebound to the new actor's collections, and ResetBindings(true) makes
            // the controls re-read them.
            conditionBindingSource.DataSource = a.Conditions;
            conditionBindingSource.ResetBindings(true);

            skillBindingSource.Position = 0;
            skillBindingSource.DataSource = a.Skills;
            skillBindingSource.ResetBindings(true);

            // Delete is offered only when the bound list shows at least one condition.
            if (ConditionListBox.Items.Count > 0)
            {
                DeleteConditionButton.Enabled = true;
            }
            else
            {
                DeleteConditionButton.Enabled = false;
            }

            SetNameHpColor();
        }
        private void ActorDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged also fires when the selection is cleared, for example in
            // NextButton_Click, so an empty selection is ignored here.
            if (ActorDataGridView.SelectedRows.Count > 0)
            {
                UpdateActorData();
            }
        }

        private void AcNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // This guard keeps modifier changes, such as the reset to 0 after the last actor is
            // deleted, from touching an actor when nothing is selected.
            if (ActorDataGridView.SelectedRows.Count == 0) return;
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            // Current AC is always rebuilt from the base value, so the modifier never builds up:
            // base 16 with modifier -2 gives 14 however often the value changes.
            a.CurrentAC = a.AC + AcNumericUpDown.Value;
            AcLabel.Text = a.CurrentAC.ToString();
        }

        private void FortNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (ActorDataGridView.SelectedRows.Count == 0) return;
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            a.CurrentFort = a.Fort + FortNumericUpDown.Value;
            FortLabel.Text = a.CurrentFort.ToString();
        }

        private void RefNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (ActorDataGridView.SelectedRows.Count == 0) return;
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            a.CurrentRef = a.Ref + RefNumericUpDown.Value;
            RefLabel.Text = a.CurrentRef.ToString();
        }

        private void WillNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (ActorDataGridView.SelectedRows.Count == 0) return;
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            a.CurrentWill = a.Will + WillNumericUpDown.Value;
            WillLabel.Text = a.CurrentWill.ToString();
        }

        private void TextTextBox_TextChanged(object sender, EventArgs e)
        {
            // The text is written back on every change, including when UpdateActorData loads it,
            // which stores the same text again.
            if (ActorDataGridView.SelectedRows.Count > 0) 
            {
                Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

                a.Text = TextTextBox.Text;
            }
        }
        /// <summary>
        /// Colors the name and HP labels by current HP against the maximum. Dividing by 4M and 2M
        /// does the division in decimal before Floor is applied.
        /// </summary>
        private void SetNameHpColor()
        {
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            // Example with HP 30: floor(30/4) = 7, so below -7 is black, -7 to 0 is dark blue, 1
            // to floor(30/2) = 15 is red, and 16 or more is green.
            if (a.CurrentHP < Math.Floor(a.HP / 4M) * -1 ) 
            {
                NameLabel.ForeColor = Color.Black;
                HpLabel.ForeColor = Color.Black;
                HpTextLabel.ForeColor = Color.Black;
            }
            else if (a.CurrentHP <= 0)
            {
                NameLabel.ForeColor = Color.DarkBlue;
                HpLabel.ForeColor = Color.DarkBlue;
                HpTextLabel.ForeColor = Color.DarkBlue;
            }
            else if (a.CurrentHP <= Math.Floor(a.HP / 2M))
            {
                NameLabel.ForeColor = Color.Red;
                HpLabel.ForeColor = Color.Red;
                HpTextLabel.ForeColor = Color.Red;
            }
            else
            {
                NameLabel.ForeColor = Color.Green;
                HpLabel.ForeColor = Color.Green;
                HpTextLabel.ForeColor = Color.Green;
            }

        }

        private void DamageButton_Click(object sender, EventArgs e)
        {
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            // The damage amount comes from the shared HP up-down. Both HP and temp HP labels are
            // refreshed because DealDamage may change either value.
            a.DealDamage(HpNumericUpDown.Value);
            
            HpLabel.Text = a.CurrentHP.ToString() + " / " + a.HP;
            TempHpLabel.Text = a.TempHP.ToString();

            SetNameHpColor();
        }
        

        private void HealButton_Click(object sender, EventArgs e)
        {
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            // Healing refreshes only the HP label; temp HP is left as it is.
            a.HealDamage(HpNumericUpDown.Value);

            HpLabel.Text = a.CurrentHP.ToString() + " / " + a.HP;
            
            SetNameHpColor();
        }

        private void TempHpButton_Click(object sender, EventArgs e)
        {
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            // Temporary HP is added to the existing amount rather than replacing it. Colors are
            // not recomputed, since they depend only on CurrentHP.
            a.TempHP += HpNumericUpDown.Value;

            TempHpLabel.Text = a.TempHP.ToString();
        }

        private void AddConditionButton_Click(object sender, EventArgs e)
        {
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;
            // The dialog receives the actor and the condition binding source. Delete is enabled
            // only when the dialog closes with OK.
            ConditionForm cf = new ConditionForm(a, conditionBindingSource);
            if (cf.ShowDialog(this) == DialogResult.OK)
            {
                DeleteConditionButton.Enabled = true;
            }           
        }

        private void DeleteConditionButton_Click(object sender, EventArgs e)
        {
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;
            Condition c = (Condition)ConditionListBox.SelectedItem;
            
            // After removal the list is rebound to Conditions, and Delete is disabled once the
            // list is empty.
            a.RemoveCondition(c);
            conditionBindingSource.DataSource = a.Conditions;
            conditionBindingSource.ResetBindings(true);

            if (ConditionListBox.Items.Count <= 0)
            {
                DeleteConditionButton.Enabled = false;
            }

        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Clears initiative and sort values for every actor, clears the current turn and sets
            // the round to 0, but keeps the actors. The change is stored at the next
            // SaveEncounterState.
            if (MessageBox.Show("Reset Encounter?", "Reset Encounter?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (Actor a in actors)
                {
                    a.Initiative = 0;
                    a.Sort = 0;
                }
                if (currentActor != null) currentActor.CurrentActor = false;
                currentActor = null;
                state.Round = 0;
                RoundLabel.Text = state.Round.ToString();

                actorBindingSource.ResetBindings(true); // To update the order, Round, CurrentActor
            }
            
        }

        /// <summary>
        /// Advances the turn. It finishes the outgoing actor's turn (save prompts and end-of-turn
        /// removals), picks the next row and bumps the round on wrap-around. It then starts the new
        /// actor's turn (regeneration and ongoing damage, start-of-turn removals), lists the
        /// remaining conditions and saves.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            int index;

            // All rows are deselected first, so selecting the new row at the end raises
            // SelectionChanged and shows the new actor in the detail panel.
            foreach (DataGridViewRow row in ActorDataGridView.Rows)
            {
                row.Selected = false;
            }
            if (currentActor == null) // If there is no current actor, start at [0]
            {
                index = 0;
                // The first Next of an encounter starts round 1 with the actor at the top of the
                // order.
                state.Round = 1;
            }
            else
            {
                IEnumerable<Condition> conditionsToCheck = currentActor.Conditions.Where(c => c.SaveEnds);
                if (conditionsToCheck.Count() > 0)
                {
                    // The loop runs over a copy so RemoveCondition can change Conditions while the
                    // prompts run. Each SaveEnds condition gets its own Yes/No question and is
                    // removed only on Yes.
                    Condition[] array = conditionsToCheck.ToArray();
                    foreach(Condition c in array)
                    {
                        
                        if (MessageBox.Show(c.Text, "Saved?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            currentActor.RemoveCondition(c);
                        }
                    }
                }

                // These are the UntilEndOfNextTurn conditions that setConditionsToRemove recorded
                // when this actor's turn began, so they end now.
                if (state.ConditionsToRemove != null)
                {
                    foreach (Condition c in state.ConditionsToRemove)
                    {
                        currentActor.RemoveCondition(c);
                    }
                    
                }
                

                currentActor.CurrentActor = false;

                index = actorBindingSource.IndexOf(currentActor); 
                // With 3 actors and the current one at index 2, 2 + 1 > 2, so play wraps to index
                // 0 and the round goes from, say, 2 to 3.
                if (index + 1 > actorBindingSource.Count - 1) // If there's no next in line, start from [0]
                {
                    index = 0;
                    state.Round++;
                }
                else // Grab next in line
                {
                    index++;
                }
            }

            // The grid row at this index is taken as the next actor, which matches because the
            // grid shows the binding source in order.
            currentActor = (Actor)ActorDataGridView.Rows[index].DataBoundItem;
            // The end-of-turn conditions are captured before the start-of-turn effects below run.
            setConditionsToRemove(currentActor);
            currentActor.CurrentActor = true;

            IEnumerable<Condition> persistingConditions = currentActor.Conditions.Where(c => c.OngoingDamage || c.Regeneration);

            foreach (Condition c in persistingConditions)
            {
                // Regeneration is checked first, so a condition flagged both as regeneration and
                // ongoing damage only heals.
                if (c.Regeneration)
                {
                    currentActor.HealDamage(c.Amount);
                }
                else if (c.OngoingDamage)
                {
                    currentActor.DealDamage(c.Amount);
                }
            }

            IEnumerable<Condition> conditionsToBeRemoved = currentActor.Conditions.Where(c => c.UntilStartOfNextTurn);
            if (conditionsToBeRemoved.Count() > 0)
            {
                // Iterating a copy lets UntilStartOfNextTurn conditions be removed while the loop
                // runs.
                Condition[] array = conditionsToBeRemoved.ToArray();
                foreach(Condition c in array)
                {
                    currentActor.RemoveCondition(c);
                }
            }
  
            RoundLabel.Text = state.Round.ToString();

            // Rebinding makes the check column show the moved CurrentActor flags.
            actorBindingSource.ResetBindings(true); // To update the order, Round, CurrentActor

            ActorDataGridView.Rows[index].Selected = true;
            // Lists every condition still on the new actor after the removals above, one per line.
            if (currentActor.ConditionCount > 0)
            {
                string str = "Ongoing conditions:\n";
                foreach (Condition c in currentActor.Conditions)
                {
                    str = str + "- " + c.ToString() + "\n";
                }
                MessageBox.Show(str, "Ongoing conditions!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            SaveEncounterState();
        }

        private void ClearAllButton_Click(object sender, EventArgs e)
        {
            // Clears all four defense modifiers of the selected actor.
            Actor a = (Actor)ActorDataGridView.SelectedRows[0].DataBoundItem;

            AcNumericUpDown.Value = 0;
            // Setting Value to 0 raises ValueChanged, which already restores the base value, but
            // only when the value actually changes. The direct assignment also covers a modifier
            // that was already 0.
            a.CurrentAC = a.AC;

            FortNumericUpDown.Value = 0;
            a.CurrentFort = a.Fort;

            RefNumericUpDown.Value = 0;
            a.CurrentRef = a.Ref;

            WillNumericUpDown.Value = 0;
            a.CurrentWill = a.Will;

        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing stores the encounter, so it is restored by LoadEncounterState on the next
            // start.
            SaveEncounterState();
        }
        /// <summary>
        /// Rebuilds the encounter from the database: all stored actors are sorted and bound, the
        /// actor flagged CurrentActor becomes currentActor and its row is selected, and the stored
        /// round is shown.
        /// </summary>
        private void LoadEncounterState()
        {
            
            IEnumerable<Actor> actorsFromDb = from Actor a in Program.DB
                                           select a;
            // This replaces the list object in the field, so the binding set just below must use
            // this new list.
            actors = actorsFromDb.ToList();
            actors.Sort();
            actorBindingSource.DataSource = actors;
            //actorBindingSource.Sort = "Initiative";
            if (actors.Count > 0)
            {
                // If several stored actors carry the flag, the first one in sorted order is taken.
                IEnumerable<Actor> current = from b in actors
                                        where b.CurrentActor
                                        select b;
                if (current.Count() > 0)
                {
                    currentActor = current.First();
                    IEnumerable<DataGridViewRow> currentRows = from DataGridViewRow r in ActorDataGridView.Rows
                                                        where r.DataBoundItem == currentActor
                                                        select r;
                    if (currentRows.Count() > 0)
                    {
                        currentRows.First().Selected = true;
                    }
                    conditionBindingSource.DataSource = currentActor.Conditions;
                    conditionBindingSource.ResetBindings(true);
                }
                // Any stored actors mean an encounter exists, so its buttons are enabled even when
                // no actor holds the turn.
                NextButton.Enabled = true;
                ResetButton.Enabled = true;
                DeleteActorButton.Enabled = true;
            }

            IEnumerable<EncounterState> states = from EncounterState s in Program.DB
                                            select s;
            // The first stored EncounterState replaces the default one; with none stored the new,
            // empty state is kept.
            if (states.Count() > 0)
            {
                state = states.First();
                RoundLabel.Text = state.Round.ToString();
            }
            
            
        }
        /// <summary>
        /// Rewrites the stored encounter to match memory: every stored Actor is deleted before each
        /// in-memory actor is stored, and likewise for EncounterState. Actors removed from the list
        /// are therefore dropped from storage here.
        /// </summary>
        private void SaveEncounterState()
        {

            IEnumerable<Actor> persistedActors = from Actor a in Program.DB
                                                 select a;
            foreach (Actor a in persistedActors)
            {
                Program.DB.Delete(a);
            }
            foreach (Actor a in actors)
            {
                Program.DB.Store(a);
            }

            IEnumerable<EncounterState> persistedStates = from EncounterState s in Program.DB
                                                          select s;
            foreach (EncounterState s in persistedStates)
            {
                Program.DB.Delete(s);
            }
            Program.DB.Store(state);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {        

        }
        /// <summary>
        /// Evaluates sums such as "2d6+3": spaces are removed, the text is split on '+', terms with
        /// 'd' are "count d sides" and other terms are whole numbers. "2d6+3" rolls two dice from 1
        /// to 6 and adds 3, giving 5 to 15.
        /// </summary>
        private void rollDice()
        {            
            try
            {                
                // The natural-roll notice is hidden at the start, so it shows only when a d20 in
                // this roll came up 1 or 20. When several do, the last one sets the text.
                InfoLabel.Visible = false;
                string rawinput = InputTextBox.Text;                                
                rawinput = rawinput.Trim();                
                rawinput = rawinput.Replace(" ", "");                
                string[] toplevelterm = rawinput.Split('+');                
                int result = 0;                
                foreach (string t in toplevelterm)
                {                
                    if (t.Contains("d"))
                    {                       
                        string[] diceterm = t.Split('d');                        
                        if (diceterm[0] == "")
                        {
                            // An empty count means one die, so "d20" is read as "1d20".
                            diceterm[0] = "1";
                        }

                        for (int i = 0; i < int.Parse(diceterm[0]); i++)
                        {                        
                            // Random.Next excludes its upper bound, so adding 1 gives values from
                            // 1 to sides inclusive.
                            int rnd = m_Random.Next(1, int.Parse(diceterm[1]) + 1);                            
                            result = result + rnd;                            
                            // The sides are compared as text, so only the exact term "20" counts
                            // as a d20.
                            if (diceterm[1] == "20")                       
                            {                            
                                switch (rnd)                            
                                {                            
                                    case 1:
                                        InfoLabel.ForeColor = Color.Red;
                                        InfoLabel.Text = "Natural 1";
                                        InfoLabel.Visible = true;
                                        break;
                                    case 20:
                                        InfoLabel.ForeColor = Color.Green;
                                        InfoLabel.Text = "Natural 20";
                                        InfoLabel.Visible = true;
                                        break;
                                }
                            }
                        }
                    }
                    else                    
                    {                        
                        result = result + int.Parse(t);                        
                    }                    
                }                

                ResultTextBox.Text = result.ToString();
                // The expression is added to the autocomplete list only after a successful roll.
                Program.DiceAutoComplete.Add(InputTextBox.Text);

            }

            catch (Exception ex)            
            {                
                // Parse errors in any term, such as "2x6" or "d", end the roll here with a message
                // and leave the previous result in place.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        private void RollButton_Click(object sender, EventArgs e)
        {
            rollDice();
        }

        private void D20Button_Click(object sender, EventArgs e)
        {
            InputTextBox.Text = "d20";
            rollDice();
        }

        private void InputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue is the virtual key code, so both "d" and "D" arrive as 'D' and top-row
            // digits arrive as '0' to '9'. Those, together with the listed editing, sign and
            // numpad keys, pass the regex or the checks. Every other key is suppressed.
            char chr = (char)e.KeyValue;
            string keyString = chr.ToString();
            if (e.KeyCode == Keys.Return)            
            {                
                rollDice();                
            }                
            else if (e.KeyCode != Keys.Back && 
                     e.KeyCode != Keys.End && 
                     e.KeyCode != Keys.Home && 
                     e.KeyCode != Keys.Delete &&
                     e.KeyCode != Keys.OemMinus &&
                     e.KeyCode != Keys.Oemplus &&
                     e.KeyCode != Keys.Left &&
                     e.KeyCode != Keys.Right &&
                     e.KeyCode != Keys.NumPad0 &&
                     e.KeyCode != Keys.NumPad1 &&
                     e.KeyCode != Keys.NumPad2 &&
                     e.KeyCode != Keys.NumPad3 &&
                     e.KeyCode != Keys.NumPad4 &&
                     e.KeyCode != Keys.NumPad5 &&
                     e.KeyCode != Keys.NumPad6 &&
                     e.KeyCode != Keys.NumPad7 &&
                     e.KeyCode != Keys.NumPad8 &&
                     e.KeyCode != Keys.NumPad9 &&
                     e.KeyCode != Keys.Add &&
                     e.KeyCode != Keys.Subtract &&
                     !Regex.Match(keyString, "([0-9]|D){1}").Success
                    )
            {
                e.SuppressKeyPress = true;
            }
        }

        private void CategoryComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            RefreshCharacters();
        }

        private void SkillDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the button column roll. The skill's value becomes the modifier, for
            // example 5 gives "1d20+5". A negative value gives "1d20+-5", which still evaluates
            // because "-5" is parsed as a whole term.
            if (SkillDataGridView.Columns[e.ColumnIndex].Name == "RollDiceButtonColumn")
            {
                Skill s = (Skill)SkillDataGridView.Rows[e.RowIndex].DataBoundItem;

                InputTextBox.Text = "1d20+" + s.Value;
                rollDice();
            }
        }

        private void ActorDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows a simple message when a grid cell value cannot be converted, for example
            // letters typed into an initiative cell.
            MessageBox.Show("Invalid input.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void RollInitiativeButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Roll Initiative?", "Roll Initiative?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // All initiative and sort values are zeroed first, so each RollInitiative call
                // sees a cleared encounter in the array it is given. Round and current actor are
                // left unchanged.
                foreach (Actor a in actors)
                {
                    a.Initiative = 0;
                    a.Sort = 0;
                }
                foreach (Actor a in actors)
                {
                    a.RollInitiative(actors.ToArray());
                }
                // The new rolls are sorted, shown and saved at once.
                actors.Sort();
                actorBindingSource.ResetBindings(true); // To update the order, Round, CurrentActor
                SaveEncounterState();
            } 
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer-created components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, columns and event wiring. The four binding sources start with types
        /// as data sources, and RefreshCharacters, LoadEncounterState and UpdateActorData later
        /// replace these with real lists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.NewCharacterButton = new System.Windows.Forms.Button();
            this.CharacterDataGridView = new System.Windows.Forms.DataGridView();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.characterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AddButton = new System.Windows.Forms.Button();
            this.DeleteActorButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.TextTextBox = new System.Windows.Forms.TextBox();
            this.WillNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RefNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AcNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.AcLabel = new System.Windows.Forms.Label();
            this.FortLabel = new System.Windows.Forms.Label();
            this.RefLabel = new System.Windows.Forms.Label();
            this.WillLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.HpLabel = new System.Windows.Forms.Label();
            this.HpTextLabel = new System.Windows.Forms.Label();
            this.TempHpLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.HpNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DamageButton = new System.Windows.Forms.Button();
            this.HealButton = new System.Windows.Forms.Button();
            this.TempHpButton = new System.Windows.Forms.Button();
            this.ConditionListBox = new System.Windows.Forms.ListBox();
            this.conditionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DeleteConditionButton = new System.Windows.Forms.Button();
            this.AddConditionButton = new System.Windows.Forms.Button();
            this.RoundLabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ClearAllButton = new System.Windows.Forms.Button();
            this.ActorDataGridView = new System.Windows.Forms.DataGridView();
            this.currentActorDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.initiativeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.D20Button = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.ResultTextBox = new System.Windows.Forms.TextBox();
            this.RollButton = new System.Windows.Forms.Button();
            this.InputTextBox = new System.Windows.Forms.TextBox();
            this.CategoryComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SkillDataGridView = new System.Windows.Forms.DataGridView();
            this.nameDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RollDiceButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.skillBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.InitiativeLabel = new System.Windows.Forms.Label();
            this.PerceptionLabel = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.InsightLabel = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.StealthLabel = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.RollInitiativeButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.CharacterDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.characterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WillNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FortNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AcNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HpNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActorDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actorBindingSource)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SkillDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skillBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // NewCharacterButton
            // 
            this.NewCharacterButton.Image = ((System.Drawing.Image)(resources.GetObject("NewCharacterButton.Image")));
            this.NewCharacterButton.Location = new System.Drawing.Point(11, 38);
            this.NewCharacterButton.Name = "NewCharacterButton";
            this.NewCharacterButton.Size = new System.Drawing.Size(23, 23);
            this.NewCharacterButton.TabIndex = 0;
            this.NewCharacterButton.UseVisualStyleBackColor = true;
            this.NewCharacterButton.Click += new System.EventHandler(this.NewCharacterButton_Click);
            // 
            // CharacterDataGridView
            // 
            this.CharacterDataGridView.AllowUserToAddRows = false;
            this.CharacterDataGridView.AllowUserToDeleteRows = false;
            this.CharacterDataGridView.AutoGenerateColumns = false;
            this.CharacterDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CharacterDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn});
            this.CharacterDataGridView.DataSource = this.characterBindingSource;
            this.CharacterDataGridView.Location = new System.Drawing.Point(40, 37);
            this.CharacterDataGridView.MultiSelect = false;
            this.CharacterDataGridView.Name = "CharacterDataGridView";
            this.CharacterDataGridView.ReadOnly = true;
            this.CharacterDataGridView.RowHeadersVisible = false;
            this.CharacterDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CharacterDataGridView.Size = new System.Drawing.Size(223, 154);
            this.CharacterDataGridView.TabIndex = 1;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // characterBindingSource
            // 
            this.characterBindingSource.DataSource = typeof(Character);
            // 
            // AddButton
            // 
            this.AddButton.Image = ((System.Drawing.Image)(resources.GetObject("AddButton.Image")));
            this.AddButton.Location = new System.Drawing.Point(11, 210);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(23, 23);
            this.AddButton.TabIndex = 3;
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // DeleteActorButton
            // 
            this.DeleteActorButton.Enabled = false;
            this.DeleteActorButton.Image = ((System.Drawing.Image)(resources.GetObject("DeleteActorButton.Image")));
            this.DeleteActorButton.Location = new System.Drawing.Point(11, 295);
            this.DeleteActorButton.Name = "DeleteActorButton";
            this.DeleteActorButton.Size = new System.Drawing.Size(23, 23);
            this.DeleteActorButton.TabIndex = 4;
            this.DeleteActorButton.UseVisualStyleBackColor = true;
            this.DeleteActorButton.Click += new System.EventHandler(this.DeleteActorButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.Enabled = false;
            this.NextButton.Image = ((System.Drawing.Image)(resources.GetObject("NextButton.Image")));
            this.NextButton.Location = new System.Drawing.Point(11, 509);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(23, 23);
            this.NextButton.TabIndex = 5;
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // ResetButton
            // 
            this.ResetButton.Enabled = false;
            this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
            this.ResetButton.Location = new System.Drawing.Point(11, 451);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(23, 23);
            this.ResetButton.TabIndex = 6;
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Image = ((System.Drawing.Image)(resources.GetObject("EditButton.Image")));
            this.EditButton.Location = new System.Drawing.Point(11, 67);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(23, 23);
            this.EditButton.TabIndex = 7;
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("DeleteButton.Image")));
            this.DeleteButton.Location = new System.Drawing.Point(11, 125);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(23, 23);
            this.DeleteButton.TabIndex = 8;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // TextTextBox
            // 
            this.TextTextBox.Enabled = false;
            this.TextTextBox.Location = new System.Drawing.Point(272, 84);
            this.TextTextBox.Multiline = true;
            this.TextTextBox.Name = "TextTextBox";
            this.TextTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TextTextBox.Size = new System.Drawing.Size(390, 448);
            this.TextTextBox.TabIndex = 26;
            this.TextTextBox.TextChanged += new System.EventHandler(this.TextTextBox_TextChanged);
            // 
            // WillNumericUpDown
            // 
            this.WillNumericUpDown.Enabled = false;
            this.WillNumericUpDown.Location = new System.Drawing.Point(539, 57);
            this.WillNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.WillNumericUpDown.Name = "WillNumericUpDown";
            this.WillNumericUpDown.Size = new System.Drawing.Size(37, 20);
            this.WillNumericUpDown.TabIndex = 25;
            this.WillNumericUpDown.ValueChanged += new System.EventHandler(this.WillNumericUpDown_ValueChanged);
            // 
            // RefNumericUpDown
            // 
            this.RefNumericUpDown.Enabled = false;
            this.RefNumericUpDown.Location = new System.Drawing.Point(459, 57);
            this.RefNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.RefNumericUpDown.Name = "RefNumericUpDown";
            this.RefNumericUpDown.Size = new System.Drawing.Size(37, 20);
            this.RefNumericUpDown.TabIndex = 24;
            this.RefNumericUpDown.ValueChanged += new System.EventHandler(this.RefNumericUpDown_ValueChanged);
            // 
            // FortNumericUpDown
            // 
            this.FortNumericUpDown.Enabled = false;
            this.FortNumericUpDown.Location = new System.Drawing.Point(379, 57);
            this.FortNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.FortNumericUpDown.Name = "FortNumericUpDown";
            this.FortNumericUpDown.Size = new System.Drawing.Size(37, 20);
            this.FortNumericUpDown.TabIndex = 23;
            this.FortNumericUpDown.ValueChanged += new System.EventHandler(this.FortNumericUpDown_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(502, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 16);
            this.label5.TabIndex = 22;
            this.label5.Text = "Will:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(423, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 16);
            this.label4.TabIndex = 21;
            this.label4.Text = "Ref:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(342, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 16);
            this.label3.TabIndex = 20;
            this.label3.Text = "Fort:";
            // 
            // AcNumericUpDown
            // 
            this.AcNumericUpDown.Enabled = false;
            this.AcNumericUpDown.Location = new System.Drawing.Point(299, 57);
            this.AcNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.AcNumericUpDown.Name = "AcNumericUpDown";
            this.AcNumericUpDown.Size = new System.Drawing.Size(37, 20);
            this.AcNumericUpDown.TabIndex = 19;
            this.AcNumericUpDown.ValueChanged += new System.EventHandler(this.AcNumericUpDown_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(269, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 18;
            this.label2.Text = "AC:";
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameLabel.Location = new System.Drawing.Point(269, 15);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(49, 16);
            this.NameLabel.TabIndex = 30;
            this.NameLabel.Text = "Name";
            // 
            // AcLabel
            // 
            this.AcLabel.AutoSize = true;
            this.AcLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AcLabel.Location = new System.Drawing.Point(296, 41);
            this.AcLabel.Name = "AcLabel";
            this.AcLabel.Size = new System.Drawing.Size(24, 16);
            this.AcLabel.TabIndex = 31;
            this.AcLabel.Text = "99";
            // 
            // FortLabel
            // 
            this.FortLabel.AutoSize = true;
            this.FortLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FortLabel.Location = new System.Drawing.Point(376, 41);
            this.FortLabel.Name = "FortLabel";
            this.FortLabel.Size = new System.Drawing.Size(24, 16);
            this.FortLabel.TabIndex = 32;
            this.FortLabel.Text = "99";
            // 
            // RefLabel
            // 
            this.RefLabel.AutoSize = true;
            this.RefLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RefLabel.Location = new System.Drawing.Point(456, 41);
            this.RefLabel.Name = "RefLabel";
            this.RefLabel.Size = new System.Drawing.Size(24, 16);
            this.RefLabel.TabIndex = 33;
            this.RefLabel.Text = "99";
            // 
            // WillLabel
            // 
            this.WillLabel.AutoSize = true;
            this.WillLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WillLabel.Location = new System.Drawing.Point(536, 41);
            this.WillLabel.Name = "WillLabel";
            this.WillLabel.Size = new System.Drawing.Size(24, 16);
            this.WillLabel.TabIndex = 34;
            this.WillLabel.Text = "99";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(269, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Mod:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(342, 59);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "Mod:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(422, 59);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 37;
            this.label9.Text = "Mod:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(502, 59);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 38;
            this.label10.Text = "Mod:";
            // 
            // HpLabel
            // 
            this.HpLabel.AutoSize = true;
            this.HpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HpLabel.Location = new System.Drawing.Point(762, 37);
            this.HpLabel.Name = "HpLabel";
            this.HpLabel.Size = new System.Drawing.Size(24, 16);
            this.HpLabel.TabIndex = 40;
            this.HpLabel.Text = "99";
            // 
            // HpTextLabel
            // 
            this.HpTextLabel.AutoSize = true;
            this.HpTextLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HpTextLabel.Location = new System.Drawing.Point(726, 37);
            this.HpTextLabel.Name = "HpTextLabel";
            this.HpTextLabel.Size = new System.Drawing.Size(33, 16);
            this.HpTextLabel.TabIndex = 39;
            this.HpTextLabel.Text = "HP:";
            // 
            // TempHpLabel
            // 
            this.TempHpLabel.AutoSize = true;
            this.TempHpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TempHpLabel.Location = new System.Drawing.Point(762, 61);
            this.TempHpLabel.Name = "TempHpLabel";
            this.TempHpLabel.Size = new System.Drawing.Size(24, 16);
            this.TempHpLabel.TabIndex = 42;
            this.TempHpLabel.Text = "99";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(682, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 16);
            this.label11.TabIndex = 41;
            this.label11.Text = "Temp HP:";
            // 
            // HpNumericUpDown
            // 
            this.HpNumericUpDown.Enabled = false;
            this.HpNumericUpDown.Location = new System.Drawing.Point(765, 83);
            this.HpNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.HpNumericUpDown.Name = "HpNumericUpDown";
            this.HpNumericUpDown.Size = new System.Drawing.Size(53, 20);
            this.HpNumericUpDown.TabIndex = 43;
            // 
            // DamageButton
            // 
            this.DamageButton.Enabled = false;
            this.DamageButton.Location = new System.Drawing.Point(824, 83);
            this.DamageButton.Name = "DamageButton";
            this.DamageButton.Size = new System.Drawing.Size(56, 20);
            this.DamageButton.TabIndex = 44;
            this.DamageButton.Text = "Damage";
            this.DamageButton.UseVisualStyleBackColor = true;
            this.DamageButton.Click += new System.EventHandler(this.DamageButton_Click);
            // 
            // HealButton
            // 
            this.HealButton.Enabled = false;
            this.HealButton.Location = new System.Drawing.Point(886, 83);
            this.HealButton.Name = "HealButton";
            this.HealButton.Size = new System.Drawing.Size(56, 20);
            this.HealButton.TabIndex = 45;
            this.HealButton.Text = "Heal";
            this.HealButton.UseVisualStyleBackColor = true;
            this.HealButton.Click += new System.EventHandler(this.HealButton_Click);
            // 
            // TempHpButton
            // 
            this.TempHpButton.Enabled = false;
            this.TempHpButton.Location = new System.Drawing.Point(948, 83);
            this.TempHpButton.Name = "TempHpButton";
            this.TempHpButton.Size = new System.Drawing.Size(56, 20);
            this.TempHpButton.TabIndex = 46;
            this.TempHpButton.Text = "Temp";
            this.TempHpButton.UseVisualStyleBackColor = true;
            this.TempHpButton.Click += new System.EventHandler(this.TempHpButton_Click);
            // 
            // ConditionListBox
            // 
            this.ConditionListBox.DataSource = this.conditionBindingSource;
            this.ConditionListBox.Enabled = false;
            this.ConditionListBox.FormattingEnabled = true;
            this.ConditionListBox.Location = new System.Drawing.Point(671, 125);
            this.ConditionListBox.Name = "ConditionListBox";
            this.ConditionListBox.Size = new System.Drawing.Size(305, 173);
            this.ConditionListBox.TabIndex = 47;
            // 
            // conditionBindingSource
            // 
            this.conditionBindingSource.DataSource = typeof(Condition);
            // 
            // DeleteConditionButton
            // 
            this.DeleteConditionButton.Enabled = false;
            this.DeleteConditionButton.Image = ((System.Drawing.Image)(resources.GetObject("DeleteConditionButton.Image")));
            this.DeleteConditionButton.Location = new System.Drawing.Point(982, 154);
            this.DeleteConditionButton.Name = "DeleteConditionButton";
            this.DeleteConditionButton.Size = new System.Drawing.Size(23, 23);
            this.DeleteConditionButton.TabIndex = 48;
            this.DeleteConditionButton.UseVisualStyleBackColor = true;
            this.DeleteConditionButton.Click += new System.EventHandler(this.DeleteConditionButton_Click);
            // 
            // AddConditionButton
            // 
            this.AddConditionButton.Enabled = false;
            this.AddConditionButton.Image = ((System.Drawing.Image)(resources.GetObject("AddConditionButton.Image")));
            this.AddConditionButton.Location = new System.Drawing.Point(982, 125);
            this.AddConditionButton.Name = "AddConditionButton";
            this.AddConditionButton.Size = new System.Drawing.Size(23, 23);
            this.AddConditionButton.TabIndex = 49;
            this.AddConditionButton.UseVisualStyleBackColor = true;
            this.AddConditionButton.Click += new System.EventHandler(this.AddConditionButton_Click);
            // 
            // RoundLabel
            // 
            this.RoundLabel.AutoSize = true;
            this.RoundLabel.Location = new System.Drawing.Point(244, 194);
            this.RoundLabel.Name = "RoundLabel";
            this.RoundLabel.Size = new System.Drawing.Size(13, 13);
            this.RoundLabel.TabIndex = 53;
            this.RoundLabel.Text = "1";
            this.RoundLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 194);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 13);
            this.label12.TabIndex = 54;
            this.label12.Text = "Encounter:";
            // 
            // ClearAllButton
            // 
            this.ClearAllButton.Enabled = false;
            this.ClearAllButton.Location = new System.Drawing.Point(599, 57);
            this.ClearAllButton.Name = "ClearAllButton";
            this.ClearAllButton.Size = new System.Drawing.Size(56, 20);
            this.ClearAllButton.TabIndex = 62;
            this.ClearAllButton.Text = "Clear All";
            this.ClearAllButton.UseVisualStyleBackColor = true;
            this.ClearAllButton.Click += new System.EventHandler(this.ClearAllButton_Click);
            // 
            // ActorDataGridView
            // 
            this.ActorDataGridView.AllowUserToAddRows = false;
            this.ActorDataGridView.AllowUserToDeleteRows = false;
            this.ActorDataGridView.AutoGenerateColumns = false;
            this.ActorDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ActorDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.currentActorDataGridViewCheckBoxColumn,
            this.initiativeDataGridViewTextBoxColumn,
            this.Sort,
            this.nameDataGridViewTextBoxColumn1});
            this.ActorDataGridView.DataSource = this.actorBindingSource;
            this.ActorDataGridView.Location = new System.Drawing.Point(40, 210);
            this.ActorDataGridView.MultiSelect = false;
            this.ActorDataGridView.Name = "ActorDataGridView";
            this.ActorDataGridView.RowHeadersVisible = false;
            this.ActorDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ActorDataGridView.Size = new System.Drawing.Size(223, 321);
            this.ActorDataGridView.TabIndex = 63;
            this.ActorDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ActorDataGridView_CellEndEdit);
            this.ActorDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ActorDataGridView_DataError);
            this.ActorDataGridView.SelectionChanged += new System.EventHandler(this.ActorDataGridView_SelectionChanged);
            // 
            // currentActorDataGridViewCheckBoxColumn
            // 
            this.currentActorDataGridViewCheckBoxColumn.DataPropertyName = "CurrentActor";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.NullValue = false;
            this.currentActorDataGridViewCheckBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.currentActorDataGridViewCheckBoxColumn.Frozen = true;
            this.currentActorDataGridViewCheckBoxColumn.HeaderText = "C";
            this.currentActorDataGridViewCheckBoxColumn.Name = "currentActorDataGridViewCheckBoxColumn";
            this.currentActorDataGridViewCheckBoxColumn.ReadOnly = true;
            this.currentActorDataGridViewCheckBoxColumn.Width = 20;
            // 
            // initiativeDataGridViewTextBoxColumn
            // 
            this.initiativeDataGridViewTextBoxColumn.DataPropertyName = "Initiative";
            this.initiativeDataGridViewTextBoxColumn.HeaderText = "Ini";
            this.initiativeDataGridViewTextBoxColumn.Name = "initiativeDataGridViewTextBoxColumn";
            this.initiativeDataGridViewTextBoxColumn.Width = 21;
            // 
            // Sort
            // 
            this.Sort.DataPropertyName = "Sort";
            this.Sort.HeaderText = "S";
            this.Sort.Name = "Sort";
            this.Sort.Width = 21;
            // 
            // nameDataGridViewTextBoxColumn1
            // 
            this.nameDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameDataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn1.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn1.Name = "nameDataGridViewTextBoxColumn1";
            // 
            // actorBindingSource
            // 
            this.actorBindingSource.DataSource = typeof(Actor);
            this.actorBindingSource.Sort = "";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(672, 109);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(92, 13);
            this.label16.TabIndex = 76;
            this.label16.Text = "Active Conditions:";
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = "";
            this.panel3.AccessibleName = "";
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.InfoLabel);
            this.panel3.Controls.Add(this.D20Button);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.ResultTextBox);
            this.panel3.Controls.Add(this.RollButton);
            this.panel3.Controls.Add(this.InputTextBox);
            this.panel3.Location = new System.Drawing.Point(671, 469);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(305, 62);
            this.panel3.TabIndex = 79;
            this.panel3.Tag = "";
            // 
            // InfoLabel
            // 
            this.InfoLabel.AutoSize = true;
            this.InfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InfoLabel.Location = new System.Drawing.Point(181, 33);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(31, 13);
            this.InfoLabel.TabIndex = 13;
            this.InfoLabel.Text = "blub";
            this.InfoLabel.Visible = false;
            // 
            // D20Button
            // 
            this.D20Button.Location = new System.Drawing.Point(235, 6);
            this.D20Button.Name = "D20Button";
            this.D20Button.Size = new System.Drawing.Size(48, 20);
            this.D20Button.TabIndex = 12;
            this.D20Button.Text = "d20";
            this.D20Button.UseVisualStyleBackColor = true;
            this.D20Button.Click += new System.EventHandler(this.D20Button_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 33);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 13);
            this.label17.TabIndex = 11;
            this.label17.Text = "Output:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(34, 13);
            this.label18.TabIndex = 10;
            this.label18.Text = "Input:";
            // 
            // ResultTextBox
            // 
            this.ResultTextBox.Location = new System.Drawing.Point(51, 30);
            this.ResultTextBox.Name = "ResultTextBox";
            this.ResultTextBox.ReadOnly = true;
            this.ResultTextBox.Size = new System.Drawing.Size(124, 20);
            this.ResultTextBox.TabIndex = 9;
            // 
            // RollButton
            // 
            this.RollButton.Location = new System.Drawing.Point(181, 6);
            this.RollButton.Name = "RollButton";
            this.RollButton.Size = new System.Drawing.Size(48, 20);
            this.RollButton.TabIndex = 8;
            this.RollButton.Text = "Roll";
            this.RollButton.UseVisualStyleBackColor = true;
            this.RollButton.Click += new System.EventHandler(this.RollButton_Click);
            // 
            // InputTextBox
            // 
            this.InputTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.InputTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.InputTextBox.Location = new System.Drawing.Point(51, 6);
            this.InputTextBox.Name = "InputTextBox";
            this.InputTextBox.Size = new System.Drawing.Size(124, 20);
            this.InputTextBox.TabIndex = 7;
            this.InputTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputTextBox_KeyDown);
            // 
            // CategoryComboBox
            // 
            this.CategoryComboBox.FormattingEnabled = true;
            this.CategoryComboBox.Location = new System.Drawing.Point(40, 10);
            this.CategoryComboBox.Name = "CategoryComboBox";
            this.CategoryComboBox.Size = new System.Drawing.Size(223, 21);
            this.CategoryComboBox.TabIndex = 80;
            this.CategoryComboBox.SelectedValueChanged += new System.EventHandler(this.CategoryComboBox_SelectedValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(202, 194);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 81;
            this.label7.Text = "Round:";
            // 
            // SkillDataGridView
            // 
            this.SkillDataGridView.AllowUserToAddRows = false;
            this.SkillDataGridView.AllowUserToDeleteRows = false;
            this.SkillDataGridView.AutoGenerateColumns = false;
            this.SkillDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SkillDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn2,
            this.valueDataGridViewTextBoxColumn,
            this.RollDiceButtonColumn});
            this.SkillDataGridView.DataSource = this.skillBindingSource;
            this.SkillDataGridView.Location = new System.Drawing.Point(671, 304);
            this.SkillDataGridView.MultiSelect = false;
            this.SkillDataGridView.Name = "SkillDataGridView";
            this.SkillDataGridView.RowHeadersVisible = false;
            this.SkillDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SkillDataGridView.Size = new System.Drawing.Size(305, 152);
            this.SkillDataGridView.TabIndex = 82;
            this.SkillDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SkillDataGridView_CellContentClick);
            // 
            // nameDataGridViewTextBoxColumn2
            // 
            this.nameDataGridViewTextBoxColumn2.DataPropertyName = "Name";
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nameDataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.nameDataGridViewTextBoxColumn2.Frozen = true;
            this.nameDataGridViewTextBoxColumn2.HeaderText = "Skill";
            this.nameDataGridViewTextBoxColumn2.Name = "nameDataGridViewTextBoxColumn2";
            this.nameDataGridViewTextBoxColumn2.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn2.Width = 150;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.valueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.valueDataGridViewTextBoxColumn.Frozen = true;
            this.valueDataGridViewTextBoxColumn.HeaderText = "Value";
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            this.valueDataGridViewTextBoxColumn.ReadOnly = true;
            this.valueDataGridViewTextBoxColumn.Width = 90;
            // 
            // RollDiceButtonColumn
            // 
            this.RollDiceButtonColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.NullValue = "Roll Dice";
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.RollDiceButtonColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.RollDiceButtonColumn.HeaderText = "";
            this.RollDiceButtonColumn.Name = "RollDiceButtonColumn";
            this.RollDiceButtonColumn.ReadOnly = true;
            this.RollDiceButtonColumn.Text = "";
            // 
            // skillBindingSource
            // 
            this.skillBindingSource.DataSource = typeof(Skill);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(582, 41);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 16);
            this.label13.TabIndex = 83;
            this.label13.Text = "Initiative:";
            // 
            // InitiativeLabel
            // 
            this.InitiativeLabel.AutoSize = true;
            this.InitiativeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InitiativeLabel.Location = new System.Drawing.Point(648, 41);
            this.InitiativeLabel.Name = "InitiativeLabel";
            this.InitiativeLabel.Size = new System.Drawing.Size(24, 16);
            this.InitiativeLabel.TabIndex = 84;
            this.InitiativeLabel.Text = "99";
            // 
            // PerceptionLabel
            // 
            this.PerceptionLabel.AutoSize = true;
            this.PerceptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PerceptionLabel.Location = new System.Drawing.Point(156, 3);
            this.PerceptionLabel.Name = "PerceptionLabel";
            this.PerceptionLabel.Size = new System.Drawing.Size(24, 16);
            this.PerceptionLabel.TabIndex = 86;
            this.PerceptionLabel.Text = "99";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(3, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(147, 16);
            this.label14.TabIndex = 85;
            this.label14.Text = "Passive Perception:";
            // 
            // InsightLabel
            // 
            this.InsightLabel.AutoSize = true;
            this.InsightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InsightLabel.Location = new System.Drawing.Point(156, 28);
            this.InsightLabel.Name = "InsightLabel";
            this.InsightLabel.Size = new System.Drawing.Size(24, 16);
            this.InsightLabel.TabIndex = 88;
            this.InsightLabel.Text = "99";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(33, 28);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(117, 16);
            this.label19.TabIndex = 87;
            this.label19.Text = "Passive Insight:";
            // 
            // StealthLabel
            // 
            this.StealthLabel.AutoSize = true;
            this.StealthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StealthLabel.Location = new System.Drawing.Point(156, 52);
            this.StealthLabel.Name = "StealthLabel";
            this.StealthLabel.Size = new System.Drawing.Size(24, 16);
            this.StealthLabel.TabIndex = 90;
            this.StealthLabel.Text = "99";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(30, 52);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(120, 16);
            this.label15.TabIndex = 89;
            this.label15.Text = "Passive Stealth:";
            // 
            // RollInitiativeButton
            // 
            this.RollInitiativeButton.Enabled = false;
            this.RollInitiativeButton.Image = ((System.Drawing.Image)(resources.GetObject("RollInitiativeButton.Image")));
            this.RollInitiativeButton.Location = new System.Drawing.Point(11, 422);
            this.RollInitiativeButton.Name = "RollInitiativeButton";
            this.RollInitiativeButton.Size = new System.Drawing.Size(23, 23);
            this.RollInitiativeButton.TabIndex = 91;
            this.RollInitiativeButton.UseVisualStyleBackColor = true;
            this.RollInitiativeButton.Click += new System.EventHandler(this.RollInitiativeButton_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.StealthLabel);
            this.panel1.Controls.Add(this.PerceptionLabel);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.InsightLabel);
            this.panel1.Location = new System.Drawing.Point(820, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(185, 74);
            this.panel1.TabIndex = 92;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(1018, 543);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.RollInitiativeButton);
            this.Controls.Add(this.InitiativeLabel);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.SkillDataGridView);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.CategoryComboBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.ActorDataGridView);
            this.Controls.Add(this.ClearAllButton);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.RoundLabel);
            this.Controls.Add(this.AddConditionButton);
            this.Controls.Add(this.DeleteConditionButton);
            this.Controls.Add(this.ConditionListBox);
            this.Controls.Add(this.TempHpButton);
            this.Controls.Add(this.HealButton);
            this.Controls.Add(this.DamageButton);
            this.Controls.Add(this.HpNumericUpDown);
            this.Controls.Add(this.TempHpLabel);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.HpLabel);
            this.Controls.Add(this.HpTextLabel);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.WillLabel);
            this.Controls.Add(this.RefLabel);
            this.Controls.Add(this.FortLabel);
            this.Controls.Add(this.AcLabel);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.TextTextBox);
            this.Controls.Add(this.WillNumericUpDown);
            this.Controls.Add(this.RefNumericUpDown);
            this.Controls.Add(this.FortNumericUpDown);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AcNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.DeleteActorButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.CharacterDataGridView);
            this.Controls.Add(this.NewCharacterButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Simple Encounter Tracker";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.CharacterDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.characterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WillNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FortNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AcNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HpNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActorDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actorBindingSource)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SkillDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skillBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Bound to the actors list after LoadEncounterState. Its designer Sort is empty, so the
        /// grid shows the list's own order as set by actors.Sort().
        /// </summary>
        private System.Windows.Forms.BindingSource actorBindingSource;
        private System.Windows.Forms.Button NewCharacterButton;
        private System.Windows.Forms.BindingSource characterBindingSource;
        private System.Windows.Forms.DataGridView CharacterDataGridView;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button DeleteActorButton;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Button ResetButton;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.TextBox TextTextBox;
        private System.Windows.Forms.NumericUpDown WillNumericUpDown;
        private System.Windows.Forms.NumericUpDown RefNumericUpDown;
        private System.Windows.Forms.NumericUpDown FortNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown AcNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label AcLabel;
        private System.Windows.Forms.Label FortLabel;
        private System.Windows.Forms.Label RefLabel;
        private System.Windows.Forms.Label WillLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label HpLabel;
        private System.Windows.Forms.Label HpTextLabel;
        private System.Windows.Forms.Label TempHpLabel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown HpNumericUpDown;
        private System.Windows.Forms.Button DamageButton;
        private System.Windows.Forms.Button HealButton;
        private System.Windows.Forms.Button TempHpButton;
        private System.Windows.Forms.ListBox ConditionListBox;
        private System.Windows.Forms.Button DeleteConditionButton;
        private System.Windows.Forms.Button AddConditionButton;
        private System.Windows.Forms.Label RoundLabel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button ClearAllButton;
        private System.Windows.Forms.DataGridView ActorDataGridView;
        private System.Windows.Forms.BindingSource conditionBindingSource;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.Button D20Button;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox ResultTextBox;
        private System.Windows.Forms.Button RollButton;
        private System.Windows.Forms.TextBox InputTextBox;
        private System.Windows.Forms.ComboBox CategoryComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView SkillDataGridView;
        private System.Windows.Forms.BindingSource skillBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewButtonColumn RollDiceButtonColumn;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label InitiativeLabel;
        private System.Windows.Forms.Label PerceptionLabel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label InsightLabel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn currentActorDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn initiativeDataGridViewTextBoxColumn;
        /// <summary>
        /// This editable grid column is bound to the actor's Sort property. Editing it raises
        /// CellEndEdit, which re-sorts the actors.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.Label StealthLabel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button RollInitiativeButton;
        private System.Windows.Forms.Panel panel1;
    }
}
