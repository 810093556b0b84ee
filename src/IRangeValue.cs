/*
 * Wraps a native range object by its handle. Every call passes the stored handle to a native
 * function, so the minimum, maximum and current value are read fresh each time and nothing is
 * cached here.
 */
using System;

namespace sclib
{
	public class IRangeValue : CHandleClassBase {
		public IRangeValue(IntPtr h) : base(h) {
		}
		public virtual double GetMin() {return ScLibSDKPINVOKE.sclib_IRangeValue_GetMin(m_h);}
		public virtual double GetMax() {return ScLibSDKPINVOKE.sclib_IRangeValue_GetMax(m_h);}
		public virtual double GetValue() {return ScLibSDKPINVOKE.sclib_IRangeValue_GetValue(m_h);}
		public virtual void SetValue(double value) {ScLibSDKPINVOKE.sclib_IRangeValue_SetValue(m_h, value);}
		public virtual double LimitRange(double value) {return ScLibSDKPINVOKE.sclib_IRangeValue_LimitRange(m_h, value);}
	}
}
