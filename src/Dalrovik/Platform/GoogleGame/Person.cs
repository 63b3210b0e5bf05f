/*
The contents of this file are automatically generated. Any modifications made 
to this file will be lost.
*/

using System;
using Dalrovik.Platform;
using Dalrovik.Platform.Social;

namespace Dalrovik.Platform.GoogleGame
{
	/// <summary>
	/// A person from Google Game.
	/// </summary>
	public sealed class Person : Dalrovik.Platform.Social.Person
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Dalrovik.Platform.GoogleGame.Person"/> class.
		/// </summary>
		public Person()
		{
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Provides a <see cref="System.String"/> that represents the current <see cref="Dalrovik.Platform.GoogleGame.Person"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the current <see cref="Dalrovik.Platform.GoogleGame.Person"/>.
		/// </returns>
		public override string ToString()
		{
			// Example output: "GoogleGame.Person - PersonId: 42 | Alias: sam".
			return string.Format("GoogleGame.Person - PersonId: {0} | Alias: {1}", PersonId, Alias);
		}

		#endregion
	}
}
