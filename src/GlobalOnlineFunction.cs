/*
 * Keeps the latest server-status and IP/port callbacks in public static fields; each request
 * replaces the stored delegate without calling it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class GlobalOnlineFunction
{
	public static System.Action<int> returnValuestatusserver;
    public static System.Action onSuccessIPPort;

    public static void requestServerStatus(System.Action<int> returnValue)
    {
        returnValuestatusserver = returnValue;
    }

    public static void callIPPort(System.Action onSuccess)
    {
        onSuccessIPPort = onSuccess;
    }
}
