using System;
using System.Text.RegularExpressions;

namespace woot
{
	/// <summary>
	/// Each Parse method returns the exception message text in place of a value when parsing fails,
	/// except ParseImage, which returns no address; callers receive a string either way.
	/// </summary>
	class clsYugster : clsItemProperties 
	{
		public clsYugster(string strURL)
		{
			ViewURL = strURL.ToString();
		}

		public override string ParseTitle(string strRawText)
		{
			try
			{
				//Find and synthesize key item detail
				Regex r = new Regex("class=\"divOfferTitle\">.*</span>");
				// The pattern is greedy and "." skips newlines, so the match runs to the last
				// "</span>" on the same line as the title class.
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				rValue = rValue.Replace("class=\"divOfferTitle\">","");
				rValue = rValue.Replace("</span>","");
				//Return synthesized item detail
				return rValue.ToString();
			}
			catch (Exception x)
			{
				return x.Message;
			}
		}

		public override string ParsePrice(string strRawText)
		{
			try
			{
				//Find and synthesize key item detail
				Regex r = new Regex("ctl00_cphMainBody_ucProdView_lblYugsterPrice\">.*</span>");
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				rValue = rValue.Replace("ctl00_cphMainBody_ucProdView_lblYugsterPrice\">","");
				rValue = rValue.Replace("</span>","");
				//Return synthesized item detail
				return rValue.ToString();
			}
			catch (Exception x)
			{
				return x.Message;
			}
		}

		public override string ParseCondition(string strRawText)
		{
			try
			{
				//Find and synthesize key item detail
				Regex r = new Regex("Condition: <b>.*</b>");
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				rValue = rValue.Replace("Condition: <b>","");
				rValue = rValue.Replace("</b>","");
				// An empty match means no "Condition:" label was found, and the item is then
				// reported as "New".
				if (rValue != "")
				{
					//Return synthesized item detail
					return rValue.ToString();
				}
				else
				{
					return "New";
				}
			}
			catch (Exception x)
			{
				return x.Message;
			}
		}

		public override string ParseStatus(string strRawText)
		{
			//never sold out
			return "In-Stock!";
		}

		public override string ParseImage(string strRawText)
		{
			try
			{
				//Find and synthesize key item detail
				Regex r = new Regex("src=\"http://www.yugster.com/pimages.*.gif");
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				// Drops the leading 'src="' (five characters) so only the image address remains;
				// with no match, Remove throws and no address is returned.
				rValue = rValue.Remove(0,5);
				//Return synthesized item detail
				return rValue.ToString();
			}
			catch (Exception)
			{
				return "";
			}
		}

		public override string ParsePurchaseURL(string strRawText)
		{
			try
			{
				//Find and synthesize key item detail
				Regex r = new Regex(";cid=.*\" ");
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				// The match runs from ";cid=" to a closing quote and space; both ends are
				// stripped, leaving only the id that is appended to the order address.
				rValue = rValue.Replace(";cid=","");
				rValue = rValue.Replace("\" ","");
				//Return synthesized item detail
                return "https://www.yugster.com/actOrder.aspx?cid=" + rValue.ToString();
			}
			catch (Exception x)
			{
				return x.Message;
			}
		}


	}
}
