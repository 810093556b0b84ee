/*
 * Wraps a native light head by its handle and exposes its identity strings, its temperature and
 * its circuits. Each string is converted from a native ANSI pointer on every call.
 */
using System;
using System.Runtime.InteropServices;

namespace sclib
{
	public class IScLighthead : CHandleClassBase {
		public IScLighthead(IntPtr h) : base(h) {
		}
		public virtual string GetVendor() {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetVendor(m_h));}
		public virtual string GetModel() {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetModel(m_h));}
		public virtual string GetSerialNumber() {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetSerialNumber(m_h));}
		public virtual int GetSignatureIndex() {return ScLibSDKPINVOKE.sclib_IScLighthead_GetSignatureIndex(m_h);}
		public virtual string GetSignatureIdString() {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLighthead_GetSignatureIdString(m_h));}
		public virtual bool IsTemperatureSupported() {return ScLibSDKPINVOKE.sclib_IScLighthead_IsTemperatureSupported(m_h);}
		public virtual double GetTemperature() {return ScLibSDKPINVOKE.sclib_IScLighthead_GetTemperature(m_h);}
		public virtual int GetCircuitCount() {return ScLibSDKPINVOKE.sclib_IScLighthead_GetCircuitCount(m_h);}
		/// <summary>
		/// Returns a new IScLightheadCircuit wrapper on each call. GetCircuitCount gives the number
		/// of circuits there are to index.
		/// </summary>
		public virtual IScLightheadCircuit GetCircuit(int index) {return new IScLightheadCircuit(ScLibSDKPINVOKE.sclib_IScLighthead_GetCircuit(m_h, index));}
	}
}
