/*
 * Test panel for Tapjoy placements. BN_Create builds a placement from the input field's text and
 * requests its content; BN_Show, BN_ContentReady and BN_ContentAvailable act on that placement and
 * log results to m_laOutput. The Handle methods append numbered lines to the same label.
 * HandleConnectSuccess, the one handler Start subscribes, sends a purchase statistic with fixed
 * values. The placement buttons return early until BN_Create has produced a placement.
 */
using UnityEngine;
using TapjoyUnity;

public class eTemp : MonoBehaviour 
{
    private string m_strShowPlacement;

    public UILabel m_laOutput;
    public UIInput m_Input;
    private TJPlacement m_Placement;

    // for test
    int nInCount;

    //--------------------------------------------------
    void Start()
    {
        // Tapjoy.OnConnectSuccess is a static event, so OnDestroy removes the handler to keep it
        // from firing on a destroyed label.
        Tapjoy.OnConnectSuccess += HandleConnectSuccess;
    }

    void OnDestroy()
    {
        Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
    }

    public void BN_Create()
    {
        // Each press replaces the previous placement; content is requested only when
        // CreatePlacement returns one.
        m_Placement = TJPlacement.CreatePlacement(m_Input.value);
        if(null != m_Placement)
        {
            m_Placement.RequestContent();
        }
            
    }
    public void BN_Show()
    {
        if(null == m_Placement) return;
        m_Placement.ShowContent();
    }
    public void BN_ContentReady()
    {
        if(null == m_Placement) return;
        // Each check appends a line such as "3 - True", using the counter and then incrementing
        // it.
        if(m_Placement.IsContentReady())
            m_laOutput.text += "\n" + (nInCount++) + " - True";
        else
            m_laOutput.text += "\n" + (nInCount++) + " - False";
    }
    public void BN_ResultText()
    {
    }
    public void BN_ContentAvailable()
    {
        if(null == m_Placement) return;
        if(m_Placement.IsContentAvailable())
            m_laOutput.text += "\n" + (nInCount++) + " - True";
        else
            m_laOutput.text += "\n" + (nInCount++) + " - False";
    }
    // ----------------------------------------

    //--------------------------------------------------
    // For Tapjoy Event Handling 
    //--------------------------------------------------
    public void HandleConnectFailure()
    {
        m_laOutput.text += "\n" + (nInCount++) + " - C#: Handle Connect Failure";
    }

    public void HandleConnectSuccess()
    {
        
        // Temp ----------
        float fTempReward = 0.99f;
        // Reports product3 with currency code CND and value 0.99, passing null as the last
        // argument.
        NGCStatisticsMgr.Instance.Send_Tapjoy_Purchase("product3", "CND", fTempReward, null);

        // Assigns rather than appends, so this clears any earlier log lines.
        m_laOutput.text = "productff - CND";
        // ---------------
    }

    public void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        m_laOutput.text += (nInCount++) + "\nHandlePlacementRequestSuccess - " + placement.GetName();

        // if there's content, show it!
        if (placement.IsContentAvailable())
        {
            m_laOutput.text += "\n" + (nInCount++) + " - Content available for " + placement.GetName();
            // Content is shown as soon as the request succeeds, without waiting for a BN_Show
            // press.
            placement.ShowContent();
        }
        else
        {
            m_laOutput.text += "\n" + (nInCount++) + " - No content available for " + placement.GetName();
        }
    }

    public void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
        // Both lines go to the log, and the error string is shown as received.
        m_laOutput.text += (nInCount++) + "\nHandlePlacementRequestFailure - " + placement.GetName();

        // there was an issue either due to no Internet connection or no content available
        m_laOutput.text += "\n" + (nInCount++) + " - Request for " + placement.GetName() + " has failed because: " + error;
    }

    public void HandlePlacementContentReady(TJPlacement placement)
    {
    }

    public void HandlePlacementContentShow(TJPlacement placement)
    {
        m_laOutput.text += (nInCount++) + "\nHandlePlacementContentShow - " + placement.GetName();
    }

    public void HandlePlacementContentDismiss(TJPlacement placement)
    {
        m_laOutput.text += (nInCount++) + "\nHandlePlacementContentDismiss - " + placement.GetName();

        // Fires when the user closes content
        m_laOutput.text += "\n" + (nInCount++) + " - TJPlacement " + placement.GetName() + " has been dismissed";
    }

    private void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId)
    {
        m_laOutput.text += "" + (nInCount++) + "\nHandleOnPurchaseRequest - " + placement.GetName() + " reauest ID: " + request.requestID + " token:" + request.token + " productID:" + productId;
        // Both action handlers complete the request right after logging its ID, token and payload.
        request.Completed();
    }

    private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
    {
        m_laOutput.text += "" + (nInCount++) + "\nHandleOnRewardRequest - " + placement.GetName() + " reauest ID: " + request.requestID + " token:" + request.token + " itemID:" + itemId + " quantity:" + quantity;
        request.Completed();
    }

    public void HandleViewWillOpen(int viewType)
    {
        // The view handlers log only the viewType integer and take no other action.
        m_laOutput.text += "\n" + (nInCount++) + " - C#: HandleViewWillOpen, viewType: " + viewType;
    }

    public void HandleViewDidOpen(int viewType)
    {
        m_laOutput.text += "\n" + (nInCount++) + " - C#: HandleViewDidOpen, viewType: " + viewType;
    }

    public void HandleViewWillClose(int viewType)
    {
        m_laOutput.text += "\n" + (nInCount++) + " - C#: HandleViewWillClose, viewType: " + viewType;
    }

    public void HandleViewDidClose(int viewType)
    {
        m_laOutput.text += "\n" + (nInCount++) + " - C#: HandleViewDidClose, viewType: " + viewType;
    }
    //--------------------------------------------------
}
