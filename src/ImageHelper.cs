/*
 * Downloads an image over HTTP and decodes it into a Bitmap, returning null when the request
 * cannot be created, the response fails, or the stream cannot be decoded.
 */
using System;
using System.Net;
using System.Drawing;
using System.IO;

namespace PocketGPW
{
    internal static class ImageHelper
    {
        internal static Image FromUri(Uri uri)
        {
            Bitmap bitmap = null;
            HttpWebRequest wr;

            try
            {
                wr = (HttpWebRequest) WebRequest.Create(uri);
            }
            catch
            {
                return null;
            }

            HttpWebResponse wresp;
            try
            {
                wresp = (HttpWebResponse)wr.GetResponse();
            }
            catch
            {
                return null;   
            }

            // A decode failure is swallowed so the response is still closed below and the null
            // bitmap is returned.
            try
            {
                using (Stream s = wresp.GetResponseStream())
                {
                    bitmap = new Bitmap(s);
                }
            }
            catch (Exception)
            {
            }            
            wresp.Close();
            wr.Abort();
            return bitmap;
        }
    }
}
