/*
 * Spawns a batch of absorb projectiles around a monster and aims them at a character. It first
 * picks a random total count from the monster's blood min/max range. It then fills a list with
 * random speed weights, rejecting any weight that lies within the configured spacing of one
 * already taken, and stops early after enough rejections. Each accepted weight becomes one
 * instantiated prefab, placed at a random point inside the allowed bounds and offset from the
 * monster's reference point, and its ray component is initialized with the character, that weight
 * and the shared config.
 */
using UnityEngine;
using System.Collections.Generic;

public class BSGSAbsorb
{
  public BSGSAbsorb()
  {

  }

  public static void CreateProjectileAbsorb(ComBSMonster mon,ComBSCharacter bsCha)
  {
    BSDataVarAbsorb absorb = NGCDataMgr.Instance.DataVar.absorb;
    List<float> speedWeightList = new List<float>();

  
    //Get SpeedWieghtList
    float randomWeight;
    // The int overload of Random.Range excludes its upper bound, so the +1 makes BLOOD_MAX_COUNT
    // itself reachable; min 2 and max 4 give 2, 3 or 4.
    int absorbCreateTotalNum = UnityEngine.Random.Range(mon.DBMonster.BLOOD_MIN_COUNT, mon.DBMonster.BLOOD_MAX_COUNT + 1);
    int tempCrateCount = 0;
    int tryCount = 0;
    bool startSideFadeLoop = true;
    

    // The first pass always adds a weight, so at least one projectile is made even when the drawn
    // total is zero.
    while (startSideFadeLoop)
    {
      randomWeight = Random.Range(absorb.speedWeightMin, absorb.speedWeightMax);
      if (speedWeightList.Count <= 0)
      {
        speedWeightList.Add(randomWeight);
        tempCrateCount++;
      }
      else
      {
        bool bCreateEnable = false;
        foreach (var listItem in speedWeightList)
        {
          // A candidate is rejected when a stored weight lies within ±sppedWeightSpace of it; with
          // spacing 0.1, a draw of 0.50 is rejected if 0.45 is already stored. Rejections are
          // counted across the whole loop, not per candidate, and reaching absorb.tryCount ends
          // the loop with fewer weights than requested.
          if ((listItem >= randomWeight - absorb.sppedWeightSpace) && (listItem <= randomWeight + absorb.sppedWeightSpace))
          {
            bCreateEnable = true;
            tryCount++;
            if (tryCount >= absorb.tryCount)
            {
              startSideFadeLoop = false;
            }
            break;
          }
        }
        if (bCreateEnable == false)
        {
          speedWeightList.Add(randomWeight);
          tempCrateCount++;
        }
      }

      // The count is checked after every candidate, so the loop stops as soon as the target is
      // met, even before the retry limit.
      if (absorbCreateTotalNum <= tempCrateCount)
      {
        break;
      }

    }

    //Create Projectile
    Vector3 createuStanardPos = Vector3.zero;
    if (mon.effectInfo.createaAbsorbStandardGO != null)
    {
      createuStanardPos = mon.effectInfo.createaAbsorbStandardGO.transform.position;

    }
    else
    {
      createuStanardPos = mon.transform.position;
    }




    foreach (var item in speedWeightList)
    {
      Bounds createBounds = absorb.createAllowBounds;

      float randomX = UnityEngine.Random.Range(-createBounds.extents.x, createBounds.extents.x);
      // Y is drawn only from zero up to the extent, so projectiles appear level with or above the
      // spawn point, while X and Z span the full width of the bounds.
      float randomY = UnityEngine.Random.Range(0, createBounds.extents.y);
      float randomZ = UnityEngine.Random.Range(-createBounds.extents.z, createBounds.extents.z);

      Vector3 randomVec = new Vector3(randomX,randomY,randomZ);

      GameObject absorbGO = GameObject.Instantiate(absorb.absorbPrefab, createuStanardPos + absorb.abosrbOffsetFromRoot + randomVec, Quaternion.identity) as GameObject;
      ComBSProjectileAbsorbRay com = absorbGO.GetComponent<ComBSProjectileAbsorbRay>();
      if (com != null)
      {
        com.Initialize(bsCha,item,absorb);
      }
    }
  }


}
