/*
 * Builds the request client by wrapping a basic service client in a retrying one whose retry count
 * comes from the configuration. The static constructor sets process-wide HTTP connection settings
 * once, before the first client is created.
 */
using Aliyun.OSS.Common;
using Aliyun.OSS.Common.Communication;
using System.Net;

namespace Aliyun.OSS.Util
{
    /// <summary>
    /// IServiceClient Builder
    /// </summary>
    internal static class ServiceClientFactory
    {

        static ServiceClientFactory()
        {
            // ServicePointManager settings are global, so they also affect any other HTTP code in
            // the same process.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.DefaultConnectionLimit = 512;
        }


        /// <summary>
        /// Create the implementation of IServiceClient 
        /// </summary>
        /// <param name="configuration">client configuration</param>
        /// <returns>IServiceClient</returns>
        public static IServiceClient CreateServiceClient(ClientConfiguration configuration)
        {
            return new RetryableServiceClient(ServiceClient.Create(configuration))
            {
                MaxRetryTimes = configuration.MaxErrorRetry
            };
        }
    }
}
