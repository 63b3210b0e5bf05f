/*
 * Read-only event record with a numeric id, a type string, string metadata and a send time.
 */
using System;
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    public interface IEvent
    {
        long Id { get; }
        string Type { get; }
        Dictionary<string, string> Metadata { get; }
        DateTime Sent { get; }
    }
}
