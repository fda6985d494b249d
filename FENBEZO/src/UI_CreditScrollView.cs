/*
 * UI entity whose init sets Tag to its class name; reset only defers to the base class.
 */
using UnityEngine;

public class UI_CreditScrollView : UI_BaseEntity {
    
    
    public override void init(){
        base.init();
        Tag = typeof(UI_CreditScrollView).Name;
    }
    
    public override void reset(){
        base.reset();
    }
    
    #region support function
    #endregion
}
