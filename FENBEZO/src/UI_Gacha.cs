using UnityEngine;

public class UI_Gacha : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void BN_Close()
	{
		this.gameObject.SetActive(false);
	}
}
