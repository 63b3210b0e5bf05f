#pragma warning disable 1591


#if !(DOTNET || PORTABLE40 || PORTABLE || MONOTOUCH)
namespace Newtonsoft.Json.ObservableSupport
{
	/// <summary>
	/// Represents the method that will handle the <see cref="INotifyCollectionChanged.CollectionChanged"/> event.
	/// </summary>
	/// <param name="sender">The object that publishes the event.</param>
	/// <param name="e">The event data.</param>
	public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
#endif

#pragma warning restore 1591
