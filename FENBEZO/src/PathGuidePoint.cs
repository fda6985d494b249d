/*
 * Pairs one monster with a screen marker that points toward it from a configured anchor. MakePoint
 * stores the monster and creates the marker prefab under the play panel's point root, hidden.
 * UpdatePoint, called each frame by the manager, shows the marker only while the player is farther
 * than the near distance. It places the marker along the monster's view-space direction, with
 * distance and scale interpolated by how far away the monster is. Destory detaches and destroys
 * the marker; nothing is shown unless MakePoint succeeded first.
 */
using UnityEngine;

using SolriRel;

public class PathGuidePoint
{

  private GameObject m_PointObject;
  private GameObject m_MonsterObject;
  private ComBSMonster m_MonsterComObject;

  public PathGuidePoint()
  {

  }

  public GameObject TargetGO
  {
    get { return m_MonsterObject; }
  }

  public bool MakePoint(GameObject monsterGO)
  {
    m_MonsterObject = monsterGO;
    m_MonsterComObject = monsterGO.GetComponent<ComBSMonster>();


    GameObject pointRoot = NGCUIInGamePanelPlay.root.pathGuide.pointRoot;
    GameObject pointPrefab = NGCUIInGamePanelPlay.root.pathGuide.pointPrefab;


    // Reparenting through transform.parent keeps the world transform and adjusts local scale, so
    // the scale is reset to 1 afterwards to match the point root.
    m_PointObject = GameObject.Instantiate(pointPrefab,Vector3.zero,Quaternion.identity) as GameObject;
    if (m_PointObject != null)
    {
      m_PointObject.transform.parent = pointRoot.transform;
      m_PointObject.transform.localScale = new Vector3(1f,1f,1f);
      // Stays hidden until the first UpdatePoint decides whether it is visible.
      m_PointObject.SetActive(false);
      return true;
    }
    return false;
  }
  public void UpdatePoint()
  {
    bool bEnable = false;
    if ((Camera.main != null) && (m_MonsterObject != null))
    {
      ComBSCharacter com = ComBSMainPlayer.root.BSCharacter;
      if (com != null)
      {


        Vector2 startingPoint = NGCDataMgr.Instance.DataVar.pathGuideInfo.monsterPointStartingPoint;
        float nearDist = NGCDataMgr.Instance.DataVar.pathGuideInfo.monsterPointNear;
        float farDist = NGCDataMgr.Instance.DataVar.pathGuideInfo.monsterPointFar;
        float dist_min = NGCDataMgr.Instance.DataVar.pathGuideInfo.monsterPointMinDist;
        float dist_max = NGCDataMgr.Instance.DataVar.pathGuideInfo.monsterPointMaxDist;
        float scale_min = NGCDataMgr.Instance.DataVar.pathGuideInfo.monsterPointMinScale;
        float scale_max = NGCDataMgr.Instance.DataVar.pathGuideInfo.monsterPointMaxScale;

        // The anchor becomes a pixel offset from screen centre; x 0.75 on a 1920-wide screen gives
        // 480. Here the sign is kept, so values below 0.5 give negative offsets.
        float passValX = (startingPoint.x - 0.5f) * Screen.width;
        float passValY = (startingPoint.y - 0.5f) * Screen.height;
        float curDist = (ComBSMainPlayer.root.BSCharacter.gameObject.transform.position - m_MonsterObject.transform.position).magnitude;
        // rate_inverse runs from 0 at the near distance to 1 at the far distance or beyond; with
        // near 5, far 25 and curDist 15, (25−15)/20 = 0.5 gives 0.5.
        float rate_inverse = 1 - Mathf.Clamp01((farDist - curDist) / (farDist - nearDist));
        
        


        if (nearDist < curDist)
        {
          float dist = Mathf.Lerp(dist_min,dist_max,rate_inverse);

          Vector3 startingPointPosInWorldViewTranformation = Vector3.zero;
          // The direction runs from the view-space origin, which is the camera itself, to the
          // monster, not from the player; depth is dropped.
          Vector3 chaPointInWorldViewTranformation = Camera.main.worldToCameraMatrix.MultiplyPoint(m_MonsterObject.transform.position);
          Vector3 chaPointInWorldView = new Vector3(chaPointInWorldViewTranformation.x, chaPointInWorldViewTranformation.y, 0);
          Vector3 distVector = (chaPointInWorldView - startingPointPosInWorldViewTranformation).normalized * dist;
          float myAngle = MyMath.GetAngleZFromDirectionToDirection(Vector3.up,distVector.normalized);

          float scale = Mathf.Lerp(scale_min, scale_max, rate_inverse);

          // The marker sits at the anchor plus that distance along the direction, turned from
          // screen-up, and grows from scale_min when near to scale_max when far.
          m_PointObject.transform.localPosition = new Vector3(passValX + distVector.x, passValY + distVector.y, 0);
          m_PointObject.transform.localRotation = Quaternion.Euler(0, 0, myAngle);
          m_PointObject.transform.localScale = new Vector3(scale, scale, 1);

          bEnable = true;
        }
      }
    }

    // The marker is hidden whenever the camera, the monster object or the player character is
    // missing, or the monster is within the near distance.
    if (m_PointObject != null)
    {
      m_PointObject.SetActive(bEnable);
    }
  }

  public void Destory()
  {
    if (m_PointObject != null)
    {
      // Detaching first takes the marker out of the point root at once, since Destroy only takes
      // effect later in the frame.
      m_PointObject.transform.parent = null;
      GameObject.Destroy(m_PointObject);
    }
  }


}
