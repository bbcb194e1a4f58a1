/*
 * Wraps the Win32 device notification API for USB device interfaces. RegisterUsbDeviceNotification
 * subscribes a window handle, and UnregisterUsbDeviceNotification releases the stored handle. An
 * event code passed to RaiseOnUsbDeviceDetectionChange is debounced: the first code starts a 500
 * ms one-shot timer, later codes are dropped while it is pending, and the timer then raises
 * OnUsbDeviceDetectionChange with that first code on a thread-pool thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace QuataVia.Client
{
    internal delegate void UsbDeviceDetectionChange(UsbDetectionState state);

    /// <summary>
    /// The members equal the DBT event codes, so a raw int code casts straight to this enum.
    /// </summary>
    internal enum UsbDetectionState
    {
        DeviceArrival = UsbNotification.DbtDevicearrival,
        DeviceRemoveComplete = UsbNotification.DbtDeviceremovecomplete
    }

    #region Private Class
    internal static class UsbNotification
   {
       public const int WmDevicechange = 0x0219;
       public const int DbtDevicearrival = 0x8000;
       public const int DbtDeviceremovecomplete = 0x8004;
       private const int DbtDevtypDeviceinterface = 5;
       private static readonly Guid GuidDevinterfaceUSBDevice = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

       /// <summary>
       /// Holds only the latest registration; a second Register overwrites it, and Unregister
       /// releases only that one.
       /// </summary>
       private static IntPtr notificationHandle;

       private static Timer _RaiseOnUsbDeviceDetectionChangeDeferTimer = null;

       [System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential)]
       private struct DevBroadcastDeviceinterface
       {
           internal int Size;
           internal int DeviceType;
           internal int Reserved;
           internal Guid ClassGuid;
           internal short Name;
       }

       [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
       private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, IntPtr notificationFilter, int flags);
       [DllImport("user32.dll")]
       private static extern bool UnregisterDeviceNotification(IntPtr handle);

       /// <summary>
       /// Registers a window to receive notifications when USB devices are plugged or unplugged.
       /// </summary>
       /// <param name="windowHandle">Handle to the window receiving notifications.</param>
       public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
       {
           DevBroadcastDeviceinterface deviceInterface = new DevBroadcastDeviceinterface
           {
               DeviceType = DbtDevtypDeviceinterface,
               Reserved = 0,
               ClassGuid = GuidDevinterfaceUSBDevice,
               Name = 0
           };

           // Size comes from the marshalled layout and is set before the copy into unmanaged
           // memory, because Windows reads it from the filter.
           deviceInterface.Size = Marshal.SizeOf(deviceInterface);

           // Allocate memory for the notification
           IntPtr devBroadcastDeviceinterfaceBuffer = Marshal.AllocHGlobal(deviceInterface.Size);
           // Copy the DevBroadcastDeviceinterface object to the buffer
           Marshal.StructureToPtr(deviceInterface, devBroadcastDeviceinterfaceBuffer, true);

           // Register for notifications
           notificationHandle = RegisterDeviceNotification(windowHandle,
               devBroadcastDeviceinterfaceBuffer, 0);
           // The filter is only read during the call.
           Marshal.FreeHGlobal(devBroadcastDeviceinterfaceBuffer);
       }

       /// <summary>
       /// Unregisters the window for USB device notifications
       /// </summary>
       public static void UnregisterUsbDeviceNotification()
       {
           // Uses the handle from the most recent Register; before any Register it passes
           // IntPtr.Zero.
           UnregisterDeviceNotification(notificationHandle);
       }

       /// <summary>
       /// A callback that is executed when USB device notification is received.
       /// </summary>
       public static event UsbDeviceDetectionChange OnUsbDeviceDetectionChange;

       internal static void RaiseOnUsbDeviceDetectionChange(int state)
       {
           // A null timer means no change is pending; example: arrival at 0 ms and removal at 100
           // ms raise one event, with DeviceArrival, at about 500 ms.
           if (UsbNotification._RaiseOnUsbDeviceDetectionChangeDeferTimer == null)
           {
               // Due time 500 ms and period 0 make it fire once; keeping it in the field stops the
               // garbage collector reclaiming it before then.
               UsbNotification._RaiseOnUsbDeviceDetectionChangeDeferTimer = new Timer(new TimerCallback(UsbNotification.DoRaiseOnUsbDeviceDetectionChange), (UsbDetectionState)state, 500, 0);
           }
       }

       private static void DoRaiseOnUsbDeviceDetectionChange(object state)
       {
           // Copying the delegate first keeps a concurrent unsubscribe from making it null between
           // the check and the call.
           UsbDeviceDetectionChange e = UsbNotification.OnUsbDeviceDetectionChange;
           if (e != null)
           {
               e((UsbDetectionState)state);
           }

           // Cleared only after the handlers return, so codes reported while handlers run are
           // dropped too.
           UsbNotification._RaiseOnUsbDeviceDetectionChangeDeferTimer = null;
       }
   }
    #endregion
}
