using System;
using System.Net;
using System.IO;

namespace woot
{
	class clsWeb
	{
		public string GetRawData(string strURL)
		{
			try
			{
				//Submit webrequest and get response
				WebRequest poster;
				// Network and read failures are not thrown; the exception message is returned as
				// if it were page text, so the parsers then run against it.
				poster = WebRequest.Create(strURL);
				WebResponse postback;
				postback =  poster.GetResponse();
				//Read returned stream and return raw data
				string rValue;
				using (StreamReader sr = new StreamReader(postback.GetResponseStream()))
				{
					rValue = sr.ReadToEnd();
					sr.Close();
				}
				return rValue;
			}
			catch(Exception x)
			{
				return x.Message;
			}
		}
	}
}
