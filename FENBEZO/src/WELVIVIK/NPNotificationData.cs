/*
 * Plain data for scheduling a local notification: an id, a message, a custom meta string, a push
 * type and a time split into separate fields from year to second.
 */
namespace WELVIVIK
{
    public class NPNotificationData
    {
        /// <summary>
        /// Stores the values as given, with no checks.
        /// </summary>
        public NPNotificationData(int notificationID, string message, string meta, NPNotificationTime time, int pushType)
        {
            this.notificationID = notificationID;
            this.message = message;
            this.meta = meta;
            this.time = time;
            this.pushType = pushType;
            
        }

        public int notificationID { get; set; } //NotificationID

        public string message { get; set; } //보여줄 메세지

        public string meta { get; set; } //원하는 데이터를 string 형태로 추가 전달가능 커스텀 데이터

        public NPNotificationTime time { get; set; } //NPNotificationTime

        public int pushType { get; set; } //만약 이미 동작중일때 NPPushType enum 타입
    }

    /// <summary>
    /// Each time part is a separate integer with no range check and no conversion to DateTime, so
    /// the values are kept exactly as passed.
    /// </summary>
    public class NPNotificationTime
    {
        public NPNotificationTime(int year, int month, int day, int hour, int minute, int sec)
        {
            this.year = year;
            this.month = month;
            this.day = day;
            this.hour = hour;
            this.minute = minute;
            this.sec = sec;
        }

        public int year { get; set; }

        public int month { get; set; }

        public int day { get; set; }

        public int hour { get; set; }

        public int minute { get; set; }

        public int sec { get; set; }
    }
}
