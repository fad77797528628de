/*
 * Names header positions numbered 0 to 6, ending at LAST_ROW.
 */
namespace ResearchMessage.Research.Classes
{
    public enum EHEADER
    {
        SR_NO = 0,
        DATE,
        MESSAGE_CODE,
        RESEARCH_CAT_TYPE,
        MESSAGE,
        TO_SERVER,
        LAST_ROW
    }
}
