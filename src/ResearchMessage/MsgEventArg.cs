/*
 * Defines three EventArgs subclasses that carry data to event handlers. The first holds a message
 * string, the second a description object with an integer status code, and the third several
 * strings, a string array and a MessageType value. Each constructor copies its arguments into
 * private fields, and each property reads or writes its field directly with no checks, so null or
 * empty values pass through unchanged.
 */
using System;
using ResearchMessage.Research.Classes;

namespace ResearchMessage
{
    public class MsgEventArgs : EventArgs
    {
        /// <summary>
        /// The null initializer is always overwritten by the only constructor, so this is null only
        /// if null is passed in or later assigned.
        /// </summary>
        private string message = null;
        public MsgEventArgs(string messageData)
        {
            message = messageData;
        }
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
    }

    public class LogDataEventArgs : EventArgs
    {
        /// <summary>
        /// These defaults never survive construction, because the only constructor sets both
        /// fields.
        /// </summary>
        private object description = null;
        private int statusCode = 0;

        /// <summary>
        /// Typed as object, so handlers must cast to read specific data, and a value type stored
        /// here is boxed.
        /// </summary>
        public object Description
        {
            get { return description; }
            set { description = value; }
        }

        public int StatusCode
        {
            get { return statusCode; }
            set { statusCode = value; }
        }

        public LogDataEventArgs(object Description, int StatusCode)
        {
            description = Description;
            statusCode = StatusCode;
        }

    }

    public class NewMessageArgs : EventArgs
    {
        /// <summary>
        /// Arrays are reference types, so the constructor and setter keep the caller's array
        /// itself, and later changes to its elements by either side show through InData.
        /// </summary>
        string[] inData;

        string scripName;
        string title;
        string time;
        string buySell;
        string msg;
        string price;
        MessageType msgType;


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




        public string Msg
        {

            get
            {

                return msg;

            }

            set
            {

                msg = value;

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




        public string Time
        {

            get
            {

                return time;

            }

            set
            {

                time = value;

            }

        }




        public string Title
        {

            get
            {

                return title;

            }

            set
            {

                title = value;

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


        public string[] InData
        {

            get
            {

                return inData;

            }

            set
            {

                inData = value;

            }

        }


        public MessageType MsgType
        {

            get
            {

                return msgType;

            }

            set
            {

                msgType = value;

            }

        }

        /// <summary>
        /// Arguments are positional in this order, not in field declaration order, and six adjacent
        /// string parameters mean a swapped pair still compiles.
        /// </summary>
        public NewMessageArgs(string msg, string title, string scripName, string time, string price, string buySell, string[] inData, MessageType msgType)
        {

            this.msg = msg;
            this.title = title;
            this.scripName = scripName;
            this.time = time;
            this.price = price;
            this.buySell = buySell;
            this.inData = inData;
            this.msgType = msgType;

        }

    }
}
