using System;

public class BaseServerTime
{
    private long serverTimeTick;
    private long clientTimeTick;

    // 로컬 타임 기준으로 Tick 하기 위해 처리됩니다.
    public long Tick
    {
        get
        {
            return serverTimeTick + (DateTime.Now.Ticks - clientTimeTick);
        }

        // [네트워크] [200 OK에서 서버 시각 갱신] 추가
        set
        {
            // 서버 틱 갱신
            serverTimeTick = ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(value);
            
            // 시간 차이 계산을 위해 로컬 틱 갱신
            clientTimeTick = DateTime.Now.Ticks;
        }
    }

    // 로컬 타임 기준으로 UnixTimeStamp 처리됩니다.
    public long TimeStamp
    {
        get
        {
            return ComBSTimeConverter.UnixTimeStampFromDateTimeTick(Tick);
        }
    }

    // 로컬 타임 기준으로 TimeSpan을 처리됩니다.
    public TimeSpan TimeSpan
    {
        get
        {
            return new TimeSpan(Tick);
        }
    }

    // 로컬 타임 기준으로 DateTime을 처리됩니다.
    public DateTime DateTime
    {
        get
        {
            return new DateTime(Tick);
        }
    }
}
