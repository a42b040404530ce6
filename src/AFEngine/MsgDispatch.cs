using System;
using System.Collections.Generic;
using UnityEngine;

namespace AFEngine
{
  /// <summary>
  /// The game's event hub. Listeners register under an id, an int or a string, which SendMsg names
  /// the same way. SendMsg with executeNow calls them at once; otherwise the message is queued and
  /// delivered on the main thread in the next frame, so a socket thread may send safely.
  /// </summary>
  public static class MsgDispatch
  {
    private static Dictionary<object, List<Action<object>>> mListeners = new Dictionary<object, List<Action<object>>>();
    private static Queue<KeyValuePair<object, object>> mQueue = new Queue<KeyValuePair<object, object>>();
    private static MsgDispatchPump mPump;

    public static void AddListener(object id, Action<object> listener) { Add(id, listener); }
    public static void RemoveListener(object id, Action<object> listener) { Remove(id, listener); }
    public static void SendMsg(object id, object param = null, bool executeNow = false) { Send(id, param, executeNow); }

    /// <summary>
    /// The same listeners written with a type argument; the panels name T = object.
    /// </summary>
    public static void AddListener<T>(int id, Action<T> listener) { Add(id, (Action<object>)(Delegate)listener); }
    public static void RemoveListener<T>(int id, Action<T> listener) { Remove(id, (Action<object>)(Delegate)listener); }

    private static void Add(object id, Action<object> listener)
    {
      List<Action<object>> list;
      if (!mListeners.TryGetValue(id, out list))
      {
        list = new List<Action<object>>();
        mListeners[id] = list;
      }
      if (!list.Contains(listener))
        list.Add(listener);
      if (mPump == null)
        mPump = new GameObject("MsgDispatch").AddComponent<MsgDispatchPump>();
    }

    private static void Remove(object id, Action<object> listener)
    {
      List<Action<object>> list;
      if (mListeners.TryGetValue(id, out list))
        list.Remove(listener);
    }

    private static void Send(object id, object param, bool executeNow)
    {
      if (!executeNow)
      {
        lock (mQueue)
          mQueue.Enqueue(new KeyValuePair<object, object>(id, param));
        return;
      }
      List<Action<object>> list;
      if (!mListeners.TryGetValue(id, out list))
        return;
      // A copy, so a listener may add or remove listeners while it runs.
      foreach (Action<object> listener in list.ToArray())
        listener(param);
    }

    /// <summary>
    /// Delivers the queued messages in the order they were sent.
    /// </summary>
    public static void Update()
    {
      while (true)
      {
        KeyValuePair<object, object> msg;
        lock (mQueue)
        {
          if (mQueue.Count == 0)
            return;
          msg = mQueue.Dequeue();
        }
        Send(msg.Key, msg.Value, true);
      }
    }

    private class MsgDispatchPump : MonoBehaviour
    {
      void Update()
      {
        MsgDispatch.Update();
      }
    }
  }
}
