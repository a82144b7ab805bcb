/*
 * An Actor is a combat copy of a Character. The constructor copies the base stats, and the Current
 * values start equal to them, then change through damage, healing or direct setting. Each actor
 * carries its own conditions and temporary hit points. Turn order comes from Initiative, with Sort
 * breaking ties through CompareTo. RollInitiative renumbers Sort among tied actors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SET {
    public class Actor : Character, IComparable<Actor> {
        /// <summary>
        /// Shared by every actor, so all rolls come from one sequence.
        /// </summary>
        private static Random m_Random = new Random();

        public Actor(Character character, decimal initiative, decimal sort) {
            Name = character.Name;
            Category = character.Category;
            Text = character.Text;
            AC = m_CurrentAC = character.AC;
            Fort = m_CurrentFort = character.Fort;
            Ref = m_CurrentRef = character.Ref;
            Will = m_CurrentWill = character.Will;
            HP = m_CurrentHP = character.HP;
            BaseInitiative = character.BaseInitiative;
            // A new list, so adding or removing skills on the actor leaves the character's list
            // unchanged. The Skill objects themselves are shared.
            Skills = new List<Skill>(character.Skills);
            m_Initiative = initiative;
            m_Sort = sort;
        }

        private bool m_CurrentActor;
        public bool CurrentActor {
            get { return m_CurrentActor; }
            set { m_CurrentActor = value; }
        }

        private decimal m_Initiative;
        public decimal Initiative {
            get { return m_Initiative; }
            set { m_Initiative = value; }
        }

        private decimal m_Sort;
        public decimal Sort {
            get { return m_Sort; }
            set { m_Sort = value; }
        }

        private decimal m_CurrentAC;
        public decimal CurrentAC {
            get { return m_CurrentAC; }
            set { m_CurrentAC = value; }
        }

        private decimal m_CurrentFort;
        public decimal CurrentFort {
            get { return m_CurrentFort; }
            set { m_CurrentFort = value; }
        }

        private decimal m_CurrentRef;
        public decimal CurrentRef {
            get { return m_CurrentRef; }
            set { m_CurrentRef = value; }
        }

        private decimal m_CurrentWill;
        public decimal CurrentWill {
            get { return m_CurrentWill; }
            set { m_CurrentWill = value; }
        }

        private decimal m_CurrentHP;
        public decimal CurrentHP {
            get { return m_CurrentHP; }
            set { m_CurrentHP = value; }
        }

        private decimal m_TempHP;
        public decimal TempHP {
            get { return m_TempHP; }
            set { m_TempHP = value; }
        }

        private List<Condition> m_Conditions = new List<Condition>();
        public List<Condition> Conditions {
            get { return m_Conditions; }
            set { m_Conditions = value; }
        }

        public int ConditionCount {
            get { return m_Conditions.Count; }
        }

        public void RemoveCondition(Condition condition) {
            m_Conditions.Remove(condition);
        }

        // Temporary hit points are used up first; CurrentHP may fall below 0.
        public void DealDamage(decimal amount) {
            // Example: TempHP 5 and amount 8 give absorbed 5, leaving TempHP at 0 and lowering
            // CurrentHP by 3.
            decimal absorbed = Math.Min(m_TempHP, amount);
            m_TempHP -= absorbed;
            m_CurrentHP -= amount - absorbed;
        }

        // A creature below 0 hit points is healed from 0, never above its maximum.
        public void HealDamage(decimal amount) {
            // Example: HP 30, CurrentHP -4 and a heal of 10 give Max(-4, 0) + 10 = 10. The same
            // heal from 25 is capped at 30.
            m_CurrentHP = Math.Min(HP, Math.Max(m_CurrentHP, 0) + amount);
        }

        // Rolls 1d20 + BaseInitiative; ties with other actors are broken by Sort, the higher BaseInitiative first.
        public void RollInitiative(Actor[] actors) {
            // Next(1, 21) returns 1 to 20.
            m_Initiative = m_Random.Next(1, 21) + BaseInitiative;
            // Compares against each other actor's current Initiative, so an actor not yet rolled
            // still counts with its old value.
            List<Actor> tied = actors.Where(a => a != this && a.Initiative == m_Initiative).ToList();
            if (tied.Count == 0) return;
            tied.Add(this);
            int sort = 0;
            // Tied actors get Sort 0, 1, 2 and so on, from highest BaseInitiative down. Equal
            // BaseInitiative keeps list order, with this actor last. Non-tied actors keep their
            // Sort.
            foreach (Actor a in tied.OrderByDescending(a => a.BaseInitiative)) {
                a.Sort = sort++;
            }
        }

        // Turn order: higher Initiative first, then lower Sort.
        public int CompareTo(Actor other) {
            // Comparing other with this reverses the order. Example: this has 15 and other has 12,
            // so 12.CompareTo(15) is -1 and this actor comes first.
            int result = other.Initiative.CompareTo(m_Initiative);
            return result != 0 ? result : m_Sort.CompareTo(other.Sort);
        }
    }
}
