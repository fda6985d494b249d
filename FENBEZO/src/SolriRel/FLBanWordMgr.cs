/*
 * Finds and masks banned words in player text using prefix trees kept per list index. m_Dic maps
 * an index to a table of root nodes keyed by a word's first character, and each FLBanWord node
 * holds the following characters as children. BuildFilterData fills one index from a word list and
 * then sorts every tree, which the lookups need because they walk children by binary search.
 * IsExistBanWord, GetAnyBanWord and GetString share one matching walk: ASCII letters are compared
 * in lower case and spaces after the first character are skipped, so "b a d" matches "bad".
 */
using System;
using System.Collections.Generic;
using System.Text;

// 対象の文字列の中に禁止文字列が含まれていないかチェックする
namespace SolriRel
{
    public class FLBanWordMgr
    {
        private static volatile FLBanWordMgr instance;
		public Dictionary< int, Dictionary<ushort, FLBanWord> > m_Dic = new Dictionary< int, Dictionary<ushort, FLBanWord> >();
		private FLBanWordMgr(){}
        public static FLBanWordMgr Instance
        {
            get
            {
                if (instance == null) instance = new FLBanWordMgr();
                return instance;
            }
        }

		public bool BuildFilterData( int index , List<string> list , bool isClear = true )
		{
			if( !m_Dic.ContainsKey( index ) )
			{
				m_Dic.Add( index , new Dictionary<ushort,FLBanWord>() );
			}

			// With isClear false the new words are merged into the existing trees for this index.
			if( isClear ) m_Dic[ index ].Clear();

			foreach( string data in  list )
			{
				if( BuildFilterData( index , data ) == false )
				{
					continue;
				}
			}

            // Sorting after all inserts is required: AddKey appends children unsorted and the
            // lookups binary-search them.
            Sort(index);

            return true;
		}

        private void Sort(int index)
        {
            if (!m_Dic.ContainsKey(index)) return;

            foreach (FLBanWord word in m_Dic[index].Values)
            {
                FLBanWord.Sort(word);
            }
        }

		private bool BuildFilterData( int index , string strWord )
		{
			if( !m_Dic.ContainsKey( index ) ) return false;

			// Leading and trailing white space is trimmed; a blank entry is skipped but still
			// counts as success.
			string str = strWord.Trim();
			if( str.Length == 0 )
			{
				return true;
			}

			ushort key = MakeLower( str[0] );

			FLBanWord word = null;
			if( m_Dic[ index ].ContainsKey( key ) )
			{
				word = m_Dic[ index ][ key ];
			}
			else
			{
				word = new FLBanWord( key );
				m_Dic[ index ].Add( key , word );
			}

			if( str.Length == 1 )
			{
				word.SetEndMask();
				return true;
			}

			// Example: "Bad" becomes root 'b' with child 'a' and grandchild 'd', and only 'd' gets
			// the end mark, so "ba" on its own is not a match.
			for( int i = 1; i < str.Length; ++i )
			{
				key = MakeLower( str[ i ] );
				if( CheckSpaceLetter( key ) )
				{
					continue;
				}
				word = word.AddKey( key );
                if (word == null)
                {
                    return false;
                }

				if( i == ( str.Length - 1 ) )
				{
					word.SetEndMask();
				}
			}
			return true;
		}

        /// <summary>
        /// 禁止単語を含む文字列であるかをチェック
        /// </summary>
		public bool IsExistBanWord( int index , string msg )
		{
			if( !m_Dic.ContainsKey( index ) ) return false;
			ushort key = 0;

			FLBanWord word = null;
			FLBanWord tmpWord = null;
			FLBanWord endWord = null;

			int cnt = 0;
			for( int i = 0; i < msg.Length; ++i )
			{
				key = MakeLower( msg[ i ] );
				if( CheckExceptLetter( key ) == false
					|| word != null )
				{
					continue;
				}

				if( m_Dic[ index ].ContainsKey( key ) == false )
				{
					continue;
				}

				endWord = null;
				word = m_Dic[ index ][ key ];
				cnt = ( i + 1 );
				tmpWord = word;
				// Walks down from the root one character at a time until a character has no child
				// or the message ends; endWord is the deepest node reached.
				while( word != null && cnt < msg.Length )
				{
					key = MakeLower( msg[ cnt ] );
					if( CheckSpaceLetter( key ) )
					{
						++cnt;
						continue;
					}

					word = word.BinarySearch( key );
					if( word == null )
					{
						break;
					}
					++cnt;

					if( word.GetEndMask() )
					{
						return true;
					}

					endWord = word;
				}

				// True when the first character alone is a banned word or the deepest node reached
				// ends one.
				if( ( tmpWord != null && endWord != null && endWord.GetEndMask() ) || tmpWord.GetEndMask() )
				{
					return true;
				}
				word = null;
			}

			return false;
		}

        /// <summary>
        /// 文字列に含まれる禁止単語を取得
        /// </summary>
		public string GetAnyBanWord( int index , string msg ) 
        {
			if( !m_Dic.ContainsKey( index ) ) return null;
			ushort key = 0;

			FLBanWord word = null;
			FLBanWord endWord = null;

			int cnt = 0;

            // Message positions where a banned word ends along the current walk, in increasing
            // order.
            List<int> endIndexList = null;

			for( int i = 0; i < msg.Length; ++i )
			{
				key = MakeLower( msg[ i ] );
				if( CheckExceptLetter( key ) == false
					|| word != null )
				{
					continue;
				}

				if( m_Dic[ index ].ContainsKey( key ) == false )
				{
					continue;
				}

				endWord = null;
				word = m_Dic[ index ][ key ];
				cnt = ( i + 1 );
				endWord = word;

                if (word.GetEndMask())
                {
                    if (endIndexList == null)
                    {
                        endIndexList = new List<int>();
                    }
                    endIndexList.Add(i);
                }

				while( word != null && cnt < msg.Length )
				{
					key = MakeLower( msg[ cnt ] );
					if( CheckSpaceLetter( key ) )
					{
						++cnt;
						continue;
					}

					word = word.BinarySearch( key );
					if( word == null )
					{
						break;
					}

                    if(word.GetEndMask())
                    {
                        if( endIndexList == null )
                        {
                            endIndexList = new List<int>();
                        }
                        // cnt is the message position of this character, skipped spaces included,
                        // so the recorded ends index the original text.
                        endIndexList.Add(cnt);
                    }

					++cnt;

					endWord = word;
				}

				if( endWord != null && endIndexList != null )
				{
                    StringBuilder builder = new StringBuilder();
                    // Copies from the start position to the first recorded end, so the shortest
                    // banned word is returned with any spaces in it. Example: with "ba" and "bad"
                    // banned, "xbad" gives ends [2, 3] and returns "ba".
                    for( int j = endIndexList[0] , k = i ; k <= j ; ++k )
                    {
                        builder.Append( msg[ k ] );
                    }
                    return builder.ToString();
				}

                // A walk that found no word end leaves nothing behind for the next start position.
                endIndexList = null;
                word = null;
			}

			return null;
		}

        /// <summary>
        /// 対象の文字列の中に禁止単語が含まれていないかをチェック
        /// </summary>
		public bool GetString( int index , string msg , ref string outMsg )
		{
			if( !m_Dic.ContainsKey( index ) ) return false;
			ushort key = 0;

			StringBuilder strBuilder = new StringBuilder( msg );
			bool flg = false;

			FLBanWord word = null;
			FLBanWord endWord = null;

			int cnt = 0;

            List<int> endIndexList = null;

			for( int i = 0; i < strBuilder.Length; ++i )
			{
				key = MakeLower( strBuilder[ i ] );
				if( CheckExceptLetter( key ) == false
					|| word != null )
				{
					continue;
				}

				if( m_Dic[ index ].ContainsKey( key ) == false )
				{
					continue;
				}

				endWord = null;
				word = m_Dic[ index ][ key ];
				cnt = ( i + 1 );
				endWord = word;

                if (word.GetEndMask())
                {
                    if (endIndexList == null)
                    {
                        endIndexList = new List<int>();
                    }
					endIndexList.Add( i );
                }

				while( word != null && cnt < strBuilder.Length )
				{
					key = MakeLower( strBuilder[ cnt ] );
					if( CheckSpaceLetter( key ) )
					{
						++cnt;
						continue;
					}

					word = word.BinarySearch( key );
					if( word == null )
					{
						break;
					}

                    if (word.GetEndMask())
                    {
                        if (endIndexList == null)
                        {
                            endIndexList = new List<int>();
                        }
						endIndexList.Add( cnt );
                    }

					++cnt;

					endWord = word;
				}

				if( endWord != null && endIndexList != null )
				{
					flg = true;

					int baseIndex = i;

					foreach( int endIndex in endIndexList )
					{
						// baseIndex carries over between ends, so the net effect masks from the
						// start through the last end. Example: with "bad" banned, "a bad day"
						// becomes "a *** day".
						for( ; baseIndex <= endIndex; ++baseIndex )
						{
							strBuilder[ baseIndex ] = '*';
						}
					}

					// Scanning resumes just after the masked span, since the for loop adds one.
					i = endIndexList[ endIndexList.Count - 1 ];
				}
			    endIndexList = null;
				word = null;
			}

			// outMsg is always written once the index exists, even when nothing was masked; flg
			// tells whether anything was.
			outMsg = strBuilder.ToString();

			return flg;
		}
		
		private ushort MakeLower( ushort key )
		{
			ushort newKey = key;
			ushort diff = 32; //'A'->'a'の差

			//    A           Z
			if( key >= 0x0041 && key <= 0x005a )
			{
				// Only ASCII 'A' to 'Z' are shifted, e.g. 'A' 0x41 plus 32 gives 'a' 0x61;
				// full-width and other letters pass through unchanged.
				newKey += diff;
			}
			return newKey;

		}

        /// <summary>
        /// チェック対象から除外する文字
        /// </summary>
		private bool CheckExceptLetter( ushort key )
		{
			return true;
		}

        /// <summary>
        /// 空白文字であるか
        /// </summary>
        private bool CheckSpaceLetter( ushort key )
        {
            // Only the ASCII space counts; tabs and full-width spaces are matched as ordinary
            // characters.
            if ( key == ' ')
            {
                return true;
            }
            return false;
        }
    }
}
