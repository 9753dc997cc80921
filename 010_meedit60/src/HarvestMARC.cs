using System;
using System.IO;
using System.Net;

namespace meedit60
{
  /// <summary>
  /// Downloads the records at a URL, through PublicProxy when it is set.
  /// </summary>
  internal class HarvestMARC
  {
    internal System.Net.IWebProxy PublicProxy;

    /// <summary>
    /// Returns the path of a temp file holding the response as it came; "" when the request
    /// fails (an error status such as 404 included), with the error in the façade's LastError.
    /// </summary>
    internal string HarvestURL(string sURL)
    {
      string sfile = helpers.GenerateTempFile();
      try
      {
        using (WebClient wc = new WebClient())
        {
          if (PublicProxy != null)
          {
            wc.Proxy = PublicProxy;
          }
          wc.DownloadFile(sURL, sfile);
        }
        helpers.PreserveTempFile(sfile);
        return sfile;
      }
      catch (Exception ex)
      {
        if (helpers._parent_object != null)
        {
          helpers._parent_object.LastError = ex.Message;
        }
        File.Delete(sfile);
        return "";
      }
    }
  }
}
