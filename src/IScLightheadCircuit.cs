/*
 * Wraps one native light head circuit. It reports the channels it joins, returns range objects for
 * its current, voltage and timing limits, and hands calculations that relate current, voltage, on
 * time and off time to the native library. Each range getter returns a new IRangeValue wrapper,
 * and calling SetValue on that wrapper acts on the native range it holds.
 */
using System;
using System.Runtime.InteropServices;

namespace sclib
{
	public class IScLightheadCircuit : CHandleClassBase {
		public IScLightheadCircuit(IntPtr h) : base(h) {
		}
		public virtual string GetDescription() {return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScLightheadCircuit_GetDescription(m_h));}
		/// <summary>
		/// Native code returns count pointer-sized slots, and each one is read at offset
		/// i*IntPtr.Size and narrowed with ToInt32. In a 64-bit process, ToInt32 throws
		/// OverflowException if a slot holds a value outside the int range.
		/// </summary>
		public virtual int[] GetJoinedChannels() {
			uint count;
			IntPtr resPtr;
			ScLibSDKPINVOKE.sclib_IScLightheadCircuit_GetJoinedChannels(m_h, out resPtr, out count);
			int[] res = new int[count];
			for (int i=0;i<count;++i) {
				IntPtr ptr = Marshal.ReadIntPtr(resPtr, i*IntPtr.Size);
				res[i] = ptr.ToInt32();
			}			
			return res;
		}
		public virtual IRangeValue GetPulseCurrentRange() {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScLightheadCircuit_GetPulseCurrentRange(m_h));}
		public virtual IRangeValue GetDCCurrentRange() {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScLightheadCircuit_GetDCCurrentRange(m_h));}
		public virtual IRangeValue GetVoltageRange() {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScLightheadCircuit_GetVoltageRange(m_h));}
		public virtual IRangeValue GetOnTimeRange() {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScLightheadCircuit_GetOnTimeRange(m_h));}
		public virtual IRangeValue GetOffTimeRange() {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScLightheadCircuit_GetOffTimeRange(m_h));}
		/// <summary>
		/// Each of the three Calc methods takes two of current, on time and off time, and returns
		/// the named bound for the third, computed natively.
		/// </summary>
		public virtual double CalcMaxPulseCurrent(double onTime, double offTime) {return ScLibSDKPINVOKE.sclib_IScLightheadCircuit_CalcMaxPulseCurrent(m_h, onTime, offTime);}
		public virtual double CalcMaxOnTime(double current, double offTime) {return ScLibSDKPINVOKE.sclib_IScLightheadCircuit_CalcMaxOnTime(m_h, current, offTime);}
		public virtual double CalcMinOffTime(double current, double onTime) {return ScLibSDKPINVOKE.sclib_IScLightheadCircuit_CalcMinOffTime(m_h, current, onTime);}
		public virtual double CalcVoltage(double current) {return ScLibSDKPINVOKE.sclib_IScLightheadCircuit_CalcVoltage(m_h, current);}
		public virtual double CalcCurrent(double voltage) {return ScLibSDKPINVOKE.sclib_IScLightheadCircuit_CalcCurrent(m_h, voltage);}
	}
}
