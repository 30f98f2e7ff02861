namespace BestHTTP.Forms
{
    /// <summary>
    /// The form's automatic(&lt;u&gt;UrlEncoded&lt;/u&gt; if the former is only contains ASCII characters, otherwise &lt;u&gt;Multipart&lt;/u&gt;) or
    /// the manually chosen type of encoding.
    /// </summary>
    public enum HTTPFormUsage { Automatic, UrlEncoded, Multipart, Unity }
}
