using UnityEngine;

public class TestArrayToImageMain : MonoBehaviour
{
    public Texture2D    m_SampleImage;
    public TextAsset    m_TextFormat;
    public byte[]       m_ByteFormat;
    public UITexture    m_TargetUILayout;

    // Use this for initialization
	void Start ()
    {
        if(m_TextFormat != null)
        {
            m_ByteFormat = m_TextFormat.bytes;
            m_SampleImage = ComBSByteToTexture.GetTexture(ref m_ByteFormat, false);

            /// 픽셀 포맷이 주어지지 않고 tga 일 경우 TGA 전용 라이브러리를 통해서 변경한다
            if(m_SampleImage.format == TextureFormat.RGB24)
            {
                m_SampleImage = TGAImageLoader.TGALoader.Load(m_ByteFormat);
            }
            
            if(m_SampleImage != null)
            {
                m_TargetUILayout.mainTexture = m_SampleImage;                
            }
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
