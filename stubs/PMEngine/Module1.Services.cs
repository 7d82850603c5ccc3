/*
 * STAND-IN for the native engine (the C++ half of IxroVo), not the product's code.
 * Notifications: listeners by name for the whole process; a post hands its data to each listener
 * of that name on the posting thread. Operations: the stand-in's receivers send none, so no
 * operation reaches the executors registered for them.
 * Log: OutputLogMessage appends a line to the file that the PM_Player_Config_LogFile notification
 * names. Virtual devices: there are none on this machine.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using IxroVo;

internal unsafe partial class Module1
{
	#region Notifications
	static readonly ConcurrentDictionary<string, List<NotificationManaged>> s_Listeners = new();

	internal static object AddNotificationListener(NotificationManagerWin_Export* p, string name, NotificationManaged listener)
	{
		List<NotificationManaged> listeners = s_Listeners.GetOrAdd(name, _ => new List<NotificationManaged>());
		lock (listeners)
			listeners.Add(listener);
		return listener;
	}

	internal static void PostNotification(NotificationManagerWin_Export* p, string name, Dictionary<string, object> data)
	{
		if (name == "PM_Player_Config_LogFile")
			s_LogFile = (string)data["VALUE"];
		if (!s_Listeners.TryGetValue(name, out List<NotificationManaged> listeners))
			return;
		NotificationManaged[] current;
		lock (listeners)
			current = listeners.ToArray();
		foreach (NotificationManaged listener in current)
			listener.raise_ListenerEvent(data);
	}

	static void Notify(string name, Dictionary<string, object> data)
	{
		PostNotification(GetNotificationManagerWin_Export(), name, data);
	}
	#endregion

	#region Operations
	internal static void RegisterExecutor(OperationManagerWin_Export* p, string name, ExecRequestManaged executor)
	{
	}

	internal static bool DoesExecutorDef(PMOperationWin_Export* op)
	{
		return false;
	}

	internal static void ExecOperation(PMOperationWin_Export* op)
	{
	}
	#endregion

	#region Log
	static string s_LogFile;
	static readonly object s_LogLock = new();

	// A log file that cannot be written is skipped: logging never stops the caller.
	internal static void OutputLogMessage(int level, sbyte* message)
	{
		string file = s_LogFile;
		if (file == null)
			return;
		string line = level + " " + Marshal.PtrToStringUTF8((IntPtr)message) + Environment.NewLine;
		lock (s_LogLock)
		{
			try
			{
				File.AppendAllText(file, line);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
			}
		}
	}
	#endregion

	#region Virtual devices
	internal static void DeviceInit(VirtualUVCDeviceControllerWin_Export* p, uint appID)
	{
	}

	internal static void DeviceFree(VirtualUVCDeviceControllerWin_Export* p)
	{
	}
	#endregion
}
