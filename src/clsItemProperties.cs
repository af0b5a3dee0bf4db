/*
 * Holds the fields scraped for one sale item (title, price, image, condition, status, purchase and
 * view addresses) along with update bookkeeping: an interval, a last-update time, a new-item flag
 * and the last item seen. Every property is a plain read and write of its backing field, with no
 * checks or conversions. The Parse methods are virtual hooks that take raw page text and return
 * one field as a string, and derived parsers override them to pull each field out of a page.
 */
using System;

namespace woot
{
    class clsItemProperties
    {
        string strTitle;
        string strPrice;
        string strImage;
        string strCondition;
        string strStatus;
        string strPurchaseURL;
        string strViewURL;

        /// <summary>
        /// No unit or range is checked here. The interval is stored exactly as set and is 0 until
        /// assigned, and the last-update time is DateTime.MinValue until assigned.
        /// </summary>
        int intUpdateInterval;
        DateTime dtmLastUpdate;

        /// <summary>
        /// Defaults to false and changes only through NewItem. Nothing in this class compares
        /// LastItem with Title to set it.
        /// </summary>
        bool blnNewItem;

        string strLastItem;
        public string Title
        {
            get
            {
                return strTitle;
            }
            set
            {
                strTitle = value;
            }
        }
        public bool NewItem
        {
            get
            {
                return blnNewItem;
            }
            set
            {
                blnNewItem = value;
            }
        }
        public string Price
        {
            get
            {
                return strPrice;
            }
            set
            {
                strPrice = value;
            }
         }
        public string Image
        {
            get
            {
                return strImage;
            }
            set
            {
                strImage = value;
            }
        }
        public string LastItem
        {
            get
            {
                return strLastItem;
            }
            set
            {
                strLastItem = value;
            }
        }
        public string Condition
        {
            get
            {
                return strCondition;
            }
            set
            {
                strCondition = value;
            }
        }
        public string Status
        {
            get
            {
                return strStatus;
            }
            set
            {
                strStatus = value;
            }
        }
        public string PurchaseURL
        {
            get
            { 
                return strPurchaseURL; 
            }
            set 
            { 
                strPurchaseURL = value;
            }
        }
        public string ViewURL
        {
            get 
            { 
                return strViewURL;
            }
            set 
            { 
                strViewURL = value;
            }
        }
        public int UpdateInterval
        {
            get 
            {
                return intUpdateInterval;
            }
            set 
            {
                intUpdateInterval = value;
            }
        }
        public DateTime LastUpdate
        {
            get 
            { 
                return dtmLastUpdate;
            }
            set 
            {
                dtmLastUpdate = value;
            }
        }

        /// <summary>
        /// Each hook returns null in this class, so a derived parser that skips an override yields
        /// null for that field rather than an empty string.
        /// </summary>
        public virtual string ParseTitle(string strRawText) { return null;}
        public virtual string ParsePrice(string strRawText) { return null;}
        public virtual string ParseCondition(string strRawText) { return null; }
        public virtual string ParseStatus(string strRawText) { return null; }
        public virtual string ParseImage(string strRawText) { return null; }
        public virtual string ParsePurchaseURL(string strRawText) { return null; }
    }
}
