/*
 * One node of the banned-word prefix tree: Key is a character, the end mark says a banned word
 * stops here, and m_List holds the nodes for the next character. AddKey reuses an existing child
 * found by linear scan or appends a new one unsorted, so the static Sort must run over the tree
 * before BinarySearch is used.
 */
using System;
using System.Collections.Generic;

namespace SolriRel
{
	public class FLBanWord
	{
		public List<FLBanWord> List
		{
			get { return m_List; }
		}

		public ushort Key
		{
			get { return m_key; }
		}

		private ushort m_key;
		private bool m_isEndMark;
		private List<FLBanWord> m_List;

		public FLBanWord( ushort key )
		{
			m_key = key;
			m_isEndMark	= false;
		}

		public FLBanWord AddKey( ushort key )
		{
			FLBanWord word = GetData( key );
			if( word != null )
			{
				return word;
			}

			word = new FLBanWord( key );
			if( m_List == null )
			{
				m_List = new List<FLBanWord>();
			}

			m_List.Add( word );

			return word;
		}

		public FLBanWord BinarySearch( ushort key )
		{
			if( m_List != null )
			{
				// The probe node carries only the key, which is all FLBanWordComparer compares.
				int index = m_List.BinarySearch( new FLBanWord(key) , new FLBanWordComparer() );
				if( index >= 0 )
				{
					return m_List[ index ];
				}
            }
            return null;
		}

		public void SetEndMask()
		{
			m_isEndMark = true;
		}

		public bool GetEndMask()
		{
			return m_isEndMark;
		}

		private FLBanWord GetData( ushort key )
		{
			if( m_List != null )
			{
				foreach( FLBanWord word in m_List )
				{
					if( word.Key == key )
					{
						return word;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Drops the children but keeps this node's end mark.
		/// </summary>
		public void Clear()
		{
			if( m_List != null )
			{
				m_List.Clear();
			}
		}

		public static void Sort( FLBanWord word )
		{
			if( word.List != null )
			{
				// Recurses into every child so the whole subtree ends up ordered.
				word.List.Sort( new FLBanWordComparer() );
				foreach( FLBanWord temp in word.List )
				{
					Sort( temp );
				}	
			}
		}
	}

    /// 比較クラス
	public class FLBanWordComparer : IComparer<FLBanWord>
	{
		#region IComparer メンバ

		public int Compare( FLBanWord x, FLBanWord y )
		{
			if( x.Key > y.Key )
			{
                return 1;
            }

            if( x.Key < y.Key )
            {
                return -1;
            }
            return 0;
		}
		#endregion
	}
}
