using System;

/// <summary>
/// 서버의 Unix time stamp (1970-01-01 UTC 부터의 초) 와 로컬 시각 (DateTime / DateTime.Ticks) 변환.
/// 게임은 DateTime.Now 와 비교하므로 로컬 시각으로 바꾼다.
/// </summary>
public static class ComBSTimeConverter
{
	private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static DateTime DateTimeFromUnixTimeStamp(long timeStamp_)
	{
		return UnixEpoch.AddSeconds(timeStamp_).ToLocalTime();
	}

	public static long DateTimeTickFromUnixTimeStamp(long timeStamp_)
	{
		return DateTimeFromUnixTimeStamp(timeStamp_).Ticks;
	}

	public static long UnixTimeStampFromDateTimeTick(long tick_)
	{
		DateTime local = new DateTime(tick_, DateTimeKind.Local);
		return (long)(local.ToUniversalTime() - UnixEpoch).TotalSeconds;
	}
}
