/*
 * Wraps WebClient's event-based async calls in RSG promises. Each method creates a pending
 * Promise<string> and subscribes a completion handler that rejects with the reported error or
 * resolves with the response text. It then starts the request and returns the promise immediately.
 * All four methods use the default credentials. The two JSON posts set a UTF-8 JSON content type,
 * and the game-server variant also adds a hash header.
 */
using JsonFx.Json;
using RSG;
using System;
using System.Net;
using System.Text;
using System.Collections.Specialized;
using Elravan.Utils;

public class PromiseNetworking
{

    public static IPromise<string> DownloadString(string url)
    {
        var promise = new Promise<string>();

        using (WebClient client = new WebClient())
        {
            client.DownloadStringCompleted += (s, ev) =>
            {
                // A non-null Error covers network failures and HTTP error statuses, which reject
                // the promise, so Result is read only on success.
                if (ev.Error != null)
                    promise.Reject(ev.Error);
                else
                    promise.Resolve(ev.Result);
            };
            client.Credentials = CredentialCache.DefaultCredentials;
            client.DownloadStringAsync(new Uri(url));
        }

        return promise;
    }

    /// <summary>
    /// Sends mparams as a form POST through UploadValuesAsync and resolves with the reply bytes
    /// decoded as UTF-8.
    /// </summary>
    public static IPromise<string> UploadValues(string url, NameValueCollection mparams)
    {
        var promise = new Promise<string>();

        using (WebClient client = new WebClient())
        {
            client.UploadValuesCompleted += (s, ev) =>
            {
                if (ev.Error != null)
                    promise.Reject(ev.Error);
                else
                    promise.Resolve(Encoding.UTF8.GetString(ev.Result));
            };
            client.Credentials = CredentialCache.DefaultCredentials;
            client.UploadValuesAsync(new Uri(url), mparams);
        }

        return promise;
    }

    public static IPromise<string> PostDataForGameServer(string url, string reqData)
    {
        var promise = new Promise<string>();

        using (WebClient client = new WebClient())
        {
            client.Headers.Add("Content-Type", "application/json; charset=utf-8");
            // The x-sign-token header is the MD5 hash of a fixed prefix followed by reqData. The
            // header therefore matches only the exact body sent below, and any change to reqData
            // after this line would make the two disagree.
            client.Headers.Add("x-sign-token", Md5.GetHash("secret_key" + reqData));

            client.UploadDataCompleted += (s, ev) =>
            {
                if (ev.Error != null)
                    promise.Reject(ev.Error);
                else
                    promise.Resolve(Encoding.UTF8.GetString(ev.Result));
            };
            client.Credentials = CredentialCache.DefaultCredentials;
            client.UploadDataAsync(new Uri(url), Encoding.UTF8.GetBytes(reqData));
        }

        return promise;
    }

    /// <summary>
    /// Behaves like PostDataForGameServer, but without the x-sign-token header.
    /// </summary>
    public static IPromise<string> PostData(string url, string reqData)
    {
        var promise = new Promise<string>();

        using (WebClient client = new WebClient())
        {
            client.Headers.Add("Content-Type", "application/json; charset=utf-8");

            client.UploadDataCompleted += (s, ev) =>
            {
                if (ev.Error != null)
                    promise.Reject(ev.Error);
                else
                    promise.Resolve(Encoding.UTF8.GetString(ev.Result));
            };
            client.Credentials = CredentialCache.DefaultCredentials;
            client.UploadDataAsync(new Uri(url), Encoding.UTF8.GetBytes(reqData));
        }

        return promise;
    }
}
