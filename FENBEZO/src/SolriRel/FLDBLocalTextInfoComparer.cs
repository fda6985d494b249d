/*
 * Orders FLDBLocalTextInfo entries by ascending ID, in the form List.Sort expects; for example,
 * IDs 3 and 7 give -1, and equal IDs give 0.
 */
using System.Collections;
using System.Collections.Generic;

namespace SolriRel
{
	public class FLDBLocalTextInfoComparer : IComparer< FLDBLocalTextInfo >
	{
		public int Compare( FLDBLocalTextInfo x, FLDBLocalTextInfo y )
		{
			if( x.ID > y.ID )	return 1;
			if( x.ID < y.ID )	return -1;
			return 0;
		}
	}
}
