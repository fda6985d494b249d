/*
 * Four singleton dispatchers deliver messages to registered handlers: two keyed by a uint and two
 * by a string, and in each pair one calls handlers in registration order and the other in
 * ascending callOrder. AddMessage wraps a receiver object and handler in an EventData,
 * RemoveMessage drops every entry of a receiver under a key, and SendMessage invokes each entry's
 * handler with the given argument. The receiver serves only as an identity for removal and as a
 * liveness check on send; it is not passed to the handler.
 */
using System;
using System.Collections.Generic;

namespace FENBEZO.Core
{
    public class EventData
    {
        /// <summary>
        /// Compared by reference with == and != because it is typed object, so a destroyed
        /// UnityEngine.Object still counts as non-null here.
        /// </summary>
        public object revObject;
        public MsgEvent msgEvent;
        /// <summary>
        /// Used only by the sorted managers; lower values are called first.
        /// </summary>
        public int callOrder;
        public EventData()
        {
        }

        public void SendMessage(object args)
        {
            msgEvent(args);
        }
    }

    public class CompareEventData : IComparer<EventData>
    {
        public CompareEventData()
        {
        }

        /// <summary>
        /// Orders ascending by callOrder; List.Sort is not stable, so entries with equal callOrder
        /// may be called in any relative order.
        /// </summary>
        public int Compare(EventData src, EventData dest)
        {
            if (src.callOrder == dest.callOrder)
                return 0;
            else if (src.callOrder > dest.callOrder)
                return 1;
            else
                return -1;			
        }
    }


    public class MessageEventMgr
    {

        static volatile MessageEventMgr instance;

        System.Collections.Hashtable listeners = new System.Collections.Hashtable();

        private MessageEventMgr()
        {
        }

        public static MessageEventMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageEventMgr();
                }

                return instance;
            }
        }



        public void AddMessage(uint id, object revObject, MsgEvent e)
        {
            // Hashtable returns null for a missing key, so the first registration under an ID
            // creates its list.
            if (listeners[id] == null)
                listeners[id] = new System.Collections.ArrayList();

            System.Collections.ArrayList eventList = (System.Collections.ArrayList)listeners[id];
            EventData eventData = new EventData();

            eventData.msgEvent += e;
            eventData.revObject = revObject;

            // Each call adds a new entry, since this EventData was just created; registering the
            // same receiver and handler twice makes the handler run twice per send.
            if (!eventList.Contains(eventData))
                eventList.Add(eventData);

        }

        /// <summary>
        /// An ID never registered yields null from the Hashtable, and nothing happens.
        /// </summary>
        public void RemoveMessage(uint id, object revObject)
        {
            System.Collections.ArrayList eventList = (System.Collections.ArrayList)listeners[id];

            if (eventList != null)
            {
                for (int i = 0; i < eventList.Count; i++)
                {
                    EventData evt = (EventData)eventList[i];
                    // Removes every entry of this receiver under the ID, not just the first; the
                    // index steps back so the entry moved into slot i is checked.
                    if (evt.revObject == revObject)
                    {
                        eventList.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Entries are called in the order they were added; an entry whose receiver is null is
        /// removed during the send without being called, so registering with a null receiver has no
        /// effect beyond the first send.
        /// </summary>
        public void SendMessage(uint id, object args)
        {
            System.Collections.ArrayList eventList = (System.Collections.ArrayList)listeners[id];

            if (eventList != null)
            {
                // Iterate a copy so handlers may remove entries during the send; entries removed
                // before their turn are not called.
                System.Collections.ArrayList snapshot = new System.Collections.ArrayList(eventList);
                for (int i = 0; i < snapshot.Count; i++)
                {
                    EventData evt = (EventData)snapshot[i];
                    if (!eventList.Contains(evt))
                        continue;

                    if (evt.revObject != null)
                        evt.SendMessage(args);
                    else
                    {
                        // Remove the null entry immediately
                        eventList.Remove(evt);
                    }
                }
            }
        }
    }

    public class MessageEventSortMgr
    {

        static volatile MessageEventSortMgr instance;

        /// <summary>
        /// Each list is kept sorted by callOrder by re-sorting after every insert, e.g. orders
        /// added as 5, 1, 3 are called 1, 3, 5.
        /// </summary>
        Dictionary<uint, List<EventData>> listeners = new Dictionary<uint, List<EventData>>();

        private MessageEventSortMgr()
        {
        }

        public static MessageEventSortMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageEventSortMgr();
                }

                return instance;
            }
        }



        public void AddMessage(uint id, object revObject, int callOrder, MsgEvent e)
        {
            if (!listeners.ContainsKey(id))
                listeners[id] = new List<EventData>();

            List<EventData> eventList = listeners[id];
            EventData eventData = new EventData();

            eventData.msgEvent += e;
            eventData.revObject = revObject;
            eventData.callOrder = callOrder;

            // As in MessageEventMgr a fresh entry is always added; the sort runs only then, so the
            // list is in callOrder before every send.
            if (!eventList.Contains(eventData))
            {
                eventList.Add(eventData);
                eventList.Sort(new CompareEventData());
            }
        }

        public void RemoveMessage(uint id, object revObject)
        {
            if (listeners.ContainsKey(id))
            {
                List<EventData> eventList = listeners[id];

                if (eventList != null)
                {
                    for (int i = 0; i < eventList.Count; i++)
                    {
                        EventData evt = eventList[i];
                        if (evt.revObject == revObject)
                        {
                            eventList.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike MessageEventMgr, entries with a null receiver are skipped but stay in the list,
        /// and the argument must be an EventArgs.
        /// </summary>
        public void SendMessage(uint id, EventArgs args)
        {
            if (listeners.ContainsKey(id))
            {
                List<EventData> eventList = listeners[id];

                if (eventList != null)
                {
                    // Iterate a copy so handlers may remove entries during the send; entries
                    // removed before their turn are not called.
                    List<EventData> snapshot = new List<EventData>(eventList);
                    for (int i = 0; i < snapshot.Count; i++)
                    {
                        EventData evt = snapshot[i];
                        if (!eventList.Contains(evt))
                            continue;

                        if (evt.revObject != null)
                            evt.SendMessage(args);
                        else
                        {
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// Same behaviour as MessageEventMgr, keyed by string; Hashtable lookups with a null key throw
    /// ArgumentNullException.
    /// </summary>
    public class MessageEventStringMgr
    {

        static volatile MessageEventStringMgr instance;

        System.Collections.Hashtable listeners = new System.Collections.Hashtable();

        private MessageEventStringMgr()
        {
        }

        public static MessageEventStringMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageEventStringMgr();
                }

                return instance;
            }
        }



        public void AddMessage(string id, object revObject, MsgEvent e)
        {
            if (listeners[id] == null)
                listeners[id] = new System.Collections.ArrayList();

            System.Collections.ArrayList eventList = (System.Collections.ArrayList)listeners[id];
            EventData eventData = new EventData();
			
            eventData.msgEvent += e;
            eventData.revObject = revObject;
			
            if (!eventList.Contains(eventData))
                eventList.Add(eventData);
			
        }

        public void RemoveMessage(string id, object revObject)
        {
            System.Collections.ArrayList eventList = (System.Collections.ArrayList)listeners[id];

            if (eventList != null)
            {
                for (int i = 0; i < eventList.Count; i++)
                {
                    EventData evt = (EventData)eventList[i];
                    if (evt.revObject == revObject)
                    {
                        eventList.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Takes EventArgs rather than object; null receivers are removed during the send as in
        /// MessageEventMgr.
        /// </summary>
        public void SendMessage(string id, EventArgs args)
        {
            System.Collections.ArrayList eventList = (System.Collections.ArrayList)listeners[id];

            if (eventList != null)
            {
                System.Collections.ArrayList snapshot = new System.Collections.ArrayList(eventList);
                for (int i = 0; i < snapshot.Count; i++)
                {
                    EventData evt = (EventData)snapshot[i];
                    if (!eventList.Contains(evt))
                        continue;

                    if (evt.revObject != null)
                        evt.SendMessage(args);
                    else
                    {
                        // Remove the null entry immediately
                        eventList.Remove(evt);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same behaviour as MessageEventSortMgr, keyed by string; ContainsKey with a null key throws
    /// ArgumentNullException.
    /// </summary>
    public class MessageEventStringSortMgr
    {

        static volatile MessageEventStringSortMgr instance;

        Dictionary<string, List<EventData>> listeners = new Dictionary<string, List<EventData>>();

        private MessageEventStringSortMgr()
        {
        }

        public static MessageEventStringSortMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageEventStringSortMgr();
                }

                return instance;
            }
        }



        public void AddMessage(string id, object revObject, int callOrder, MsgEvent e)
        {
            if (!listeners.ContainsKey(id))
                listeners[id] = new List<EventData>();

            List<EventData> eventList = listeners[id];
            EventData eventData = new EventData();

            eventData.msgEvent += e;
            eventData.revObject = revObject;
            eventData.callOrder = callOrder;

            if (!eventList.Contains(eventData))
            {
                eventList.Add(eventData);
                eventList.Sort(new CompareEventData());
            }
        }

        public void RemoveMessage(string id, object revObject)
        {
            if (listeners.ContainsKey(id))
            {
                List<EventData> eventList = listeners[id];

                if (eventList != null)
                {
                    for (int i = 0; i < eventList.Count; i++)
                    {
                        EventData evt = eventList[i];
                        if (evt.revObject == revObject)
                        {
                            eventList.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
        }

        public void SendMessage(string id, EventArgs args)
        {
            if (listeners.ContainsKey(id))
            {
                List<EventData> eventList = listeners[id];

                if (eventList != null)
                {
                    List<EventData> snapshot = new List<EventData>(eventList);
                    for (int i = 0; i < snapshot.Count; i++)
                    {
                        EventData evt = snapshot[i];
                        if (!eventList.Contains(evt))
                            continue;

                        if (evt.revObject != null)
                            evt.SendMessage(args);
                        else
                        {
                        }
                    }
                }
            }
        }
    }

}
