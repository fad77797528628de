/*
 * Names six stock idea fields, valued 0 to 5 in declared order.
 */
namespace ResearchMessage.Research.Classes
{
    public enum EStockIdeas
    {
        Scripname,
        Recommend,
        RecomPrice,
        RecomDate,
        ExitPrice,
        TargetPrice
    }
}
