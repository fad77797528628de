/*
 * Holds a single member, DATA, set explicitly to 3.
 */
namespace ResearchMessage.Research.Classes
{
    public enum eCalls
    {
        DATA = 3
    }
}
