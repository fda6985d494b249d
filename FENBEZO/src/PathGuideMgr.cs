/*
 * A singleton that owns the screen markers pointing at monsters and the single trigger-direction
 * arrow. Monster objects are registered through AddPoint, keyed by Unity instance ID, and each
 * becomes a PathGuidePoint; RemovePoint and Clear destroy the markers. Each frame, UpdateGuide
 * refreshes every marker while any exist; with none, in story, special and tutorial modes, it
 * steers the arrow toward the next trigger collider. UpdateGuideOnPvP only refreshes markers.
 * Startup and Despawn show the arrow when a next trigger exists in those modes, and adding a point
 * hides it in PvP or those modes.
 */
using UnityEngine;
using System.Collections.Generic;

using SolriRel;

public class PathGuideMgr
{
  static volatile PathGuideMgr instance;

  private PathGuideMgr()
  {

  }


  public static PathGuideMgr Instance
  {
    get {
      // Created on first access; the private constructor keeps every caller on this one instance.
      if (instance == null)
      {
        instance = new PathGuideMgr();
      }
      return instance;
    }
  }

  private Dictionary<int, PathGuidePoint> m_dicPointList = new Dictionary<int, PathGuidePoint>();
  public Dictionary<int, PathGuidePoint> PointList
  {
    get { return m_dicPointList; }
  }

  /// <summary>
  /// Assigned only here, so the null checks on it below always pass.
  /// </summary>
  private PathGuideDirection m_PathDirection = new PathGuideDirection();

  public void Startup()
  {
    // In any other mode, or when there is no trigger manager or no next trigger, control falls
    // through and the arrow is hidden.
    if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY
    || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL
    || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL
    )
    {

      if (FLComTriggerMgr.root != null)
      {
        GameObject passingTrigger = FLComTriggerMgr.root.GetNextTriggerEventCollidrGO();
        if (passingTrigger != null)
        {
          if (m_PathDirection != null)
          {
            m_PathDirection.EnablePathDirection();
          }
          return;
        }
      }
    }

    // Unlike Startup, Despawn leaves the arrow untouched outside these modes or when the trigger
    // manager is missing.
    if (m_PathDirection != null)
    {
      m_PathDirection.DisablePathDirection();
    }

  }
  public void Despawn()
  {
    if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY
    || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL
    || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL
    )
    {
      if (FLComTriggerMgr.root != null)
      {
        GameObject passingTrigger = FLComTriggerMgr.root.GetNextTriggerEventCollidrGO();
        if (passingTrigger != null)
        {
          if (m_PathDirection != null)
          {
            m_PathDirection.EnablePathDirection();
          }
        }
        else
        {
          if (m_PathDirection != null)
          {
            m_PathDirection.DisablePathDirection();
          }
        }
      }
    }
  }

  public void AddPoint(GameObject go)
  {
    // Keying by instance ID makes repeated adds of the same object leave the dictionary unchanged,
    // but the arrow is still hidden below.
    int id = go.GetInstanceID();


    if (!m_dicPointList.ContainsKey(id))
    {
      PathGuidePoint point = new PathGuidePoint();
      // If the prefab fails to instantiate, the point is not stored, so a later AddPoint for the
      // same object tries again.
      if (point.MakePoint(go) == true)
      {
        m_dicPointList.Add(id, point);
      }
    }


    // PvP is checked first, and both branches hide the arrow, so registering a marker turns the
    // arrow off; other modes leave it as it was.
    if (DefineNGCGamePlay.IS_PVP())
    {
        if (m_PathDirection != null)
        {
          m_PathDirection.DisablePathDirection();
        }
    }
    else if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY
    || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL
    || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL
    )
    {
      if (m_PathDirection != null)
      {
        m_PathDirection.DisablePathDirection();
      }
    }

  }
  public void RemovePoint(GameObject go)
  {
    int id = go.GetInstanceID();

    if (m_dicPointList.ContainsKey(id))
    {
      PathGuidePoint point = m_dicPointList[id];
      point.Destory();
      m_dicPointList.Remove(id);
    }
  }
  public void UpdateGuideOnPvP()
  {
    foreach (var item in m_dicPointList)
    {
      item.Value.UpdatePoint();
    }
  }
  public void UpdateGuide()
  {
    // Markers take priority: the arrow is only steered when no monster is registered.
    if (m_dicPointList.Count > 0)
    {
      foreach (var item in m_dicPointList)
      {
        item.Value.UpdatePoint();
      }
    }
    else
    {
      if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY
      || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL
      || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL
      )
      {
        if (FLComTriggerMgr.root != null)
        {
          GameObject passingTrigger = FLComTriggerMgr.root.GetNextTriggerEventCollidrGO();
          if (passingTrigger != null)
          {
            FLComTriggerEvent com = passingTrigger.GetComponent<FLComTriggerEvent>();
            // Once the trigger has been touched the arrow is hidden, but Upate still repositions
            // it.
            if (com != null && com.IsTouch)
            {
              m_PathDirection.DisablePathDirection();
            }
            if (m_PathDirection != null)
            {
              m_PathDirection.Upate(passingTrigger.transform.position);
            }
          }
        }
      }
    }
  }
  public void Clear()
  {
    // Each marker's UI object is destroyed before the dictionary is emptied; the monster objects
    // themselves are not touched.
    foreach (var item in m_dicPointList)
    {
      item.Value.Destory();
    }
    m_dicPointList.Clear();
  }
}
