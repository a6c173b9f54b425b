/*
 * Routes named events to handlers in two channels, UI and trigger, each a dictionary from event
 * name to one combined delegate. The single instance is built in the static constructor, with both
 * channels created and enabled. Adding a handler under an existing name combines it into that
 * delegate, and removing the last handler deletes the name. InvokeUI and InvokeTrigger check their
 * channel's flag, then call the delegate with the data object at once on the caller's thread. A
 * name with no listeners does nothing beyond optional logging.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// EventDispatcher摘要
/// 事件管理
/// </summary>
public class EventDispatcher
{
    /// <summary>
    /// Shared by all callers; when true, each dispatch that reaches InvokeEvent logs success or
    /// failure with the event name.
    /// </summary>
    public static bool EnableLog = false; //是否开启事件LOG
    public delegate void EventHandler(object data);
    public static EventDispatcher Instance;

    //event类型与eventList的对应字典
    private Dictionary<RSEventType, Dictionary<string, EventHandler>> eventList = new Dictionary<RSEventType, Dictionary<string, EventHandler>>();
    /// <summary>
    /// Runs once before the type is first used, so Instance is set before any caller reads it.
    /// </summary>
    static EventDispatcher()
    {
        Instance = new EventDispatcher();

    }
    /// <summary>
    /// Private and called only by the static constructor, so Instance is the only dispatcher.
    /// </summary>
    private EventDispatcher()
    {
        eventList.Add(RSEventType.eUIEvent, new Dictionary<string, EventHandler>());
        eventList.Add(RSEventType.eTriggerEvent, new Dictionary<string, EventHandler>());

        // Setting either flag to false makes that channel drop invokes silently while its
        // listeners stay registered.
        EnableEventUI = true;
        EnableEventTrigger = true;
    }

    /// <summary>
    /// 是否启用UI事件模块
    /// </summary>
    public bool EnableEventUI { set; get; }

    /// <summary>
    /// 是否启用Trigger事件模块
    /// </summary>
    public bool EnableEventTrigger { set; get; }


    /// <summary>
    /// 通用注册接口
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="eventName">事件名称</param>
    /// <param name="handler">事件handler</param>
    private void AddEventListener(RSEventType eventType, string eventName, EventHandler handler)
    {
        // Recreates a missing channel, for example after Clear removed both channel dictionaries.
        if (!eventList.ContainsKey(eventType))
        {
            eventList.Add(eventType, new Dictionary<string, EventHandler>());
        }

        if (eventList[eventType].ContainsKey(eventName))
        {
            // Adding the same handler twice makes it run twice on each invoke.
            eventList[eventType][eventName] += handler;
        }
        else
        {
            eventList[eventType].Add(eventName, handler);
        }
    }

    /// <summary>
    /// 通用注销接口
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="eventName">事件名称</param>
    /// <param name="handler">事件handler</param>
    private void RemoveEventListener(RSEventType eventType, string eventName, EventHandler handler)
    {
        if (!eventList.ContainsKey(eventType))
        {
            return;
        }

        // Subtracting removes the last matching occurrence; a handler that was never added leaves
        // the delegate unchanged.
        if (eventList[eventType].ContainsKey(eventName))
        {
            //取消注册
            eventList[eventType][eventName] -= handler;

            //如果已经取消注册的方法是以此事件为key的最后一个方法，则删除此事件项。
            if (eventList[eventType][eventName] == null) eventList[eventType].Remove(eventName);
        }
    }

    /// <summary>
    /// 通用注销接口(注销某类型下的所有监听)
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="eventName">事件名称</param>
    private void RemoveEventListenerAll(RSEventType eventType, string eventName)
    {
        if (!eventList.ContainsKey(eventType))
        {
            return;
        }

        // Drops every handler under the name at once, however many were added.
        if (eventList[eventType].ContainsKey(eventName))
        {
            //移除注册项
            eventList[eventType].Remove(eventName);
        }
    }

    /// <summary>
    /// 通用invoke调用
    /// </summary>
    /// <param name="eventType">事件列表中存储事件类型</param>
    /// <param name="eventName">已注册事件名</param>
    /// <param name="data">已注册事件需要的参数</param>
    /// <returns>Invoke成功返回true</returns>
    private bool InvokeEvent(RSEventType eventType, string eventName, object data)
    {
        if (!eventList.ContainsKey(eventType))
        {
            return false;
        }

        if (eventList[eventType].ContainsKey(eventName))
        {
            // Handlers run in the order added; an exception from one skips the rest and leaves
            // InvokeEvent before the log line. Adding or removing listeners inside a handler does
            // not change this call, since delegates are immutable.
            eventList[eventType][eventName](data);
            if (EnableLog)
            {
                Debug.Log("DispatchEvent Success:" + eventName);
            }

            // InvokeUI and InvokeTrigger discard this result, so their callers cannot tell whether
            // any listener ran.
            return true;
        }
        else
        {
            if (EnableLog)
            {
                Debug.Log("DispatchEvent Failed:" + eventName);
            }

            return false;
        }
    }

    //*************UI模块操作****************
    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="eventName">事件名称</param>
    /// <param name="handler">事件函数</param>
    public void AddListenerUI(string eventName, EventHandler handler)
    {
        AddEventListener(RSEventType.eUIEvent, eventName, handler);
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    /// <param name="eventName">事件名称</param>
    /// <param name="handler">事件函数</param>
    public void RemoveListenerUI(string eventName, EventHandler handler)
    {
        RemoveEventListener(RSEventType.eUIEvent, eventName, handler);
    }

    /// <summary>
    /// 移除监听(UI模块)
    /// </summary>
    /// <param name="eventName">事件名称</param>
    public void RemoveListenerUIAll(string eventName)
    {
        RemoveEventListenerAll(RSEventType.eUIEvent, eventName);
    }

    /// <summary>
    /// 触发Invoke(UI模块)
    /// </summary>
    /// <param name="eventName">事件名称</param>
    /// <param name="data">触发参数</param>
    public void InvokeUI(string eventName, object data)
    {
        // When disabled, nothing is dispatched or logged.
        if (this.EnableEventUI)
        {
            InvokeEvent(RSEventType.eUIEvent, eventName, data);
        }
    }

    //*************Trigger模块操作****************
    //监听
    public void AddListenerTrigger(string eventName, EventHandler handler)
    {
        AddEventListener(RSEventType.eTriggerEvent, eventName, handler);
    }

    public void RemoveListenerTrigger(string eventName, EventHandler handler)
    {
        RemoveEventListener(RSEventType.eTriggerEvent, eventName, handler);
    }

    /// <summary>
    /// 移除监听(Trrigger模块)
    /// </summary>
    /// <param name="eventName">事件名称</param>
    public void RemoveListenerTriggerAll(string eventName)
    {
        RemoveEventListenerAll(RSEventType.eTriggerEvent, eventName);
    }

    /// <summary>
    /// 触发Invoke(Trigger模块)
    /// </summary>
    /// <param name="eventName">事件名称</param>
    /// <param name="data">触发参数</param>
    public void InvokeTrigger(string eventName, object data)
    {
        if (this.EnableEventTrigger)
        {
            InvokeEvent(RSEventType.eTriggerEvent, eventName, data);
        }
    }

    public void InvokeTrigger(string eventName)
    {
        // Handlers receive null as data.
        InvokeTrigger(eventName, null);
    }

    // Two values reach the handlers as one object[] {a, b}.
    public void InvokeTrigger(string eventName, object a, object b)
    {
        InvokeTrigger(eventName, new object[] { a, b });
    }

    //事件管理器销毁前清除
    public void Clear()
    {
        // Removes the channel dictionaries themselves, so invokes return false until
        // AddEventListener recreates a channel.
        eventList.Clear();
    }
}
