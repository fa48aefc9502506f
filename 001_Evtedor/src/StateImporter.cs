/*
 * Fetches and overwrites player and clan state through PromiseNetworking. Player calls go to the
 * devtools URL from GetBaseUrl as signed posts naming methodId and params. Clan calls post to the
 * clan schema API under the active base URL. Fetched state is re-serialized as pretty-printed JSON
 * by SerializeJson. Bodies are built by string concatenation, so userId and state must already be
 * valid JSON fragments.
 */
using System.Collections.Generic;
using System.Text;
using JsonFx.Json;
using Elravan.Log;
using RSG;
using Elravan.Auth;

public class StateImporter
{
    public StateImporter()
    {

    }

    public IPromise<string> GetState(string userId)
    {
        // userId is spliced in unquoted, so "42" produces ..."userId":42}}}, and a non-numeric id
        // must arrive already quoted.
        var requestBody = @"{""method"":""exec"",""params"":{""methodId"":""editState"",""params"":{""state"":{},""userId"":" + userId + @"}}}";
        return PromiseNetworking.PostDataForGameServer(GetBaseUrl(), requestBody).Then(s =>
        {
            // The reply's params.state is returned as indented JSON. A missing key or wrong type
            // throws inside Then, which ends in the Catch below, and every error is logged with
            // the NETWORK tag.
            var result = JsonReader.Deserialize<Dictionary<string, object>>(s);
            var innerResult = ((Dictionary<string, object>)result["params"]);
            return SerializeJson(innerResult["state"]);
        }).Catch(e =>
        {
            Tracer.LogError(e.ToString(), TagType.NETWORK);
        });
    }

    /// <summary>
    /// Fetches a clan's state from the clan API at the game server's address and returns its "result" as indented JSON.
    /// </summary>
    public IPromise<string> GetClanState(string clanId)
    {
        var requestBody = @"{""method"":""download""}";
        return PromiseNetworking.PostData(Evtedor.Configuration.Config.Instance.ActiveBaseUrl + "/schema_api/1/clans/" + clanId, requestBody).Then(s => {
            var result = JsonReader.Deserialize<Dictionary<string, object>>(s);

            // If the reply has no "result" key, KeyNotFoundException is thrown here and handled by
            // the Catch below.
            return SerializeJson(result["result"]);
        }).Catch(e =>
        {
            Tracer.LogError(e.ToString(), TagType.NETWORK);
        });
    }

    public IPromise LoadClanState(string clanId, string state)
    {
        // state is inserted verbatim as params.state, so it must be JSON value text. The reply
        // body is ignored.
        var requestBody = @"{""method"":""upload"", ""params"":{""state"":" + state + "}} ";
        return PromiseNetworking.PostData(Evtedor.Configuration.Config.Instance.ActiveBaseUrl + "/schema_api/1/clans/" + clanId, requestBody).Then((s) =>
        {
            return Promise.Resolved();
        }).Catch(e =>
        {
            Tracer.LogError(e.ToString(), TagType.NETWORK);
        });
    }

    /// <summary>
    /// Returns the deserialized AuthData once the request has finished, or null if the reply
    /// deserializes to null or the request fails.
    /// </summary>
    public AuthData DownloadAuthData(string userId)
    {
        var requestBody = @"{""method"":""exec"",""params"":{""methodId"":""downloadAuthData"",""params"":{""userId"":" + userId + @"}}}";

        AuthData result = null;
        bool requestCompleted = false;
        bool requestFailed = false;
        PromiseNetworking.PostDataForGameServer(GetBaseUrl(), requestBody).Then( (s) =>
        {
            Tracer.Log("Downloaded AuthData", TagType.AUTH);

            AuthData deserializeResult = JsonReader.Deserialize<AuthData>(s);
            if (deserializeResult != null)
            {
                Tracer.Log("Downloaded AuthData Valid!", TagType.AUTH);
                result = deserializeResult;
            }
            else
            {
                Tracer.Log("Downloaded AuthData INVALID!", TagType.AUTH);
            }
            requestCompleted = true;
        }).Catch(e =>
        {
            requestFailed = true;
            Tracer.Log("Download AuthData FAILED!", TagType.AUTH);
            Tracer.LogError(e.ToString(), TagType.NETWORK);
        });

        while (!requestCompleted && !requestFailed) { }

        return result;
    }

    /// <summary>
    /// Sends the same editState call as GetState, but with the given state spliced in. The reply is
    /// ignored, and failures are left for the caller to handle on the returned promise.
    /// </summary>
    public IPromise LoadState(string userId, string state)
    {
        var requestBody = @"{""method"":""exec"",""params"":{""methodId"":""editState"",""params"":{""state"":" + state + @",""userId"":" + userId + @"}}}";
        return PromiseNetworking.PostDataForGameServer(GetBaseUrl(), requestBody).Then((s) =>
        {
            return Promise.Resolved();
        });
    }

    public string SerializeJson(object value)
    {
        var settings = new JsonWriterSettings { PrettyPrint = true };
        var sb = new StringBuilder();
        // Disposing the writer before reading sb makes sure all pretty-printed output has been
        // written into the buffer.
        using (var writer = new JsonWriter(sb, settings))
        {
            writer.Write(value);
        }
        return sb.ToString();
    }

    private string GetBaseUrl()
    {
        string url = string.Empty;
        if(Evtedor.Configuration.Config.Instance.ResourceLoaderType != Elravan.Evtedor.Resources.ResourceLoaderType.AuthServer)
        {
            url = Evtedor.Configuration.Config.Instance.ActiveBaseUrl.Replace("3000", "3001");
        }
        else
        {
            url = Evtedor.Configuration.Config.Instance.ActiveBaseUrl.Replace("http://", "http://admin.");
        }
        return url + "/admin/support/devtools";
    }
}
