/*
 * Names three message kinds, valued 0 to 2 in declared order.
 */
namespace ResearchMessage.Research.Classes
{
    public enum MessageType
    {
        UCLatestCalls,
        UCLatestNews,
        UCNewStockIdeas
    }
}
