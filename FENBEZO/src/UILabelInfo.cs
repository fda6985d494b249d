/*
 * Holds one label record: text, path, text ID and next ID. It can be built from fields or parsed
 * from one tab-separated line, and written back in the same field order.
 */
using System;

public class UILabelInfo
{
  private const int VISIBLE = 0;
  /// <summary>
  /// An inactive label's IDX is shifted up by this amount, so sorting by IDX places inactive labels
  /// after active ones.
  /// </summary>
  private const int INVISIBLE = 10000;

  public UILabelInfo(string VALUE_, string PATH_, int ID_, bool ACTIVE_, int IDX_, int IDNext_)
  {
    VALUE = VALUE_;
    PATH = PATH_;
    ID = ID_;
    ACTIVE = ACTIVE_;
    IDNext = IDNext_;
    
    if(ACTIVE) {
      IDX = IDX_;
    }
    else {
      IDX = IDX_ + INVISIBLE;
    }
  }

  /// <summary>
  /// Parses VALUE, PATH, ID and IDNext in order. Any failure is swallowed, and the fields after it
  /// keep their defaults. ACTIVE and IDX are not set here.
  /// </summary>
  public UILabelInfo(string metaData) {
    try
    {
      string[] fileData = metaData.Split('\t');
      VALUE = fileData[0];  
      PATH = fileData[1];
      ID = Convert.ToInt32(fileData[2]);
      IDNext = Convert.ToInt32(fileData[3]);
    }
    catch (Exception)
    {
    }
  }

  public string VALUE { get; set; }
  public string PATH { get; set; }
  public int ID { get; set; }
  public bool ACTIVE { get; set; }
  public int IDX { get; set; }
  public int IDNext { get; set; }

  public string ToString()
  {
    // Line breaks are stripped from VALUE so each record stays on a single line that the parsing
    // constructor can read back.
    return string.Format("{0}\t{1}\t{2}\t{3}\n", ExceptSpecialChar(VALUE, "\n", "\r"), PATH, ID, IDNext);
  }

  public string ExceptSpecialChar(string strVariable, params string[] str)
  {
    var returnStr = strVariable;
    for (var inx = 0; inx < str.Length; ++inx)
    {
      returnStr = returnStr.Replace(str[inx], string.Empty);
    }

    return returnStr;
  }
}
