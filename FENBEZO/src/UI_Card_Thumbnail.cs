/*
 * Shows one jinn as a full card at 1.1 scale and creates that card under this object on first use.
 * A null item is ignored, and the background button hides the view.
 */
using UnityEngine;
public class UI_Card_Thumbnail : MonoBehaviour {
	
	private Card_Image m_Card;
	
	public void Show(NGCItemJinn item)
	{
		if(item == null)
			return;
		
		if(m_Card == null)
        {
			m_Card = LobbyMgr.root.Instantiate_Card(transform);
			
			m_Card.transform.localScale = new Vector3(1.1f,1.1f);
			m_Card.transform.localPosition = Vector3.zero;
        }
		
		m_Card.Show(item, false);
		
		gameObject.SetActive(true);
	}
	
	public void BN_BG()
	{
		gameObject.SetActive(false);
	}
}
