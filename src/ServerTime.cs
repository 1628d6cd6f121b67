using System;

/// <summary>
/// The server's clock. Times on the wire ("CPP time") are whole seconds since 1970-01-01; Now is this
/// machine's clock moved by the offset taken from the server's login reply.
/// </summary>
public static class ServerTime
{
	public static readonly DateTime CPP_TIME_0 = new DateTime(1970, 1, 1);

	private static TimeSpan s_offset = TimeSpan.Zero;

	public static DateTime Now
	{
		get { return DateTime.UtcNow + s_offset; }
	}

	/// <summary>
	/// Takes the server's current time (CPP time) so that Now follows the server's clock.
	/// </summary>
	public static void SetServerTime(int serverCPPTime)
	{
		s_offset = CPPTime2DateTime(serverCPPTime) - DateTime.UtcNow;
	}

	public static int DateTime2CPPTime(DateTime time)
	{
		return (int)(time - CPP_TIME_0).TotalSeconds;
	}

	public static DateTime CPPTime2DateTime(int seconds)
	{
		return CPP_TIME_0.AddSeconds(seconds);
	}
}
