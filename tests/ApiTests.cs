/*
 * Runs the native API's top-level calls against simulated controllers. Each test gets a fresh API
 * session from ApiTest: its constructor starts the session, and its Dispose, which xUnit calls
 * after the test, exits it. Connected finds one model over TCP and returns it already connected.
 * Recorder collects callback traffic for the event tests in the other test classes.
 */
using System;
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sclib.Tests {

/// <summary>
/// Starts the API before each test and exits it after: the native library keeps global state.
/// </summary>
public class ApiTest : IDisposable {
  protected readonly IScLibAPI api;

  public ApiTest() {
    ScLibSDK.InitScLibAPI();
    api = ScLibSDK.GetScLibAPI();
  }

  public void Dispose() {
    ScLibSDK.ExitScLibAPI();
  }

  protected IScController Connected(string model) {
    api.FindControllers(ConnectionType.CONNECTION_TCP, model);
    // Found controllers are keyed as connection prefix plus model, so SIM4 found over TCP is
    // "TCP:SIM4".
    var controller = api.GetControllerByUnique("TCP:" + model);
    Assert.True(controller.Connect());
    return controller;
  }
}

/// <summary>
/// Records the events that reach it, as "kind unique-address", and the last log message.
/// </summary>
public class Recorder : ICallbackEvent {
  public List<string> events = new List<string>();
  public EventMessage log;

  public void OnConnect(IScController device) { events.Add("connect " + device.GetUniqueAddress()); }
  public void OnDisconnect(IScController device) { events.Add("disconnect " + device.GetUniqueAddress()); }
  public void OnLog(IScController device, EventMessage message) { events.Add("log " + device.GetUniqueAddress()); log = message; }
}

public class ApiTests : ApiTest {
  [Fact]
  public void StartStopAndStartAfresh() {
    Assert.NotEmpty(api.GetAPIVersion());
    Assert.True(api.FindControllers(ConnectionType.CONNECTION_TCP, "SIM2"));
    Assert.Single(api.GetAllControllers());
    ScLibSDK.ExitScLibAPI();
    ScLibSDK.InitScLibAPI();
    // Exiting drops every found controller, so the restarted API lists none.
    Assert.Empty(ScLibSDK.GetScLibAPI().GetAllControllers());
  }

  [Fact]
  public void OperationTimeout() {
    api.SetOperationTimeout(2.5);
    Assert.Equal(2.5, api.GetOperationTimeout());
  }

  [Fact]
  public void AddressText() {
    // 0x7F000001 holds the octets high byte first: 7F, 00, 00, 01, which read as 127.0.0.1.
    Assert.Equal("127.0.0.1", api.IPAddressToString(0x7F000001));
    Assert.Equal(0x7F000001u, api.StringToIPAddress("127.0.0.1"));
    // Text that is not four octets of 0 to 255, a host name included, converts to 0.
    Assert.Equal(0u, api.StringToIPAddress("127.0.1"));
    Assert.Equal(0u, api.StringToIPAddress("127.0.0.256"));
    Assert.Equal(0u, api.StringToIPAddress("localhost"));
    Assert.Equal("00:1A:2B:3C:4D:5E", api.MACAddressToString(0x001A2B3C4D5E));
  }
}
}
