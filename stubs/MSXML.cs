// Stand-in for the COM class MSXML.XMLHTTPRequestClass (no COM here): open() then send() make a
// real synchronous HTTP request through System.Net, using the proxy that Web.config sets.
using System.IO;
using System.Net;

namespace MSXML
{
	public class XMLHTTPRequestClass
	{
		private string method;
		private string url;
		public string responseText;

		public void open(string bstrMethod, string bstrUrl, object varAsync, object bstrUser, object bstrPassword)
		{
			method = bstrMethod;
			url = bstrUrl;
		}

		public void send(object varBody)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = method;
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				responseText = reader.ReadToEnd();
		}
	}
}
