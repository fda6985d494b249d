  /*
   * Runs a callback once after a delay measured in seconds or in frames. A component is added to a
   * GameObject and init is called on it. Update then counts up until the target is reached,
   * invokes callBackFunc with the stored argument and destroys the host object 0.1 seconds later.
   * Until init runs, m_Play stays false, so Update does nothing.
   */
  using UnityEngine;
  
  public class TimeCallBackProcess : MonoBehaviour
  {
      public DelegateObjectFunc callBackFunc;
      public float m_CallBackTime;
      public object m_CallBackArg;
      float m_ElapsedTime;
      bool m_Play;
      public void init( float callBackTime_, DelegateObjectFunc callBackFunc_, object callBackArg_)
      {
          m_CallBackTime = callBackTime_;
          m_CallBackArg = callBackArg_;
          callBackFunc = callBackFunc_;
  
          m_ElapsedTime = 0.0f;
          m_Play = true;
      }
      void release()
      {
          m_Play = false;
          UnityEngine.Object.Destroy(this.gameObject, 0.1f);
      }
      void Update()
      {
          // release clears m_Play, so during the 0.1 second destroy delay later frames cannot fire
          // the callback again.
          if(false == m_Play)return;
          // Time is added only on frames where the target is not yet reached. With a 0.5 target
          // and 0.2 deltaTime, the totals run 0.2, 0.4 and 0.6, and the callback fires on the
          // fourth Update. A target of zero or less fires on the first Update.
          if(m_CallBackTime <= m_ElapsedTime)
          {
              callBackFunc(m_CallBackArg);
              release();
          }
          else
          {
              m_ElapsedTime += Time.deltaTime;
          }
      }
      void OnDestroy()
      {
          m_Play = false;
          callBackFunc = null;
      }
  }
  public class TimeCallBackProcessByFrame : MonoBehaviour
  {
      public DelegateObjectFunc callBackFunc;
      public int m_CallBackFrame;
      public object m_CallBackArg;
      int m_ElapsedFrame;
      bool m_Play;
      public void init(int callBackFrame_, DelegateObjectFunc callBackFunc_, object callBackArg_)
      {
          m_CallBackFrame = callBackFrame_;
          m_CallBackArg = callBackArg_;
          callBackFunc = callBackFunc_;
  
          m_ElapsedFrame = 0;
          m_Play = true;
      }
      void release()
      {
          m_Play = false;
          UnityEngine.Object.Destroy(this.gameObject, 0.1f);
      }
      void Update()
      {
          if(false == m_Play)return;
          // A frame target of N fires on the (N+1)th Update after init, so a target of 0 fires on
          // the first Update.
          if(m_CallBackFrame <= m_ElapsedFrame)
          {
              callBackFunc(m_CallBackArg);
              release();
          }
          else
          {
              ++m_ElapsedFrame;
          }
      }
      void OnDestroy()
      {
          m_Play = false;
          callBackFunc = null;
      }
  }
