// Stand-in for the MAT (Tune MobileAppTracking) Unity SDK (MATSDK.MATEvent): one event to measure, with the
// details the game fills in.
namespace MATSDK
{
	public class MATEvent
	{
		public string name;
		public int? id;
		public double? revenue;
		public string currencyCode;
		public string advertiserRefId;
		public string receipt;
		public string contentType;

		public MATEvent(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return "MATEvent(name=" + name + ", id=" + id + ", revenue=" + revenue + ", currencyCode=" + currencyCode
				+ ", advertiserRefId=" + advertiserRefId + ", receipt=" + receipt + ", contentType=" + contentType + ")";
		}
	}
}
