/*
 * Holds transaction and category codes as string constants, so they match only by exact text; for
 * example, "1" does not equal "01".
 */
namespace ResearchMessage.Research.Classes
{
    public struct CTransCode
    {
        public const string BANNER = "-5";
        public const string RESEARCH_MESSAGE = "1906";
        /// <summary>
        /// ALL_CALLS through ALL_NEWS run from "0" to "5", while the REQ_ codes are four-digit
        /// values outside that run.
        /// </summary>
        public const string ALL_CALLS = "0";
        public const string NEW_STOCK_IDEAS = "1";
        public const string LATEST_CALLS = "2";
        public const string UPDATED_STOCK_IDEAS = "3";
        public const string LATEST_NEWS = "4";
        public const string ALL_NEWS = "5";
        public const string REQ_ALLTRADE_CALLS = "5344";
        public const string REQ_UPDATEDSTOCK_IDEAS = "5343";
        public const string REQ_ALL_NEWS = "5345";
    }
}
