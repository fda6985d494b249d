/*
 * Joins a list of UILabelInfo records into one string, one line each, with an optional header line
 * first.
 */
using System.Collections.Generic;

public class UILabelInfoToString
{
  private string header;
  private List<UILabelInfo> list;

  public UILabelInfoToString(List<UILabelInfo> list_, string header_)
  {
    list = list_;
    header = string.Format("{0}\n", header_);
  }

  public UILabelInfoToString(List<UILabelInfo> list_)
  {
    list = list_;
  }

  public string ToString()
  {
    var result = header;
    for (var inx = 0; inx < list.Count; ++inx)
    {
      // With the header-less constructor header is null, so the first record starts the string;
      // with a header, result is never empty.
      if (string.IsNullOrEmpty(result))
      {
        result = list[inx].ToString();
      }
      else
      {
        result = string.Format("{0}{1}", result, list[inx].ToString());
      }
    }

    return result;
  }
}
