/*
 * Reports whether loading may begin, and loads a named GameObject under a parent as a routine,
 * with an optional layer and start, active and scene flags.
 */
using UnityEngine;
using Dalrovik.Platform.Coroutines;

public interface IMultiSceneControllerDelegate
{
    bool ReadyToLoad { get; }
    IReturnRoutine<GameObject> LoadGameObject(string name, Transform parent, int? layer, bool start, bool active, bool assumeScene);
}
