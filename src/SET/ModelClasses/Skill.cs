/*
 * Pairs a skill name with a decimal value; a Character keeps a list of these.
 */
namespace SET {
    public class Skill {
        private string m_Name;
        public string Name {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private decimal m_Value;
        public decimal Value {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}
