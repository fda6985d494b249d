/*
 * Holds the sectors to switch on and off for a move into destSector. FLSector.Enter turns on all
 * of OnList and filters OffList through FLSectorMgr.
 */
using System.Collections.Generic;

namespace SolriRel {
	public class FLSectorOnOffInfo {
		FLSector destSector;
		
		public List<FLSector>		OnList	= new List<FLSector>();
		public List<FLSector>		OffList	= new List<FLSector>();
		
		public FLSectorOnOffInfo(FLSector destSector) {
			this.destSector = destSector;
		}
		
		public FLSector DestSector
		{
			get
			{
				return destSector;
			}
		}
		
		public void AddOn( FLSector sector ) {
			OnList.Add( sector );
		}
		
		public void AddOff( FLSector sector ) {
			OffList.Add( sector );
		}
	}
}
