/*
 * Names packet header positions counting from 1, so SESSION_ID is 1 and END is 8.
 */
namespace ResearchMessage.Research.Classes
{
    public enum PACKET_HEADER
    {
        SESSION_ID = 1,
        TRANS_CODE,
        REQUEST_ID,
        COMPRESSION_IND,
        EXCHANGE,
        IDENTIFIER,
        DATA,
        END,
    }
}
