/*
 * Splits a rectangle of the XZ plane into a row-major grid of FLSector cells, files each
 * FLSectorObject into the cell under its position, and switches on only the cells at and around
 * pivot objects. Initialize must run first. It sizes the grid, builds the cells, links each cell
 * to up to eight neighbours and precomputes which cells turn off and on when moving to each
 * neighbour. Then it registers the objects. After that, FLSectorObject.Update calls SetCoordinate
 * to move an object between cells, and the pivot queries compare one pivot's neighbourhood with
 * the others'.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SolriRel
{
	public class FLSectorMgr
	{
	    #region singleton.

		/// <summary>
		/// Created on the first read of Instance; the private constructor allows no other instance.
		/// </summary>
		private static volatile FLSectorMgr instance = null;
		private FLSectorMgr() {}

		public static FLSectorMgr Instance
		{
			get 
			{
				if (instance == null)
				{
					instance = new FLSectorMgr();
				}

				return instance;
			}
		}

		#endregion

		#region Variable.

		/// <summary>
		/// Grid origin and extent: x is the left edge and y the top z value, and rows are counted
		/// away from it.
		/// </summary>
		private Rect size = new Rect();
		private float sWidth = 0.0f;
		private float sHeigth = 0.0f;
		private int sXCnt = 0;
		private int sYCnt = 0;
		private bool isChangeObjNameBySectorInEditor = false;
		private List<FLSectorObject> pivotList = new List<FLSectorObject>();
		private List<int> sectorObjectTypes = new List<int>();

		private Dictionary<int, FLSector> sectorList = new Dictionary<int, FLSector>();
		private Dictionary<int, FLSectorObject> totalObjList = new Dictionary<int, FLSectorObject>();

		/// <summary>
		/// Set by Initialize; UpdateGizmo, SetCoordinate and Destroy return early until then.
		/// </summary>
		private bool isInitialize = false;

		public List<FLSectorObject> PivotList
		{
			get { return pivotList; }
		}

		public Dictionary<int, FLSectorObject> TotalObjList
		{
			get { return totalObjList; }
		}

		public bool IsChangeObjNameBySectorInEditor { get { return isChangeObjNameBySectorInEditor; } }
		public bool IsInitialize { get { return isInitialize; } }

		#endregion

		#region Method.

		/// <summary>
		/// Returns true. sectorObjectList is iterated, so it must not be null, and a null
		/// sectorObjectTypes is replaced by the distinct Race values of that list. A second call
		/// clears the cells, the pivots and the object map, then rebuilds them.
		/// </summary>
		public bool Initialize(Rect size, float sWidth, float sHeigth, List<int> sectorObjectTypes, List<FLSectorObject> sectorObjectList, bool isChangeObjNameBySectorInEditor)
		{
			this.sWidth = sWidth;
			this.sHeigth = sHeigth;

			this.size = size;
			// Pads the extent to a whole number of cells. Width 25 with sWidth 10 adds (10 - 5) %
			// 10 = 5, giving 30 and three columns; width 20 adds (10 - 0) % 10 = 0 and stays 20.
			this.size.width += (sWidth - this.size.width % sWidth) % sWidth;
			this.size.height += (sHeigth - this.size.height % sHeigth) % sHeigth;

			this.isChangeObjNameBySectorInEditor = isChangeObjNameBySectorInEditor;

			sXCnt = (int)(this.size.width / sWidth);
			sYCnt = (int)(this.size.height / sHeigth);

			if (sectorObjectTypes == null)
				this.sectorObjectTypes = GetSectorObjectTypes(sectorObjectList);
			else
				this.sectorObjectTypes = sectorObjectTypes;

			sectorList.Clear();
			pivotList.Clear();
			totalObjList.Clear();
			// Neighbour links need every cell to exist, and registration enables cells through
			// those links.
			CreateSector();
			CreateNeighborSector();
			RegisterObject(sectorObjectList);
			
			isInitialize = true;

			return true;
		}

		public bool Initialize(GameObject leftTopGo, GameObject rightBottomGo, float sWidth, float sHeigth, List<int> sectorObjectTypes, List<FLSectorObject> sectorObjectList, bool isChangeObjNameBySectorInEditor)
		{
			// The origin is the left-top object's x and z; width and height are the absolute x and
			// z distances to the right-bottom object.
			Rect size = new Rect(leftTopGo.transform.position.x, leftTopGo.transform.position.z, Mathf.Abs(rightBottomGo.transform.position.x - leftTopGo.transform.position.x),
				Mathf.Abs(rightBottomGo.transform.position.z - leftTopGo.transform.position.z));

			return Initialize(size, sWidth, sHeigth, sectorObjectTypes, sectorObjectList, isChangeObjNameBySectorInEditor);
		}

		#region Update.

		public void UpdateGizmo()
		{
			if(!isInitialize)
				return;

			foreach(FLSector sector in sectorList.Values)
				sector.UpdateGizmo();
		}

		public void SetCoordinate(FLSectorObject secObj)
		{
			if(!isInitialize)
				return;

			SetSector(secObj);
		}

		#endregion

		#region Register & distribute.

		/// <summary>
		/// Records the object, hides it, files it into its cell, then enables that cell and its
		/// neighbours; EnableSector reads CurSector without a null check.
		/// </summary>
		private void RegisterObject(FLSectorObject secObj)
		{
			if (!totalObjList.ContainsKey(secObj.ID))
				totalObjList.Add(secObj.ID, secObj);

			DisableObject(secObj);
			DistributeObject(secObj);
			EnableSector(secObj);
		}

		#region Disable.

		private void DisableObject(FLSectorObject secObj)
		{
			secObj.SetEnable(false);
		}

		#endregion

		#region Distribute.

		private void DistributeObject(FLSectorObject secObj)
		{
			// An index of -1, or one past the last cell, matches no key, so the object joins no
			// cell; a pivot is still added to pivotList.
			int idx = FindIndex(secObj.GO.transform.position.x, secObj.GO.transform.position.z);
			if(sectorList.ContainsKey(idx))
				sectorList[idx].Register(secObj);

			if(secObj.IsPivot)
				pivotList.Add(secObj);
		}

		#endregion

		/// <summary>
		/// Every object is hidden first (pivots ignore SetEnable) and filed into its cell; then
		/// only the pivot neighbourhoods are switched back on.
		/// </summary>
		private void RegisterObject(List<FLSectorObject> sectorObjectList)
		{
			foreach (FLSectorObject sectorObject in sectorObjectList)
			{
				if (!totalObjList.ContainsKey(sectorObject.ID))
					totalObjList.Add(sectorObject.ID, sectorObject);
			}

			DisableObject(sectorObjectList);
			DistributeObject(sectorObjectList);
			EnableSector();
		}

		#region Distribute.

		private void DistributeObject(List<FLSectorObject> sectorObjectList)
		{
			foreach (FLSectorObject sectorObject in sectorObjectList)
			{
				int idx = FindIndex(sectorObject.GO.transform.position.x, sectorObject.GO.transform.position.z);

				if (sectorList.ContainsKey(idx))
					sectorList[idx].Register(sectorObject);

				if(sectorObject.IsPivot)
					pivotList.Add(sectorObject);
			}
		}

		#endregion

		#region Disable.

		private void DisableObject(List<FLSectorObject> sectorObjectList)
		{
			foreach (FLSectorObject sectorObject in sectorObjectList)
			{
				sectorObject.SetEnable(false);
			}
		}

		#endregion

		#region Enable.

		private void EnableSector(FLSectorObject secObj)
		{
			secObj.CurSector.SetEnable(true);

			foreach (FLSector sector in secObj.CurSector.NeighborSectorList)
				if(sector != null)
					sector.SetEnable(true);
		}

		private void EnableSector()
		{
			foreach (FLSectorObject sectorObject in pivotList)
			{
				if (sectorObject.CurSector == null)
					continue;

				sectorObject.CurSector.SetEnable(true);

				foreach (FLSector sector in sectorObject.CurSector.NeighborSectorList)
					if (sector != null)
						sector.SetEnable(true);
			}
		}

		#endregion

		#endregion

		#region Initialize.

		/// <summary>
		/// Distinct Race values in first-seen order.
		/// </summary>
		private List<int> GetSectorObjectTypes(List<FLSectorObject> sectorObjectList)
		{
			List<int> tempList = new List<int>();

			foreach (FLSectorObject secObj in sectorObjectList)
			{
				if (!tempList.Contains(secObj.Race))
					tempList.Add(secObj.Race);
			}

			return tempList;
		}

		private void CreateSector()
		{
			float xCor = size.x;
			float yCor = size.y;
			int idx = 0;

			// Cells are numbered row by row, index = x + y * sXCnt. Each row's rect steps down
			// from the top edge by sHeigth, which matches the row that FindIndex computes from the
			// distance.
			for (int y = 0; y < sYCnt; y++)
			{
				for (int x = 0; x < sXCnt; x++)
				{
					Rect rect = new Rect(xCor + sWidth * x, yCor - sHeigth * y, sWidth, sHeigth);
					FLSector sector = new FLSector(idx, rect, sectorObjectTypes);

					if (!sectorList.ContainsKey(idx))
						sectorList.Add(idx, sector);

					idx++;
				}
			}
		}
		
		private void CreateNeighborSector()
		{
			int idx = 0;
			foreach (FLSector srcSector in sectorList.Values)
			{
				// Edge flags come from the row-major index. With sXCnt 3 and sYCnt 2, index 3 is
				// in column 0 of row 1: it has no left or down neighbour, but it has up, right and
				// right-up (index 1).
				idx = srcSector.Index;

				bool isLeftRange = (idx % sXCnt == 0) ? false : true;
				bool isRightRange = (idx % sXCnt == sXCnt - 1) ? false : true;
				bool isUpRange = (idx / sXCnt == 0) ? false : true;
				bool isDownRange = (idx / sXCnt == sYCnt - 1) ? false : true;

				if (isLeftRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.LEFT, GetSector(idx - 1));
				if (isRightRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.RIGHT, GetSector(idx + 1));
				if (isUpRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.UP, GetSector(idx - sXCnt));
				if (isDownRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.DOWN, GetSector(idx + sXCnt));
				if (isLeftRange && isUpRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.LEFT_UP, GetSector(idx - sXCnt - 1));
				if (isLeftRange && isDownRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.LEFT_DOWN, GetSector(idx + sXCnt - 1));
				if (isRightRange && isUpRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.RIGHT_UP, GetSector(idx - sXCnt + 1));
				if (isRightRange && isDownRange)
					srcSector.SetNeighborSector(FLSector.NEIGHBOR_TYPE.RIGHT_DOWN, GetSector(idx + sXCnt + 1));
			}

			// This pass runs after every cell has its neighbours, because GetSectorOnOffInfo reads
			// the neighbour lists of both cells.
			FLSectorOnOffInfo OffInfo = null;
			
			foreach(FLSector srcSector in sectorList.Values)
			{
				idx = srcSector.Index;

				bool isLeftRange = (idx % sXCnt == 0) ? false : true;
				bool isRightRange = (idx % sXCnt == sXCnt - 1) ? false : true;
				bool isUpRange = (idx / sXCnt == 0) ? false : true;
				bool isDownRange = (idx / sXCnt == sYCnt - 1) ? false : true;

				if (isLeftRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx - 1));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.LEFT, OffInfo);
				}
				if (isRightRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx + 1));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.RIGHT, OffInfo);
				}
				if (isUpRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx - sXCnt));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.UP, OffInfo);
				}
				if (isDownRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx + sXCnt));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.DOWN, OffInfo);
				}
				if (isLeftRange && isUpRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx - sXCnt - 1));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.LEFT_UP, OffInfo);
				}
				if (isLeftRange && isDownRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx + sXCnt - 1));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.LEFT_DOWN, OffInfo);
				}
				if (isRightRange && isUpRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx - sXCnt + 1));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.RIGHT_UP, OffInfo);
				}
				if (isRightRange && isDownRange)
				{
					OffInfo = GetSectorOnOffInfo(srcSector, GetSector(idx + sXCnt + 1));
					srcSector.SetNeighborOnOff(FLSector.NEIGHBOR_TYPE.RIGHT_DOWN, OffInfo);
				}
			}
		}

		#endregion

		#region Allotment.

		private void SetSector(FLSectorObject secObj)
		{
			// A position outside the grid gives no cell, so the object keeps its current one.
			FLSector sector = FindSector(secObj);
			if (sector == null)
				return;

			if (secObj.CurSector != sector)
			{
				sector.Enter(secObj);
				// Exit goes to PreSector after Enter, so this order relies on the old cell having
				// been shifted into PreSector, as FLSectorObject.SetSector does.
				secObj.PreSector.Exit(secObj);

				EnableObject(secObj);
			}
		}

		private FLSector FindSector(FLSectorObject secObj)
		{
			int idx = FindIndex(secObj.GO.transform.position.x, secObj.GO.transform.position.z);

			return GetSector(idx);
		}

		private void EnableObject(FLSectorObject secObj)
		{
			if (secObj.IsPivot)
			{
			}
		}

		#endregion

		public void Destroy(FLSectorObject secObj)
		{
			if (!isInitialize)
				return;

			secObj.CurSector.Destory(secObj);
			
			if(secObj.IsPivot)
			{
				// Pivots are matched by reference.
				for(int i = 0; i < pivotList.Count; i++)
				{
					if(pivotList[i] == secObj)
						pivotList.RemoveAt(i);
				}
			}

			if(totalObjList.ContainsKey(secObj.ID))
				totalObjList.Remove(secObj.ID);
		}

		#region Find.

		/// <summary>
		/// Maps a world x and z to a cell index. An x left of the origin or past the last column
		/// gives -1. The row is the absolute z distance divided by sHeigth and is not
		/// range-checked, so a row that is too far gives an index GetSector cannot find. Example:
		/// origin (0, 100), 10 by 10 cells, three columns, point (25, 85) gives column 2, row 1,
		/// index 5.
		/// </summary>
		public int FindIndex(float x, float y)
		{
			if (x < size.x)
				return -1;
			int tmpX = (int)((x - size.x) / sWidth);
			if (tmpX >= sXCnt)
				return -1;
			int tmpY = (int)(Mathf.Abs(y - size.y) / sHeigth);

			return tmpX + tmpY * sXCnt;
		}

		public FLSector GetSector(int index)
		{
			if (sectorList.ContainsKey(index))
				return sectorList[index];

			return null;
		}

		/// <summary>
		/// Returns null when there is only one pivot. Otherwise it returns one flag per OffList
		/// entry; the flag is false when a pivot in another cell still has that sector in its
		/// neighbourhood. Pivots sharing secObj's cell are skipped.
		/// </summary>
		public List<bool> GetOffListCompareOtherPivot(FLSectorObject secObj, List<FLSector> OffList)
		{
			if (pivotList.Count == 1)
				return null;

			List<bool> resultList = new List<bool>();

			for (int i = 0; i < OffList.Count; i++)
				resultList.Add(true);

			foreach (FLSectorObject pivot in pivotList)
			{
				if (pivot == secObj || pivot.CurSector == secObj.CurSector)
					continue;

				for (int i = 0; i < OffList.Count; i++)
				{
					if (pivot.CurSector.IsContainNeighborSector(OffList[i], true))
						resultList[i] = false;
				}
			}

			return resultList;
		}

		/// <summary>
		/// The same test as GetOffListCompareOtherPivot, applied to the sectors about to be
		/// switched on.
		/// </summary>
		public List<bool> GetOnListCompareOtherPivot(FLSectorObject secObj, List<FLSector> OnList)
		{
			if (pivotList.Count == 1)
				return null;

			List<bool> resultList = new List<bool>();

			for (int i = 0; i < OnList.Count; i++)
				resultList.Add(true);

			foreach (FLSectorObject pivot in pivotList)
			{
				if (pivot == secObj || pivot.CurSector == secObj.CurSector)
					continue;

				for (int i = 0; i < OnList.Count; i++)
				{
					if (pivot.CurSector.IsContainNeighborSector(OnList[i], true))
						resultList[i] = false;
				}
			}

			return resultList;
		}
		#endregion

		#region Pivot.

		public void AddPviot(FLSectorObject secObj)
		{
			
		}

		public void DeletePviot(FLSectorObject secObj)
		{

		}

		#endregion

		#region Sector On Off.

		/// <summary>
		/// Builds the move from srcSector to destSector. Off gets the source's neighbours that the
		/// destination's neighbourhood lacks; On gets the destination's neighbours that the
		/// source's neighbourhood lacks. Returns null when destSector is null.
		/// </summary>
		public FLSectorOnOffInfo GetSectorOnOffInfo(FLSector srcSector, FLSector destSector)
		{
			if (destSector == null)
				return null;

			FLSectorOnOffInfo resultData = new FLSectorOnOffInfo(destSector);

			foreach (FLSector neighbor in srcSector.NeighborSectorList)
			{
				if (neighbor == null)
					continue;

				if (!destSector.IsContainNeighborSector(neighbor, true))
					resultData.AddOff(neighbor);				
			}

			foreach (FLSector neighbor in destSector.NeighborSectorList)
			{
				if (neighbor == null)
					continue;

				if (!srcSector.IsContainNeighborSector(neighbor, true))
					resultData.AddOn(neighbor);
			}

			return resultData;
		}

		/// <summary>
		/// Returns null when there is one pivot or another pivot shares secObj's cell. Otherwise it
		/// returns secObj's cell and each neighbour that no other pivot's neighbourhood contains,
		/// that is, the sectors only this pivot covers.
		/// </summary>
		public List<FLSector> GetNotContainSectorOtherPivot(FLSectorObject secObj)
		{
			if (pivotList.Count == 1)
				return null;

			foreach (FLSectorObject pivotObj in pivotList)
			{
				if (secObj != pivotObj && secObj.CurSector == pivotObj.CurSector)
					return null;
			}

			List<FLSector> resultList = new List<FLSector>();

			bool isContain = false;

			foreach (FLSectorObject pivotObj in pivotList)
			{
				if(secObj == pivotObj)
					continue;

				if(pivotObj.CurSector.IsContainNeighborSector(secObj.CurSector, true))
				{
					isContain = true;
					break;
				}
			}

			if (!isContain)
			{
				resultList.Add(secObj.CurSector);
			}

			foreach(FLSector neighbor in secObj.CurSector.NeighborSectorList)
			{
				if (neighbor == null)
					continue;

				isContain = false;
				foreach (FLSectorObject pivotObj in pivotList)
				{
					if(secObj == pivotObj)
						continue;

					if(pivotObj.CurSector.IsContainNeighborSector(neighbor, true))
					{
						isContain = true;
						break;
					}
				}

				if(!isContain)
				{
					resultList.Add(neighbor);
				}
			}

			return resultList;
		}
		#endregion
		#endregion
	}

	#region FLSectorObject.

	[System.Serializable]
	public class FLSectorObject
	{
		private int id;
		private int race;
		private GameObject go;
		private FLSector preSector;
		private FLSector curSector;

		private bool isPivot;
		private bool isOn;

		public FLSectorObject(){}

		#region Property.

		public int ID { get { return id; } }
		public FLSector PreSector { get { return preSector; } }
		public FLSector CurSector { get { return curSector; } }
		public bool IsPivot { get { return isPivot; } }
		public GameObject GO { get { return go; } }
		public int Race { get { return race; } }
		#endregion

		public void Update()
		{
			FLSectorMgr.Instance.SetCoordinate(this);
		}

		public bool Initialize(int race, bool isPivot, GameObject go)
		{
			// The GameObject's instance ID is the key in totalObjList, so a GameObject listed
			// twice is recorded there once.
			id = go.GetInstanceID();

			this.go = go;
			this.isPivot = isPivot;
			this.race = race;

			return true;
		}

		public void SetSector(FLSector sector)
		{
			// The previous cell is kept for FLSectorMgr.SetSector, which sends Exit to it.
			preSector = curSector;
			curSector = sector;
		}

		public void SetEnable(bool enable)
		{
			// Pivots are never activated or deactivated here, so hiding objects at registration
			// leaves pivots as they are.
			if (isPivot)
				return;

			go.SetActive(enable);
		}
	}

	#endregion
}
