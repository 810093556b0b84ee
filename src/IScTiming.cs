/*
 * Wraps a native trigger timing object that holds a trigger edge and, for each input, a mode, an
 * active setting and ranges for delay, on time and off time. Inputs are addressed by triggerIndex,
 * and GetTriggerInputCount gives the number of inputs. Setters take enums and cast them to uint
 * for the native call, while the matching getters return the raw uint.
 */
using System;

namespace sclib
{
	public class IScTiming : CHandleClassBase {
		public IScTiming(IntPtr h) : base(h) {
		}
		/// <summary>
		/// Returns the raw native value, which can be cast to TrgEdge to compare it with what
		/// SetTriggerEdge takes.
		/// </summary>
		public virtual uint GetTriggerEdge() {return ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerEdge(m_h);}
		public virtual void SetTriggerEdge(TrgEdge edge) {ScLibSDKPINVOKE.sclib_IScTiming_SetTriggerEdge(m_h, (uint)edge);}
		public virtual int GetTriggerInputCount() {return ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerInputCount(m_h);}
		public virtual uint GetTriggerMode(int triggerIndex) {return ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerMode(m_h, triggerIndex);}
		public virtual void SetTriggerMode(int triggerIndex, TriggerMode triggerMode) {ScLibSDKPINVOKE.sclib_IScTiming_SetTriggerMode(m_h, triggerIndex, (uint)triggerMode);}
		public virtual bool IsTriggerActiveAvailable() {return ScLibSDKPINVOKE.sclib_IScTiming_IsTriggerActiveAvailable(m_h);}
		public virtual uint GetTriggerActive(int triggerIndex) {return ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerActive(m_h, triggerIndex);}
		public virtual void SetTriggerActive(int triggerIndex, TriggerMode triggerMode) {ScLibSDKPINVOKE.sclib_IScTiming_SetTriggerActive(m_h, triggerIndex, (uint)triggerMode);}
		/// <summary>
		/// The three timing getters return a new IRangeValue on each call, and the timing is
		/// changed by calling SetValue on that object.
		/// </summary>
		public virtual IRangeValue GetTriggerDelayTime(int triggerIndex) {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerDelayTime(m_h, triggerIndex));}
		public virtual IRangeValue GetTriggerOnTime(int triggerIndex) {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerOnTime(m_h, triggerIndex));}
		public virtual IRangeValue GetTriggerOffTime(int triggerIndex) {return new IRangeValue(ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerOffTime(m_h, triggerIndex));}
		public virtual uint GetTriggerEventCount(int triggerIndex) {return ScLibSDKPINVOKE.sclib_IScTiming_GetTriggerEventCount(m_h, triggerIndex);}
	}
}
