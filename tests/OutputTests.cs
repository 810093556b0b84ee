/*
 * Drives the output and timing objects of connected simulated controllers. It covers per-input
 * trigger settings, how a range value stores and limits numbers, supply voltage readings with and
 * without autosense, and current readings that depend on connection and run mode.
 */
using Xunit;

namespace sclib.Tests {

public class OutputTests : ApiTest {
  [Fact]
  public void TriggerTimingPerInput() {
    var timing = Connected("SIM4").GetTiming();
    Assert.Equal(4, timing.GetTriggerInputCount());
    Assert.Equal((uint)TrgEdge.TRG_EDGE_POS, timing.GetTriggerEdge());
    timing.SetTriggerEdge(TrgEdge.TRG_EDGE_NEG);
    Assert.Equal((uint)TrgEdge.TRG_EDGE_NEG, timing.GetTriggerEdge());
    timing.SetTriggerMode(2, TriggerMode.TRG_MODE_DISABLE);
    // Disabling input 2 leaves input 1 at its enabled default, so modes are kept per input.
    Assert.Equal((0u, 1u), (timing.GetTriggerMode(2), timing.GetTriggerMode(1)));
    Assert.True(timing.IsTriggerActiveAvailable());
    timing.SetTriggerActive(1, TriggerMode.TRG_MODE_ENABLE);
    // Trigger activity and delay are likewise kept per input, and both default to 0.
    Assert.Equal((1u, 0u), (timing.GetTriggerActive(1), timing.GetTriggerActive(0)));
    timing.GetTriggerDelayTime(3).SetValue(40);
    Assert.Equal((40.0, 0.0), (timing.GetTriggerDelayTime(3).GetValue(), timing.GetTriggerDelayTime(2).GetValue()));
    Assert.True(timing.GetTriggerOnTime(3).GetMax() > 0 && timing.GetTriggerOffTime(3).GetMax() > 0);
    Assert.Equal(0u, timing.GetTriggerEventCount(3));
  }

  [Fact]
  public void RangeValueStoresAsGivenAndLimitsWithoutStoring() {
    var range = Connected("SIM2").GetPhysOutput().GetCurrentOutputParams(0);
    var max = range.GetMax();
    // SetValue stores a value past the maximum as given. Only LimitRange clamps, and it leaves the
    // stored value alone.
    range.SetValue(max + 5);
    Assert.Equal(max + 5, range.GetValue());
    Assert.Equal(max, range.LimitRange(max + 1));
    Assert.Equal(range.GetMin(), range.LimitRange(range.GetMin() - 1));
    Assert.Equal(max / 2, range.LimitRange(max / 2));
    Assert.Equal(max + 5, range.GetValue());
  }

  [Fact]
  public void SupplyMeasureIsOptimalUnderAutosenseElseItsValue() {
    var output = Connected("SIM4").GetPhysOutput();
    Assert.Equal(2, output.GetVoltageOutputsCount());
    var supply = output.GetVoltageOutputParams(1);
    Assert.True(supply.GetMin() < supply.GetMax());
    supply.SetValue(12);
    // With autosense off, the measure echoes the set value of 12.
    Assert.Equal((false, 12.0), (output.GetVoltageOutputAutosense(1), output.GetVoltageOutputMeasure(1)));
    output.SetVoltageOutputAutosense(1, true);
    Assert.True(output.GetVoltageOutputAutosense(1));
    Assert.NotEqual(12, output.GetVoltageOutputOptimal(1));
    // With autosense on, the measure reports the optimal value instead.
    Assert.Equal(output.GetVoltageOutputOptimal(1), output.GetVoltageOutputMeasure(1));
  }

  [Fact]
  public void CurrentChannelsLoadOnlyWhileConnectedAndRunning() {
    api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM2");
    // The channel count is known without connecting.
    Assert.Equal(2, api.GetControllerByUnique("TCP:SIM2").GetPhysOutput().GetCurrentOutputsCount());
    var controller = Connected("SIM4");
    var output = controller.GetPhysOutput();
    Assert.Equal(4, output.GetCurrentOutputsCount());
    output.GetCurrentOutputParams(3).SetValue(1.5);
    // The set current shows up in the load reading only while the controller runs in continuous
    // mode, and it drops back to 0 once disconnected.
    Assert.Equal(0, output.GetLoadCurrentMeasure(3));
    controller.SetRunningMode(RunMode.RUN_MODE_CONT);
    Assert.Equal(1.5, output.GetLoadCurrentMeasure(3));
    controller.Disconnect();
    Assert.Equal(0, output.GetLoadCurrentMeasure(3));
    // Each channel starts mapped to the trigger input of the same index.
    Assert.Equal(3, output.GetTriggerIndex(3));
    output.SetTriggerIndex(3, 0);
    Assert.Equal(0, output.GetTriggerIndex(3));
  }
}
}
