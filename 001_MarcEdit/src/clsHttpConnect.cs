using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace MarcEdit
{
    /// <summary>
    /// Fetches a web page as text. Callers block on .Result from the window thread, so the awaits
    /// do not come back to that thread. A failed request (no connection, an HTTP error status)
    /// faults the task, and .Result throws.
    /// </summary>
    public class clsHttpConnect
    {
        public async Task<string> GetUrlString(string url, string userAgent, IWebProxy proxy)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.UserAgent = userAgent;
            if (proxy != null)
                request.Proxy = proxy;

            using (HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(false))
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, GetEncoding(response.ContentType), true))
            {
                return await reader.ReadToEndAsync().ConfigureAwait(false);
            }
        }

        // The charset named in the Content-Type header, else UTF-8.
        private static Encoding GetEncoding(string contentType)
        {
            if (!string.IsNullOrEmpty(contentType))
            {
                foreach (string part in contentType.Split(';'))
                {
                    string p = part.Trim();
                    if (p.StartsWith("charset=", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            return Encoding.GetEncoding(p.Substring(8).Trim('"', ' '));
                        }
                        catch (ArgumentException)
                        {
                        }
                    }
                }
            }
            return Encoding.UTF8;
        }
    }
}
