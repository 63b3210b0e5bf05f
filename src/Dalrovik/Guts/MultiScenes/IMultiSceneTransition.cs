/*
 * Scene transition whose in and out animations are enumerators taking a float delay.
 */
using System.Collections;

namespace Dalrovik.Guts.MultiScenes
{
	public interface IMultiSceneTransition
	{
		IEnumerator AnimateIn(float delay);
		IEnumerator AnimateOut(float delay);
	}
}
