/*
 * Names five news fields, valued 0 to 4 in declared order.
 */
using System;

namespace ResearchMessage.Research.Classes
{
    public enum ENews
    {
        News,
        EndDelimeter,
        DateTime,
        UpdateDateTime,
        Description,
    }
}
