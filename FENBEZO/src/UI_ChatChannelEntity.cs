/*
 * Generic base for a selectable chat channel list entry that holds one data item and its list
 * position. setData stores the item, and show and hide change visibility together with isActive.
 * checkData and setButtonSelection act only while the entry is active. The selected entry gets a
 * disabled button and a visible select marker, so the current choice cannot be pressed again.
 */
using UnityEngine;

public class UI_ChatChannelEntity<T>: MonoBehaviour
{
    public bool isActive = false;
    public T data = default(T);
    public int index;
    public UIButton button;
    public UILabel descLabel;
    public GameObject select;
    
    
    public virtual void init(){}
    public virtual void reset(){}
    public virtual void release(){}
    
    public virtual void setData(T data_, int index_){
        data = data_;
        index = index_;
    }
    
    /// <summary>
    /// Returns true only for an active entry whose stored item Equals the given one; a null stored
    /// item never matches.
    /// </summary>
    public virtual bool checkData(T data_){
        
        if(!isActive){
            return false;
        }
        
        if(data == null){
            return false;
        }
        
        if(data.Equals (data_)){
            return true;
        }
        
        return false;
    }
    
    public void show(){
        gameObject.SetActive(true);
        isActive = true;
    }
    
    public void hide(){
        gameObject.SetActive(false);
        button.isEnabled = true;
        isActive = false;
    }
    
    public T getData(){
        return data;
    }
    
    public int Index{
        get{return index;}
    }
    
    public void setButtonSelection(int selectedIndex_){
        
        if(!isActive){
            return;
        }
        
        if(index == selectedIndex_){
            button.isEnabled = false;
            if(select != null){
                select.SetActive(true);
            }
        }else{
            button.isEnabled = true;
            if(select != null){
                select.SetActive(false);
            }
        }
    }
}
