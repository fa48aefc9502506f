/*
 * Requests clan log entries over HTTP and turns the response into typed log objects of the generic
 * type. The request fields carry the current session id and, when the log type is found in the
 * type map, a numeric type field. ClanLogs parses the raw response once, on first read, and
 * returns the same cached list after that.
 */
using Test.StateTools;
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Log;
using Elravan.Network;
using Elravan.Server;
using Evtedor.Gui.Controllers;
using lanvetor.evtedor.clanData;
using Evtedor.Gui.Controllers.Clans;

public class ClanLogsRequest<T> : HttpRequest where T : ClanLogBase
{
    public ClanLogsRequest() : base(UrlType.ClanLogs, "Clan logs request")
    {
        
    }

    public List<T> ClanLogs
    {
        get
        {
            if (_logs == null)
            {
                // The raw response must be a JSON array. It is parsed only on the first read, so
                // later reads return the same list instance.
                var parsedLogs = (haxe.root.Array)haxe.Json.parse(_request.RawData);

                _logs = HaxeHelper.ToList<T>(parsedLogs);
            }
            return _logs;
        }
    }

    protected override List<IHttpField> GenerateRequestFields()
    {
        string sessionId = UncaughtExceptionManager.CurrentSessionInfo.SessionId;
        var fields = new List<IHttpField>();
        fields.Add(new HttpVariable("sessionId", sessionId));

        // A log type that is not in the map sends only the session id, with no type field.
        if (typeMap.ContainsKey(typeof(T)))
        {
            var type = (int)typeMap[typeof(T)];
            Tracer.Log("Type: " + type, TagType.Logic);
            fields.Add(new HttpJson("type", type));
        }

        return fields;
    }




    private JsonLoader<List<T>> _loader;
    private List<T> _logs;

    /// <summary>
    /// Maps each supported log class to the type value sent to the server, for example DonateLog to
    /// ClanLogType.Donate.
    /// </summary>
    private Dictionary<Type, ClanLogType> typeMap = new Dictionary<Type, ClanLogType> { { typeof(DonateLog), ClanLogType.Donate}, { typeof(DamageLog), ClanLogType.Damage  } , { typeof(SpeedupLog), ClanLogType.Speedup } };
}
