using System;

namespace BestHTTP
{
    /// <summary>
    /// Stored in a byte. Get is 0, so an unset method field reads as Get.
    /// </summary>
    public enum HTTPMethods : byte { Get = 0, Head, Post, Put, Delete, Patch }

    /// <summary>
    /// The callback receives the same request it was set on, together with the response that
    /// finished it.
    /// </summary>
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    /// <summary>
    /// Called when an "Upload" request's progress is changed.
    /// </summary>
    /// <param name="originalRequest">The original request object</param>
    /// <param name="uploaded">Uploaded bytes</param>
    /// <param name="uploadLength">Length of the content</param>
    public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);

    /// <summary>
    /// Called for every new downloaded chunk of a "Download" request.
    /// </summary>
    /// <param name="originalRequest">The original request object</param>
    /// <param name="downloaded">Downloaded bytes</param>
    /// <param name="downloadLength">Length of the Content</param>
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);

    /// <summary>
    /// Called after a Location header received and a new redirection request is to be sent.
    /// Returns whether the redirection should be followed.
    /// </summary>
    public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, Uri redirectUri);

    /// <summary>
    /// An enum representing the different type and versions of the supported network protocols.
    /// </summary>
    internal enum SupportedProtocols
    {
        /// <summary>
        /// HTTP is 0, the default for an unset protocol field.
        /// </summary>
        HTTP,
        WebSocket
    }
}
