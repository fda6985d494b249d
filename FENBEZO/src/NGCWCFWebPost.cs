/*
 * Requests mail box data and reports the results to UI_Postbox. NGCWCFWebPost keeps the protocol
 * ID chosen by its constructor and uses it twice: to decide whether Page goes into the form, and
 * to route the reply to PostListProcess or PostReqProcess. NGCWCFWebPostReceiveAll receives all
 * mail at once and treats error 1205 as a partial success. The result classes are the shapes the
 * reply JSON is parsed into.
 */
using SolriRel;
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class NGCWCFWebResultPostList
{
    public int Count { get; set; }
    public int ErrorCode { get; set; }
    
    public NGCWCFWebAPIUserPostVo[] Posts { get; set; }
}
/// <summary>
/// Count becomes the server mail count after a single receipt.
/// </summary>
public class NGCWCFWebResultPostReq
{
    public int Count { get; set; }

    /// <summary>
    /// 서버 수령 처리 후 출력되는 보상품 정보
    /// </summary>
    public string AttachInfo { get; set; }

    /// <summary>
    /// NGCDefine.POST_ATTACH_TYPE
    /// </summary>
    public int AttachType { get; set; }
    public int ErrorCode { get; set; }
}
/// <summary>
/// 메일 정보 요청 커넥션
/// </summary>
public class NGCWCFWebPost : FLWCFWeb
{
    /// <summary>
    /// Asks for page 1 of the mail list, with an empty post key.
    /// </summary>
    public NGCWCFWebPost()//메일 리스트 요청 커넥션 생성자
    {
        page = 1;
        post_pk = string.Empty;
        web_protocol_id = DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_LIST;
    }

    public NGCWCFWebPost(int page_)//페이지 메일 리스트 요청
    {
        page = page_;
        post_pk = string.Empty;
        web_protocol_id = DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_LIST;
    }

    /// <summary>
    /// post_vo_ must not be null because its postIdx is read at once. page stays 0, and it is only
    /// sent if the protocol passed in is POST_LIST.
    /// </summary>
    public NGCWCFWebPost(PostVO post_vo_,DefineNGCGamePlay.WCFWEB_PROTOCOL_ID web_protocol_id_)//개별 메일 요청 및 수령 완료 처리용 생성자
    {
        post_vo = post_vo_;
        post_pk = post_vo.postIdx;
        web_protocol_id = web_protocol_id_;
    }

    /// <summary>
    /// Marks the postbox as downloading before the request. PostUID is always sent, empty for list
    /// requests, and Page is added only for POST_LIST.
    /// </summary>
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        UI_Postbox.Instance.m_DownLoadingPage = true;
        form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);
        form.Add("PostUID", post_pk);
        if (web_protocol_id == DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_LIST)
        {
            form.Add("Page", page);
        }

        return true;
    }

    /// <summary>
    /// Protocol IDs other than POST_LIST and POST_REQ get no reply handling.
    /// </summary>
    protected override void OnSuccess(string resultText)
    {
        if (web_protocol_id == DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_LIST)
        {
            PostListProcess(resultText);
        }
        else if(web_protocol_id == DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_REQ)
        {
            PostReqProcess(resultText);
        }
    }

    private void PostListProcess(string resultText)
    {
        NGCWCFWebResultPostList webData = null;
        if (NGCWCFWebResult<NGCWCFWebResultPostList>.GetData(resultText, ref webData) == true)
        {
            if (webData.ErrorCode == 0)
            {
                UI_Postbox.Instance.MyMailCntFromServer = webData.Count;

                // The new-mail count is reset before the loop, so setMailData counts only this
                // reply's posts.
                UI_Postbox.Instance.m_NewPostCnt = 0;
                // On error 0, Posts must be non-null because its Length is read directly.
                for (int i = 0; i < webData.Posts.Length; i++)//서버에서 받아온 필요한 테이블 crateIndex에 맞춰 데이터 세팅 및 newPostCnt에 체크
                {
                    UI_Postbox.Instance.setMailData(webData.Posts[i]);
                }

                UI_Postbox.Instance.updateNormalMailView();//정상적인 메일 데이터가 존재할 경우 메일 리스트 갱신
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this);
        }
    }

    private void PostReqProcess(string resultText)
    {
        NGCWCFWebResultPostReq post_req_data_ = null;
        if (NGCWCFWebResult<NGCWCFWebResultPostReq>.GetData(resultText, ref post_req_data_) == true)
        {
            if (post_req_data_.ErrorCode == 0)
            {
                UI_Postbox.Instance.MyMailCntFromServer = post_req_data_.Count;
                // Attach type 7 also passes the reply to
                // NGCWCFWebReqBuyAutoStartScenarioMap.SetData and calls resultConfirmMail with
                // false. Every other type passes true.
                if (post_req_data_.AttachType == 7)//자동 스토리
                {
                    NGCWCFWebReqBuyAutoStartScenarioMap.SetData(this, resultText, null, true);
                    UI_Postbox.Instance.resultConfirmMail(post_vo, post_req_data_, false);
                }
                else {
                    UI_Postbox.Instance.resultConfirmMail(post_vo, post_req_data_, true);
                }

                BSModalDlgMgr.root.questCompletePanel.SetData(resultText, true);

                // Only the first matching tutorial receives the event, because the checks form an
                // else-if chain.
                if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.MAIL_LOOTING_ENABLE))
                {
                    TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.MAIL_LOOTING_ENABLE, (int)DefineTutorial.TUTORIAL_SCENE_EVENT_RESULT.NONE);
                }
                else if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.GUILD_FIRST_EVERYDAY_MAIL))
                {
                    TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.GUILD_FIRST_EVERYDAY_MAIL, (int)DefineTutorial.TUTORIAL_SCENE_EVENT_RESULT.NONE);
                }
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(post_req_data_.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this);
        }
    }

    protected override void OnFail(string err)
    {
        // Shows the failure text in an OK dialog.
        BSModalDlgMgr.root.ShowDlg(err, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);//웹 커넥션 연결 실패
    }

    /// <summary>
    /// Set only by the single-mail constructor and null for list requests.
    /// </summary>
    private PostVO post_vo;
    private string post_pk;
    private DefineNGCGamePlay.WCFWEB_PROTOCOL_ID web_protocol_id;
    private int page;
}
/// <summary>
/// 메일 수령 결과 보상 정보
/// </summary>
public class NGCWCFWebResultDataPostAll
{
    /// <summary>
    /// 서버 수령 처리 후 출력되는 보상품 정보
    /// </summary>
    public string AttachInfo { get; set; }

    /// <summary>
    /// NGCDefine.POST_ATTACH_TYPE
    /// </summary>
    public int AttachType { get; set; }
    public string PostUID { get; set; }
}
public class NGCWCFWebResultPostAllReq
{
    public int Count { get; set; }
    public NGCWCFWebResultDataPostAll[] Rewards { get; set; }
    public int ErrorCode { get; set; }
}
/// <summary>
/// Sends an empty form.
/// </summary>
public class NGCWCFWebPostReceiveAll : FLWCFWeb//메일 일괄 수령 처리 요청 커넥션
{
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        // On error 1205 the count, rewards and list view are updated as on success. The error is
        // then processed instead of showing the completion dialog.
        int errorCode_1205 = 1205;
        NGCWCFWebResultPostAllReq post_all_data_ = null;
        if (NGCWCFWebResult<NGCWCFWebResultPostAllReq>.GetData(resultText, ref post_all_data_) == true)
        {
            if (post_all_data_.ErrorCode == 0)
            {
                UI_Postbox.Instance.MyMailCntFromServer = post_all_data_.Count;
                UI_Postbox.Instance.resultAllConfirmMail(post_all_data_.Rewards);
                
                UI_Postbox.Instance.updateNormalMailView();

                BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.PostBox_Receive_Complete_AllItem, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            }
            else if (post_all_data_.ErrorCode == errorCode_1205)//실패 했어도 일부는 받는 조건.
            {
                UI_Postbox.Instance.MyMailCntFromServer = post_all_data_.Count;
                UI_Postbox.Instance.resultAllConfirmMail(post_all_data_.Rewards);

                UI_Postbox.Instance.updateNormalMailView();
                NGCErrorCodeMgr.Instance.Process(post_all_data_.ErrorCode, this);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(post_all_data_.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this);
        }
    }

    protected override void OnFail(string err)
    {
        BSModalDlgMgr.root.ShowDlg(err, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);//웹 커넥션 연결 실패
    }
}
