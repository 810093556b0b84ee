/*
 * Wraps a native physical-output handle with two indexed groups: voltage supplies chosen by
 * supplyIndex and current channels chosen by channelIndex. Each method passes m_h and the index to
 * one native call, and range parameters come back as new IRangeValue wrappers. Counts come from
 * GetVoltageOutputsCount and GetCurrentOutputsCount.
 */
namespace sclib {
using System;

public class IScPhysOutput : CHandleClassBase {
  public IScPhysOutput(IntPtr h) : base(h) {
  }

  public virtual int GetVoltageOutputsCount() {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetVoltageOutputsCount(m_h);
  }

  /// <summary>
  /// A new IRangeValue is made around the returned handle on each call, and the supplyIndex is not
  /// checked against GetVoltageOutputsCount on this side.
  /// </summary>
  public virtual IRangeValue GetVoltageOutputParams(int supplyIndex) {
    return new IRangeValue(ScLibSDKPINVOKE.sclib_IScPhysOutput_GetVoltageOutputParams(m_h, supplyIndex));
  }

  /// <summary>
  /// Autosense is set and read per supply through the same index, so SetVoltageOutputAutosense(1,
  /// true) pairs with GetVoltageOutputAutosense(1).
  /// </summary>
  public virtual void SetVoltageOutputAutosense(int supplyIndex, bool isAutosense) {
    ScLibSDKPINVOKE.sclib_IScPhysOutput_SetVoltageOutputAutosense(m_h, supplyIndex, isAutosense);
  }

  public virtual bool GetVoltageOutputAutosense(int supplyIndex) {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetVoltageOutputAutosense(m_h, supplyIndex);
  }

  public virtual double GetVoltageOutputOptimal(int supplyIndex) {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetVoltageOutputOptimal(m_h, supplyIndex);
  }

  public virtual double GetVoltageOutputMeasure(int supplyIndex) {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetVoltageOutputMeasure(m_h, supplyIndex);
  }

  public virtual int GetCurrentOutputsCount() {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetCurrentOutputsCount(m_h);
  }

  /// <summary>
  /// Mirrors the voltage form for current channels, with one new IRangeValue per call.
  /// </summary>
  public virtual IRangeValue GetCurrentOutputParams(int channelIndex) {
    return new IRangeValue(ScLibSDKPINVOKE.sclib_IScPhysOutput_GetCurrentOutputParams(m_h, channelIndex));
  }

  public virtual double GetLoadCurrentMeasure(int channelIndex) {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetLoadCurrentMeasure(m_h, channelIndex);
  }

  public virtual double GetLoadVoltageMeasure(int channelIndex) {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetLoadVoltageMeasure(m_h, channelIndex);
  }

  /// <summary>
  /// The trigger index is read and written per channel, passing both indexes to native code
  /// unchanged.
  /// </summary>
  public virtual int GetTriggerIndex(int channelIndex) {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetTriggerIndex(m_h, channelIndex);
  }

  public virtual void SetTriggerIndex(int channelIndex, int index) {
    ScLibSDKPINVOKE.sclib_IScPhysOutput_SetTriggerIndex(m_h, channelIndex, index);
  }

  /// <summary>
  /// Returns the native bool and fills the lighthead and circuit indexes through the two out
  /// parameters, so one call gives both values.
  /// </summary>
  public virtual bool GetCircuitIndex(int channelIndex, out int lightheadIndex, out int circuitIndex) {
    return ScLibSDKPINVOKE.sclib_IScPhysOutput_GetCircuitIndex(m_h, channelIndex, out lightheadIndex, out circuitIndex);
  }

}
}
