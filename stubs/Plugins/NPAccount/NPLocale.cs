// Stand-in for the platform account SDK (WELVIVIK.NPLocale): the languages the SDK's screens can show.
namespace WELVIVIK
{
	public enum NPLocale
	{
		KO_KR,
		EN_US,
		FR_FR,
		DE_DE,
		ZH_CN,
		ZH_TW,
		JA_JP,
		PT_PT,
		ES_ES
	}
}
