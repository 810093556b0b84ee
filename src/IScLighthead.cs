using System;
using System.Runtime.InteropServices;

namespace sclib
{
	/// <summary>
	/// Read-only view of a light head reached through a native handle.
	/// </summary>
	public class IScLighthead : CHandleClassBase {
		public IScLighthead(IntPtr h) : base(h) {
		}
		public virtual string GetVendor() {string str = Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetVendor(m_h));return str;}
		public virtual string GetModel() {string str = Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetModel(m_h));return str;}
		public virtual string GetSerialNumber() {string str = Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetSerialNumber(m_h));return str;}
		public virtual int GetSignatureIndex() {return ScLibSDKPINVOKE.sclib_IScLighthead_GetSignatureIndex(m_h);}
		public virtual string GetSignatureIdString() {string str = Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetSignatureIdString(m_h));return str;}
		/// <summary>
		/// Check this before GetTemperature; the value from GetTemperature is not checked here.
		/// </summary>
		public virtual bool IsTemperatureSupported() {return ScLibSDKPINVOKE.sclib_IScLighthead_IsTemperatureSupported(m_h);}
		public virtual double GetTemperature() {return ScLibSDKPINVOKE.sclib_IScLighthead_GetTemperature(m_h);}
		public virtual int GetCircuitCount() {return ScLibSDKPINVOKE.sclib_IScLighthead_GetCircuitCount(m_h);}
		/// <summary>
		/// The index is passed straight through; keep it between 0 and GetCircuitCount() minus one.
		/// </summary>
		public virtual IScLightheadCircuit GetCircuit(int index) {return new IScLightheadCircuit(ScLibSDKPINVOKE.sclib_IScLighthead_GetCircuit(m_h, index));}
	}
}
