using UnityEngine;

public class ComBSByteToTexture
{
	private ComBSByteToTexture()
    {
    }

	/// <summary>
	/// 바이트로 되어있는 텍스처를 읽어서 새로운 텍스처를 반환함.
	/// </summary>
	/// <param name="textureArray_">바이트로 되어있는 텍스처.</param>
	/// <param name="clearArray_">참조하던 변수를 텍스처로 변환후 초기화할 것인지 결정.</param>
	public static Texture2D GetTexture( ref byte[] textureArray_, bool clearArray_ = false )
	{
		// 캡쳐에 실패했으면 null로 리턴하기.
		// null이면 .LoadImage에서 "Texture not readable" 에러 발생함.
		Texture2D texture = new Texture2D( 1, 1, TextureFormat.RGB24, false );
		if ( textureArray_ == null )
		{
			return null;
		}

		texture.LoadImage( textureArray_ );

		if ( clearArray_ )
		{
			textureArray_ = null;
		}

		return texture;
	}
}
