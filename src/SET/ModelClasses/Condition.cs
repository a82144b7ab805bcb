/*
 * Describes one condition as its text, an amount and several independent flags, and builds a
 * display line from them in ToString. The flags are not exclusive: any combination may be set, and
 * each true flag adds its own suffix.
 */
namespace SET {
    public class Condition {
        private string m_Text;
        public string Text {
            get { return m_Text; }
            set { m_Text = value; }
        }

        private decimal m_Amount;
        public decimal Amount {
            get { return m_Amount; }
            set { m_Amount = value; }
        }

        private bool m_SaveEnds;
        public bool SaveEnds {
            get { return m_SaveEnds; }
            set { m_SaveEnds = value; }
        }

        private bool m_UntilStartOfNextTurn;
        public bool UntilStartOfNextTurn {
            get { return m_UntilStartOfNextTurn; }
            set { m_UntilStartOfNextTurn = value; }
        }

        private bool m_UntilEndOfNextTurn;
        public bool UntilEndOfNextTurn {
            get { return m_UntilEndOfNextTurn; }
            set { m_UntilEndOfNextTurn = value; }
        }

        private bool m_OngoingDamage;
        public bool OngoingDamage {
            get { return m_OngoingDamage; }
            set { m_OngoingDamage = value; }
        }

        private bool m_Regeneration;
        public bool Regeneration {
            get { return m_Regeneration; }
            set { m_Regeneration = value; }
        }

        /// <summary>
        /// Suffixes follow the text in a fixed order; for example, "fire" with OngoingDamage and
        /// Amount 5 gives "fire - ongoing damage 5". Amount appears only for ongoing damage or
        /// regeneration, and a null Text with no flags returns null.
        /// </summary>
        public override string ToString() {
            string str = m_Text;
            if (m_SaveEnds) str += " (save ends)";
            if (m_UntilStartOfNextTurn) str += " (until start of next turn)";
            if (m_UntilEndOfNextTurn) str += " (until end of next turn)";
            if (m_OngoingDamage) str += " - ongoing damage " + m_Amount;
            if (m_Regeneration) str += " - regeneration " + m_Amount;
            return str;
        }
    }
}
