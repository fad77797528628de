/*
 * Numbers research kinds 0 to 5 in an order unlike CTransCode; UpdateStockIdeas is 1, but
 * UPDATED_STOCK_IDEAS is "3".
 */
namespace ResearchMessage.Research.Classes
{
    public enum ResearchType
    {
        AllCalls,
        UpdateStockIdeas,
        LatestCalls,
        NewStockIdeas,
        AllNews,
        LatestNews
    }
}
