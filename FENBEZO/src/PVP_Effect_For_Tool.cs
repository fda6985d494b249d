/*
 * Editor harness for playing PvP card effects. Awake registers the instance in a static field,
 * loads the PvP sound list and initializes the resource manager from a local AssetBundles folder,
 * and Start then starts the effect manager. An IMGUI window takes an effect index, and its play
 * button spawns that effect on the left or right card. LoadResultImg puts loaded textures onto the
 * two cards.
 */
using UnityEngine;
using System.Collections.Generic;
using static AssetBundleResToolDefine;

public class PVP_Effect_For_Tool : MonoBehaviour
{
    public bool isStartLeftCard;
    public GameObject leftCard;
    public GameObject rightCard;


    public FLComEffectList systemDataEffect;
    public List<string> nameList;
    public SolriRel.FL_RESOURCE_LOAD_TYPE resourceLoadType;

    public List<NGCSystemSceneInfo> resourceFileNameList;

    private string stringEffectIdxToEdit = "1";
    public Vector2 damageRange;
    /// <summary>
    /// Set in Awake, so a later instance's Awake replaces it.
    /// </summary>
    public static PVP_Effect_For_Tool root;
    public PVP_Sound_List soundList;

    private void Awake()
    {
        root = this;

		// If the sound list fails to build, Awake returns before the resource manager is
		// initialized.
		if(!NGCDataMgr.Instance.Make_30_PvPSound (soundList.gameObject)) return;

        DefineSystem.NGC_HW_QUALITY quality = DefineSystem.NGC_HW_QUALITY.HIGH;
        // The path points at an AssetBundles folder one level above the project's data folder,
        // loaded with the EDITOR type and HIGH quality.
        NGCResMgr.Instance.Initialize("file://" + Application.dataPath + "/../AssetBundles/", this, SolriRel.FL_RESOURCE_LOAD_TYPE.EDITOR, quality, resourceFileNameList);
    }

    // Use this for initialization
    void Start()
    {
        SolriRel.FLEffectMgr.Instance.Start();

        windowRect1 = new Rect(100, 100, 200, 400);
    }

    [HideInInspector]
    public Rect windowRect1;
    [HideInInspector]
    public Vector2 scrollPosition;
    void OnGUI()
    {
        windowRect1 = GUI.Window(0, windowRect1, CreatePlay, "CreatePlay");
    }


    void CreatePlay(int windowID)
    {
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(180), GUILayout.Height(160));

        // The field accepts at most 10 characters.
        stringEffectIdxToEdit = GUILayout.TextField(stringEffectIdxToEdit, 10);

        if (GUILayout.Button("play"))
        {
            EffectPlay();
        }
        
        GUILayout.EndScrollView();

        // A drag rect larger than the window makes the whole window a drag handle.
        GUI.DragWindow(new Rect(0, 0, 10000, 10000));
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("1"))
        {
        
        }
    }

    void EffectPlay()
    {
        int iEffectIdx = 0;
        // Non-numeric text or a negative index plays nothing.
        if (!int.TryParse(stringEffectIdxToEdit, out iEffectIdx)) return;

        if( iEffectIdx >= 0 ) {
            // The chosen card fills both card arguments; the last argument is true when starting
            // from the right card.
            if (isStartLeftCard)
                SolriRel.FLEffectMgr.Instance.MakeEffect(iEffectIdx, leftCard, leftCard, null, CompleteFunc, 1, !isStartLeftCard);
            else
                SolriRel.FLEffectMgr.Instance.MakeEffect(iEffectIdx, rightCard, rightCard, null, CompleteFunc, 1, !isStartLeftCard);
        }
    }

    public static void CompleteFunc(FLComEffectProcess effectProcess, object args)
    {
        int code = (int)args;
    }

    public void LoadResultImg(string error, List<SolriRel.FLAssetBundleInfo> assetList)
    {
        // Asset 0 textures the left card and every later asset the right card, so with three
        // assets the right card ends with the third texture.
        for (int i = 0; i < assetList.Count; ++i)
        {
            if (i == 0)
            {
                //left
                if (leftCard)
                {
                    Renderer[] children = leftCard.GetComponentsInChildren<Renderer>();

                    foreach (Renderer child in children)
                    {
                        child.material.mainTexture = assetList[i].GetRef() as Texture2D;
                    }
                }
            }
            else
            {
                //right
                if (rightCard)
                {
                    Renderer[] children = rightCard.GetComponentsInChildren<Renderer>();

                    foreach (Renderer child in children)
                    {
                        child.material.mainTexture = assetList[i].GetRef() as Texture2D;
                    }
                }
            }
        }
    }
}
