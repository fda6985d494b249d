using UnityEngine;

/// <summary>
/// 타이틀, 패치, 데이터 로드, 로그인 화면.
/// Patch / LoadData / Login 씬에서 같이 쓰이고 (DontDestroyOnLoad) ComNGCSceneLogin 이 없어질 때 지운다.
/// 패치 진행(PatchMgr.init / startProcess)은 여기서 시작한다.
/// </summary>
public class BSLoginMgr : MonoBehaviour
{
	public static BSLoginMgr root = null;

	public GameObject objBG = null;				// 배경
	public GameObject objProgress = null;		// 진행바 묶음
	public GameObject objTitle = null;			// 타이틀 (터치해서 시작)
	public UIPatchView patchView = null;		// 패치 다운로드 중 보여주는 이미지

	public UISlider progressBar = null;
	public UILabel labelProgress = null;		// "xx.xx%"
	public UILabel labelDesc = null;			// 진행 상태 설명
	public UILabel labelVersion = null;

	private bool isLoginProcess = false;

	void Awake()
	{
		root = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		if (root == this)
		{
			root = null;
		}
	}

	#region patch
	//! 배경만 보인다.
	public void StartBG()
	{
		SetActive(objBG, true);
		SetActive(objProgress, false);
		SetActive(objTitle, false);
		if (patchView != null)
		{
			patchView.gameObject.SetActive(false);
		}
	}

	//! 패치 진행 시작 (버전 확인 -> 다운로드 목록 -> 다운로드 -> 설치)
	public void StartPatchProgress()
	{
		StartBG();
		SetActive(objProgress, true);
		SetProgress(string.Empty, 0.0f);

		PatchMgr.Instance.init(this, ShowVersion);
		PatchMgr.Instance.startProcess(FinishPatch);
	}

	//! 다운로드가 시작 되면 패치 이미지를 보여준다.
	public void StartPatchView()
	{
		if (patchView != null)
		{
			patchView.gameObject.SetActive(true);
			patchView.DownloadAsset();
		}
	}

	private void ShowVersion()
	{
		if (labelVersion != null && PatchMgr.Instance.Version != null)
		{
			labelVersion.text = PatchMgr.Instance.Version.GetVersion();
		}
	}

	private void FinishPatch()
	{
		if (ComNGCScenePatch.root != null)
		{
			ComNGCScenePatch.root.CompletePatchProcess();
		}
	}
	#endregion

	#region load data
	public void StartLoadDataProgress()
	{
		StartBG();
		SetActive(objProgress, true);
		SetProgress("Load Data", 0.0f);
	}

	public void SetProgress(string desc_, float progress_)
	{
		progress_ = Mathf.Clamp01(progress_);

		if (progressBar != null)
		{
			progressBar.value = progress_;
		}
		if (labelProgress != null)
		{
			labelProgress.text = string.Format("{0:F2}%", progress_ * 100.0f);
		}
		if (labelDesc != null)
		{
			labelDesc.text = desc_;
		}
	}
	#endregion

	#region title / login
	//! 타이틀 화면: 터치하면 로그인
	public void StartTitle()
	{
		isLoginProcess = false;

		SetActive(objBG, true);
		SetActive(objProgress, false);
		SetActive(objTitle, true);
		if (patchView != null)
		{
			patchView.gameObject.SetActive(false);
		}
	}

	//! 타이틀 터치 (NGUI 버튼)
	public void BN_Start()
	{
		if (isLoginProcess)
		{
			return;
		}
		isLoginProcess = true;

		if (ComNGCApp.root.useWELVIVIK)
		{
			// 플랫폼 로그인 -> 유저 정보 -> 국가 -> 게임 서버 로그인
			NPAccountMgr.Instance.Login();
		}
		else
		{
			// 플랫폼 계정 없이 기기 ID 로 게스트(9999) 로그인
			NPAccountMgr.Instance.ServerLogin(string.Empty, SystemInfo.deviceUniqueIdentifier, "9999", string.Empty);
		}
	}
	#endregion

	private static void SetActive(GameObject go_, bool active_)
	{
		if (go_ != null)
		{
			go_.SetActive(active_);
		}
	}
}
