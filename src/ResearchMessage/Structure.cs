/*
 * Mutable value type holding one integer Index, so assigned copies change independently.
 */
namespace ResearchMessage
{
    public struct eTest
    {
        private int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
