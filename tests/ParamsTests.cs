/*
 * Covers controller-wide settings on simulated controllers: run mode selection, parameter
 * checking, reset, save and load through a text file, transactions, software triggers and raw data
 * exchange. A Recorder registered in the parameter test reads the warning or error log that a
 * check or a failed load produces.
 */
using System;
using System.IO;
using Xunit;

namespace sclib.Tests {

public class ParamsTests : ApiTest {
  [Fact]
  public void RunningModeOutsideTheAvailableOnesIsIgnored() {
    var controller = Connected("SIM2");
    Assert.Equal(0xFu, controller.GetAvailableRunningModes());
    Assert.Equal((uint)RunMode.RUN_MODE_OFF, controller.GetRunningMode());
    controller.SetRunningMode(RunMode.RUN_MODE_CONT);
    // Setting internal trigger mode here is ignored, so the mode stays continuous.
    controller.SetRunningMode(RunMode.RUN_MODE_INT_TRG);
    Assert.Equal((uint)RunMode.RUN_MODE_CONT, controller.GetRunningMode());
  }

  [Fact]
  public void ParametersCheckResetSaveAndLoad() {
    var controller = Connected("SIM4");
    var recorder = new Recorder();
    api.RegisterCallback(recorder);
    var output = controller.GetPhysOutput();
    IRangeValue current = output.GetCurrentOutputParams(1), onTime = controller.GetTiming().GetTriggerOnTime(2);
    current.SetValue(current.GetMax() + 1);
    // CheckParams pulls the out-of-range current back to its maximum and logs a warning.
    controller.CheckParams();
    Assert.Equal(current.GetMax(), current.GetValue());
    Assert.Equal(EM_TYPE.WARNING, recorder.log.messageType);
    var file = Path.Combine(Path.GetTempPath(), "sclib-params.txt");
    File.WriteAllText(file, "name=Bench 1\n");
    // A file holding only a name line loads and sets the user-defined name, which is then saved
    // along with the settings below.
    Assert.True(controller.LoadParamsFromFile(file));
    controller.SetRunningMode(RunMode.RUN_MODE_SW_TRG);
    controller.GetTiming().SetTriggerEdge(TrgEdge.TRG_EDGE_NEG);
    onTime.SetValue(500);
    output.SetVoltageOutputAutosense(1, true);
    output.SetTriggerIndex(3, 1);
    Assert.True(controller.SaveParamsToFile(file));
    // Reset returns run mode off, zero current and an empty name. The reload then restores every
    // saved setting, including the clamped current.
    controller.ResetParamsToDefault();
    Assert.Equal(((uint)RunMode.RUN_MODE_OFF, 0.0, ""), (controller.GetRunningMode(), current.GetValue(), controller.GetUserDefinedName()));
    Assert.True(controller.LoadParamsFromFile(file));
    Assert.Equal(((uint)RunMode.RUN_MODE_SW_TRG, (uint)TrgEdge.TRG_EDGE_NEG), (controller.GetRunningMode(), controller.GetTiming().GetTriggerEdge()));
    Assert.Equal(new[] { current.GetMax(), 500 }, new[] { current.GetValue(), onTime.GetValue() });
    Assert.Equal((true, 1, "Bench 1"), (output.GetVoltageOutputAutosense(1), output.GetTriggerIndex(3), controller.GetUserDefinedName()));
    // Loading a missing file fails and logs an error.
    Assert.False(controller.LoadParamsFromFile(file + ".missing"));
    Assert.Equal(EM_TYPE.ERROR, recorder.log.messageType);
  }

  [Fact]
  public void TransactionsRunOnlyWhileConnected() {
    api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM2");
    var controller = api.GetControllerByUnique("TCP:SIM2");
    Assert.Equal(0xFFu, controller.GetAvailableTransactionTypes());
    // Transactions need a connection; before one, the call fails and sets a fault code.
    Assert.False(controller.BeginTransaction(Transaction.TR_READ_ALL));
    Assert.NotEqual(0, controller.GetFaultCode());
    controller.Connect();
    Assert.True(controller.BeginTransaction(Transaction.TR_READ_PARAMS_ONLY | Transaction.TR_READ_STATUS_ONLY));
    // The two read flags combined read back as 6.
    Assert.Equal(6u, controller.GetTransaction());
    // The transaction is already done right after BeginTransaction, and waiting returns true.
    Assert.True(controller.IsTransactionDone() && controller.WaitForTransaction());
    controller.AbortTransaction();
    Assert.Equal((uint)Transaction.TR_NONE, controller.GetTransaction());
  }

  [Fact]
  public void SoftwareTriggerCountsOnlyInSoftwareTriggerMode() {
    var controller = Connected("SIM2");
    // Software triggers are refused until software trigger mode is set. Each accepted trigger
    // counts on its own input only, and input 2 is refused even in that mode.
    Assert.False(controller.SendSoftwareTrigger(1));
    controller.SetRunningMode(RunMode.RUN_MODE_SW_TRG);
    Assert.True(controller.SendSoftwareTrigger(1));
    Assert.Equal(1u, controller.GetTiming().GetTriggerEventCount(1));
    Assert.Equal(0u, controller.GetTiming().GetTriggerEventCount(0));
    Assert.False(controller.SendSoftwareTrigger(2));
  }

  [Fact]
  public void RawSendEchoesThroughTheEndCondition() {
    var controller = Connected("SIM2");
    // Pinned allocation keeps these arrays at fixed addresses while they are registered for the
    // raw send.
    byte[] sent = GC.AllocateArray<byte>(5, pinned: true), received = GC.AllocateArray<byte>(5, pinned: true), end = GC.AllocateArray<byte>(1, pinned: true);
    new byte[] { 1, 2, 13, 4, 5 }.CopyTo(sent, 0);
    end[0] = 13;
    controller.SetBuffersForRawSend(sent, 5, received, 4, end, 1);
    Assert.True(controller.BeginTransaction(Transaction.TR_SEND_RAW_DATA));
    // With a one-byte end condition of 13, receiving stops after that byte: 1, 2 and 13 arrive,
    // and the rest stay 0.
    Assert.Equal(new byte[] { 1, 2, 13, 0, 0 }, received);
    controller.SetBuffersForRawSend(sent, 5, received, 4, end, 0);
    Assert.True(controller.BeginTransaction(Transaction.TR_SEND_RAW_DATA));
    // With an end length of 0, the receive limit of 4 applies, so 1, 2, 13 and 4 arrive and the
    // fifth byte is never written.
    Assert.Equal(new byte[] { 1, 2, 13, 4, 0 }, received);
  }
}
}
