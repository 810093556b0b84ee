/*
 * Wraps native library handles. CHandleClassBase stores the raw pointer that every wrapper method
 * passes to native functions, and IScLibAPI is the entry object that finds controllers and returns
 * them as IScController wrappers. Native strings arrive as ANSI pointers, and native arrays arrive
 * as pointer-sized slots plus a count. Native events enter through CallbackFunction, which passes
 * them on to the one registered ICallbackEvent handler, so no event reaches managed code until
 * RegisterCallback has succeeded.
 */
using System;
using System.Runtime.InteropServices;

namespace sclib
{
	public class CHandleClassBase {
		protected IntPtr m_h;
		public CHandleClassBase(IntPtr h) {m_h = h;}
		public void SetHandle(IntPtr h) {m_h = h;}
		public IntPtr GetHandle() {return m_h;}
	}

	public class IScLibAPI : CHandleClassBase {
		public IScLibAPI(IntPtr h) : base(h) {
			// init native callback function
			m_callbackFunction = new ICallbackEvent_Function(CallbackFunction);
		}
		public virtual string GetSupportedControllers() {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLibAPI_GetSupportedControllers(m_h));}
		public virtual bool FindControllers(ConnectionType connectionType, string controllerModels) {return ScLibSDKPINVOKE.sclib_IScLibAPI_FindControllers(m_h, (uint)connectionType, controllerModels);}
		public virtual IScController CreateDummyController(string id, string type) {return new IScController(ScLibSDKPINVOKE.sclib_IScLibAPI_CreateDummyController(m_h, id, type));}
		/// <summary>
		/// Native code returns count pointer-sized slots at resPtr, and slot i is read at byte
		/// offset i*IntPtr.Size. For example, count 3 in a 64-bit process reads offsets 0, 8 and
		/// 16, and each pointer is wrapped in a new IScController.
		/// </summary>
		public virtual IScController[] GetAllControllers() {
			uint count;
			IntPtr resPtr;
			ScLibSDKPINVOKE.sclib_IScLibAPI_GetAllControllers(m_h, out resPtr, out count);
			IScController[] res = new IScController[count];
			for (int i=0;i<count;++i) {
				IntPtr ptr = Marshal.ReadIntPtr(resPtr, i*IntPtr.Size);
				res[i] = new IScController(ptr);
			}			
			return res;
		}
		public virtual IScController GetControllerByUnique(string uniqueAddress) {return new IScController(ScLibSDKPINVOKE.sclib_IScLibAPI_GetControllerByUnique(m_h, uniqueAddress));}
		public virtual IScController[] GetControllers(int connectionType, string address) {
			uint count;
			IntPtr resPtr;
			ScLibSDKPINVOKE.sclib_IScLibAPI_GetControllers(m_h, connectionType, address, out resPtr, out count);
			IScController[] res = new IScController[count];
			for (int i=0;i<count;++i) {
				IntPtr ptr = Marshal.ReadIntPtr(resPtr, i*IntPtr.Size);
				res[i] = new IScController(ptr);
			}			
			return res;
		}
		public virtual void SetOperationTimeout(double timeout) {ScLibSDKPINVOKE.sclib_IScLibAPI_SetOperationTimeout(m_h, timeout);}
		public virtual double GetOperationTimeout() {return ScLibSDKPINVOKE.sclib_IScLibAPI_GetOperationTimeout(m_h);}

		/// <summary>
		/// Only one handler can be registered at a time, and a second call returns false even if it
		/// passes the same handler. The field is set before the native registration so that events
		/// arriving during it already find a handler, and the field is cleared again if
		/// registration fails.
		/// </summary>
		public virtual bool RegisterCallback(ICallbackEvent callbackHandler) {
			if (m_callbackHandler == null) {
				m_callbackHandler = callbackHandler;
				if (ScLibSDKPINVOKE.sclib_IScLibAPI_RegisterCallback(m_h, m_callbackFunction)) return true;
				m_callbackHandler = null;
				return false;
			} else return false;
		}
		/// <summary>
		/// Only the handler that is currently registered can unregister. The field is cleared
		/// first, so dispatch stops even if the native call returns false.
		/// </summary>
		public virtual bool UnregisterCallback(ICallbackEvent callbackHandler) {
			if (m_callbackHandler == callbackHandler) {
				m_callbackHandler = null;
				return ScLibSDKPINVOKE.sclib_IScLibAPI_UnregisterCallback(m_h, m_callbackFunction);
			} else return false;
		}

		/// <summary>
		/// The handler is read into a local once, so an UnregisterCallback that clears the field
		/// during dispatch cannot leave it null partway through. Type values outside the three
		/// cases are dropped. Each event wraps hDevice in a new IScController, so compare devices
		/// by their GetHandle results rather than by wrapper identity.
		/// </summary>
		public void CallbackFunction(IntPtr hApi, IntPtr hDevice, uint type, ref CallbackInfo info) {
			ICallbackEvent handler = m_callbackHandler;
			if (handler != null) {
				switch ((CALLBACK_TYPES)type) {
				case CALLBACK_TYPES.CONNECT :
					handler.OnConnect(new IScController(hDevice));
					break;
				case CALLBACK_TYPES.DISCONNECT :
					handler.OnDisconnect(new IScController(hDevice));
					break;
				case CALLBACK_TYPES.LOG :
					var msg = new EventMessage();
					msg.priority = (EM_PRIORITY)info.priority;
					msg.timestamp = info.timestamp;
					msg.messageType = (EM_TYPE)info.messageType;
					msg.messageCode = info.messageCode;
					msg.messageString = Marshal.PtrToStringAnsi(info.messageString);
					msg.messageSource = Marshal.PtrToStringAnsi(info.messageSource);
					handler.OnLog(new IScController(hDevice), msg);
					break;
				}
			}
		}
		public virtual string IPAddressToString(uint ipAddr) {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLibAPI_IPAddressToString(m_h, ipAddr));}
		public virtual uint StringToIPAddress(string ipAddrStr) {return ScLibSDKPINVOKE.sclib_IScLibAPI_StringToIPAddress(m_h, ipAddrStr);}
		public virtual string MACAddressToString(ulong macAddr) {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLibAPI_MACAddressToString(m_h, macAddr));}
		public virtual string GetAPIVersion() {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLibAPI_GetAPIVersion(m_h));}

		private ICallbackEvent m_callbackHandler;
		/// <summary>
		/// The delegate is created once in the constructor, so the same instance goes to both
		/// native register and unregister. It stays reachable for as long as this object does.
		/// </summary>
		private ICallbackEvent_Function m_callbackFunction;
	}
}
