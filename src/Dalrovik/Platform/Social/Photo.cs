using System;
using UnityEngine;

namespace Dalrovik.Platform.Social
{
	/// <summary>
	/// Represents a <see cref="Person"/>'s thumbnail photo.
	/// </summary>
	public class Photo
	{
		/// <summary>
		/// The constructor is internal, so photos are built only by this assembly, which copies the
		/// data from native memory first.
		/// </summary>
		internal Photo(string personId, string providerId,Byte[] data)
		{
			this.ProviderId = providerId;
			this.PersonId = personId;
			this.Data = data;
		}

		/// <summary>
		/// The ID of the Third-Party Service the photo was returned from.
		/// </summary>
		/// <value>The provider identifier.</value>
		public string ProviderId
		{
			get;
			internal set;
		}

		/// <summary>
		/// The ID of the Person the photo is of.
		/// </summary>
		/// <value>The person identifier.</value>
		public String PersonId
		{
			get;
			internal set;
		} 

		/// <summary>
		/// The raw data that is the Photo.
		/// </summary>
		/// <value>The data.</value>
		public Byte[] Data
		{
			get;
			internal set;
		}

		/// <summary>
		/// Converts the photo to texture.
		/// </summary>
		/// <returns>The texture.</returns>
		public Texture2D ToTexture()
		{
			// The 16x16 size is a placeholder; LoadImage resizes the texture to fit the decoded
			// image.
			var tex = new Texture2D(16, 16, TextureFormat.ARGB32, false);
       		tex.LoadImage(this.Data);
			return tex;
		}

		public override string ToString ()
		{
			// Data.Length throws if Data is null.
			return string.Format ("Social.Photo - ProviderId: {0} | PersonId: {1} | Raw Data Length: {2}", ProviderId, PersonId, Data.Length);
		}
	}
}
