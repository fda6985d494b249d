/*
 * Base for a screen built from child UI entities. Show initializes every non-null entity with a
 * stacked depth and re-enables the object. Hide releases the entities, deactivates the object,
 * pops a tutorial location and resets the lobby character's rotation. Tag lookups return the first
 * entity with a given tag.
 */
using UnityEngine;


public class UI_BaseSceneEntity : MonoBehaviour
{

	public bool m_TestMode;

	public int m_Depth;

	public UI_BaseEntity[] m_EntityArray;
	
	protected virtual void Start()
	{

	}

	protected virtual void OnDestroy()
	{
		release();
	}

	protected virtual void init()
	{
		UI_BaseEntity entity = null;
		for(int i = 0; i < m_EntityArray.Length; i++)
		{
			entity = m_EntityArray[i];
			if(entity == null)
				continue;

			entity.init();
			// Depth follows the array slot, and null slots still count: with m_Depth 10, slot 2
			// gets depth 12.
			entity.setDepth(m_Depth + i);
		}
	}

	protected virtual void release()
	{
		foreach(UI_BaseEntity entity in m_EntityArray)
		{
			if(entity == null)
				continue;

			entity.release();
		}
	}

	public virtual void Show()
	{
		init();

		// Turning the object off then on makes its enable callbacks run again, even if it was
		// already active.
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	protected void Hide()
	{
		release();

		gameObject.SetActive(false);

		TutorialMgr.Instance.PopLocation();

		ComNGCSceneLobbyChaRoot.root.chaRootWithUIGO.resetCharModelRotate();
	}

	public void setActiveEntity(string tag_, bool active_)
	{
		foreach(UI_BaseEntity entity in m_EntityArray)
		{
			if(entity == null)
				continue;				
			
			if(entity.isThisTag(tag_))
			{
				entity.exit();
				entity.setActive(active_);
				break;
			}
		}
	}

	public UI_BaseEntity getEntity(string tag_)
	{
		foreach(UI_BaseEntity entity in m_EntityArray)
		{
			if(entity == null)
				continue;				
			
			if(entity.isThisTag(tag_))
				return entity;
		}

		return null;
	}

	public T getEntity<T>(string tag_) where T : Component
	{
		T result = null;

		foreach(UI_BaseEntity entity in m_EntityArray)
		{
			if(entity == null)
				continue;				
			
			if(entity.isThisTag(tag_))
			{
				// Null when the tagged entity is not a T.
				result = entity as T;
				break;
			}
		}

		return result;
	}
}
