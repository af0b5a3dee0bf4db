/*
 * Pulls one sale item's fields out of a page's raw HTML by matching a fixed markup pattern per
 * field and stripping the surrounding tags. Each parse method works on the same raw text on its
 * own, so they can be called in any order. Failures are not thrown: most methods return the
 * exception text in place of the value, and ParseImage returns a fixed placeholder image address.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace woot
{
    class clsWoot: clsItemProperties
    {
        // This object inherits the properties of the "main" object, clsItemProperties.cs.
        // Essentially, it states that all the methods below can be used by the caller.
        // The below methods are designed to parse the raw HTML of a page and return the 
        // information which corresponds to the method's name.

        // Obviously, if this parser is incompatible with a source object, then a different
        // object will need to be implemented, or this one will need to be adapted.

        public clsWoot(string strURL) { 
            // A null address throws here in the constructor, since ToString is called on it.
            ViewURL = strURL.ToString(); 
        }

        public override string ParseTitle(string strRawText)
        {
            try
            {
                // Without RegexOptions.Singleline the greedy .* stops at a line break, so the
                // match runs from the marker to the last "</h3>" on that line. No match yields an
                // empty Value and an empty title rather than an exception.
                Regex r = new Regex("ctl00_ContentPlaceHolder_TitleHeader\">.*</h3>");
                Match m = r.Match(strRawText);

                String strTitle = m.Value;
                strTitle = strTitle.Replace("ctl00_ContentPlaceHolder_TitleHeader\">", "");
                strTitle = strTitle.Replace("</h3>", "");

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
                Regex r = new Regex("<div class=\"price\"><span id=\"PriceSpan\">.*</span>");
                Match m = r.Match(strRawText);

                String strPrice = m.Value;
                strPrice = strPrice.Replace("<div class=\"price\"><span id=\"PriceSpan\">", "");
                strPrice = strPrice.Replace("</span>", "");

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
                Regex r = new Regex("<dd id=\"ConditionSpan\">.*</dd>");
                Match m = r.Match(strRawText);

                String strCondition = m.Value;
                strCondition = strCondition.Replace("<dd id=\"ConditionSpan\">", "");
                strCondition = strCondition.Replace("</dd>", "");

                return strCondition.ToString();
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }
        }

        public override string ParseStatus(string strRawText)
        {
            try
            {
                Regex r = new Regex(">I want one!</a>");
                Match m = r.Match(strRawText);

                String strFound = m.Value;

                // If the first button text is absent, the second wording is tried, with its
                // parentheses escaped so they match literally. Either wording gives In-Stock, and
                // neither gives Sold Out.
                if (strFound.ToString() == "")
                {
                    r = new Regex(">I want one! \\(They're almost gone!\\)</a>");
                    m = r.Match(strRawText);

                    strFound = m.Value;
                }

                if (strFound.ToString() == "")
                    return "Sold Out!";
                else
                    return "In-Stock!";
            }
            catch(Exception Ex)
            {
                return Ex.Message;
            }
        }

        public override string ParseImage(string strRawText)
        {
            try
            {
                Regex r = new Regex("src=\"http://www.woot.com/Images/Sale/.*.jpg");
                Match m = r.Match(strRawText);

                String strImage = m.Value;
                strImage = strImage.Remove(0, 5);

                return strImage.ToString();
            }
            catch (Exception)
            {
                return "http://www.images-host.example/quickbuy/missing.jpg";
            }
        }

        public override string ParsePurchaseURL(string strRawText)
        {
            try
            {
                // The unescaped ? makes the preceding x optional, so the literal question mark and
                // the id are taken by the greedy .*, which runs to the last "> on the line.
                Regex r = new Regex("<a id=\"ctl00_ContentPlaceHolder_OrderButton2\" class=\"one\" href=\"WantOne.aspx?.*\">");
                Match m = r.Match(strRawText);

                String strPurchaseID = m.Value;
                strPurchaseID = strPurchaseID.Replace("<a id=\"ctl00_ContentPlaceHolder_OrderButton2\" class=\"one\" href=\"WantOne.aspx?id=", "");
                // For a match ending ...WantOne.aspx?id=123"> the two replacements leave 123. With
                // no match the id is empty and the returned address ends in id=.
                strPurchaseID = strPurchaseID.Replace("\">", "");

                return "http://www.woot.com/WantOne.aspx?id=" + strPurchaseID.ToString();
            }
            catch(Exception Ex)
            {
                return Ex.Message;
            }
        }
    }
}
