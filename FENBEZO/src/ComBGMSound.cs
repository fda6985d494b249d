using UnityEngine;

// 게임 시작과 동시에 BGM을 발생시킬 이 스크립트를 추가해.
[AddComponentMenu("SolriRel/Sound/ComBGMSound")]
public class ComBGMSound : ComGameSound 
{
	public ComBGMSound () 
	{
	}
}
