/*
 * Init stores the entry's index and copies the bounds from the nearest ancestor that has both
 * UIScrollView and UI_InfiniteScrollView. Update then writes the index to the label every frame
 * and, for vertical lists, calls OverPos_Up or OverPos_Down on that view whenever the entry's
 * world y leaves the fBottom..fTop range.
 */
using UnityEngine;

public class UI_InfiniteScrollItem : MonoBehaviour
{
    public UILabel laNum;
    public int     Index;
    public UI_InfiniteScrollView View;

    private UIScrollView.Movement movement;

    public float fTop;
    public float fBottom;
    private float fLeft;
    private float fRigth;
    public Vector3 vec3Update;
    private bool m_bInit = false;

    public void Init(int nIndex)
    {
        Index = nIndex;
        laNum = GetComponent<UILabel>();

        // An ancestor with UIScrollView but no UI_InfiniteScrollView still overwrites movement,
        // and the search continues upward.
        for (Transform trParent = transform.parent; trParent != null; trParent = trParent.parent)
        {
            UIScrollView scrollView = trParent.GetComponent<UIScrollView>();
            if (scrollView != null)
            {
                movement = scrollView.movement;
              
                View = trParent.GetComponent<UI_InfiniteScrollView>();
                if (View != null)
                {
                    fTop = View.fTop;
                    fBottom = View.fBottom;
                    fLeft = View.fLeft;
                    fRigth = View.fRigth;
                    break;
                }
            }
        }

        m_bInit = true;
    }


    void Update()
    {
        if (m_bInit == false)
            return;

        if (laNum != null)
        {
            laNum.text = Index.ToString();
        }

        vec3Update = transform.position;

        // Horizontal lists take no action, so only the vertical bounds are used here.
        if (movement == UIScrollView.Movement.Vertical)
        {
            if (vec3Update.y > fTop)
            {
                View.OverPos_Up();
            }
            else if (vec3Update.y < fBottom)
            {
                View.OverPos_Down();
            }
        }
        else if (movement == UIScrollView.Movement.Horizontal)
        {
        }
    }
}
