using UnityEngine;

/// <summary>
/// FLComHudText 가 만들어 쓰는 텍스트 하나 (hudTextPrefab 의 컴포넌트).
/// Play 로 애니메이션을 재생하고, 애니메이션이 끝나면 FLComHudText 에 돌려준다 (Delete -> 재사용 목록).
/// </summary>
[AddComponentMenu("SolriRel/NGUI/FLComHudTextAni")]
public class FLComHudTextAni : MonoBehaviour
{
    public UILabel label;

    FLComHudText hudText;
    Animation ani;
    string aniName;
    bool isPlaying = false;

    public FLComHudText HudText
    {
        get { return hudText; }
        set { hudText = value; }
    }

    /// <summary>
    /// 애니메이션 재생. 이 오브젝트나 자식의 Animation 에서 aniName 클립을 처음부터 재생한다.
    /// </summary>
    public void Play(string aniName)
    {
        this.aniName = aniName;

        enabled = true;
        if (label != null)
        {
            label.enabled = true;
        }

        if (ani == null)
        {
            ani = GetComponentInChildren<Animation>();
        }

        if (ani != null)
        {
            ani.Stop();
            ani.Rewind(aniName);
            ani.Play(aniName);
        }

        isPlaying = true;
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }

        // 애니메이션이 끝났으면 반환
        if (ani == null || !ani.IsPlaying(aniName))
        {
            isPlaying = false;

            if (hudText != null)
            {
                hudText.Delete(this);
            }
        }
    }
}
