// Stand-in for the controller maker's native ScLibSDK library, which can't be had here: a plain simulation
// of models SIM2 and SIM4 (2 and 4 current channels) on every connection type, so that the wrapper runs.
//
// Light-head definition file, one key=value per line:
//   vendor=<text>
//   model=<text>
//   serial=<text>
//   temperature=<degrees C>   (optional; none: the head has no sensor)
//   circuit=<description>;<channels separated by spaces>;<max DC current>;<max pulse current>;<voltage at 0 A>;<resistance>
// with one circuit= line per circuit.
#include <algorithm>
#include <chrono>
#include <cstdint>
#include <cstdio>
#include <cstring>
#include <deque>
#include <fstream>
#include <map>
#include <sstream>
#include <string>
#include <vector>

typedef intptr_t Slot;
struct Range { double mn, mx, v; };
struct Info { uint32_t priority; int64_t timestamp; uint32_t messageType, messageCode; const char *messageString, *messageSource; };
typedef void (*Callback)(void* api, void* controller, uint32_t type, Info* info);
struct Circuit { std::string desc; std::vector<Slot> ch; double v0, r; Range rp, rdc, rv, ron, roff; };
struct Sig { std::vector<Slot> id, pages; std::string idText; bool full; };
struct Head { std::string vendor, model, serial; bool hasTemp = false; double temp = 0; std::vector<Circuit> circ; int sigIndex; Sig* sig; };
struct Input { uint32_t mode, active; Range delay, on, off; };
struct Chan { Range cur; int trg; };
struct Supply { Range v; uint32_t autosense; };
struct Ctrl {  // a dummy has connection type 0
  std::string uid, model, serial, desc, name, fault; std::vector<std::string> params, status;
  uint32_t conn, mode, edge, tr = 0; bool connected = false; int nch, code = 0;
  std::vector<Input> in; std::vector<Chan> ch; std::vector<Supply> sup; std::vector<uint32_t> events;
  std::deque<Head> heads; std::deque<Sig> sigs;
  unsigned char *tx = 0, *rx = 0, *end = 0; int txLen = 0, rxLen = 0, endLen = 0;
};
struct Api { std::deque<Ctrl> ctrls; double timeout = 0; Callback cb = 0; std::string text; std::vector<Slot> list; };
static Api* api;
static const Range onTime{1, 1e5, 100}, offTime{1, 1e6, 1000};
static const char* supported = "SIM2,SIM4";
static const char* connections[] = {"RS232", "USB", "TCP", "UDP", "HTTP"};
enum { CONNECT = 1, DISCONNECT, LOG };
enum { WARNING = 1, ERROR };
enum { RUN_OFF = 1, RUN_SW_TRG = 8, RUN_AVAILABLE = 15 };
enum { TR_SEND_PARAMS = 0x10, TR_SEND_RAW_DATA = 0x20 };

static Ctrl* C(void* h) { return (Ctrl*)h; }
static Range* R(void* h) { return (Range*)h; }
static Head* H(void* h) { return (Head*)h; }
static Circuit* X(void* h) { return (Circuit*)h; }
static Sig* S(void* h) { return (Sig*)h; }
static double limit(const Range& r, double v) { return std::min(r.mx, std::max(r.mn, v)); }
static const char* at(const std::vector<std::string>& v, size_t i) { return i < v.size() ? v[i].c_str() : nullptr; }
static std::string hex(uint64_t byte) { char text[3]; snprintf(text, 3, "%02X", (unsigned)(byte & 255)); return text; }
static int channels(const std::string& model) { return model == "SIM2" ? 2 : model == "SIM4" ? 4 : 0; }
static double volt(const Circuit& x, double current) { return x.v0 + x.r * current; }
static double load(Ctrl* c, int i) { return c->connected && c->mode != RUN_OFF ? c->ch[i].cur.v : 0; }
static std::vector<std::string> split(const std::string& text, char sep) {
  std::vector<std::string> parts; std::istringstream in(text);
  for (std::string p; std::getline(in, p, sep);) parts.push_back(p);
  return parts;
}
static bool slurp(const char* file, std::string& text) {
  std::ifstream in(file); std::ostringstream all; all << in.rdbuf(); text = all.str(); return (bool)in;
}
template <class F> void keys(const std::string& text, F f) {
  for (auto& line : split(text, '\n')) { size_t p = line.find('='); if (p != std::string::npos) f(line.substr(0, p), line.substr(p + 1)); }
}
static void send(Ctrl* c, uint32_t type, uint32_t level = 0, int code = 0, const std::string& text = "") {
  int64_t ms = std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::system_clock::now().time_since_epoch()).count();
  Info info{level, ms, level, (uint32_t)code, text.c_str(), c->uid.c_str()};
  if (api->cb) api->cb(api, c, type, &info);
}
static int fail(Ctrl* c, int code, const std::string& text) { c->code = code; c->fault = text; send(c, LOG, ERROR, code, text); return 0; }
static Circuit* circuitOf(Ctrl* c, int channel, int* lh, int* ci) {
  for (size_t i = 0; i < c->heads.size(); i++)
    for (size_t j = 0; j < c->heads[i].circ.size(); j++)
      for (Slot n : c->heads[i].circ[j].ch) if (n == channel) { *lh = i; *ci = j; return &c->heads[i].circ[j]; }
  *lh = *ci = -1; return nullptr;
}
static double optimal(Ctrl* c, int s) {
  double best = 0; int lh, ci;
  for (int i = 2 * s; i < 2 * s + 2; i++) if (Circuit* x = circuitOf(c, i, &lh, &ci)) best = std::max(best, volt(*x, c->ch[i].cur.v));
  return best + 1;
}
static void init(Ctrl* c) {
  c->mode = RUN_OFF; c->edge = 1; c->name = "";
  c->in.assign(c->nch, Input{1, 0, {0, 1e5, 0}, onTime, offTime});
  c->ch.clear(); for (int i = 0; i < c->nch; i++) c->ch.push_back({{0, 10, 0}, i});
  c->sup.assign(c->nch / 2, Supply{{5, 48, 24}, 0});
}
static Ctrl* add(const std::string& uid, const std::string& model, uint32_t conn) {
  Ctrl& c = api->ctrls.emplace_back(); c.uid = uid; c.model = model; c.conn = conn; c.nch = channels(model);
  c.serial = "SN-" + uid; c.desc = model + ".def";
  if (conn == 1) c.params = {"/dev/ttyS0", "115200"}; else if (conn == 2) c.params = {c.serial}; else if (conn) c.params = {"127.0.0.1", "5000"};
  init(&c); c.events.assign(c.nch, 0); return &c;
}
static Ctrl* byUnique(const std::string& uid) { for (auto& c : api->ctrls) if (c.uid == uid) return &c; return nullptr; }
static void list(bool all, uint32_t type, const char* address, Slot** array, uint32_t* count) {
  api->list.clear();
  for (auto& c : api->ctrls) if (all || ((c.conn & type) && (!address || c.uid.find(address) != std::string::npos))) api->list.push_back((Slot)&c);
  *array = api->list.data(); *count = api->list.size();
}
template <class F> void ranges(Ctrl* c, F f) {
  for (size_t i = 0; i < c->in.size(); i++) { auto s = std::to_string(i); f("delay" + s, c->in[i].delay); f("on" + s, c->in[i].on); f("off" + s, c->in[i].off); }
  for (size_t i = 0; i < c->ch.size(); i++) f("current" + std::to_string(i), c->ch[i].cur);
  for (size_t i = 0; i < c->sup.size(); i++) f("supply" + std::to_string(i), c->sup[i].v);
}
template <class F> void values(Ctrl* c, F f) {
  f("mode", c->mode); f("edge", c->edge);
  for (size_t i = 0; i < c->in.size(); i++) { f("trgmode" + std::to_string(i), c->in[i].mode); f("active" + std::to_string(i), c->in[i].active); }
  for (size_t i = 0; i < c->ch.size(); i++) f("trgindex" + std::to_string(i), c->ch[i].trg);
  for (size_t i = 0; i < c->sup.size(); i++) f("autosense" + std::to_string(i), c->sup[i].autosense);
  ranges(c, [&](const std::string& key, Range& r) { f(key, r.v); });
}

extern "C" {
void sclib_InitScLibAPI() { if (!api) api = new Api; }
void sclib_ExitScLibAPI() { delete api; api = nullptr; }
void* sclib_GetScLibAPI() { return api; }

const char* sclib_IScLibAPI_GetSupportedControllers(void*) { return supported; }
int sclib_IScLibAPI_FindControllers(void*, uint32_t type, const char* models) {
  auto names = split(models && *models ? models : supported, ',');
  for (auto& m : names) if (!channels(m)) return 0;
  int found = 0;
  for (int b = 0; b < 5; b++)
    if (type >> b & 1) for (auto& m : names) { std::string uid = std::string(connections[b]) + ":" + m; if (!byUnique(uid)) add(uid, m, 1u << b); found = 1; }
  return found;
}
void* sclib_IScLibAPI_CreateDummyController(void*, const char* id, const char* model) { return channels(model) ? add(id, model, 0) : nullptr; }
void sclib_IScLibAPI_GetAllControllers(void*, Slot** array, uint32_t* count) { list(true, 0, nullptr, array, count); }
void* sclib_IScLibAPI_GetControllerByUnique(void*, const char* uid) { return byUnique(uid); }
void sclib_IScLibAPI_GetControllers(void*, int type, const char* address, Slot** array, uint32_t* count) { list(false, type, address, array, count); }
void sclib_IScLibAPI_SetOperationTimeout(void*, double timeout) { api->timeout = timeout; }
double sclib_IScLibAPI_GetOperationTimeout(void*) { return api->timeout; }
int sclib_IScLibAPI_RegisterCallback(void*, Callback cb) { api->cb = cb; return 1; }
int sclib_IScLibAPI_UnregisterCallback(void*, Callback) { api->cb = nullptr; return 1; }
const char* sclib_IScLibAPI_IPAddressToString(void*, uint32_t ip) {
  char text[16]; snprintf(text, sizeof text, "%u.%u.%u.%u", ip >> 24, ip >> 16 & 255, ip >> 8 & 255, ip & 255); return (api->text = text).c_str();
}
uint32_t sclib_IScLibAPI_StringToIPAddress(void*, const char* text) {
  unsigned b[4]; char rest;
  if (sscanf(text, "%3u.%3u.%3u.%3u%c", &b[0], &b[1], &b[2], &b[3], &rest) != 4 || std::max({b[0], b[1], b[2], b[3]}) > 255) return 0;
  return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
}
const char* sclib_IScLibAPI_MACAddressToString(void*, uint64_t mac) {
  api->text = ""; for (int i = 40; i >= 0; i -= 8) api->text += hex(mac >> i) + (i ? ":" : "");
  return api->text.c_str();
}
const char* sclib_IScLibAPI_GetAPIVersion(void*) { return "ScLibSDK stand-in 1.0"; }

int sclib_IScController_IsDummy(void* h) { return !C(h)->conn; }
int sclib_IScController_IsConnectable(void* h) { return C(h)->conn != 0; }
int sclib_IScController_Connect(void* h) {
  Ctrl* c = C(h); if (!c->conn) return fail(c, 1, "a dummy controller can't connect");
  c->connected = true; c->code = 0; c->fault = ""; send(c, CONNECT); return 1;
}
void sclib_IScController_Disconnect(void* h) { C(h)->connected = false; send(C(h), DISCONNECT); }
int sclib_IScController_IsConnected(void* h) { return C(h)->connected; }
uint32_t sclib_IScController_GetConnectionType(void* h) { return C(h)->conn; }
const char* sclib_IScController_GetConnectionParam(void* h, int i) { return at(C(h)->params, i); }
int sclib_IScController_ChangeConnectionParams(void* h, const char** params, uint32_t n) {
  if (C(h)->connected || !n) return 0;
  C(h)->params.assign(params, params + n); return 1;
}
const char* sclib_IScController_GetUniqueAddress(void* h) { return C(h)->uid.c_str(); }
const char* sclib_IScController_GetControllerModel(void* h) { return C(h)->model.c_str(); }
const char* sclib_IScController_GetControllerVendor(void*) { return "Stand-in"; }
const char* sclib_IScController_GetSerialNumber(void* h) { return C(h)->serial.c_str(); }
const char* sclib_IScController_GetFirmwareVersion(void*) { return "1.0"; }
const char* sclib_IScController_GetHardwareVersion(void*) { return "A"; }
const char* sclib_IScController_GetUserDefinedName(void* h) { return C(h)->name.c_str(); }
const char* sclib_IScController_GetFaultText(void* h) { return C(h)->fault.c_str(); }
int sclib_IScController_GetFaultCode(void* h) { return C(h)->code; }
double sclib_IScController_GetTemperature(void* h) { double t = 25; for (int i = 0; i < C(h)->nch; i++) t += 2 * load(C(h), i); return t; }
double sclib_IScController_GetInputVoltage(void* h) { return C(h)->connected ? 24 : 0; }
double sclib_IScController_GetMaxInputPower(void* h) { return 50.0 * C(h)->nch; }
int sclib_IScController_GetStatusInfoCount(void* h) {
  Ctrl* c = C(h);
  c->status = {"Connection", c->connected ? "connected" : "disconnected", "Running mode", std::to_string(c->mode),
               "Fault", std::to_string(c->code), "Light heads", std::to_string(c->heads.size())};
  return c->status.size() / 2;
}
const char* sclib_IScController_GetStatusInfoName(void* h, int i) { return at(C(h)->status, 2 * i); }
const char* sclib_IScController_GetStatusInfoValue(void* h, int i) { return at(C(h)->status, 2 * i + 1); }
void sclib_IScController_ResetParamsToDefault(void* h) { init(C(h)); }
uint32_t sclib_IScController_GetRunningMode(void* h) { return C(h)->mode; }
void sclib_IScController_SetRunningMode(void* h, uint32_t mode) { if (mode & RUN_AVAILABLE && !(mode & (mode - 1))) C(h)->mode = mode; }
uint32_t sclib_IScController_GetAvailableRunningModes(void*) { return RUN_AVAILABLE; }
void* sclib_IScController_GetTiming(void* h) { return h; }
void* sclib_IScController_GetPhysOutput(void* h) { return h; }
int sclib_IScController_IsLightheadAutoDetectable(void* h) { return C(h)->conn != 0; }
int sclib_IScController_LoadLightheadDefFromFile(void* h, const char* file) {
  Ctrl* c = C(h); Head hd; std::string text;
  if (!slurp(file, text)) return fail(c, 2, std::string("can't read ") + file);
  keys(text, [&](const std::string& key, const std::string& value) {
    if (key == "vendor") hd.vendor = value; else if (key == "model") hd.model = value; else if (key == "serial") hd.serial = value;
    else if (key == "temperature") { hd.hasTemp = true; hd.temp = atof(value.c_str()); }
    else if (key == "circuit") {
      auto f = split(value, ';'); f.resize(6);
      Circuit x{f[0]}; std::istringstream chs(f[1]); for (Slot n; chs >> n;) x.ch.push_back(n);
      x.rdc = {0, atof(f[2].c_str()), 0}; x.rp = {0, atof(f[3].c_str()), 0}; x.v0 = atof(f[4].c_str()); x.r = atof(f[5].c_str());
      x.rv = {x.v0, volt(x, x.rp.mx), x.v0}; x.ron = onTime; x.roff = offTime;
      hd.circ.push_back(x);
    }
  });
  if (hd.circ.empty()) return fail(c, 3, std::string("no circuit in ") + file);
  Sig& s = c->sigs.emplace_back(); s.id.assign(8, 0); s.id[0] = 32;
  for (size_t i = 0; i < 6 && i < hd.serial.size(); i++) s.id[i + 1] = (unsigned char)hd.serial[i];
  for (int i = 0; i < 7; i++) s.id[7] ^= s.id[i];
  for (Slot b : s.id) s.idText += hex(b);
  s.pages.assign(128, 0); for (size_t i = 0; i < 128 && i < text.size(); i++) s.pages[i] = (unsigned char)text[i];
  s.full = text.size() >= 128; hd.sig = &s; hd.sigIndex = c->sigs.size() - 1;
  c->heads.push_back(hd); return 1;
}
int sclib_IScController_GetSignatureCount(void* h) { return C(h)->sigs.size(); }
void* sclib_IScController_GetSignature(void* h, int i) { return &C(h)->sigs[i]; }
int sclib_IScController_GetLightheadCount(void* h) { return C(h)->heads.size(); }
void* sclib_IScController_GetLighthead(void* h, int i) { return &C(h)->heads[i]; }
void sclib_IScController_CheckParams(void* h) {
  Ctrl* c = C(h);
  ranges(c, [&](const std::string& key, Range& r) {
    double v = limit(r, r.v); if (v != r.v) { r.v = v; send(c, LOG, WARNING, 10, key + " out of range, set to " + std::to_string(v)); }
  });
}
uint32_t sclib_IScController_GetAvailableTransactionTypes(void* h) { return C(h)->conn ? 0xFF : 0; }
int sclib_IScController_BeginTransaction(void* h, uint32_t tr) {
  Ctrl* c = C(h);
  if (!c->connected) return fail(c, 4, "not connected");
  if (tr & ~sclib_IScController_GetAvailableTransactionTypes(h)) return fail(c, 5, "transaction not available");
  if (tr & TR_SEND_PARAMS) sclib_IScController_CheckParams(h);
  if (tr & TR_SEND_RAW_DATA)
    for (int i = 0; i < c->txLen && i < c->rxLen; i++) {
      c->rx[i] = c->tx[i];
      if (c->endLen && i + 1 >= c->endLen && !memcmp(c->rx + i + 1 - c->endLen, c->end, c->endLen)) break;
    }
  c->tr = tr; return 1;
}
uint32_t sclib_IScController_GetTransaction(void* h) { return C(h)->tr; }
int sclib_IScController_IsTransactionDone(void*) { return 1; }
int sclib_IScController_WaitForTransaction(void*) { return 1; }
void sclib_IScController_AbortTransaction(void* h) { C(h)->tr = 0; }
int sclib_IScController_SaveParamsToFile(void* h, const char* file) {
  Ctrl* c = C(h); std::ofstream out(file);
  if (!out) return fail(c, 2, std::string("can't write ") + file);
  out.precision(17); out << "name=" << c->name << '\n';
  values(c, [&](const std::string& key, auto& v) { out << key << '=' << v << '\n'; });
  return (bool)out;
}
int sclib_IScController_LoadParamsFromFile(void* h, const char* file) {
  Ctrl* c = C(h); std::string text; std::map<std::string, std::string> kv;
  if (!slurp(file, text)) return fail(c, 2, std::string("can't read ") + file);
  keys(text, [&](const std::string& key, const std::string& value) { kv[key] = value; });
  c->name = kv["name"];
  values(c, [&](const std::string& key, auto& v) { if (kv.count(key)) std::istringstream(kv[key]) >> v; });
  return 1;
}
int sclib_IScController_SendSoftwareTrigger(void* h, int i) {
  Ctrl* c = C(h);
  if (!c->connected || c->mode != RUN_SW_TRG || i < 0 || i >= c->nch) return fail(c, 6, "software trigger refused");
  c->events[i]++; return 1;
}
const char* sclib_IScController_GetDescriptionFileName(void* h) { return C(h)->desc.c_str(); }
void sclib_IScController_SetBuffersForRawSend(void* h, unsigned char* tx, int txLen, unsigned char* rx, int rxLen, unsigned char* end, int endLen) {
  Ctrl* c = C(h); c->tx = tx; c->txLen = txLen; c->rx = rx; c->rxLen = rxLen; c->end = end; c->endLen = endLen;
}

uint32_t sclib_IScTiming_GetTriggerEdge(void* h) { return C(h)->edge; }
void sclib_IScTiming_SetTriggerEdge(void* h, uint32_t edge) { C(h)->edge = edge; }
int sclib_IScTiming_GetTriggerInputCount(void* h) { return C(h)->in.size(); }
uint32_t sclib_IScTiming_GetTriggerMode(void* h, int i) { return C(h)->in[i].mode; }
void sclib_IScTiming_SetTriggerMode(void* h, int i, uint32_t mode) { C(h)->in[i].mode = mode; }
int sclib_IScTiming_IsTriggerActiveAvailable(void* h) { return C(h)->conn != 0; }
uint32_t sclib_IScTiming_GetTriggerActive(void* h, int i) { return C(h)->in[i].active; }
void sclib_IScTiming_SetTriggerActive(void* h, int i, uint32_t active) { C(h)->in[i].active = active; }
void* sclib_IScTiming_GetTriggerDelayTime(void* h, int i) { return &C(h)->in[i].delay; }
void* sclib_IScTiming_GetTriggerOnTime(void* h, int i) { return &C(h)->in[i].on; }
void* sclib_IScTiming_GetTriggerOffTime(void* h, int i) { return &C(h)->in[i].off; }
uint32_t sclib_IScTiming_GetTriggerEventCount(void* h, int i) { return C(h)->events[i]; }

int sclib_IScPhysOutput_GetVoltageOutputsCount(void* h) { return C(h)->sup.size(); }
void* sclib_IScPhysOutput_GetVoltageOutputParams(void* h, int s) { return &C(h)->sup[s].v; }
void sclib_IScPhysOutput_SetVoltageOutputAutosense(void* h, int s, int on) { C(h)->sup[s].autosense = on; }
int sclib_IScPhysOutput_GetVoltageOutputAutosense(void* h, int s) { return C(h)->sup[s].autosense; }
double sclib_IScPhysOutput_GetVoltageOutputOptimal(void* h, int s) { return optimal(C(h), s); }
double sclib_IScPhysOutput_GetVoltageOutputMeasure(void* h, int s) { return C(h)->sup[s].autosense ? optimal(C(h), s) : C(h)->sup[s].v.v; }
int sclib_IScPhysOutput_GetCurrentOutputsCount(void* h) { return C(h)->ch.size(); }
void* sclib_IScPhysOutput_GetCurrentOutputParams(void* h, int i) { return &C(h)->ch[i].cur; }
double sclib_IScPhysOutput_GetLoadCurrentMeasure(void* h, int i) { return load(C(h), i); }
double sclib_IScPhysOutput_GetLoadVoltageMeasure(void* h, int i) { int lh, ci; Circuit* x = circuitOf(C(h), i, &lh, &ci); return x ? volt(*x, load(C(h), i)) : 0; }
int sclib_IScPhysOutput_GetTriggerIndex(void* h, int i) { return C(h)->ch[i].trg; }
void sclib_IScPhysOutput_SetTriggerIndex(void* h, int i, int index) { C(h)->ch[i].trg = index; }
int sclib_IScPhysOutput_GetCircuitIndex(void* h, int i, int* lh, int* ci) { return circuitOf(C(h), i, lh, ci) != nullptr; }

double sclib_IRangeValue_GetMin(void* h) { return R(h)->mn; }
double sclib_IRangeValue_GetMax(void* h) { return R(h)->mx; }
double sclib_IRangeValue_GetValue(void* h) { return R(h)->v; }
void sclib_IRangeValue_SetValue(void* h, double v) { R(h)->v = v; }
double sclib_IRangeValue_LimitRange(void* h, double v) { return limit(*R(h), v); }

const char* sclib_IScLighthead_GetVendor(void* h) { return H(h)->vendor.c_str(); }
const char* sclib_IScLighthead_GetModel(void* h) { return H(h)->model.c_str(); }
const char* sclib_IScLighthead_GetSerialNumber(void* h) { return H(h)->serial.c_str(); }
int sclib_IScLighthead_GetSignatureIndex(void* h) { return H(h)->sigIndex; }
const char* sclib_IScLighthead_GetSignatureIdString(void* h) { return H(h)->sig->idText.c_str(); }
int sclib_IScLighthead_IsTemperatureSupported(void* h) { return H(h)->hasTemp; }
double sclib_IScLighthead_GetTemperature(void* h) { return H(h)->temp; }
int sclib_IScLighthead_GetCircuitCount(void* h) { return H(h)->circ.size(); }
void* sclib_IScLighthead_GetCircuit(void* h, int i) { return &H(h)->circ[i]; }

const char* sclib_IScLightheadCircuit_GetDescription(void* h) { return X(h)->desc.c_str(); }
void sclib_IScLightheadCircuit_GetJoinedChannels(void* h, Slot** array, uint32_t* count) { *array = X(h)->ch.data(); *count = X(h)->ch.size(); }
void* sclib_IScLightheadCircuit_GetPulseCurrentRange(void* h) { return &X(h)->rp; }
void* sclib_IScLightheadCircuit_GetDCCurrentRange(void* h) { return &X(h)->rdc; }
void* sclib_IScLightheadCircuit_GetVoltageRange(void* h) { return &X(h)->rv; }
void* sclib_IScLightheadCircuit_GetOnTimeRange(void* h) { return &X(h)->ron; }
void* sclib_IScLightheadCircuit_GetOffTimeRange(void* h) { return &X(h)->roff; }
double sclib_IScLightheadCircuit_CalcMaxPulseCurrent(void* h, double on, double off) { return std::min(X(h)->rp.mx, X(h)->rdc.mx * (on + off) / on); }
double sclib_IScLightheadCircuit_CalcMaxOnTime(void* h, double current, double off) {
  double dc = X(h)->rdc.mx; return current <= dc ? X(h)->ron.mx : limit(X(h)->ron, dc * off / (current - dc));
}
double sclib_IScLightheadCircuit_CalcMinOffTime(void* h, double current, double on) {
  double dc = X(h)->rdc.mx; return current <= dc ? X(h)->roff.mn : limit(X(h)->roff, on * (current - dc) / dc);
}
double sclib_IScLightheadCircuit_CalcVoltage(void* h, double current) { return volt(*X(h), current); }
double sclib_IScLightheadCircuit_CalcCurrent(void* h, double voltage) { return (voltage - X(h)->v0) / X(h)->r; }

uint32_t sclib_IScSignature_GetFamily(void*) { return 32; }
void sclib_IScSignature_GetId(void* h, Slot** array, uint32_t* count) { *array = S(h)->id.data(); *count = S(h)->id.size(); }
int sclib_IScSignature_GetPagesCount(void*) { return 4; }
void sclib_IScSignature_GetPage(void* h, int page, Slot** array, uint32_t* count) { *array = S(h)->pages.data() + 32 * page; *count = 32; }
int sclib_IScSignature_ArePagesFull(void* h) { return S(h)->full; }
}
