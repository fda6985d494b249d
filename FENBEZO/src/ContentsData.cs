using UnityEngine;

[System.Serializable]
public class ContentsData {
    public int CharacterLv;
    public int TutorialID;
    public GameObject[] buttons;

    public void SetState() {
       SetActiveDataList(TutorialMgr.Instance.checkClearState(TutorialID));
    }

    public void SetActiveDataList(bool isShow_) {
        if (NGCCharacterMgr.Instance.ChaInfo.Level < CharacterLv)
            isShow_ = false;

        for (int i = 0; i < buttons.Length; i++) {
            SetActiveData(buttons[i], isShow_);
        }
	}

    private void SetActiveData(GameObject button, bool isShow)
    {
        // 해당 버튼이 클릭이 가능해야 할지 판단
        UIButton _Button = button.GetComponent<UIButton>();
        if (_Button == null)
        { 
            // 컴포넌트가 null일 경우를 대비해 UIImageButton 체크
            UIImageButton _ImageButton = button.GetComponent<UIImageButton>();
            if (_ImageButton == null)
            {
                // 어느 쪽도 null일 경우 return
                return;
            }
            else { _ImageButton.isEnabled = isShow; }
        }
        else { _Button.isEnabled = isShow; }

        // UI 및 UX 정책. UI가 없을 수도 있으니 체크.
        Transform check = button.transform.Find("Lock");
        if (check != null) { check.gameObject.SetActive(!isShow); }
    }
}
