/*
 * Models a rectangular map cell that groups objects by Race and then by ID, keeps eight neighbor
 * slots and per-neighbor on/off lists, and toggles its objects' GameObjects active. When a pivot
 * object enters, sectors are switched using the on/off info from its previous sector toward its
 * current one. FLSectorMgr decides which of the sectors to turn off are still needed by other
 * pivots. Without such info, the old neighborhood is turned off and the new one turned on.
 * GetObjects gathers the objects of a sector and its neighbors.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SolriRel {
	public class FLSector {
		
		public enum NEIGHBOR_TYPE
		{
			LEFT	= 0
			, RIGHT
			, UP
			, DOWN
			, LEFT_UP
			, LEFT_DOWN
			, RIGHT_UP
			, RIGHT_DOWN
			, END
		}
		
		int 		index;
		/// <summary>
		/// Outline drawn by UpdateGizmo. rect.y is the top edge on the z axis, and the cell extends
		/// toward smaller z.
		/// </summary>
		Rect		rect;
		
		int			xPos;
		int			yPos;
		
		/// <summary>
		/// Slots indexed by NEIGHBOR_TYPE, which the constructor fills with null; a null slot means
		/// there is no neighbor on that side.
		/// </summary>
		List<FLSector>		neighborSectorList	= new List<FLSector>();
		List<FLSectorOnOffInfo>	neighborOnOffList = new List<FLSectorOnOffInfo>();
		/// <summary>
		/// Maps Race to ID to object. Only the Race values passed to the constructor ever become
		/// keys, so Enter, Register and Exit ignore objects of other races.
		/// </summary>
		Dictionary<int, Dictionary<int, FLSectorObject>>	objectGroupHash = new Dictionary<int, Dictionary<int, FLSectorObject>>();
		
		public FLSector( int index, Rect rect, List<int> sectorObjectTypes ) {
			this.index	= index;
			this.rect	= rect;
			
			for ( int i = 0; i < (int)NEIGHBOR_TYPE.END; i++ ) {
				neighborSectorList.Add(null);
			}
			
			for ( int i = 0; i < (int)NEIGHBOR_TYPE.END; i++ ) {
				neighborOnOffList.Add(null);
			}
			
			foreach( int type in sectorObjectTypes ) {
				Dictionary<int, FLSectorObject> objectHash = new Dictionary<int, FLSectorObject>();
				
				objectGroupHash.Add(type, objectHash);
			}
		}
		
		public List<FLSector> NeighborSectorList
		{
			get
			{
				return neighborSectorList;
			}
		}
		
		public int Index
		{
			get
			{
				return index;
			}
		}
		
		/// <summary>
		/// Defaults to false, so objects added by Enter to a new sector are deactivated until
		/// SetEnable(true) runs.
		/// </summary>
		private bool enable;
		public bool Enable
		{
			get
			{
				return enable;
			}
		}
		
		/// <summary>
		/// Adds the object only once. A duplicate ID or an unknown Race does nothing at all,
		/// including no on/off switching.
		/// </summary>
		public void Enter( FLSectorObject secObj ) {
			if ( this.objectGroupHash.ContainsKey( secObj.Race ) ) {
				Dictionary<int, FLSectorObject> objectHash = this.objectGroupHash[secObj.Race];
				
				if ( objectHash.ContainsKey( secObj.ID) == false ) {
					objectHash.Add( secObj.ID , secObj );
					secObj.SetSector( this );
					
					if ( this.enable == false ) {
						secObj.SetEnable( false );
					}
					
					// Pivot objects need a PreSector, because it is dereferenced here without a
					// null check.
					if ( secObj.IsPivot ) {
						FLSectorOnOffInfo onOffInfo = secObj.PreSector.GetSectorOnOffInfo(secObj.CurSector);

						if ( onOffInfo != null ) {
							foreach ( FLSector sector in onOffInfo.OnList ) {
								sector.SetEnable(true);
							}
							
							// A null result disables the whole off list. Otherwise only the
							// entries whose flag is true are disabled, matched index for index
							// with OffList.
							List<bool>	offListEnableCheck = FLSectorMgr.Instance.GetOffListCompareOtherPivot(secObj, onOffInfo.OffList);
							
							if ( offListEnableCheck == null ) {							
								foreach( FLSector sector in onOffInfo.OffList ) {
									sector.SetEnable(false);
								}
							}
							else {							
								for ( int i = 0; i < onOffInfo.OffList.Count; i++ ) {
									if ( offListEnableCheck[i] ) {
										onOffInfo.OffList[i].SetEnable(false);
									}
								}
							}
						}
						// 해당 섹터간에 On/Off 정보가 없으면 이전 섹터와 인근 섹터는 삭제 하고, 현재 지점에 해당하는 섹터와 인근 섹터 만 활성화 시킨다.
						else {
							secObj.PreSector.SetEnable(false);
							
							foreach( FLSector sector in secObj.PreSector.NeighborSectorList ) {
								if ( sector != null ) sector.SetEnable(false);
							}
							
							secObj.CurSector.SetEnable(true);
							
							foreach( FLSector sector in secObj.CurSector.NeighborSectorList ) {
								if ( sector != null ) sector.SetEnable(true);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Example: rect x 0, y 10, width 4, height 5 draws a yellow box at height 0, from x 0 to 4
		/// and from z 10 down to 5.
		/// </summary>
		public void UpdateGizmo() {
			Gizmos.color = Color.yellow;
			
			Gizmos.DrawLine( new Vector3( rect.x, 0.0f, rect.y), new Vector3( rect.x + rect.width, 0.0f, rect.y ) );
			Gizmos.DrawLine( new Vector3( rect.x + rect.width, 0.0f, rect.y), new Vector3( rect.x + rect.width, 0.0f, rect.y - rect.height ) );
			Gizmos.DrawLine( new Vector3( rect.x, 0.0f, rect.y), new Vector3( rect.x, 0.0f, rect.y - rect.height ) );
			Gizmos.DrawLine( new Vector3( rect.x, 0.0f, rect.y - rect.height), new Vector3( rect.x + rect.width, 0.0f, rect.y - rect.height ) );
		}
		
		/// <summary>
		/// Like Enter, but it only records the object: no deactivation and no pivot switching. It
		/// also tolerates a null group dictionary.
		/// </summary>
		public void Register( FLSectorObject secObj ) {
			if ( this.objectGroupHash.ContainsKey( secObj.Race ) ) {
				Dictionary<int, FLSectorObject> objectHash = this.objectGroupHash[secObj.Race];
				
				if (objectHash != null && (objectHash.ContainsKey( secObj.ID) == false) ) {
					objectHash.Add( secObj.ID , secObj );
					secObj.SetSector( this );
				}
			}
		}
		
		public void Exit( FLSectorObject secObj ) {
			if ( this.objectGroupHash.ContainsKey( secObj.Race ) ) {
				Dictionary<int, FLSectorObject> objectHash = this.objectGroupHash[secObj.Race];
				
				if ( objectHash.ContainsKey(secObj.ID) ) {
					objectHash.Remove( secObj.ID );
				}
			}
		}
		
		/// <summary>
		/// A null argument matches any empty neighbor slot, so the call returns true unless every
		/// slot is filled.
		/// </summary>
		public bool IsContainNeighborSector( FLSector sector, bool checkSelfSector ) {
			foreach( FLSector sec in neighborSectorList ) {
				if ( sector == sec ) {
					return true;
				}
			}
			
			if ( checkSelfSector && sector == this ) {
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Scans the on/off slots in order for the one whose DestSector is the given sector, and
		/// returns null when none matches.
		/// </summary>
		public FLSectorOnOffInfo GetSectorOnOffInfo(FLSector sector) {
			foreach( FLSectorOnOffInfo info in neighborOnOffList ) {
				if ( info != null ) {			
					if ( info.DestSector == sector) {
						return info;
					}
				}
			}
			
			return null;
		}
		
		public void SetNeighborSector( NEIGHBOR_TYPE type, FLSector sector ) {
			this.neighborSectorList[(int)type] = sector;
		}
		
		public void SetNeighborOnOff( NEIGHBOR_TYPE type, FLSectorOnOffInfo onOff ) {
			this.neighborOnOffList[(int)type] = onOff;
		}
		
		/// <summary>
		/// Stores the caller's list itself, so later changes to that list show up here, and slot
		/// indexing then depends on its layout.
		/// </summary>
		public void SetNeighborSectorList(List<FLSector> neighborSectorList)
		{
			this.neighborSectorList = neighborSectorList;
		}
		
		public List<FLSector> GetNeighborSectorList()
		{
			return neighborSectorList;
		}
		
		/// <summary>
		/// Sets the active state of every object's GameObject. The enable flag is updated inside
		/// the group loop, so a sector built with no object types keeps its previous flag.
		/// </summary>
		public void SetEnable( bool enable ) {
			foreach(Dictionary<int, FLSectorObject> objectGroup in objectGroupHash.Values) {
				foreach(FLSectorObject obj in objectGroup.Values) {
					obj.GO.SetActive( enable );
				}
				
				this.enable = enable;
			}
		}
		
		public void FindSector( FLSector preSector ) {
			
		}
		
		/// <summary>
		/// For a pivot that has a current sector, first disables the sectors FLSectorMgr reports as
		/// not covered by any other pivot, then removes the object.
		/// </summary>
		public void Destory( FLSectorObject secObj ) {
			if ( objectGroupHash.ContainsKey(secObj.Race) ) {
				Dictionary<int, FLSectorObject> objectHash = objectGroupHash[secObj.Race];
				
				if ( secObj.IsPivot && secObj.CurSector != null ) {
					List<FLSector> destSectorList = FLSectorMgr.Instance.GetNotContainSectorOtherPivot( secObj );
					
					if ( destSectorList != null ) {
						foreach( FLSector destSector in destSectorList ) {
							if ( destSector != null ) {
								destSector.SetEnable(false);
							}
						}
					}
				}
				
				if ( objectHash.ContainsKey(secObj.ID) ) {
					objectHash.Remove( secObj.ID );
				}
			}
		}
		
		/// <summary>
		/// This sector's objects of the given type come first, then each non-null neighbor's in
		/// slot order, with nothing deduplicated. Example: 2 objects here and 3 in the LEFT
		/// neighbor give 5.
		/// </summary>
		public List<FLSectorObject> GetObjects( int type ) {
			List<FLSectorObject> _objectList = new List<FLSectorObject>();
			Dictionary<int, FLSectorObject> objectHash;
			
			if ( objectGroupHash.ContainsKey( type ) ) {
				objectHash = objectGroupHash[type];
				
				foreach ( FLSectorObject secObj in objectHash.Values ) {
					_objectList.Add( secObj );
				}
			}
			
			foreach( FLSector sector in neighborSectorList ) {
				if ( sector == null ) continue;
				objectHash = sector.GetObjectsOrigin( type );
				
				if ( objectHash != null ) {
					foreach ( FLSectorObject secObj in objectHash.Values ) {
						_objectList.Add( secObj );
					}
				}
			}
			
			return _objectList;
		}
		
		public List<FLSectorObject> GetObjects() {
			return null;
		}
		
		
		/// <summary>
		/// Returns the live dictionary, not a copy, so changes made by callers affect this sector.
		/// Returns null for an unregistered type.
		/// </summary>
		public Dictionary<int, FLSectorObject> GetObjectsOrigin( int type ) {
			if ( objectGroupHash.ContainsKey( type ) ) {
				return objectGroupHash[type];
			}
			
			return null;
		}
		
		public void DebugToString() {
			for ( int i = 0; i < (int)NEIGHBOR_TYPE.END; i++ ) {
				FLSector _neighborSector = neighborSectorList[i];
				
				if ( _neighborSector != null ) {
					continue;
				}
			}

			
			for ( int i = 0; i < (int)NEIGHBOR_TYPE.END; i++ ) {
				if ( neighborOnOffList[i] != null ) {
					foreach( FLSector sector in neighborOnOffList[i].OnList ) {
					}
					
					foreach( FLSector sector in neighborOnOffList[i].OffList ) {
					}
				}
			}
		}
	}
}
