/*
 * Declares a serializable abstract base whose subclasses must implement a read-write integer
 * Index.
 */
using System;

namespace ResearchMessage
{
    [Serializable]
    public  abstract class cTest
    {
        public  abstract int Index
        {
            get;
            set;
        }

        public cTest()
        {
        }
    }
}
