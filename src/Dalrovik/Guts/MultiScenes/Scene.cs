namespace Dalrovik.Guts.MultiScenes
{
	/// <summary>
	/// One scene of an IMultiScene.
	/// </summary>
	public class Scene
	{
	}
}
