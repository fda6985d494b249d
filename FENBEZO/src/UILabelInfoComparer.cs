/*
 * Sorts UILabelInfo in ascending IDX order, which puts inactive labels last.
 */
using System.Collections.Generic;

public class UILabelInfoComparer : IComparer<UILabelInfo>
{
  public int Compare(UILabelInfo x, UILabelInfo y)
  {
    if (x.IDX > y.IDX)
    {
      return 1;
    }
    else if (x.IDX < y.IDX)
    {
      return -1;
    }
    else
    {
      return 0;
    }
  }
}
