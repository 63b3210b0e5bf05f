/*
 * Two-phase load with Setup and Begin, and matching status bits Setup (1) and Begin (2).
 */
namespace Dalrovik.Guts.Loading
{
	[System.Flags]
	public enum LoadableFlags
	{
		None = 0,
		Setup = 1 << 0,
		Begin = 1 << 1,
	};

	public interface ILoadable
	{
		LoadableFlags LoadableStatus
		{
			get;
			set;
		}

		void Setup();
		void Begin();
	}
}
