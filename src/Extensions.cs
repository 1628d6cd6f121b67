using System.IO;
using CodeTitans.JSon.Reflection;

public static class SerializeExtension
{
	/// <summary>
	/// Reads protobuf bytes as a T.
	/// </summary>
	public static T FromProtoBuff<T>(this byte[] bytes)
	{
		using (MemoryStream stream = new MemoryStream(bytes))
		{
			return ProtoBuf.Serializer.Deserialize<T>(stream);
		}
	}

	/// <summary>
	/// Reads JSON text as a T through its JSonMember members.
	/// </summary>
	public static T FromJSonString<T>(this string json)
	{
		return JSonReader.Read<T>(json);
	}
}

public static class StringExtension
{
	/// <summary>
	/// The localized text of a key.
	/// </summary>
	public static string ToLoc(string key)
	{
		return Localization.instance.Get(key);
	}
}
