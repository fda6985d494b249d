/*
 * Holds the most recent values up to a fixed count, dropping the oldest when full, and remembers
 * the last value added.
 */
using System.Collections.Generic;

namespace MS.Core
{
    public class QueueFixCnt<T>
    {
        private T lastValue;
        private Queue<T> queue = new Queue<T>();

        private int fixCnt = 100;

        public QueueFixCnt(int fixCnt)
        {
            this.fixCnt = fixCnt;
        }

        public Queue<T> MyQueue
        {
            get
            {
                return queue;
            }
            set
            {
                queue = value;
            }
        }

        public int Count
        {
            get
            {
                return queue.Count;
            }
        }

        public void SetFixCount(int cnt)
        {
            fixCnt = cnt;
        }

        public void Clear()
        {
            queue.Clear();
        }
        public void Enqueue(T item)
        {
            lastValue = item;
            queue.Enqueue(item);

            // Only one item is dropped per Enqueue: with a limit of 3, adding a, b, c, d leaves b,
            // c, d, while 10 items after SetFixCount(5) stay at 10 after the next Enqueue.
            if (queue.Count > fixCnt)
            {
                queue.Dequeue();
            }
        }

        /// <summary>
        /// Not reset by Clear, and set even when a zero limit drops the item at once.
        /// </summary>
        public T LastValue
        {
            get
            {
                return lastValue;
            }
        }
    }
}
