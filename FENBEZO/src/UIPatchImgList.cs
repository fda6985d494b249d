/**
* NGUI로 만들어진 UITexture의 메인 텍스쳐를 지정하려면
* List<>로 잡아놓고 mainTexture를 지정하기 때문에
* 이미지를 미리 넣어두지 못해서 어쩔 수 없이
* List에 넣어놓는 변수명으로 재정의 시킴.
*/

using UnityEngine;
using System.Collections.Generic;

public class UIPatchImgList : MonoBehaviour
{
    public List<Texture> texList = new List<Texture>();
}
