/*
The contents of this file are automatically generated. Any modifications made 
to this file will be lost.
*/
using Dalrovik.Platform;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dalrovik.Platform.Http
{
	/// <summary>
	/// Http Response
	/// </summary>
	public class HttpResponse : IDisposable
	{

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Dalrovik.Platform.Http.HttpResponse"/> class.
		/// </summary>
		public HttpResponse()
		{
		}
		
		#endregion
		
        #region Properties

        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>The status code.</value>
        public Int32 StatusCode { get; internal set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public byte[] Data { get; internal set; }

        /// <summary>
        /// Gets or sets the headers.
        /// </summary>
        /// <value>The headers.</value>
        public Dictionary<string, List<string>> Headers { get; internal set; }

        /// <summary>
        /// Gets or sets the temporary file path.
        /// </summary>
        /// <value>The temporary file path.</value>
        public string TemporaryFilePath { get; internal set; }
        
        /// <summary>
        /// Gets a value indicating whether a shared connection should be used (true)
        /// or if this connection will terminate after the response has been recieved (false).
        /// </summary>
        /// <value><c>true</c> if this instance is keep alive; otherwise, <c>false</c>.</value>
        public bool IsKeepAlive
        {
            get {
                List<string> connectionHeaders;
                // Headers must be non-null before this property is read, or TryGetValue throws.
                // The key match uses the dictionary's own comparer, which may be case-sensitive.
                if(Headers.TryGetValue("Connection", out connectionHeaders) 
                    && connectionHeaders != null
                    && connectionHeaders.Count > 0)
                {
                    // Values are compared case-insensitively, so "Keep-Alive" counts. A combined
                    // value such as "keep-alive, Upgrade" does not match.
                    return connectionHeaders.Any((v) => v.ToLower() == "keep-alive");
                }

                return false;
            }
        }
        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Releases all resource used by the <see cref="Dalrovik.Platform.Http.HttpResponse"/> object.
        /// </summary>
        /// <remarks>If the response is a file download then cleans up the temporary file.</remarks>
        public void Dispose()
        {
            // A missing or already-deleted file is skipped, which makes repeated Dispose calls
            // harmless.
            if (!String.IsNullOrEmpty(TemporaryFilePath) && File.Exists(TemporaryFilePath))
            {
                File.Delete(TemporaryFilePath);
                // Clearing the path stops the finalizer or a later Dispose from deleting a file
                // that has since reused that name.
                TemporaryFilePath = String.Empty;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="Dalrovik.Platform.Http.HttpResponse"/> is reclaimed by garbage collection.
        /// </summary>
        ~HttpResponse()
        {
            // The finalizer deletes the temporary file if the caller never disposed the response.
            // Since GC.SuppressFinalize is not called, it runs even after an explicit Dispose,
            // where it does nothing.
            Dispose();
        }
        #endregion
    }
}
