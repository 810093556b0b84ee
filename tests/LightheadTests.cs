/*
 * Loads lighthead definitions from key=value text files into a connected SIM4 and checks what they
 * yield: lighthead identity, circuit ranges and limit calculations, the channel-to-circuit map,
 * and one signature per lighthead. Each definition is written to a temp file and loaded in the
 * order given, so lighthead indexes follow that order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace sclib.Tests {

public class LightheadTests : ApiTest {
  /// <summary>
  /// Each circuit line holds semicolon-separated fields: a description, space-separated channel
  /// numbers, then four numbers whose meaning the tests below pin down only through asserted
  /// results.
  /// </summary>
  const string ringText = "vendor=Optics\nmodel=Ring-2\nserial=RH0042\ntemperature=31.5\n"
    + "circuit=red pair;0 1;1;5;2;0.5\ncircuit=green;2;0.5;2;3;1\n# two circuits, the first on two channels\n";
  const string barText = "vendor=Optics\nmodel=Bar-1\nserial=BL7\ncircuit=white;3;2;8;1.5;0.25\n";
  readonly IScController controller;

  public LightheadTests() {
    controller = Connected("SIM4");
  }

  static string Write(string name, string text) {
    var file = Path.Combine(Path.GetTempPath(), name);
    File.WriteAllText(file, text);
    return file;
  }

  void Load(params string[] texts) {
    // Every text goes to the same file name, so each load must read the file before the next write
    // replaces it; two loads still give two distinct lightheads.
    foreach (string text in texts) Assert.True(controller.LoadLightheadDefFromFile(Write("sclib-head.def", text)));
  }

  [Fact]
  public void LightheadsLoadFromDefinitionFiles() {
    Assert.True(controller.IsLightheadAutoDetectable());
    Load(ringText, barText);
    Assert.Equal(2, controller.GetLightheadCount());
    IScLighthead ring = controller.GetLighthead(0), bar = controller.GetLighthead(1);
    Assert.Equal(new[] { "Optics", "Ring-2", "RH0042" }, new[] { ring.GetVendor(), ring.GetModel(), ring.GetSerialNumber() });
    Assert.Equal((true, 31.5, 2), (ring.IsTemperatureSupported(), ring.GetTemperature(), ring.GetCircuitCount()));
    Assert.Equal((false, 1), (bar.IsTemperatureSupported(), bar.GetCircuitCount()));
    // A missing file fails, sets a fault code and leaves the lighthead count at 2.
    Assert.False(controller.LoadLightheadDefFromFile(Path.Combine(Path.GetTempPath(), "sclib-missing.def")));
    Assert.NotEqual(0, controller.GetFaultCode());
    Assert.Equal(2, controller.GetLightheadCount());
  }

  [Fact]
  public void CircuitRangesAndDutyCycleLimits() {
    Load(ringText);
    var circuit = controller.GetLighthead(0).GetCircuit(0);
    Assert.Equal("red pair", circuit.GetDescription());
    Assert.Equal(new[] { 0, 1 }, circuit.GetJoinedChannels());
    Assert.Equal(new[] { 5, 1, 2, 4.5 }, new[] { circuit.GetPulseCurrentRange().GetMax(), circuit.GetDCCurrentRange().GetMax(), circuit.GetVoltageRange().GetMin(), circuit.GetVoltageRange().GetMax() });
    IRangeValue on = circuit.GetOnTimeRange(), off = circuit.GetOffTimeRange();
    Assert.True(on.GetMin() < on.GetMax() && off.GetMin() < off.GetMax());
    // The asserted values fit a voltage that starts at 2 and rises 0.5 per unit of current: 2
    // gives 3, 3 volts takes a current of 2, and the pulse maximum of 5 gives the voltage maximum
    // of 4.5.
    Assert.Equal(3, circuit.CalcVoltage(2));
    Assert.Equal(2, circuit.CalcCurrent(3));
    Assert.Equal(2, circuit.CalcMaxPulseCurrent(100, 100));
    // A tenfold longer off time lets the pulse current reach the range maximum of 5 asserted
    // above.
    Assert.Equal(5, circuit.CalcMaxPulseCurrent(100, 1000));
    Assert.Equal(100, circuit.CalcMaxOnTime(2, 100));
    // A small current yields the on-time range maximum here and the off-time range minimum below,
    // so results are clamped to those ranges.
    Assert.Equal(on.GetMax(), circuit.CalcMaxOnTime(0.5, 100));
    Assert.Equal(300, circuit.CalcMinOffTime(4, 100));
    Assert.Equal(off.GetMin(), circuit.CalcMinOffTime(0.5, 100));
  }

  [Fact]
  public void ChannelsMapToCircuits() {
    Load(ringText);
    var output = controller.GetPhysOutput();
    // Channel 2 appears only in the second circuit of the first lighthead, so it maps to lighthead
    // 0, circuit 1. Channel 3 is in no circuit and gives -1 for both.
    Assert.True(output.GetCircuitIndex(2, out int lighthead, out int circuit));
    Assert.Equal((0, 1), (lighthead, circuit));
    Assert.False(output.GetCircuitIndex(3, out lighthead, out circuit));
    Assert.Equal((-1, -1), (lighthead, circuit));
    controller.SetRunningMode(RunMode.RUN_MODE_CONT);
    output.GetCurrentOutputParams(2).SetValue(1);
    Assert.Equal(4, output.GetLoadVoltageMeasure(2));
    var optimal = output.GetVoltageOutputOptimal(1);
    output.GetCurrentOutputParams(2).SetValue(2);
    // Raising channel 2's current by 1 raises the optimal supply voltage by 1.
    Assert.Equal(optimal + 1, output.GetVoltageOutputOptimal(1));
  }

  [Fact]
  public void EachLightheadGetsASignature() {
    Load(ringText, barText);
    Assert.Equal(2, controller.GetSignatureCount());
    var signature = controller.GetSignature(1);
    Assert.Equal((uint)EepromFamily.EEPROM_DS2431, signature.GetFamily());
    var id = signature.GetId();
    // Ids are 8 bytes, with the EEPROM family code in the first byte.
    Assert.Equal(8, id.Length);
    Assert.Equal((byte)EepromFamily.EEPROM_DS2431, id[0]);
    Assert.NotEqual(id, controller.GetSignature(0).GetId());
    Assert.Equal(1, controller.GetLighthead(1).GetSignatureIndex());
    // The id string is the id bytes written as upper-case hex.
    Assert.Equal(Convert.ToHexString(id), controller.GetLighthead(1).GetSignatureIdString());
    Assert.Equal(4, signature.GetPagesCount());
    // Page 0 holds the first 32 bytes of the definition text the lighthead was loaded from.
    Assert.Equal(Encoding.ASCII.GetBytes(barText).Take(32), signature.GetPage(0));
    // If every page is 32 bytes like page 0, the four pages hold 128 bytes: the 66-byte bar text
    // leaves room, while the 157-byte ring text does not.
    Assert.False(signature.ArePagesFull());
    Assert.True(controller.GetSignature(0).ArePagesFull());
  }
}
}
