/*
 * Holds one character's data as plain mutable properties: name, category and text strings, decimal
 * defence and hit-point values, a base initiative and a list of Skill entries. Nothing is computed
 * or validated here, and each getter returns what its setter last stored.
 */
using System.Collections.Generic;

namespace SET {
    public class Character {
        private string m_Name;
        public string Name {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private string m_Category;
        public string Category {
            get { return m_Category; }
            set { m_Category = value; }
        }

        private string m_Text;
        public string Text {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary>
        /// All numeric stats are decimal and start at zero; no range is enforced, so negative
        /// values are accepted.
        /// </summary>
        private decimal m_AC;
        public decimal AC {
            get { return m_AC; }
            set { m_AC = value; }
        }

        private decimal m_Fort;
        public decimal Fort {
            get { return m_Fort; }
            set { m_Fort = value; }
        }

        private decimal m_Ref;
        public decimal Ref {
            get { return m_Ref; }
            set { m_Ref = value; }
        }

        private decimal m_Will;
        public decimal Will {
            get { return m_Will; }
            set { m_Will = value; }
        }

        private decimal m_HP;
        public decimal HP {
            get { return m_HP; }
            set { m_HP = value; }
        }

        private decimal m_BaseInitiative;
        public decimal BaseInitiative {
            get { return m_BaseInitiative; }
            set { m_BaseInitiative = value; }
        }

        /// <summary>
        /// The list starts empty rather than null, but the setter stores whatever reference it is
        /// given, including null.
        /// </summary>
        private List<Skill> m_Skills = new List<Skill>();
        public List<Skill> Skills {
            get { return m_Skills; }
            set { m_Skills = value; }
        }
    }
}
