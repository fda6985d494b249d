/*
 * Keeps one watched flag for each of four videos, and answers whether a video may be skipped or
 * should play, taking the play-once option into account.
 */
using System.Collections.Generic;

[System.Serializable]
public class NGCVideoMgr {
	private List<bool> videoPlayState = new List<bool>();
	public	NGCVideoMgr() {
		// 비디오 숫자만큼 플레이여부에 대한 플래그를 만든다.
		for(int i = 0; i < 4; ++i) {
			this.videoPlayState.Add(false);	
		}
	}

	/// <summary>
	/// Copies the saved flags by index, up to this list's length. A null list, or entries it lacks,
	/// leave the current flags unchanged, and extra saved entries are ignored.
	/// </summary>
	public	void	SetData(NGCVideoMgr loadData)
	{
		// 비디오 숫자만큼 플레이여부에 대한 플래그를 만든다.
		if (loadData.videoPlayState != null) {
			for(int i = 0; i < this.videoPlayState.Count; ++i) {
				if (i >= loadData.videoPlayState.Count) {
					continue;
				}
				this.videoPlayState[i]	= loadData.videoPlayState[i];
			}
		}
	}

	// 이미 봤다면 스킵이 가능하다.
	public	bool	SkipEnabled(DefineVideo.VIDEO videoEnum)
	{
		return SkipEnabled((int)videoEnum);
	}

	public	bool	SkipEnabled(int videoIdx)
	{
		// 이미 비디오를 봤다면 SKIP이 가능하다.
		bool skipEnabled = this.videoPlayState[videoIdx];
		return skipEnabled;
	}

	// 비디오를 플레이할것인지 donNothing으로 할건지 리턴해준다. 리턴이 true이라면 플레이해주고 false는 동작안하게한다.
	public	bool	PlayEnabled(DefineVideo.VIDEO videoEnum)
	{
		return PlayEnabled((int)videoEnum);
	}

	public	bool	PlayEnabled(int videoIdx)
	{
		// 비디오를 처음부터 플레이하는게 가능한지.
		bool playEnabled = true;
		if(NGCGameDocument.Instance.Option.IsOnVideoPlayOnce && this.videoPlayState[videoIdx]) {	// 옵션에 켜져있고 비디어를 이미 봤다면 false;
			playEnabled = false;
		}

		return playEnabled;
	}

	// 비디오 한번 사용했는지 체크
	public	void	RegisterVideo(DefineVideo.VIDEO videoEnum)
	{
		// The index is the enum value; a value outside 0 to 3 throws from the list indexer.
		this.videoPlayState[(int)videoEnum] = true;
	}

}
