// Stand-in for the engine test framework's IntegrationTest, written for this project: tests report
// Pass/Fail for their GameObject, and the host reads the result back.
using System.Collections.Generic;
using UnityEngine;

public static class IntegrationTest
{
    private class Result
    {
        public bool Failed;
        public string FailReason;
    }

    private static readonly object s_lock = new object();
    private static readonly Dictionary<GameObject, Result> s_results = new Dictionary<GameObject, Result>();

    public static void Pass(GameObject go)
    {
        lock (s_lock)
        {
            Get(go);
        }
    }

    /// <summary>Any Fail outweighs every Pass; the first Fail's reason is kept (reason may be null).</summary>
    public static void Fail(GameObject go, string reason)
    {
        lock (s_lock)
        {
            Result result = Get(go);
            if (!result.Failed)
            {
                result.Failed = true;
                result.FailReason = reason;
            }
        }
    }

    /// <summary>Whether Pass or Fail was reported for go.</summary>
    public static bool HasResult(GameObject go)
    {
        lock (s_lock)
        {
            return s_results.ContainsKey(go);
        }
    }

    /// <summary>Whether Fail was reported for go; reason is the first Fail's reason (null if none).</summary>
    public static bool HasFailed(GameObject go, out string reason)
    {
        lock (s_lock)
        {
            Result result;
            if (s_results.TryGetValue(go, out result) && result.Failed)
            {
                reason = result.FailReason;
                return true;
            }

            reason = null;
            return false;
        }
    }

    private static Result Get(GameObject go)
    {
        Result result;
        if (!s_results.TryGetValue(go, out result))
        {
            result = new Result();
            s_results.Add(go, result);
        }

        return result;
    }
}
