#pragma warning disable 1591


#if !(DOTNET || PORTABLE40 || PORTABLE || MONOTOUCH)
namespace Newtonsoft.Json.ObservableSupport
{
	/// <summary>
	/// Notifies clients that a property value is about to be changed.
	/// </summary>
	public interface INotifyPropertyChanging
	{
		/// <summary>
		/// Occurs when a property value is about to be changed.
		/// </summary>
		event PropertyChangingEventHandler PropertyChanging;
	}
}
#endif

#pragma warning restore 1591
