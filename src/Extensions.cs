using System;
using System.IO;
using SimpleJson;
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

public static class JsonObjectExtension
{
	public const int SUCCESS_CODE = 200;

	/// <summary>A reply without the success code.</summary>
	public static bool IsError(this JsonObject reply)
	{
		object code;
		return !reply.TryGetValue("code", out code) || Convert.ToInt32(code) != SUCCESS_CODE;
	}

	/// <summary>Shows a failed or missing reply's error in the message box; true when there was one.</summary>
	public static bool StandardErrorHandler(this JsonObject reply)
	{
		if (reply != null && !reply.IsError())
		{
			return false;
		}
		object error = null;
		if (reply == null || !reply.TryGetValue("error", out error))
		{
			error = "ERR_CONNECT";
		}
		Singleton<MenuMessageBox>.ins.Show(error.ToString(), string.Empty, UIWidget.Pivot.Center, null);
		return true;
	}
}

public static class TimeSpanExtension
{
	/// <summary>The two largest units of a span, e.g. "2 days 5 hours", in the player's language.</summary>
	public static string LocalizedShortString(this TimeSpan span)
	{
		if (span.TotalDays >= 1)
		{
			return string.Format(StringExtension.ToLoc("TIME_DAYS_HOURS"), span.Days, span.Hours);
		}
		if (span.TotalHours >= 1)
		{
			return string.Format(StringExtension.ToLoc("TIME_HOURS_MINUTES"), span.Hours, span.Minutes);
		}
		return string.Format(StringExtension.ToLoc("TIME_MINUTES"), Math.Max(span.Minutes, 1));
	}
}
