/*
 * Stores a round value and a Condition array as plain settable properties, with no validation.
 */
namespace SET {
    public class EncounterState {
        private decimal m_Round;
        public decimal Round {
            get { return m_Round; }
            set { m_Round = value; }
        }

        private Condition[] m_ConditionsToRemove;

        /// <summary>
        /// The setter keeps the array reference it is given, so the caller and this object share
        /// the same array.
        /// </summary>
        public Condition[] ConditionsToRemove {
            get { return m_ConditionsToRemove; }
            set { m_ConditionsToRemove = value; }
        }
    }
}
