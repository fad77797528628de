/*
 * Names eleven trade call fields, valued 0 to 10 by declared order, so inserting a member shifts
 * every later value.
 */
namespace ResearchMessage.Research.Classes
{
    public enum ETradeCalls
    {
        CallName,
        ScripName,
        TransType,
        Price,
        StopLoss,
        Target1,
        Target2,
        Status,
        ExitPrice,
        InstrdDateTime,
        UpdtdDateTIme
    }
}
