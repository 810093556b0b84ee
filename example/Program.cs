// Starts the API, finds the controllers of the models given as arguments (all when none), connects the
// first one, prints its identity and status list, and exits the API.
using System;
using sclib;

ScLibSDK.InitScLibAPI();
IScLibAPI api = ScLibSDK.GetScLibAPI();
Console.WriteLine("API " + api.GetAPIVersion() + ", supported controllers: " + api.GetSupportedControllers());
api.FindControllers(ConnectionType.CONNECTION_ALL, string.Join(",", args));
IScController[] controllers = api.GetAllControllers();
Console.WriteLine(controllers.Length + " controller(s) found");
if (controllers.Length > 0) {
  IScController controller = controllers[0];
  Console.WriteLine(controller.GetUniqueAddress() + " connected: " + controller.Connect());
  Console.WriteLine(controller.GetControllerVendor() + " " + controller.GetControllerModel() + ", serial " + controller.GetSerialNumber()
    + ", firmware " + controller.GetFirmwareVersion() + ", hardware " + controller.GetHardwareVersion());
  int count = controller.GetStatusInfoCount();
  for (int i = 0; i < count; i++) {
    Console.WriteLine("  " + controller.GetStatusInfoName(i) + ": " + controller.GetStatusInfoValue(i));
  }
  controller.Disconnect();
}
ScLibSDK.ExitScLibAPI();
