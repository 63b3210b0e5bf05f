/*
 * Supplies the client build version and server environments keyed by name.
 */
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    public interface IBeastConfig
	{
        string ClientBuildVersion { get; }
		Dictionary<string, BeastServerEnvironment> Environments { get; }
	}
}
