/*
 * Checks discovery, lookup and the per-controller calls against the simulated SIM2 and SIM4
 * models, with each test starting from an empty controller list. Controllers come from
 * FindControllers and are then fetched by unique address or by connection. Many results are read
 * both before Connect, where readings stay at defaults, and after it. The event test also shows
 * which handler call a connect, a disconnect and a failed dummy connect each produce.
 */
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
    // Connection flags combine with |, and one call registers every listed model on every listed
    // connection.
    Assert.True(api.FindControllers(ConnectionType.CONNECTION_USB | ConnectionType.CONNECTION_TCP, "SIM2,SIM4"));
    // Finding TCP:SIM4 again adds no duplicate. The list keeps discovery order: grouped by
    // connection, with models in the order given.
    Assert.True(api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM4"));
    Assert.Equal(new[] { "USB:SIM2", "USB:SIM4", "TCP:SIM2", "TCP:SIM4" }, Addresses(api.GetAllControllers()));
    // A model outside the supported list makes the search return false.
    Assert.False(api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM9"));
  }

  [Fact]
  public void LookUpByUniqueAddressAndByConnection() {
    // An empty model list searches for every supported model.
    api.FindControllers(ConnectionType.CONNECTION_ALL, "");
    Assert.Equal("UDP:SIM4", api.GetControllerByUnique("UDP:SIM4").GetUniqueAddress());
    // An unknown address still returns an object rather than null, and that object's handle is
    // IntPtr.Zero.
    Assert.Equal(IntPtr.Zero, api.GetControllerByUnique("UDP:SIM9").GetHandle());
    // CONNECTION_ETHERNET selects TCP, UDP and HTTP controllers together.
    Assert.Equal(new[] { "TCP:SIM4", "UDP:SIM4", "HTTP:SIM4" }, Addresses(api.GetControllers((int)ConnectionType.CONNECTION_ETHERNET, "SIM4")));
    // A null model filter matches every model.
    Assert.Equal(new[] { "RS232:SIM2", "RS232:SIM4" }, Addresses(api.GetControllers((int)ConnectionType.CONNECTION_RS232, null)));
  }

  [Fact]
  public void DummyControllerCannotConnect() {
    var dummy = api.CreateDummyController("bench", "SIM2");
    Assert.True(dummy.IsDummy());
    Assert.False(dummy.IsConnectable());
    Assert.False(dummy.Connect());
    Assert.NotEqual(0, dummy.GetFaultCode());
    // The dummy is listed under the name it was given, in place of a connection-and-model address.
    Assert.Equal(new[] { "bench" }, Addresses(api.GetAllControllers()));
  }

  [Fact]
  public void ConnectAndDisconnect() {
    api.FindControllers(ConnectionType.CONNECTION_UDP, "SIM2");
    var controller = api.GetControllerByUnique("UDP:SIM2");
    Assert.True(controller.IsConnectable());
    Assert.Equal((uint)ConnectionType.CONNECTION_UDP, controller.GetConnectionType());
    Assert.True(controller.Connect());
    Assert.True(controller.IsConnected());
    controller.Disconnect();
    Assert.False(controller.IsConnected());
  }

  [Fact]
  public void EventsReachTheRegisteredHandlerUntilUnregistered() {
    var recorder = new Recorder();
    Assert.True(api.RegisterCallback(recorder));
    // Only one handler can be registered at a time, so a second registration is refused.
    Assert.False(api.RegisterCallback(new Recorder()));
    var controller = Connected("SIM4");
    controller.Disconnect();
    var before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    var dummy = api.CreateDummyController("bench", "SIM2");
    // The failed dummy connect reaches the handler as a log event, not as a connect event.
    dummy.Connect();
    Assert.Equal(new[] { "connect TCP:SIM4", "disconnect TCP:SIM4", "log bench" }, recorder.events);
    var log = recorder.log;
    // The log message copies the dummy's fault code and text, with "bench" as its source.
    Assert.Equal((EM_PRIORITY.HIGH, EM_TYPE.ERROR, (uint)dummy.GetFaultCode(), dummy.GetFaultText(), "bench"),
                 (log.priority, log.messageType, log.messageCode, log.messageString, log.messageSource));
    // Timestamps are Unix milliseconds and must fall between the readings taken before the dummy
    // is created and after the connect.
    Assert.InRange(log.timestamp, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
    Assert.True(api.UnregisterCallback(recorder));
    controller.Connect();
    // After unregistering, the reconnect adds no event, so the count stays at the three recorded
    // above.
    Assert.Equal(3, recorder.events.Count);
  }

  [Fact]
  public void ConnectionParametersChangeOnlyWhileDisconnected() {
    api.FindControllers(ConnectionType.CONNECTION_RS232, "SIM2");
    var controller = api.GetControllerByUnique("RS232:SIM2");
    Assert.NotNull(controller.GetConnectionParam(1));
    // An RS232 controller has two connection parameters, at indexes 0 and 1, and index 2 reads
    // null.
    Assert.Null(controller.GetConnectionParam(2));
    Assert.True(controller.ChangeConnectionParams(new[] { "/dev/ttyUSB0", "9600" }));
    Assert.Equal("9600", controller.GetConnectionParam(1));
    controller.Connect();
    // Once connected, changes are refused and the earlier values stay in place.
    Assert.False(controller.ChangeConnectionParams(new[] { "/dev/ttyS1" }));
    Assert.Equal("/dev/ttyUSB0", controller.GetConnectionParam(0));
  }

  [Fact]
  public void IdentityAndHealthFollowTheState() {
    api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM2");
    var small = api.GetControllerByUnique("TCP:SIM2");
    var controller = Connected("SIM4");
    Assert.Equal("SIM4", controller.GetControllerModel());
    Assert.All(new[] { controller.GetControllerVendor(), controller.GetFirmwareVersion(), controller.GetHardwareVersion() }, Assert.NotEmpty);
    Assert.NotEqual(small.GetSerialNumber(), controller.GetSerialNumber());
    Assert.Contains("SIM4", controller.GetDescriptionFileName());
    // A healthy controller reports fault code 0 with empty fault text, and no user name until one
    // is loaded.
    Assert.Equal((0, "", ""), (controller.GetFaultCode(), controller.GetFaultText(), controller.GetUserDefinedName()));
    Assert.True(controller.GetMaxInputPower() > small.GetMaxInputPower());
    Assert.True(controller.GetInputVoltage() > 0 && controller.GetTemperature() > 0);
    // The SIM2 was never connected, so its voltage reading stays 0.
    Assert.Equal(0, small.GetInputVoltage());
  }

  [Fact]
  public void StatusListFollowsTheConnection() {
    api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM2");
    var controller = api.GetControllerByUnique("TCP:SIM2");
    var count = controller.GetStatusInfoCount();
    Assert.Equal("Connection", controller.GetStatusInfoName(0));
    Assert.Equal("disconnected", controller.GetStatusInfoValue(0));
    // Asking for the name one past the last row returns null.
    Assert.Null(controller.GetStatusInfoName(count));
    controller.Connect();
    // Connecting changes the values but not the row count.
    Assert.Equal(count, controller.GetStatusInfoCount());
    Assert.Equal("connected", controller.GetStatusInfoValue(0));
  }
}
}
