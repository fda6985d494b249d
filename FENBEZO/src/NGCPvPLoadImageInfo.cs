using UnityEngine;

// PvP 로딩 화면 정보 (모드별): 배경 이미지 파일, 제목과 팁 텍스트 ID
[System.Serializable]
public class NGCPvPLoadImageInfo
{
	public string imgFile;
	public int SubjectTextID;
	public int TipTextID_1;
	public int TipTextID_2;
}
