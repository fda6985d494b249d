using System;

namespace SolriRel
{
	// ローカライズテキスト 1 行 (ID 順に並べて二分探索する)
	[Serializable]
	public class FLDBLocalTextInfo
	{
		public int ID;
		public string Text;

		public FLDBLocalTextInfo()
		{
		}

		public FLDBLocalTextInfo(int ID)
		{
			this.ID = ID;
		}
	}
}
