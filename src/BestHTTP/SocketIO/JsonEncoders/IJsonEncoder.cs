using System.Collections.Generic;

namespace BestHTTP.SocketIO.JsonEncoders
{
    /// <summary>
    /// If you want to use Best HTTP/2's SocketIO implementation with JSon .NET you can pass a custom encoder implementation to SocketOptions.Encoder.
    /// </summary>
    public interface IJsonEncoder
    {
        /// <summary>
        /// Return the json encoding of the list.
        /// </summary>
         string Encode(List<object> obj);

        /// <summary>
        /// Return the decoded object of the passed json string. 
        /// </summary>
         List<object> Decode(string json);
    }
}
