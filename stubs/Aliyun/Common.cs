// Stand-in for the Aliyun OSS SDK's common types: the error thrown on a failed request and the client settings.
using System;

namespace Aliyun.OSS.Common
{
    /// <summary>Thrown when the server answers with an error status or cannot be reached.</summary>
    public class OssException : Exception
    {
        public OssException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>Client settings; only the retry count is used.</summary>
    public class ClientConfiguration
    {
        /// <summary>How many times a send that failed on a network error is tried again.</summary>
        public int MaxErrorRetry { get; set; } = 3;
    }
}
