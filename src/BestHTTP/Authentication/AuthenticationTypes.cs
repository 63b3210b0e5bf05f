namespace BestHTTP.Authentication
{
	/// <summary>
	/// Authentication type values as registered at http://www.iana.org/assignments/http-authschemes/http-authschemes.xhtml
	/// </summary>
	public enum AuthenticationTypes
	{
		/// <summary>
		/// Not supported or unknow authentication scheme.
		/// </summary>
		Unknown,

		/// <summary>
		/// Basic authentication
		/// </summary>
		Basic,

		/// <summary>
		/// Digest authentication
		/// </summary>
		Digest
	}
}
