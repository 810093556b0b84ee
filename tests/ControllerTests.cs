using System;
using System.Linq;
using Xunit;

namespace sclib.Tests {

public class ControllerTests : ApiTest {
  static string[] Addresses(IScController[] controllers) {
    return controllers.Select(c => c.GetUniqueAddress()).ToArray();
  }

  [Fact]
  public void DiscoveryFindsEachModelOnEachConnection() {
    Assert.Equal("SIM2,SIM4", api.GetSupportedControllers());
    Assert.True(api.FindControllers(ConnectionType.CONNECTION_USB | ConnectionType.CONNECTION_TCP, "SIM2,SIM4"));
    Assert.True(api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM4"));
    Assert.Equal(new[] { "USB:SIM2", "USB:SIM4", "TCP:SIM2", "TCP:SIM4" }, Addresses(api.GetAllControllers()));
    Assert.False(api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM9"));
    Assert.False(api.FindControllers(ConnectionType.CONNECTION_NONE, "SIM2"));
  }

  [Fact]
  public void LookUpByUniqueAddressAndByConnection() {
    api.FindControllers(ConnectionType.CONNECTION_ALL, "");
    Assert.Equal("UDP:SIM4", api.GetControllerByUnique("UDP:SIM4").GetUniqueAddress());
    Assert.Equal(IntPtr.Zero, api.GetControllerByUnique("UDP:SIM9").GetHandle());
    Assert.Equal(new[] { "TCP:SIM4", "UDP:SIM4", "HTTP:SIM4" }, Addresses(api.GetControllers((int)ConnectionType.CONNECTION_ETHERNET, "SIM4")));
    Assert.Equal(new[] { "RS232:SIM2", "RS232:SIM4" }, Addresses(api.GetControllers((int)ConnectionType.CONNECTION_RS232, null)));
  }

  [Fact]
  public void DummyControllerCannotConnect() {
    IScController dummy = api.CreateDummyController("bench", "SIM2");
    Assert.True(dummy.IsDummy());
    Assert.False(dummy.IsConnectable());
    Assert.False(dummy.Connect());
    Assert.NotEqual(0, dummy.GetFaultCode());
    Assert.Equal(new[] { "bench" }, Addresses(api.GetAllControllers()));
    Assert.Equal(IntPtr.Zero, api.CreateDummyController("other", "SIM9").GetHandle());
  }

  [Fact]
  public void ConnectAndDisconnect() {
    api.FindControllers(ConnectionType.CONNECTION_UDP, "SIM2");
    IScController controller = api.GetControllerByUnique("UDP:SIM2");
    Assert.True(controller.IsConnectable());
    Assert.Equal((uint)ConnectionType.CONNECTION_UDP, controller.GetConnectionType());
    Assert.False(controller.IsConnected());
    Assert.True(controller.Connect());
    Assert.True(controller.IsConnected());
    controller.Disconnect();
    Assert.False(controller.IsConnected());
  }

  [Fact]
  public void EventsReachTheRegisteredHandlerUntilUnregistered() {
    var recorder = new Recorder();
    Assert.True(api.RegisterCallback(recorder));
    Assert.False(api.RegisterCallback(new Recorder()));
    IScController controller = Connected("SIM4");
    controller.Disconnect();
    long before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    IScController dummy = api.CreateDummyController("bench", "SIM2");
    dummy.Connect();
    Assert.Equal(new[] { "connect TCP:SIM4", "disconnect TCP:SIM4", "log bench" }, recorder.events);
    EventMessage log = recorder.log;
    Assert.Equal(EM_TYPE.ERROR, log.messageType);
    Assert.Equal(EM_PRIORITY.HIGH, log.priority);
    Assert.Equal((uint)dummy.GetFaultCode(), log.messageCode);
    Assert.Equal(dummy.GetFaultText(), log.messageString);
    Assert.Equal("bench", log.messageSource);
    Assert.InRange(log.timestamp, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
    Assert.True(api.UnregisterCallback(recorder));
    controller.Connect();
    Assert.Equal(3, recorder.events.Count);
  }

  [Fact]
  public void ConnectionParametersChangeOnlyWhileDisconnected() {
    api.FindControllers(ConnectionType.CONNECTION_RS232, "SIM2");
    IScController controller = api.GetControllerByUnique("RS232:SIM2");
    Assert.NotNull(controller.GetConnectionParam(1));
    Assert.Null(controller.GetConnectionParam(2));
    Assert.True(controller.ChangeConnectionParams(new[] { "/dev/ttyUSB0", "9600" }));
    Assert.Equal("9600", controller.GetConnectionParam(1));
    controller.Connect();
    Assert.False(controller.ChangeConnectionParams(new[] { "/dev/ttyS1" }));
    Assert.Equal("/dev/ttyUSB0", controller.GetConnectionParam(0));
  }

  [Fact]
  public void IdentityAndHealthFollowTheState() {
    api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM2");
    IScController small = api.GetControllerByUnique("TCP:SIM2");
    IScController controller = Connected("SIM4");
    Assert.Equal("SIM4", controller.GetControllerModel());
    Assert.NotEmpty(controller.GetControllerVendor());
    Assert.NotEmpty(controller.GetFirmwareVersion());
    Assert.NotEmpty(controller.GetHardwareVersion());
    Assert.NotEqual(small.GetSerialNumber(), controller.GetSerialNumber());
    Assert.Equal("", controller.GetUserDefinedName());
    Assert.Contains("SIM4", controller.GetDescriptionFileName());
    Assert.Equal(0, controller.GetFaultCode());
    Assert.Equal("", controller.GetFaultText());
    Assert.True(controller.GetMaxInputPower() > small.GetMaxInputPower());
    Assert.True(controller.GetInputVoltage() > 0);
    Assert.Equal(0, small.GetInputVoltage());
    double idle = controller.GetTemperature();
    controller.SetRunningMode(RunMode.RUN_MODE_CONT);
    controller.GetPhysOutput().GetCurrentOutputParams(0).SetValue(2);
    Assert.True(controller.GetTemperature() > idle);
  }

  [Fact]
  public void StatusListFollowsTheConnection() {
    api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM2");
    IScController controller = api.GetControllerByUnique("TCP:SIM2");
    int count = controller.GetStatusInfoCount();
    Assert.Equal("Connection", controller.GetStatusInfoName(0));
    Assert.Equal("disconnected", controller.GetStatusInfoValue(0));
    Assert.Null(controller.GetStatusInfoName(count));
    controller.Connect();
    Assert.Equal(count, controller.GetStatusInfoCount());
    Assert.Equal("connected", controller.GetStatusInfoValue(0));
  }
}
}
