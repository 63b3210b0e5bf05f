namespace Newtonsoft.Json
{
	using System;

	/// <summary>
	/// Specifies the member serialization options for the <see cref="JsonSerializer"/>.
	/// </summary>
	public enum MemberSerialization
	{
		/// <summary>
		/// All public members are serialized by default. Members can be excluded using <see cref="T:JsonIgnoreAttribute"/> or <see cref="T:NonSerializedAttribute"/>.
		/// This is the default member serialization mode.
		/// </summary>
		OptOut,

		/// <summary>
		/// Only members marked with <see cref="T:JsonPropertyAttribute"/> or <see cref="T:DataMemberAttribute"/> are serialized.
		/// This member serialization mode can also be set by marking the class with <see cref="T:DataContractAttribute"/>.
		/// </summary>
		OptIn
	}
}
