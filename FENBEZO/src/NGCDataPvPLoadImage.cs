using System;

[Serializable]
public class NGCDataPvPLoadImage
{
	public NGCPvPLoadImageInfo PvPUnRank;
	public NGCPvPLoadImageInfo PvPPrivate;
	public NGCPvPLoadImageInfo PvPGuild;
	public NGCPvPLoadImageInfo PvPGuildTnmt;
	public float TimeLimitShowTime;
}
