/*
 * Wraps a native signature handle: the family, page count and full flag are passed through
 * directly, while the ID and each page are copied from a native buffer into new managed byte
 * arrays.
 */
namespace sclib {

using System;
using System.Runtime.InteropServices;

public class IScSignature : CHandleClassBase {
  public IScSignature(IntPtr h) : base(h) {
  }

  public virtual uint GetFamily() {
    return ScLibSDKPINVOKE.sclib_IScSignature_GetFamily(m_h);
  }

  /// <summary>
  /// The native call gives a pointer and an element count; elements are read at a stride of
  /// IntPtr.Size and the (byte) cast keeps each one's low byte. In a 64-bit process with ret_len 3,
  /// offsets 0, 8 and 16 are read, and a length of 0 gives an empty array.
  /// </summary>
  public virtual byte[] GetId() {
    IntPtr ret_ptr;
    uint ret_len;
    ScLibSDKPINVOKE.sclib_IScSignature_GetId(m_h, out ret_ptr, out ret_len);
    byte[] ret = new byte[ret_len];
    for(int i = 0; i < ret_len; i++) {
      IntPtr elem = Marshal.ReadIntPtr(ret_ptr, i * IntPtr.Size);
      ret[i] = (byte)elem;
    }
    return ret;
  }

  public virtual int GetPagesCount() {
    return ScLibSDKPINVOKE.sclib_IScSignature_GetPagesCount(m_h);
  }

  /// <summary>
  /// Uses the same pointer-stride reading as GetId for the chosen page, with the page number passed
  /// as given.
  /// </summary>
  public virtual byte[] GetPage(int page) {
    IntPtr ret_ptr;
    uint ret_len;
    ScLibSDKPINVOKE.sclib_IScSignature_GetPage(m_h, page, out ret_ptr, out ret_len);
    byte[] ret = new byte[ret_len];
    for(int i = 0; i < ret_len; i++) {
      IntPtr elem = Marshal.ReadIntPtr(ret_ptr, i * IntPtr.Size);
      ret[i] = (byte)elem;
    }
    return ret;
  }

  public virtual bool ArePagesFull() {
    return ScLibSDKPINVOKE.sclib_IScSignature_ArePagesFull(m_h);
  }
}
}
