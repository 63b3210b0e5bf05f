/*
 * Describes a multi-scene set as a bridge name string and a list of scenes.
 */
using System.Collections.Generic;

namespace Dalrovik.Guts.MultiScenes
{
	public interface IMultiScene
	{
		string Bridge
		{
			get;
		}

		List<Scene> Scenes
		{
			get;
		}
	}
}
