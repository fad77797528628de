/*
 * Carries the details of a clicked pop-up to OnLinkClick handlers. UCPopUp.TriggerClickEvent fills
 * it from a frmPopUp's label texts, its raw tag array and its source byte. Description, Message,
 * RawText and SourceID are fixed once constructed, while a handler can replace the scrip, code,
 * buy/sell and price values.
 */
namespace TTPopUp
{
    using System;

    public class PopUpLinkClickEventArgs : EventArgs
    {
        private string description;
        private string message;
        /// <summary>
        /// Holds the caller's array itself, not a copy, so later changes to its elements show
        /// through RawText.
        /// </summary>
        private string[] rawText;
        private byte sourceID;
        private string scripName;
        /// <summary>
        /// Left empty when raised through TriggerClickEvent, which passes string.Empty for it.
        /// </summary>
        private string scripCode;
        private string buySell;
        private string price;

        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public PopUpLinkClickEventArgs(string descrip, string msg, string scripCode,string scripName,string price, 
            string buySell,  string[] rawText, byte sourceID)
        {
            this.description = descrip;
            this.message = msg;
            this.scripCode = scripCode;
            // Goes through the ScripName setter, which only stores the value, so the result
            // matches the direct field writes beside it.
            this.ScripName = scripName;
            this.price = price;
            this.buySell = buySell;
            this.rawText = rawText;
            this.sourceID = sourceID;
        }

        public string Message
        {
            get
            {
                return this.message;
            }
        }

        public string[] RawText
        {
            get
            {
                return this.rawText;
            }
        }

        public byte SourceID
        {
            get
            {
                return this.sourceID;
            }
        }

        public string ScripName
        {
            get
            {
                return scripName;
            }
            set
            {
               scripName = value;
            }
        }

        public string ScripCode
        {
            get
            {
                return scripCode;
            }
            set
            {
                scripCode = value;
            }
        }

        public string BuySell
        {
            get
            {
                return buySell;
            }
            set
            {
                buySell = value;
            }
        }

        public string Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
    }
}
