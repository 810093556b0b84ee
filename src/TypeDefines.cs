/*
 * Enumerations of uint values used by the wrappers; some are single-bit sets that combine with |
 * and test with &, and others are plain codes counting up from 0.
 */
namespace sclib {
/// The EepromFamily enumeration
public enum EepromFamily : uint {
  EEPROM_NONE = 0,
  EEPROM_DS2431 = 32,
  EEPROM_DS2433 = 35,
  EEPROM_DS28EC20 = 67,
}

/// The TriggerMode enumeration
public enum TriggerMode : uint {
  TRG_MODE_DISABLE = 0,
  TRG_MODE_ENABLE,
}

/// The TrgEdge enumeration
public enum TrgEdge : uint {
  TRG_EDGE_NOT_DEF = 0,
  TRG_EDGE_POS,
  TRG_EDGE_NEG,
}

/// The Transaction enumeration
public enum Transaction : uint {
  /// <summary>
  /// Each member after TR_NONE is a distinct single bit from 0x1 to 0x80, so any set of them fits
  /// in one uint.
  /// </summary>
  TR_NONE = 0,
  TR_READ_ALL = 0x1,
  TR_READ_PARAMS_ONLY = 0x2,
  TR_READ_STATUS_ONLY = 0x4,
  TR_READ_LIGHTHEADS_ONLY = 0x8,
  TR_SEND_PARAMS = 0x10,
  TR_SEND_RAW_DATA = 0x20,
  TR_READ_TRIGGER_ACTIVE = 0x40,
  TR_SEND_TRIGGER_ACTIVE = 0x80,
}

/// The RunMode enumeration
public enum RunMode : uint {
  /// <summary>
  /// No member is 0, because RUN_MODE_OFF takes bit 0x1.
  /// </summary>
  RUN_MODE_OFF = 0x1,
  RUN_MODE_EXT_TRG = 0x2,
  RUN_MODE_CONT = 0x4,
  RUN_MODE_SW_TRG = 0x8,
  RUN_MODE_EXT_SWITCH = 0x10,
  RUN_MODE_TRG = 0x20,
  RUN_MODE_INT_TRG = 0x40,
  /// <summary>
  /// 0x7f is 0x1|0x2|0x4|0x8|0x10|0x20|0x40 = 127, every other member together.
  /// </summary>
  RUN_MODE_ALL = 0x7f,
}

/// The EM_TYPE enumeration
public enum EM_TYPE : uint {
  INFO = 0,
  WARNING,
  ERROR,
}

/// The EM_PRIORITY enumeration
public enum EM_PRIORITY : uint {
  LOW = 0,
  NORMAL,
  HIGH,
}

/// The ConnectionType enumeration
public enum ConnectionType : uint {
  CONNECTION_NONE = 0x0,
  CONNECTION_RS232 = 0x1,
  CONNECTION_USB = 0x2,
  CONNECTION_TCP = 0x4,
  CONNECTION_UDP = 0x8,
  CONNECTION_HTTP = 0x10,
  /// <summary>
  /// This gives 0x4|0x8|0x10 = 0x1C (28), while CONNECTION_ALL at 0x1f (31) adds RS232 and USB as
  /// well.
  /// </summary>
  CONNECTION_ETHERNET = (CONNECTION_TCP | CONNECTION_UDP | CONNECTION_HTTP),
  CONNECTION_ALL = 0x1f,
}
}
