/*
 * Keeps a clipped scroll panel sized to the space between two pivot transforms. At start and on
 * every screen resize, it measures reference local values from the scene and converts the pivots'
 * world-space center and width into panel-local units by a local-to-world ratio. It writes the
 * result into the clip range and moves the grid to the new center. ExecuteInEditMode makes it run
 * in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class UIScrollViewResizeClippedPanel : MonoBehaviour {

    private float ClippedPanelCenter_16_9 = 147.0f;
    public float WorldPositoinCenterX_16_9 = 0.509848f;

    private float ClippedPanelSizeX_16_9 = 620.0f;	
    public float WorldPositionSizeX_16_9 = 2.11861f;	

	public UIPanel m_ClippedPanel;

	public Transform m_PivotTopLeft;
	public Transform m_PivotBottomRight;
    public Transform m_ScrollViewCollider;
    public Transform m_Grid;

    void Awake()
    {		
    }

	// Use this for initialization
	void Start () {
        ScreenSizeChanged();
        // Subscribed after the first resize and removed in OnDestroy, so the static event keeps no
        // destroyed component.
        UICamera.onScreenResize += ScreenSizeChanged;
	}
	
    void OnDestroy()
    {
        UICamera.onScreenResize -= ScreenSizeChanged;
    }

    void ScreenSizeChanged()
    {
        checkClippedPanelSize();
        resizeClippedPanel();
    }

    /// <summary>
    /// Overwrites the private reference values with measured local positions on every call, before
    /// resizeClippedPanel uses them.
    /// </summary>
    void checkClippedPanelSize()
    {
        // Scrollview가 최대가 될 시의 Clipping 가운데 X Local상 Position        
        ClippedPanelCenter_16_9 = m_ScrollViewCollider.localPosition.x;
        
        // Scrollview가 최대가 될 시의 Clipping Size (TopLeft Pivot Local X Position ~ BottomRight Pibot Local X Position)
        ClippedPanelSizeX_16_9 = m_PivotBottomRight.localPosition.x - m_PivotTopLeft.localPosition.x;        
    }

    void resizeClippedPanel()
    {		
		float resizeClippingCenterX = calculateClippingCenterX();		

		// Only the clip center and width change; the clip height (w) is kept, and the panel is
		// reset to the origin so the center is measured from there.
		float pibotCenterY = (m_PivotBottomRight.localPosition.y + m_PivotTopLeft.localPosition.y) * 0.5f;  // Pivot Local의 중앙

		// UIPanel의 위치는 (0,0) 고정
		((Component)m_ClippedPanel).transform.localPosition = Vector3.zero;		
		
        // UIPanel의 ClippingRange 재조정 
		m_ClippedPanel.clipRange = new Vector4( resizeClippingCenterX, pibotCenterY, calculateClippingSizeX(), m_ClippedPanel.clipRange.w );    

        // Grid Resize
        relocationGrid(resizeClippingCenterX);
    }

	float calculateClippingCenterX()
	{
        return ((m_PivotTopLeft.position.x + m_PivotBottomRight.position.x) / 2.0f) * ClippedPanelCenter_16_9 / WorldPositoinCenterX_16_9;        
	}

	float calculateClippingSizeX()
	{		
		// Pivots 2.5 world units apart, with a local reference width of 600 and a
		// WorldPositionSizeX_16_9 of 2.0, give a clip width of 750.
		return (m_PivotBottomRight.position.x - m_PivotTopLeft.position.x) * ClippedPanelSizeX_16_9 / WorldPositionSizeX_16_9;
	}

    void relocationGrid(float centerPosX_)
    {
        // Only x moves, so the grid follows the new clip center while its y and z stay as they
        // were.
        m_Grid.localPosition = new Vector3(centerPosX_, m_Grid.localPosition.y, m_Grid.localPosition.z);
    }
}
