/*
 * Declares the layout of the native callback record, its type codes, the raw native callback
 * delegate and the managed interface with connect, disconnect and log handlers.
 */
namespace sclib {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with 8-byte packing fixes field order and alignment for marshaling, and the
/// two IntPtr fields stay raw native pointers rather than managed strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct CallbackInfo {
  /// unsigned int
  public uint priority;
  public long timestamp;
  public uint messageType;
  public uint messageCode;
  public IntPtr messageString;
  public IntPtr messageSource;
}

public enum CALLBACK_TYPES : uint {
  OTHER = 0,
  CONNECT,
  DISCONNECT,
  LOG
}

public delegate void ICallbackEvent_Function(IntPtr hApi, IntPtr hScController, uint type, ref CallbackInfo info);

public interface ICallbackEvent{
  // Connection callbacks
  void OnConnect(IScController device);
  void OnDisconnect(IScController device);
  // Log message callback
  void OnLog(IScController device, EventMessage message);
}
}
