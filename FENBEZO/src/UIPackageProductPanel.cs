/*
 * Decides whether to show a package offer pop-up, shows it and starts its purchase. Startup needs
 * the player's top package step to reach the pop-up grade and a shop row that matches that grade,
 * the country code and the selected job. When the "don't show" check is on, the pop-up stays
 * hidden until the row's reopen time in hours has passed since it was last shown. Showing loads
 * the image asynchronously, and the panel becomes visible only when loading completes. Cancel goes
 * on to the daily quest, and disabling the panel frees the texture.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class UIPackageProductPanel : MonoBehaviour 
{
	public UITexture uiTexture;
	public UISprite uiCheckMark;

    private const string KEY_CHECK_TYPE = "checktype";
    private const string KEY_CHECK_TIME = "checktime";

    private enum CHEKC_TYPE
    {
        CHECK_OFF,
        CHECK_ON
    }

    TextureLoader texLoader = null;
    CHEKC_TYPE checkType = CHEKC_TYPE.CHECK_OFF;
	
    void OnDisable()
    {
        DestroyTexture();
    }

	public bool Startup()
	{
        // Returning false from any branch lets the caller show the daily quest instead.
        if (NGCDataMgr.Instance.DataVar.cashShopInfo.MaxPackageStep >= NGCGameDocument.Instance.PopupPackageGrade)
		{
            DBCashShop dbCashShop = FindCashShopInfo(NGCGameDocument.Instance.PopupPackageGrade, NGCCharacterMgr.Instance.SelCharacter.Job);
            if (dbCashShop != null)
            {
                if (PlayerPrefs.HasKey(KEY_CHECK_TYPE))
                {
                    checkType = (CHEKC_TYPE)PlayerPrefs.GetInt(KEY_CHECK_TYPE);
                }
                uiCheckMark.enabled = checkType == CHEKC_TYPE.CHECK_OFF ? false : true;

                // If the check is on but no time was ever saved, the else branch shows the pop-up.
                // If the check is on and the time has not yet passed, the method falls through to
                // false.
                if (checkType == CHEKC_TYPE.CHECK_ON && PlayerPrefs.HasKey(KEY_CHECK_TIME))
                {
                    long tempTime = 0;

                    // A failed parse leaves 0, so the pop-up counts as due.
                    long.TryParse(PlayerPrefs.GetString(KEY_CHECK_TIME), out tempTime);

                    // With a saved time T and a PopupReopenTime of 24, it reappears once now is at
                    // least T plus 24 hours.
                    if (tempTime + new System.TimeSpan(dbCashShop.PopupReopenTime, 0, 0).Ticks <= System.DateTime.Now.Ticks)
                    {
                        // Saving now restarts the reopen window from this showing.
                        PlayerPrefs.SetString(KEY_CHECK_TIME, System.DateTime.Now.Ticks.ToString());

                        TextureLoad();
                        return true;
                    }
                }
                else
                {
                    PlayerPrefs.SetString(KEY_CHECK_TIME, System.DateTime.Now.Ticks.ToString());

                    TextureLoad();
                    return true;
                }
            }
		}
		return false;
	}

    void TextureLoad()
    {
        // The loader is created lazily because DestroyTexture on disable sets it to null.
        if (texLoader == null)
        {
            texLoader = new TextureLoader();
            texLoader.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 1);
        }

        if (texLoader != null)
        {
            DBCashShop dbCashShop = FindCashShopInfo(NGCGameDocument.Instance.PopupPackageGrade, NGCCharacterMgr.Instance.SelCharacter.Job);
            if(dbCashShop != null)
            {
                string strImgName = dbCashShop.PopupImgName;
                // This first call passes no target and only requests the load, with the callback
                // firing when the load is done.
                texLoader.SetTexture(strImgName, null, CompleteTextureLoad);
            }
        }
    }

    void CompleteTextureLoad()
    {
        DBCashShop dbCashShop = FindCashShopInfo(NGCGameDocument.Instance.PopupPackageGrade, NGCCharacterMgr.Instance.SelCharacter.Job);
        if (dbCashShop != null)
        {
            string strImgName = dbCashShop.PopupImgName;
            // The second call, made after the load completes, assigns the image to the texture.
            texLoader.SetTexture(strImgName, uiTexture, null);
        }

        EnablePanel();
    }

    void DestroyTexture()
    {
        if (texLoader != null)
        {
            texLoader.Destroy();
            texLoader = null;
        }
    }

	public void BN_PackageBuy() 
    {
        DBCashShop dbCashShop = FindCashShopInfo(NGCGameDocument.Instance.PopupPackageGrade, NGCCharacterMgr.Instance.SelCharacter.Job);

        if (dbCashShop != null)
        {
            // With useIAB, the request first asks whether buying is possible; otherwise it sends
            // the buy request directly with the cost cast to int.
            if (ComNGCApp.root.useIAB == true)
            {
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebAbleBuying(dbCashShop.ID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_ABLE_BUYING);
            }
            else
            {
                // Only RandomBoxType 2 sets the flag passed as randomBoxAni.
                bool randomBoxAni = dbCashShop.RandomBoxType == 2 ? true : false;
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebBuyProduct(string.Empty, dbCashShop.ID, (int)dbCashShop.RealCost, dbCashShop.RelayPopupID > 0, randomBoxAni, false, string.Empty, null), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_BUY_PRODUCT);
            }
        }
	}

	public void BN_PackageCancel()
	{
		DisablePanel();
		OpenNextPanel();
	}

    /// <summary>
    /// Only the flag is saved here; the check time is written the next time Startup shows the
    /// pop-up.
    /// </summary>
    public void BN_CheckType()
    {  
        checkType = checkType == CHEKC_TYPE.CHECK_OFF ? CHEKC_TYPE.CHECK_ON : CHEKC_TYPE.CHECK_OFF;
        uiCheckMark.enabled = checkType == CHEKC_TYPE.CHECK_OFF ? false : true;

        PlayerPrefs.SetInt(KEY_CHECK_TYPE, (int)checkType);
    }
	
	public void EnablePanel()
	{
		gameObject.SetActive(true);
	}
	
	public void DisablePanel()
	{
		gameObject.SetActive(false);
	}

    /// <summary>
    /// Returns null when no row matches. If several rows match, the first in the dictionary's
    /// enumeration order wins.
    /// </summary>
    private DBCashShop FindCashShopInfo(int readyPopupID, int chaClass)
    {
        string countryCode = DefineNGCGamePlay.GetCashShopCountryCode();

        List<DBCashShop> cashShopList = NGCDataMgr.Instance.DBNCashShopDic.Dic.Values.ToList();
        DBCashShop found = cashShopList.Find(delegate(DBCashShop dbCashShop)
        {
            return dbCashShop.RelayPopupID == readyPopupID && dbCashShop.CountryCode == countryCode && dbCashShop.Class == chaClass;
        });

        return found;
    }

	/// <summary>
	/// Unlike the monthly panel, this opens the daily quest unconditionally.
	/// </summary>
	private void OpenNextPanel()
	{
		if( LobbyMgr.root != null && LobbyMgr.root.dailyQuestPanel != null )
		{
			LobbyMgr.root.dailyQuestPanel.Show(NGCGameDocument.Instance.RecommandQuest);
		}
	}
}
