/*
 * Runs a clan log request as a rating task. Start creates the request and passes its completion or
 * error to the Complete or Error callback, with the task itself as the argument. GetUsers returns
 * the distinct user ids from the loaded logs, or an empty array before Start.
 */
using System;
using System.Linq;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Gui.Controllers;
using lanvetor.evtedor.clanData;


public class LoadClanLogsTask<T> : IRatingTask, ClanUserListProvider where T: ClanLogBase
{
    private string[] _users;


    public void Start()
    {
        Request = new ClanLogsRequest<T>();
        // Complete and Error are called without a null check, so both must be set before the
        // request finishes.
        Request.Complete += request => Complete(this);
        Request.Error += request => Error(this);
        Request.Start();
    }


    public void Stop()
    {
        if (Request != null)
        {
            Request.Stop();
        }
    }


    public ClanLogsRequest<T> Request { get; private set; }


    public string[] GetUsers()
    {
        if (Request != null)
        {
            return Request.ClanLogs.Select(log => log.userId).Distinct().ToArray();
        }
        return new string[0];
    }


    public Action<IRatingTask> Complete { get; set; }
    public Action<IRatingTask> Error { get; set; }
}
