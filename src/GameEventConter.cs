/*
 * Routes game events to handlers: AddEvent chains each new handler onto the type's delegate, and
 * ExecuteEvent runs that chain in the order added with the given arguments, doing nothing for a
 * type without a handler.
 */
using System;
using System.Collections.Generic;

public enum GMEventType
{
    UpdateBottomBox,
    ShowRedPack,
    Illustarted_Complete,
    LevelTips_Start,
}

public class GameEventConter
{
    public static GameEventConter Instance = new GameEventConter();

    Dictionary<GMEventType, Action<object[]>> events = new Dictionary<GMEventType, Action<object[]>>();

    public void AddEvent(GMEventType type, Action<object[]> handler)
    {
        events.TryGetValue(type, out var handlers);
        events[type] = handlers + handler;
    }

    public void ExecuteEvent(GMEventType type, params object[] param)
    {
        if (events.TryGetValue(type, out var handlers))
        {
            handlers(param);
        }
    }
}
