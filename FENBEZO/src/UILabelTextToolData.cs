/*
 * Serializable editor copy of a label record, filled from a UILabelInfo and cloned field by field.
 */
using UnityEngine;

[System.Serializable]
public class UILabelTextToolData {
  public string valueStr;
  public string path;
  public int textID;
  
  /// <summary>
  /// -1 until Set or Copy assigns it; Set fills it from the record's IDNext.
  /// </summary>
  public int changeID = -1;
  
  public void Copy(UILabelTextToolData data) {
    valueStr = data.valueStr;
    path = data.path;
    textID = data.textID;
    changeID = data.changeID;
  }
  
  public void Set(UILabelInfo info) {
    valueStr = info.VALUE;
    path = info.PATH;
    textID = info.ID;
    
    changeID = info.IDNext;
  }
  
  public UILabelTextToolData Clone() {
    UILabelTextToolData data = new UILabelTextToolData();
    
    data.Copy(this);
    
    return data;
  }
}
