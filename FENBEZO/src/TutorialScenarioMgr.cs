/*
 * Reveals a string in a UILabel a few characters at a time, like typing, either from a localized
 * text ID or from a raw string. playScenario resets state, records the start time and starts
 * playback only for non-empty text. The caller must call update every frame. The visible length is
 * derived from the real time elapsed, and tags in square brackets are copied whole without
 * counting as characters. finish, reached either when the count runs past the text or through
 * skip, shows the full text and runs the optional callback.
 */
using UnityEngine;

public class TutorialScenarioMgr {
  
  private int typingCntPerSec;
  private string text;
  private UILabel window;
  private float startTime;
  private int totalTextCount;
  private DelegateBaseFunc finishCallBack;
  
  private bool play;
  public bool IsPlay {
    get { return play; }
  }
  public TutorialScenarioMgr() { }
  
  public void init() {
    startTime = 0;
    play = false;
  }
  
  /*
   * window_  : 텍스트 라벨
   * textID_  : 텍스트 번호
   */
  public void playScenario(UILabel window_, int textID_, int typingCntPerSec_, DelegateBaseFunc finishCallBack_ = null) {
    
    init();
    window = window_;
    typingCntPerSec = typingCntPerSec_;
    // The text comes from the localization lookup by ID; a null or empty result leaves play false,
    // so update does nothing.
    text = SolriRel.FLLocalizeMgr.Instance.Find(textID_);
    totalTextCount = TextLengthWithoutSymbol(text);
    finishCallBack = finishCallBack_;
    
    startTime = Time.realtimeSinceStartup;
    if(text != null && text.Length > 0) {
      play = true;
    }
  }
  
  public void playScenario(UILabel window_, string textStr_, int typingCntPerSec_, DelegateBaseFunc finishCallBack_ = null) {
    init();
    window = window_;
    typingCntPerSec = typingCntPerSec_;
    text = textStr_;
    totalTextCount = TextLengthWithoutSymbol(text);
    finishCallBack = finishCallBack_;
    
    startTime = Time.realtimeSinceStartup;
    if(text != null && text.Length > 0) {
      play = true;
    }
  }
  
  public void update() {
    if(play) {
      float diffTime = Time.realtimeSinceStartup - startTime;
      // Characters due so far: at 10 per second, 0.35 s elapsed gives 3.
      int chaCnt = (int)(diffTime * typingCntPerSec);
      
      window.text = TextPerChaCount(text, chaCnt);
      
      // Strictly greater, so finishing happens one step after the last character is shown.
      if(chaCnt > totalTextCount) {
        finish();
      }
      
    }
  }
  
  public void skip() {
    finish();
  }
  
  /// <summary>
  /// Clears play before invoking the callback, so a callback may start a new scenario without it
  /// being reset afterwards.
  /// </summary>
  public void finish() {
    init();
    window.text = text;
    
    if(finishCallBack != null) {
      finishCallBack();
    }
  }
  
  /// <summary>
  /// Counts the characters outside bracket tags: "a[ff0000]bc" counts 3.
  /// </summary>
  private int TextLengthWithoutSymbol(string text) {
    
    // 텍스트 길이 구하기(기능성 글자 제외)
    int totalTextCount = 0;
    
    if(text == null || text.Length == 0) {
      return totalTextCount;
    }
    
    bool symbol = false;
    for(int i = 0; i < text.Length; i++) {
     
      char value = text[i];
      if(value == '[') 
        symbol = true;
      
      if(!symbol)
        totalTextCount++;
      
      if(value == ']')
        symbol = false;
    }
    
    return totalTextCount;
  }
  
  
  /// <summary>
  /// Builds the prefix holding chaCnt_ visible characters and keeps each complete bracket tag met
  /// along the way. With "a[ff0000]bc" and 2, the result is "a[ff0000]b".
  /// </summary>
  private string TextPerChaCount(string text_, int chaCnt_) {
    int count = 0;
    bool symbol = false;
    
    string returnText = string.Empty;
    string spot = string.Empty;
    
    for(int i = 0; i < text_.Length; i++) {
      
      char chaValue = text_[i];
      if(chaValue == '[') {
        symbol = true;
        spot = string.Empty;
      }
      
      if(!symbol) {
        count++;
        returnText += chaValue.ToString();
      }
      else {
        spot += chaValue.ToString();
      }
      
      if(chaValue == ']') { 
        symbol = false;
        // A tag is added only once its closing bracket is reached, so the label never receives
        // half a tag.
        returnText += spot;
      }
      
      // Checked after each character, so the loop stops right after the visible character that
      // reaches the count.
      if(count >= chaCnt_) {
        break;
      }
    }
    
    return returnText;
  }
  
}
