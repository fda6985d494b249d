/*
 * Component that stores a serialized list of label records.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILabelTextToolDataList : MonoBehaviour {
  public List<UILabelTextToolData> data = new List<UILabelTextToolData>();
  
  public void SetData(List<UILabelTextToolData> dataList) {
    for(int i = 0; i < dataList.Count; ++i) {
      // Appends clones, so entries already present stay and later changes to the source list do
      // not reach them.
      data.Add(dataList[i].Clone());
    }
  }
}
