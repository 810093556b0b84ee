/*
 * Static entry points that pass straight to native init, exit and API lookup, with a new IScLibAPI
 * wrapper made per call.
 */
namespace sclib {

public class ScLibSDK {
  public static void InitScLibAPI() {
    ScLibSDKPINVOKE.sclib_InitScLibAPI();
  }

  public static void ExitScLibAPI() {
    ScLibSDKPINVOKE.sclib_ExitScLibAPI();
  }

  public static IScLibAPI GetScLibAPI() {
    return new IScLibAPI(ScLibSDKPINVOKE.sclib_GetScLibAPI());
  }

}

}
