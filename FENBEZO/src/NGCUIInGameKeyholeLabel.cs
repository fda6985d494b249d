/*
 * Each frame, the local Y position is forced to m_LabelPositionY, which Awake seeds from
 * m_DefaultLabelPositionY. X and Z are kept.
 */
using UnityEngine;

using SolriRel;

public class NGCUIInGameKeyholeLabel : MonoBehaviour 
{
	public	float			m_DefaultLabelPositionY		= 0.0f;
	public  float			m_LabelPositionY			= 0.0f;

	void Awake()
	{
		m_LabelPositionY = m_DefaultLabelPositionY;
	}

	void Update()
	{
		transform.localPosition = new Vector3(transform.localPosition.x, m_LabelPositionY, transform.localPosition.z);
	}
}
