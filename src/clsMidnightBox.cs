using System;
using System.Text.RegularExpressions;

namespace woot
{
    /// <summary>
    /// Parser for a page whose title, price and condition markup is matched with newlines removed
    /// first, as done in those methods below.
    /// </summary>
    class clsMidnightBox: clsItemProperties
    {
        public clsMidnightBox(string strURL) { 
            ViewURL = strURL.ToString();
        }

        public override string ParseTitle(string strRawText)
        {
            try
            {
                // Removing newlines lets the single-line regex span tags the page breaks across
                // lines.
                strRawText = strRawText.Replace("\n", "");

                Regex r = new Regex("<div id=\"ProductInformation\"><h3>.*?</h3><form");
                Match m = r.Match(strRawText);

                String strTitle = m.Value;
                strTitle = strTitle.Replace("<div id=\"ProductInformation\"><h3>", "");
                strTitle = strTitle.Replace("</h3><form", "");

                return strTitle.ToString();
            }
            catch(Exception Ex)
            {
                return Ex.Message;
            }
        }

        public override string ParsePrice(string strRawText)
        {
            try
            {
                strRawText = strRawText.Replace("\n", "");

                Regex r = new Regex("ProductPricing\"><h1>.*?</h1>");
                //ProductPricing"><h1>$19.99</h1>
                Match m = r.Match(strRawText);

                String strPrice = m.Value;
                strPrice = strPrice.Replace("ProductPricing\"><h1>", "");
                strPrice = strPrice.Replace("</h1>", "");

                return strPrice.ToString();
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }
        }

        public override string ParseCondition(string strRawText)
        {
            try
            {
                strRawText = strRawText.Replace("\n", "");

                Regex r = new Regex("<th>Condition:</th><td>.*?</td></tr><tr><th>Package:");
                Match m = r.Match(strRawText);

                String strCondition = m.Value;
                strCondition = strCondition.Replace("<th>Condition:</th><td>", "");
                strCondition = strCondition.Replace("</td></tr><tr><th>Package:", "");

                return strCondition.ToString();
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }
        }

        /// <summary>
        /// Stock is not read from the page; every check reports in stock.
        /// </summary>
        public override string ParseStatus(string strRawText)
        {
            return "In-Stock!";
        }

        public override string ParseImage(string strRawText)
        {
            try
            {
                // Newlines are not removed here, so the image tag must sit on one line.
                Regex r = new Regex("<div id=\"ProductFlashWrapper\"><img src=\".*alt=");
                Match m = r.Match(strRawText);

                String strImage = m.Value;
                strImage = strImage.Replace("<div id=\"ProductFlashWrapper\"><img src=\"", "");
                strImage = strImage.Replace("alt=", "");
                // After the prefix and "alt=" are removed, the text still holds the closing quote
                // and a trailing space. Substring(1, Length - 3) drops the first character and the
                // last two. For example, "/img/a.jpg\" " (length 12) becomes "img/a.jpg" (length
                // 9), which is then joined to the site root. An empty match throws here, and no
                // address is returned.
                strImage = strImage.Substring(1, strImage.Length - 3);

                return "http://www.midnightbox.com/" + strImage.ToString();
            }
            catch(Exception)
            {
                return "";
            }
        }

        public override string ParsePurchaseURL(string strRawText)
        {
            // Every item gets the same cart address; nothing is read from the page.
            return "https://www.midnightbox.com/checkout/cart";
        }
    }
}
