/*
 * Drives the on-screen arrow that points from the player character toward a trigger position.
 * Enable and Disable only toggle the guide's direction object on the play panel, and do nothing
 * when the panel or object is absent. Upate projects both the character and the target through the
 * main camera's view matrix and takes the flattened direction between them. It then places the
 * background at a fixed offset from screen centre and the arrow a configured distance further
 * along that direction, rotated to face it.
 */
using UnityEngine;

using SolriRel;

public class PathGuideDirection
{
  public PathGuideDirection()
  {

  }
  public void EnablePathDirection()
  {
    NGCUIInGamePanelPlay play = NGCUIInGamePanelPlay.root;
    if (play != null)
    {
      GameObject target = play.pathGuide.pathDirObject;
      if (target != null)
      {
        target.SetActive(true);
      }
    }
  }
  public void DisablePathDirection()
  {
    NGCUIInGamePanelPlay play = NGCUIInGamePanelPlay.root;
    if (play != null)
    {
      GameObject target = play.pathGuide.pathDirObject;
      if (target != null)
      {
        target.SetActive(false);
      }
    }
  }
  public void Upate(Vector3 triggerPosition)
  {
    NGCUIInGamePanelPlay play = NGCUIInGamePanelPlay.root;
    if (play != null)
    {
      // arrowGO takes the guide's background object and lineGO its arrow object; below, the first
      // stays at the anchor and only the second is moved along the direction and rotated.
      GameObject arrowGO = play.pathGuide.pathDirBG;
      GameObject lineGO = play.pathGuide.pathDirArrow;

      if (arrowGO != null && lineGO != null && Camera.main != null)
      {
        ComBSCharacter com = ComBSMainPlayer.root.BSCharacter;

        if (com != null)
        {
          Vector2 startingPoint = NGCDataMgr.Instance.DataVar.pathGuideInfo.triggerDirectionStartingPoint;
          float dist = NGCDataMgr.Instance.DataVar.pathGuideInfo.triggerDirectionDist;

          float passValX = 0.5f;
          float passValY = 0.5f;

          // Converts the normalized starting point into an offset from centre on a 1024x576
          // reference; x 0.8 gives |0.3| × 1024 = 307.2. Because of Abs, the offset lies up and to
          // the right of centre even for values below 0.5.
          float startingPointOffsetX = Mathf.Abs(startingPoint.x - passValX) * 1024f;
          float startingPointOffsetY = Mathf.Abs(startingPoint.y - passValY) * 576f;

          // Only view-space x and y are kept, so depth is ignored; distVector always has length
          // dist unless both points coincide, where normalized yields zero.
          Vector3 chaPointInWorldViewTranformation = Camera.main.worldToCameraMatrix.MultiplyPoint(com.transform.position);
          Vector3 chaPointInWorldView = new Vector3(chaPointInWorldViewTranformation.x, chaPointInWorldViewTranformation.y, 0);
          Vector3 passingViewTranformation = Camera.main.worldToCameraMatrix.MultiplyPoint(triggerPosition);
          Vector3 passingView = new Vector3(passingViewTranformation.x, passingViewTranformation.y, 0);
          Vector3 distVector = (passingView - chaPointInWorldView).normalized * dist;
          float myAngle = MyMath.GetAngleZFromDirectionToDirection(Vector3.up, distVector.normalized);


          // Dividing by the parent's local scale cancels it, so the offset stays in reference
          // units; a parent scale of 2 turns 307.2 into 153.6.
          Vector3 tempParentScale = arrowGO.transform.parent.localScale;
          tempParentScale.x = 1f / tempParentScale.x;
          tempParentScale.y = 1f / tempParentScale.y;
          tempParentScale.z = 1f / tempParentScale.z;
          startingPointOffsetX *= tempParentScale.x;
          startingPointOffsetY *= tempParentScale.y;

          arrowGO.transform.localPosition = new Vector3(startingPointOffsetX, startingPointOffsetY, 0);
          lineGO.transform.localPosition = new Vector3(startingPointOffsetX + distVector.x, startingPointOffsetY + distVector.y, 0);


          // The rotation is the Z angle from screen-up to the direction, so the arrow sprite is
          // expected to point up at zero rotation.
          lineGO.transform.localRotation = Quaternion.Euler(0, 0, myAngle);

        }
      }
    }
  }
}
