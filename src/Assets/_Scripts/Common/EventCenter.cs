/*
 * Static event hub. Each event key maps to one delegate chain, and listeners of the same delegate
 * type are combined onto that chain. Adding rejects a delegate whose type differs from the chain;
 * removing requires the key and a matching chain to exist, and a key whose chain becomes empty is
 * dropped. Broadcasting runs the chain when the key is present and the type matches. Because the
 * table is static, listeners stay registered across scenes until they are removed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 用于解耦 以观察者模式 有关系的对象 紧密关系转变为松散的关系
/// </summary>
public class EventCenter
{
    /// <summary>
    /// 事件码,对应委托
    /// </summary>
    private static Dictionary<EventType, Delegate> m_MessageAction = new Dictionary<EventType, Delegate>();

    /// <summary>
    /// Creates the key with a null chain if it is missing, so the cast and + in AddListener can
    /// read it. Then it rejects a different delegate type, for example a CallBack&lt;int&gt; added
    /// to a key that already holds CallBack.
    /// </summary>
    private static void OnListenerAdding(EventType eventType, Delegate callBack)
    {
        if (!m_MessageAction.ContainsKey(eventType))
        {
            m_MessageAction.Add(eventType, null);
        }

        Delegate d = m_MessageAction[eventType];

        if (d != null && d.GetType() != callBack.GetType())
        {
            throw new Exception(string.Format("尝试为事件{0}添加不同类型委托,当前委托类型为{1},要添加的委托类型为{2}", eventType, d.GetType(), callBack.GetType()));
        }
    }

    #region AddListener
    /// <summary>
    /// 给事件码添加监听
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="callBack"></param>
    public static void AddListener(EventType eventType, CallBack callBack)
    {
        OnListenerAdding(eventType, callBack);

        // Adding to a null chain gives the callback itself. Adding the same callback twice makes
        // it run twice per broadcast.
        m_MessageAction[eventType] = (CallBack)m_MessageAction[eventType] + callBack;
    }

    public static void AddListener<T>(EventType eventType, CallBack<T> callBack)
    {
        OnListenerAdding(eventType, callBack);

        m_MessageAction[eventType] = (CallBack<T>)m_MessageAction[eventType] + callBack;
    }
    #endregion

    #region BroadCast
    private static void OnListenerRemoving(EventType eventType, Delegate callBack)
    {
        if (m_MessageAction.ContainsKey(eventType))
        {
            Delegate d = m_MessageAction[eventType];

            if (d == null)
            {
                throw new Exception(string.Format("移除监听错误，事件{0}没有对应的委托", eventType));
            }
            else if (d.GetType() != callBack.GetType())
            {
                throw new Exception(string.Format("移除监听错误，尝试为事件{0}移除同类型的委托，当前事件类型为{1},要移除的类型为{2}", eventType, d.GetType(), callBack.GetType()));
            }
        }
        else
        {
            throw new Exception(string.Format("移除监听错误，没有事件码{0}", eventType));
        }
    }

    public static void RemoveListener(EventType eventType, CallBack callBack)
    {
        OnListenerRemoving(eventType, callBack);
        // Removing a callback that is not in the chain leaves the chain unchanged with no error.
        // If a callback was added twice, one removal leaves one copy.
        m_MessageAction[eventType] = (CallBack)m_MessageAction[eventType] - callBack;
        OnListenerRemoved(eventType);
    }

    public static void RemoveListener<T>(EventType eventType, CallBack<T> callBack)
    {
        OnListenerRemoving(eventType, callBack);
        m_MessageAction[eventType] = (CallBack<T>)m_MessageAction[eventType] - callBack;
        OnListenerRemoved(eventType);
    }

    private static void OnListenerRemoved(EventType eventType)
    {
        // After a key is dropped, RemoveListener for it throws the missing-key exception and
        // BroadCast for it does nothing.
        if (m_MessageAction[eventType] == null)
        {
            m_MessageAction.Remove(eventType);
        }
    }

    public static void BroadCast(EventType eventType)
    {
        Delegate d;
        // A key with no listeners is not an error; the broadcast is skipped.
        if (m_MessageAction.TryGetValue(eventType, out d))
        {
            CallBack callback = d as CallBack;
            if (callback != null)
            {
                callback();
            }
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型", eventType));
            }
        }
    }

    public static void BroadCast<T>(EventType eventType, T arg)
    {
        Delegate d;
        if (m_MessageAction.TryGetValue(eventType, out d))
        {
            CallBack<T> callback = d as CallBack<T>;
            if (callback != null)
            {
                callback(arg);
            }
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型", eventType));
            }
        }
    }
    #endregion
}
