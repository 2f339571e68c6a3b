// Stand-in for the Aliyun OSS SDK's internal service clients: HTTP sending through HttpClient, with retries on network errors.
using System;
using System.IO;
using System.Net;
using System.Net.Http;

namespace Aliyun.OSS.Common.Communication
{
    /// <summary>Sends one request; createRequest builds a fresh message for every attempt.</summary>
    internal interface IServiceClient
    {
        HttpResponseMessage Send(Func<HttpRequestMessage> createRequest);
    }

    internal abstract class ServiceClient : IServiceClient
    {
        public static ServiceClient Create(ClientConfiguration configuration)
        {
            return new HttpServiceClient();
        }

        public abstract HttpResponseMessage Send(Func<HttpRequestMessage> createRequest);
    }

    /// <summary>Sends with one shared HttpClient; the response is returned once its headers arrive.</summary>
    internal sealed class HttpServiceClient : ServiceClient
    {
        private static readonly HttpClient Http = new HttpClient(new SocketsHttpHandler { UseProxy = false });

        public override HttpResponseMessage Send(Func<HttpRequestMessage> createRequest)
        {
            using (HttpRequestMessage request = createRequest())
            {
                return Http.Send(request, HttpCompletionOption.ResponseHeadersRead);
            }
        }
    }

    /// <summary>Tries a send again, up to MaxRetryTimes more times, when it fails on a network error.</summary>
    internal sealed class RetryableServiceClient : IServiceClient
    {
        private readonly IServiceClient mInner;

        public RetryableServiceClient(IServiceClient innerClient)
        {
            mInner = innerClient;
        }

        public int MaxRetryTimes { get; set; }

        public HttpResponseMessage Send(Func<HttpRequestMessage> createRequest)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return mInner.Send(createRequest);
                }
                catch (Exception e) when (attempt < MaxRetryTimes && (e is HttpRequestException || e is IOException))
                {
                }
            }
        }
    }
}
