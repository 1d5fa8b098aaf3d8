using System;
using System.Net;

namespace SpinlyzerData
{
    // A WebClient that keeps the cookies of its responses for its later requests.
    public class CookieAwareWebClient : WebClient
    {
        private readonly CookieContainer cookies = new CookieContainer();

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (request is HttpWebRequest httpRequest) httpRequest.CookieContainer = cookies;
            return request;
        }
    }
}
