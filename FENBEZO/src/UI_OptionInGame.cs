/*
 * In-game page of the options popup that only shows or hides its root. reset re-runs init after
 * the base reset, and release hides the page.
 */
using UnityEngine;

public class UI_OptionInGame : UI_BaseEntity {
    
    
    public override void init(){
        base.init();
    }
    public void show(){
        setActive(true);
    }
    
    public override void update(){
        base.update();
    }
    
    public override void release(){
        base.release();
        setActive(false);
    }
    
    public override void reset(){
        base.reset();
        init();
    }
    
    #region support function
    #endregion
}
