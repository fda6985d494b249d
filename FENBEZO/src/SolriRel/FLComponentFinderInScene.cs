/*
 * Caches one component of type T found on the first scene object with a given tag, with one shared
 * instance per T.
 */
using UnityEngine;

// 指定されたタグのゲームオブジェクトに設定されているコンポーネントを保持し、取得する
namespace SolriRel
{
    public class FLComponentFinderInScene<T> where T : Component
    {
		private static volatile FLComponentFinderInScene<T> instance;
		private T comTriggerMgr;

		private FLComponentFinderInScene(){}
        public static FLComponentFinderInScene<T> Instance
        {
            get
            {
				if( instance == null ) instance = new FLComponentFinderInScene<T>();
                return instance;
            }
        }

		public bool Initialize( string tagName )
		{
			// Clearing first means a failed Initialize leaves Get returning null rather than an
			// old component.
			comTriggerMgr = null;
			GameObject treasureMgrObj = GameObject.FindGameObjectWithTag( tagName );
			if( treasureMgrObj == null )
			{
				return false;
			}

			// Only the tagged object itself is searched, not its children.
			comTriggerMgr = treasureMgrObj.GetComponent<T>();

			if( comTriggerMgr == null )
			{
				return false;
			}

			return true;
		}

		public T Get()
		{
			return comTriggerMgr;
		}
	}
}
