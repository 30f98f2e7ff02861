using System;

namespace BestHTTP.Logger
{
    /// <summary>
    /// The predefined log levels of the framework.
    /// </summary>
    public enum Loglevels { All, Information, Warning, Error, Exception, None };
}
