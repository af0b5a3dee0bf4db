using System;
using System.Text.RegularExpressions;

namespace woot
{
	class clsSteepAndCheap : clsItemProperties 
	{
		public clsSteepAndCheap(string strURL)
		{
			ViewURL = strURL.ToString();
		}

		public override string ParseTitle(string strRawText)
		{
			try
			{
				// Newlines and tabs are removed first so the patterns can span the original markup
				// lines, because "." does not match a newline.
				strRawText = strRawText.Replace("\n","");
				strRawText = strRawText.Replace("\t","");

				//Find and synthesize key item detail
				Regex r = new Regex("<div id=\"rCol\"><h2>.*?</h2><div id=");
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				rValue = rValue.Replace("<div id=\"rCol\"><h2>","");
				rValue = rValue.Replace("</h2><div id=","");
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
				strRawText = strRawText.Replace("\n","");
				strRawText = strRawText.Replace("\t","");

				//Find and synthesize key item detail
				Regex r = new Regex("<div class=\"lowPrice\">.*?</div></div><div class=\"subTitle\"");
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				rValue = rValue.Replace("<div class=\"lowPrice\">","");
				rValue = rValue.Replace("</div></div><div class=\"subTitle\"","");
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
			//all items are new
			return "New";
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
				Regex r = new Regex("<img src=\"http://images.steepandcheap.com/images/items/large.*?alt=");
				Match m = r.Match(strRawText);
				string rValue = m.Value;
				rValue = rValue.Replace("<img src=","");
				rValue = rValue.Replace("alt=","");
				// Trims the opening quote and the last two characters, the closing quote and the
				// space before "alt="; for '"x" ' the result is x.
				rValue = rValue.Substring(1, rValue.Length-3);
				//Return synthesized item detail
				return rValue.ToString();
			}
			catch (Exception)
			{
				// Any parsing failure, including an empty match that makes Substring throw, falls
				// back to a fixed placeholder image.
				return "http://www.shop.example/quickbuy/missing.jpg";
			}
		}

		public override string ParsePurchaseURL(string strRawText)
		{
			//Return general url, it redircts to item page
			return "http://www.steepandcheap.com/";
		}


	}
}
