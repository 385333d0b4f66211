using System.IO;
using System.Net;
using System.Text;

namespace PocketGPW
{
    internal static class HTTPHelper
    {
        /// <summary>
        /// The request for that address, or null when none can be made of it.
        /// </summary>
        internal static HttpWebRequest CreateRequest(string url)
        {
            try
            {
                return (HttpWebRequest)WebRequest.Create(url);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The response's body as text.
        /// </summary>
        internal static string ReadResponse(HttpWebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
