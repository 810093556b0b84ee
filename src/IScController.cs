/*
 * Wraps a native controller handle: each method passes the handle m_h, with any arguments, to one
 * ScLibSDKPINVOKE call and returns its result unchanged. Native string pointers become managed
 * strings through Marshal.PtrToStringAnsi, and enum arguments are cast to uint before the call.
 * Sub-objects such as timing, physical output, signatures and lightheads come back as new wrapper
 * objects around the handles the native call returns. All methods are virtual, so a subclass can
 * override any of them.
 */
namespace sclib {

using System;
using System.Runtime.InteropServices;

public class IScController : CHandleClassBase {
  /// <summary>
  /// The handle goes to CHandleClassBase; m_h, which every method here reads, is not declared in
  /// this class and so comes from that base.
  /// </summary>
  public IScController(IntPtr h) : base(h) {
  }

  public virtual bool IsDummy() {
    return ScLibSDKPINVOKE.sclib_IScController_IsDummy(m_h);
  }

  public virtual bool IsConnectable() {
    return ScLibSDKPINVOKE.sclib_IScController_IsConnectable(m_h);
  }

  public virtual bool Connect() {
    return ScLibSDKPINVOKE.sclib_IScController_Connect(m_h);
  }

  public virtual void Disconnect() {
    ScLibSDKPINVOKE.sclib_IScController_Disconnect(m_h);
  }

  public virtual bool IsConnected() {
    return ScLibSDKPINVOKE.sclib_IScController_IsConnected(m_h);
  }

  /// <summary>
  /// The result is a raw uint, so compare it with ConnectionType by casting, for example
  /// (ConnectionType)GetConnectionType() == ConnectionType.CONNECTION_USB.
  /// </summary>
  public virtual uint GetConnectionType() {
    return ScLibSDKPINVOKE.sclib_IScController_GetConnectionType(m_h);
  }

  /// <summary>
  /// Marshal.PtrToStringAnsi returns null for IntPtr.Zero, so a null string is possible here and in
  /// the other string getters; the index reaches native code unchanged.
  /// </summary>
  public virtual string GetConnectionParam(int index) {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetConnectionParam(m_h, index));
  }

  /// <summary>
  /// The input is copied element by element into a new array before the call, so native code gets a
  /// separate array; a null param throws NullReferenceException at .Length, and an empty array
  /// sends length 0.
  /// </summary>
  public virtual bool ChangeConnectionParams(string[] param) {
    uint param_len = (uint)param.Length;
    string[] param_str = new string[param_len];
    for( int i = 0; i < param_len; i++ ) {
      param_str[i] = param[i];
    }
    // The count goes as a uint next to the array, taken from the copied array's length.
    return ScLibSDKPINVOKE.sclib_IScController_ChangeConnectionParams(m_h, param_str, param_len);
  }

  public virtual string GetUniqueAddress() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetUniqueAddress(m_h));
  }

  public virtual string GetControllerModel() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetControllerModel(m_h));
  }

  public virtual string GetControllerVendor() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetControllerVendor(m_h));
  }

  public virtual string GetSerialNumber() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetSerialNumber(m_h));
  }

  public virtual string GetFirmwareVersion() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetFirmwareVersion(m_h));
  }

  public virtual string GetHardwareVersion() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetHardwareVersion(m_h));
  }

  public virtual string GetUserDefinedName() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetUserDefinedName(m_h));
  }

  public virtual string GetFaultText() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetFaultText(m_h));
  }

  public virtual int GetFaultCode() {
    return ScLibSDKPINVOKE.sclib_IScController_GetFaultCode(m_h);
  }

  public virtual double GetTemperature() {
    return ScLibSDKPINVOKE.sclib_IScController_GetTemperature(m_h);
  }

  public virtual double GetInputVoltage() {
    return ScLibSDKPINVOKE.sclib_IScController_GetInputVoltage(m_h);
  }

  public virtual double GetMaxInputPower() {
    return ScLibSDKPINVOKE.sclib_IScController_GetMaxInputPower(m_h);
  }

  public virtual int GetStatusInfoCount() {
    return ScLibSDKPINVOKE.sclib_IScController_GetStatusInfoCount(m_h);
  }

  /// <summary>
  /// The index reaches native code unchanged; this wrapper does not compare it with
  /// GetStatusInfoCount, and the same holds for GetStatusInfoValue.
  /// </summary>
  public virtual string GetStatusInfoName(int index) {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetStatusInfoName(m_h, index));
  }

  public virtual string GetStatusInfoValue(int index) {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetStatusInfoValue(m_h, index));
  }

  public virtual void ResetParamsToDefault() {
    ScLibSDKPINVOKE.sclib_IScController_ResetParamsToDefault(m_h);
  }

  /// <summary>
  /// The getter returns a raw uint while SetRunningMode takes a RunMode, so compare results by
  /// casting, for example (RunMode)GetRunningMode() == RunMode.RUN_MODE_CONT.
  /// </summary>
  public virtual uint GetRunningMode() {
    return ScLibSDKPINVOKE.sclib_IScController_GetRunningMode(m_h);
  }

  public virtual void SetRunningMode(RunMode mode) {
    ScLibSDKPINVOKE.sclib_IScController_SetRunningMode(m_h, (uint)mode);
  }

  public virtual uint GetAvailableRunningModes() {
    return ScLibSDKPINVOKE.sclib_IScController_GetAvailableRunningModes(m_h);
  }

  /// <summary>
  /// Each call builds a new IScTiming around the returned handle, so repeated calls give distinct
  /// wrapper objects; GetPhysOutput behaves the same way.
  /// </summary>
  public virtual IScTiming GetTiming() {
    return new IScTiming(ScLibSDKPINVOKE.sclib_IScController_GetTiming(m_h));
  }

  public virtual IScPhysOutput GetPhysOutput() {
    return new IScPhysOutput(ScLibSDKPINVOKE.sclib_IScController_GetPhysOutput(m_h));
  }

  public virtual bool IsLightheadAutoDetectable() {
    return ScLibSDKPINVOKE.sclib_IScController_IsLightheadAutoDetectable(m_h);
  }

  public virtual bool LoadLightheadDefFromFile(string fileName) {
    return ScLibSDKPINVOKE.sclib_IScController_LoadLightheadDefFromFile(m_h, fileName);
  }

  public virtual int GetSignatureCount() {
    return ScLibSDKPINVOKE.sclib_IScController_GetSignatureCount(m_h);
  }

  /// <summary>
  /// Indexed getter: a new IScSignature is built on every call from the handle at that index, which
  /// is passed as given; GetLighthead follows the same pattern.
  /// </summary>
  public virtual IScSignature GetSignature(int index) {
    return new IScSignature(ScLibSDKPINVOKE.sclib_IScController_GetSignature(m_h, index));
  }

  public virtual int GetLightheadCount() {
    return ScLibSDKPINVOKE.sclib_IScController_GetLightheadCount(m_h);
  }

  public virtual IScLighthead GetLighthead(int index) {
    return new IScLighthead(ScLibSDKPINVOKE.sclib_IScController_GetLighthead(m_h, index));
  }

  public virtual void CheckParams() {
    ScLibSDKPINVOKE.sclib_IScController_CheckParams(m_h);
  }

  public virtual uint GetAvailableTransactionTypes() {
    return ScLibSDKPINVOKE.sclib_IScController_GetAvailableTransactionTypes(m_h);
  }

  /// <summary>
  /// The Transaction value is cast to uint, while GetTransaction returns the raw uint, which must
  /// be cast back to Transaction for comparison.
  /// </summary>
  public virtual bool BeginTransaction(Transaction tr) {
    return ScLibSDKPINVOKE.sclib_IScController_BeginTransaction(m_h, (uint)tr);
  }

  public virtual uint GetTransaction() {
    return ScLibSDKPINVOKE.sclib_IScController_GetTransaction(m_h);
  }

  public virtual bool IsTransactionDone() {
    return ScLibSDKPINVOKE.sclib_IScController_IsTransactionDone(m_h);
  }

  public virtual bool WaitForTransaction() {
    return ScLibSDKPINVOKE.sclib_IScController_WaitForTransaction(m_h);
  }

  public virtual void AbortTransaction() {
    ScLibSDKPINVOKE.sclib_IScController_AbortTransaction(m_h);
  }

  public virtual bool SaveParamsToFile(string fileName) {
    return ScLibSDKPINVOKE.sclib_IScController_SaveParamsToFile(m_h, fileName);
  }

  public virtual bool LoadParamsFromFile(string fileName) {
    return ScLibSDKPINVOKE.sclib_IScController_LoadParamsFromFile(m_h, fileName);
  }

  public virtual bool SendSoftwareTrigger(int triggerIndex) {
    return ScLibSDKPINVOKE.sclib_IScController_SendSoftwareTrigger(m_h, triggerIndex);
  }

  public virtual string GetDescriptionFileName() {
    return Marshal.PtrToStringAnsi(ScLibSDKPINVOKE.sclib_IScController_GetDescriptionFileName(m_h));
  }

  /// <summary>
  /// Each buffer goes to native code with its own length argument as given, so a length and its
  /// array length are separate values.
  /// </summary>
  public virtual void SetBuffersForRawSend(byte[] txBuf, int txLen, byte[] rxBuf, int rxLen, byte[] endCondBuf, int endCondLen) {
    ScLibSDKPINVOKE.sclib_IScController_SetBuffersForRawSend(m_h, txBuf, txLen, rxBuf, rxLen, endCondBuf, endCondLen);
  }

}

}
