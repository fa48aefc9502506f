/*
 * Resolves an external key to a server user id. GetUserId asks link_users for users linked under
 * LinkCodes.ODIN. ProcessLinkingResponse then either resolves with the first linked id or, on an
 * empty "{}" reply, registers a new user, links the key and resolves with the new id. URLs come
 * from GetBaseUrl, and register and create_link carry MD5 values from GetSig and GetLinkKey.
 */
using JsonFx.Json;
using Elravan.Server.Result;
using Elravan.Social;
using Elravan.Utils;
using RSG;
using System;
using System.Collections.Specialized;

public class UserProvider
{
    public UserProvider()
    {
    }

    public IPromise<string> GetUserId(string key)
    {
        Func<string, IPromise<string>> next = response =>
        {
            return ProcessLinkingResponse(key, response);
        };

        // links is URL-encoded JSON {"ODIN":["key"]} with key inserted raw, so key must not
        // contain quotes or characters that break the JSON or the URL.
        return PromiseNetworking.DownloadString(GetBaseUrl("link_users") + "&links={%22ODIN%22:[%22" + key + "%22]}").Then(next);
    }

    private Promise<string> ProcessLinkingResponse(string key, string response)
    {
        Promise<string> promise = new Promise<string>();

        // Only the exact text "{}" means no linked user; any other reply is parsed as a map from
        // link code to a map of ids.
        if (response == "{}")
        {
            Func<AuthResult, IPromise> makeLinks = response2 =>
            {
                return MakeLinks(key, response2);
            };

            Func<AuthResult, IPromise> setUserId = authResult =>
            {
                promise.Resolve(authResult.UserId);
                return Promise.Resolved();
            };

            // ThenAll starts link creation and resolves the id in the same step, so callers may
            // get the id before the link exists. If registration fails, promise is rejected; a
            // later link failure finds promise already resolved and is dropped.
            CreateUser(key).ThenAll(authResult => new IPromise[]
            {
                    makeLinks(authResult),
                    setUserId(authResult)
            }).Catch(ex =>
            {
                // RSG does not allow rejecting a promise that is already settled, so the state is
                // checked first.
                if (promise.CurState == PromiseState.Pending)
                {
                    promise.Reject(ex);
                }
            });
        }
        else
        {
            var data = JsonReader.Deserialize<System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>>(response);

            // This resolves with the first value in enumeration order. An empty inner map falls
            // through to the "User not found" rejection, and a missing code key throws
            // KeyNotFoundException.
            foreach (var value in data["ODIN"])
            {
                promise.Resolve(value.Value);
                return promise;
            }
            promise.Reject(new Exception("User not found"));
        }

        return promise;
    }

    private IPromise MakeLinks(string key, AuthResult authResult)
    {
        return CreateLinks(authResult.UserId, LinkCodes.ODIN, key, GetLinkKey(key), authResult.AuthKey);
    }

    private IPromise<AuthResult> CreateUser(string key)
    {
        // Registers with the key and its signature as query parameters, and deserializes the reply
        // as AuthResult.
        return PromiseNetworking.DownloadString(GetBaseUrl("register") + "&key=" + key + "&sig=" + GetSig(key)).Then(JsonReader.Deserialize<AuthResult>);
    }

    private IPromise CreateLinks(string userId, string linkCode, string linkId, string linkKey, string authKey)
    {
        NameValueCollection nvc = new NameValueCollection();
        nvc.Add("userId", userId);
        nvc.Add("linkCode", linkCode);
        nvc.Add("linkId", linkId);
        nvc.Add("linkKey", linkKey);
        nvc.Add("authKey", authKey);
        return PromiseNetworking.UploadValues(GetBaseUrl("create_link"), nvc).Then(s =>
        {
            return null;
        });
    }

    private string GetBaseUrl(string command)
    {
        // For example, "register" gives ActiveBaseUrl/register?platform=android&version=Version,
        // so callers append further parameters with "&".
        return Evtedor.Configuration.Config.Instance.ActiveBaseUrl + "/" + command +
            "?platform=android&version=" + Evtedor.Configuration.Config.Instance.Version;
    }

    private string GetSig(string key)
    {
        // The signature is the MD5 of the key followed by a fixed suffix.
        return Md5.GetHash(key + "_REGISTER_SECRET_PLACEHOLDER");
    }

    private string GetLinkKey(string linkId)
    {
        // The hash covers linkId, an underscore, LinkCodes.ODIN and a fixed suffix, in that order.
        return Md5.GetHash(linkId + "_" + LinkCodes.ODIN + " LINK_SECRET_PLACEHOLDER");
    }
}
