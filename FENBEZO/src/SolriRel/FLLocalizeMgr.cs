/*
 * Keeps localized texts in numbered groups inside one shared, lazily created instance and turns a
 * text ID into a display string. Groups are registered with Set, which ignores a group ID that is
 * already present. They are extended with Add and dropped with Remove or RemoveAll. Find looks an
 * ID up in every group in registration order and, when nothing matches, returns the ID itself as
 * text; FindWithGroup searches one group and returns null instead. Each group's list is searched
 * by binary search, so it has to stay sorted by FLDBLocalTextInfoComparer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace SolriRel
{
    /// Localize Manager
    public class FLLocalizeMgr
    {
        //--------------------------------------------------------
        private static volatile FLLocalizeMgr instance;
        private UIFont nguiFont;

        /// <summary>
        /// Registration order decides which group wins in Find when the same text ID lives in more
        /// than one group; group IDs themselves stay unique because Set refuses duplicates.
        /// </summary>
        private List<FLLocalTextGroupInfo> groupTextList = new List<FLLocalTextGroupInfo>(); //ローカライズテキストのグループ

        //constructor & destructor ------------------------------
        private FLLocalizeMgr() { }
        //Public static
        public static FLLocalizeMgr Instance
        {
            get
            {
                // Created on first access; every later call returns the same object, so all groups
                // are shared program-wide.
                if (instance == null) instance = new FLLocalizeMgr();
                return instance;
            }
        }
        //--------------------------------------------------------
        private FLLocalTextGroupInfo GetGroup(int groupID)
        {
            // グループからローカライズテキストを検索
            for (int i=0; i<groupTextList.Count; i++)
            {
                // コンテンツのデータを取得
                FLLocalTextGroupInfo localTextGroup = groupTextList[i];

                // 見つけた
                if (localTextGroup.groupID == groupID) return localTextGroup;
            }

            // 見つからない
            return null;
        }
        //--------------------------------------------------------
        // NGUIのローカライズ対象のフォント
        public UIFont NGUIFont
        {
            get { return nguiFont; }
            set { nguiFont = value; }
        }
        //--------------------------------------------------------
        public void Set(int groupID, List<FLDBLocalTextInfo> textList)
        {
            // 同じＩＤを持つグループがある場合
            if (IsContain(groupID)) return;

            // ＩＤを登録
            this.groupTextList.Add(new FLLocalTextGroupInfo(groupID, textList));
        }
        //--------------------------------------------------------
        public void Add(int groupID, List<FLDBLocalTextInfo> textList)
        {
            // グループを取得
            FLLocalTextGroupInfo localTextGroup = GetGroup(groupID);

            // 設定を追加
            localTextGroup.Add(textList);
        }
        //--------------------------------------------------------
        public void Remove(int groupID)
        {
            // Removes only the first group with this ID, which is the only one since Set rejects
            // duplicates; an unknown ID leaves the list unchanged.
            for (int i=0; i<this.groupTextList.Count; i++)
            {
                // リストから取得
                FLLocalTextGroupInfo localTextGroup = this.groupTextList[i];

                // 見つかった場合
                if (localTextGroup.groupID == groupID)
                {
                    // リストから削除
                    this.groupTextList.RemoveAt(i);
                    return;
                }
            }
        }
        //--------------------------------------------------------
        // 削除
        public void RemoveAll()
        {
            // After this every Find falls back to the ID string and every FindWithGroup returns
            // null until groups are set again.
            this.groupTextList.Clear();
        }
        //--------------------------------------------------------
        public string Find(DefineBuiltInTextID eID)
        {
            // Enum values go through the same int lookup, so they share one ID space with plain
            // ints across all groups.
            return this.Find((int)eID);
        }
        //--------------------------------------------------------
        public string Find(FLLocalizeID eID)
        {
            return this.Find((int)eID);
        }
        //--------------------------------------------------------
        public string FindWithGroup(int groupID, int id)
        {
            if (this.groupTextList == null) return null;

            // 各グループ毎のテキストから探す

            // 全部のグループのテキストリストから探す
            for (int i = 0; i < this.groupTextList.Count; ++i)
            {
                // テキストグループを取得
                FLLocalTextGroupInfo localTextGroup = this.groupTextList[i];

                // グループＩＤが一致
                if (localTextGroup.groupID == groupID)
                {
                    // テキストリストの検索
                    if (localTextGroup.textList == null) return null;

                    // The probe entry carries only the ID, and BinarySearch is correct only on a
                    // list sorted by the same comparer. Set stores the caller's list as it is, so
                    // it must arrive sorted; the group's Add re-sorts after appending. A negative
                    // result means the ID is absent.
                    int index = localTextGroup.textList.BinarySearch(new FLDBLocalTextInfo(id), new FLDBLocalTextInfoComparer());
                    if (index >= 0)
                    {
                        // The first group with a matching ID decides the answer: a miss there
                        // returns null without looking at any later group.
                        return localTextGroup.textList[index].Text;
                    }
                    else
                    {
                        // 見つからない
                        return null;
                    }
                }
            }

            // ローカライズしない
            return null;
        }
        //--------------------------------------------------------
        public string Find(int id)
        {
            if (this.groupTextList == null) return id.ToString();

            // 各グループ毎のテキストから探す

            // 全部のグループのテキストリストから探す
            for (int i = 0; i < this.groupTextList.Count; ++i)
            {
                // テキストグループを取得
                FLLocalTextGroupInfo localTextGroup = this.groupTextList[i];

                // テキストをグループＩＤから探す
                string text = this.FindWithGroup(localTextGroup.groupID, id);
                // Groups are tried in registration order and the first hit wins; if every group
                // misses, the ID is returned as text, e.g. an unknown 1203 yields "1203", so this
                // never returns null.
                if (text != null) return text;
            }

            // ローカライズしない
            return id.ToString();
        }
        //--------------------------------------------------------
        public string FindWithGroup(int groupID, int id, params System.Object[] args)
        {
            if (this.groupTextList == null) return null;

            // 各グループ毎のテキストから探す

            // 全部のグループのテキストリストから探す
            for (int i=0; i<this.groupTextList.Count; ++i)
            {
                // テキストグループを取得
                FLLocalTextGroupInfo localTextGroup = this.groupTextList[i];

                // グループＩＤが一致
                if (localTextGroup.groupID == groupID)
                {
                    // テキストリストの検索
                    if (localTextGroup.textList == null) return null;

                    int index = localTextGroup.textList.BinarySearch(new FLDBLocalTextInfo(id), new FLDBLocalTextInfoComparer());
                    if (index >= 0)
                    {
                        // The stored text is used as a composite format string: a text of "{0}
                        // pts" with args 5 gives "5 pts", and a placeholder index past the end of
                        // args makes String.Format throw FormatException.
                        return String.Format(System.Convert.ToString(localTextGroup.textList[index].Text), args);
                    }
                }
            }
            // Unlike the overload without args, a matching group that lacks the ID does not end
            // the loop; because group IDs are unique the outcome is still null.
            return null;
        }
        //--------------------------------------------------------
        public string Find(int id, params System.Object[] args)
        {
            if (this.groupTextList == null) return id.ToString();

            // 各グループ毎のテキストから探す

            // 全部のグループのテキストリストから探す
            for (int i=0; i<this.groupTextList.Count; ++i)
            {
                // テキストグループを取得
                FLLocalTextGroupInfo localTextGroup = this.groupTextList[i];

                // テキストをグループＩＤから探す
                string text = this.FindWithGroup(localTextGroup.groupID, id, args);
                // Same fallback as Find(int): the raw ID string, left unformatted, when no group
                // holds the text.
                if (text != null) return text;
            }

            // ローカライズしない
            return id.ToString();
        }
        //--------------------------------------------------------
        // チェック
        public bool IsContain(int groupID)
        {
            // 指定されたＩＤを保有するグループはありますか？
            for (int i = 0; i < this.groupTextList.Count; i++)
            {
                // コンテンツのデータを取得
                FLLocalTextGroupInfo localTextGroup = this.groupTextList[i];

                // ローカライズテキストを見つけた
                if (localTextGroup.groupID == groupID)
                {
                    // ローカライズテキストを保持している
                    return true;
                }
            }

            // ローカライズテキストを保持していない
            return false;
        }
        //--------------------------------------------------------
        // ローカライズテキストグループ
        private class FLLocalTextGroupInfo
        {
            //--------------------------------------------------------
            public int groupID;
            /// <summary>
            /// May be null, which FindWithGroup treats as an empty group; the group's Add appends
            /// to it directly and so needs a real list.
            /// </summary>
            public List<FLDBLocalTextInfo> textList;

            //--------------------------------------------------------
            // constructor
            public FLLocalTextGroupInfo(int groupID, List<FLDBLocalTextInfo> textList)
            {
                this.groupID = groupID;
                this.textList = textList;
            }

            //--------------------------------------------------------
            // 追加
            public bool Add(List<FLDBLocalTextInfo> newTextList)
            {
                // テキスト情報リストの検索
                foreach (FLDBLocalTextInfo textInfo in newTextList)
                {
                    // Appending breaks the sort order, so the sort below must follow before any
                    // lookup; the manager's Add expects a group already registered with Set.
                    textList.Add(textInfo);
                }

                // リストをソートする
                textList.Sort(new FLDBLocalTextInfoComparer());

                return true;
            }
        }
    }
}
