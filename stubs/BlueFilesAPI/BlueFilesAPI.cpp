// Stand-in for the native BlueFilesAPI.dll that the add-in P/Invokes, and for the BlueFiles service
// behind it: the service is a folder ($BLUEFILES_SERVICE_DIR, else ~/.bluefiles-service). See README.md.
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <cstdint>
#include <ctime>
#include <filesystem>
#include <fstream>
#include <map>
#include <mutex>
#include <random>
#include <set>
#include <sstream>
#include <string>
#include <vector>
#include <algorithm>

namespace fs = std::filesystem;
using std::string;
typedef std::map<string, string> KV;
typedef std::u16string U16;
#define API extern "C" __attribute__((visibility("default")))

// ---------- small helpers ----------
static string trim(const string& s)
{
    size_t a = s.find_first_not_of(" \t\r\n"), b = s.find_last_not_of(" \t\r\n");
    return a == string::npos ? "" : s.substr(a, b - a + 1);
}
static string lower(string s) { for (auto& ch : s) ch = (char)tolower((unsigned char)ch); return s; }
static std::vector<string> split(const string& s, char sep)
{
    std::vector<string> r; std::stringstream ss(s); string x;
    while (std::getline(ss, x, sep)) if (!trim(x).empty()) r.push_back(trim(x));
    return r;
}
static string S(const char* p) { return p ? string(p) : string(); }
static string readFile(const fs::path& p)
{
    std::ifstream f(p, std::ios::binary); std::stringstream ss; ss << f.rdbuf(); return ss.str();
}
static bool writeFile(const fs::path& p, const string& data)
{
    std::error_code ec; fs::create_directories(p.parent_path(), ec);
    std::ofstream f(p, std::ios::binary | std::ios::trunc); f << data; return (bool)f;
}
static KV readKV(const fs::path& p)
{
    KV kv; std::ifstream f(p); string line;
    while (std::getline(f, line))
    {
        line = trim(line);
        size_t eq = line.find('=');
        if (line.empty() || line[0] == '#' || eq == string::npos) continue;
        kv[trim(line.substr(0, eq))] = trim(line.substr(eq + 1));
    }
    return kv;
}
static bool writeKV(const fs::path& p, const KV& kv)
{
    string s;
    for (auto& e : kv)
    {
        string v = e.second; std::replace(v.begin(), v.end(), '\n', ' '); std::replace(v.begin(), v.end(), '\r', ' ');
        s += e.first + "=" + v + "\n";
    }
    return writeFile(p, s);
}
static long long now() { return (long long)time(nullptr); }
static long long toLL(const string& s, long long def = 0)
{
    if (s.empty()) return def;
    char* e; long long v = strtoll(s.c_str(), &e, 10); return *e ? def : v;
}
static string randomHex(int bytes)
{
    static std::mutex m; static std::random_device rd; static std::mt19937_64 g(rd() ^ (uint64_t)now());
    std::lock_guard<std::mutex> l(m);
    string r; char b[3];
    for (int i = 0; i < bytes; ++i) { snprintf(b, 3, "%02x", (unsigned)(g() & 0xff)); r += b; }
    return r;
}
static string jsonStr(const string& s)
{
    string r = "\"";
    for (unsigned char ch : s)
    {
        if (ch == '"' || ch == '\\') { r += '\\'; r += (char)ch; }
        else if (ch == '\n') r += "\\n";
        else if (ch == '\r') r += "\\r";
        else if (ch == '\t') r += "\\t";
        else if (ch < 0x20) { char b[8]; snprintf(b, 8, "\\u%04x", ch); r += b; }
        else r += (char)ch;
    }
    return r + "\"";
}
static string jsonOrNull(const string& s) { return s.empty() ? "null" : jsonStr(s); }
static const char* jb(bool b) { return b ? "true" : "false"; }
static string jsonArr(const std::vector<string>& v)
{
    string r = "[";
    for (size_t i = 0; i < v.size(); ++i) r += (i ? "," : "") + jsonStr(v[i]);
    return r + "]";
}
static string htmlEsc(const string& s)
{
    string r;
    for (char ch : s)
        r += ch == '<' ? "&lt;" : ch == '>' ? "&gt;" : ch == '&' ? "&amp;" : ch == '"' ? "&quot;" : string(1, ch);
    return r;
}
static U16 toU16(const string& s)
{
    U16 r; size_t i = 0;
    while (i < s.size())
    {
        unsigned char c = s[i]; uint32_t cp; int n;
        if (c < 0x80) { cp = c; n = 1; }
        else if ((c >> 5) == 6) { cp = c & 0x1f; n = 2; }
        else if ((c >> 4) == 14) { cp = c & 0x0f; n = 3; }
        else if ((c >> 3) == 30) { cp = c & 0x07; n = 4; }
        else { r += (char16_t)0xfffd; ++i; continue; }
        if (i + n > s.size()) { r += (char16_t)0xfffd; break; }
        for (int k = 1; k < n; ++k) cp = (cp << 6) | (s[i + k] & 0x3f);
        i += n;
        if (cp >= 0x10000) { cp -= 0x10000; r += (char16_t)(0xd800 + (cp >> 10)); r += (char16_t)(0xdc00 + (cp & 0x3ff)); }
        else r += (char16_t)cp;
    }
    return r;
}
static string pctEncode(const string& s)
{
    string r; char b[4];
    for (unsigned char ch : s)
        if (isalnum(ch) || strchr("-_.~", ch)) r += (char)ch;
        else { snprintf(b, 4, "%%%02X", ch); r += b; }
    return r;
}
static string pctDecode(const string& s)
{
    string r;
    for (size_t i = 0; i < s.size(); ++i)
        if (s[i] == '%' && i + 2 < s.size() + 0 && isxdigit((unsigned char)s[i + 1]) && isxdigit((unsigned char)s[i + 2]))
        { r += (char)strtol(s.substr(i + 1, 2).c_str(), nullptr, 16); i += 2; }
        else r += s[i];
    return r;
}
// Joins a relative path ("a/b/c", "/", "a/b/") under base; refuses "..". Returns false when unsafe.
static bool under(const fs::path& base, const string& rel, fs::path& out, bool decode = false)
{
    out = base;
    for (auto& seg : split(rel, '/'))
    {
        string d = decode ? pctDecode(seg) : seg;
        if (d == "..") return false;
        if (d == "." || d.empty()) continue;
        out /= d;
    }
    return true;
}
static char* dup(const string& s) { char* p = (char*)malloc(s.size() + 1); memcpy(p, s.c_str(), s.size() + 1); return p; }

// SHA-256 of a file, for the "hash" of content entries.
static string sha256File(const fs::path& p)
{
    static const uint32_t K[64] = {
        0x428a2f98,0x71374491,0xb5c0fbcf,0xe9b5dba5,0x3956c25b,0x59f111f1,0x923f82a4,0xab1c5ed5,0xd807aa98,0x12835b01,
        0x243185be,0x550c7dc3,0x72be5d74,0x80deb1fe,0x9bdc06a7,0xc19bf174,0xe49b69c1,0xefbe4786,0x0fc19dc6,0x240ca1cc,
        0x2de92c6f,0x4a7484aa,0x5cb0a9dc,0x76f988da,0x983e5152,0xa831c66d,0xb00327c8,0xbf597fc7,0xc6e00bf3,0xd5a79147,
        0x06ca6351,0x14292967,0x27b70a85,0x2e1b2138,0x4d2c6dfc,0x53380d13,0x650a7354,0x766a0abb,0x81c2c92e,0x92722c85,
        0xa2bfe8a1,0xa81a664b,0xc24b8b70,0xc76c51a3,0xd192e819,0xd6990624,0xf40e3585,0x106aa070,0x19a4c116,0x1e376c08,
        0x2748774c,0x34b0bcb5,0x391c0cb3,0x4ed8aa4a,0x5b9cca4f,0x682e6ff3,0x748f82ee,0x78a5636f,0x84c87814,0x8cc70208,
        0x90befffa,0xa4506ceb,0xbef9a3f7,0xc67178f2};
    uint32_t h[8] = {0x6a09e667,0xbb67ae85,0x3c6ef372,0xa54ff53a,0x510e527f,0x9b05688c,0x1f83d9ab,0x5be0cd19};
    auto rot = [](uint32_t x, int n) { return (x >> n) | (x << (32 - n)); };
    auto block = [&](const unsigned char* b) {
        uint32_t w[64], v[8];
        for (int i = 0; i < 16; ++i) w[i] = (uint32_t)b[4*i] << 24 | (uint32_t)b[4*i+1] << 16 | (uint32_t)b[4*i+2] << 8 | b[4*i+3];
        for (int i = 16; i < 64; ++i)
            w[i] = w[i-16] + (rot(w[i-15],7) ^ rot(w[i-15],18) ^ (w[i-15] >> 3)) + w[i-7] + (rot(w[i-2],17) ^ rot(w[i-2],19) ^ (w[i-2] >> 10));
        memcpy(v, h, sizeof v);
        for (int i = 0; i < 64; ++i)
        {
            uint32_t t1 = v[7] + (rot(v[4],6) ^ rot(v[4],11) ^ rot(v[4],25)) + ((v[4] & v[5]) ^ (~v[4] & v[6])) + K[i] + w[i];
            uint32_t t2 = (rot(v[0],2) ^ rot(v[0],13) ^ rot(v[0],22)) + ((v[0] & v[1]) ^ (v[0] & v[2]) ^ (v[1] & v[2]));
            memmove(v + 1, v, 7 * sizeof(uint32_t)); v[4] += t1; v[0] = t1 + t2;
        }
        for (int i = 0; i < 8; ++i) h[i] += v[i];
    };
    std::ifstream f(p, std::ios::binary);
    unsigned char buf[64]; uint64_t total = 0;
    while (true)
    {
        f.read((char*)buf, 64); size_t n = (size_t)f.gcount(); total += n;
        if (n == 64) { block(buf); continue; }
        buf[n++] = 0x80;
        if (n > 56) { memset(buf + n, 0, 64 - n); block(buf); n = 0; }
        memset(buf + n, 0, 56 - n);
        for (int i = 0; i < 8; ++i) buf[56 + i] = (unsigned char)((total * 8) >> (56 - 8 * i));
        block(buf); break;
    }
    string r; char b[9];
    for (auto x : h) { snprintf(b, 9, "%08x", x); r += b; }
    return r;
}

// ---------- handles ----------
struct Item { int kind; string path, token, pwd; }; // kind 0 file, 1 folder, 2 Nextcloud, 3 forwarded
struct Rcpt { string addr, type; int ack; };
struct Ctx
{
    string server; int port = 0;
    string login, user, sid, group, mainLogin; int accountId = 0;
    int state = 0; // 0 not signed in, 1 shared account awaiting its user, 2 signed in
    string ssoLogin, ssoState, ssoUrl, ssoHost, ssoProto;
    int code = 0, ext = 0; string msg; U16 umsg;
    std::map<string, string> bufs; std::map<string, U16> ubufs;
    std::vector<string> users, certs, details;
    FILE* log = nullptr;
    // transfer being built
    bool created = false, commonLink = false, detached = false, hasMessage = false;
    string title, password, message, parent, linked, lastToken;
    int forcePwd = 0, bpNeeded = 0, pdfDl = 1, pdfPr = 1, allowReply = 1, storageDelay = 0, alertH = 0, remH = 0, zip = 0;
    std::vector<Rcpt> rcpts; std::vector<Item> items;
    int *pStep = nullptr, *pProg = nullptr, *pCancel = nullptr;
};
static std::mutex gMx;
static std::set<Ctx*> gLive; // released handles are left allocated (never reused) so stale copies stay harmless
static int gCode = 0; static U16 gUmsg;

static Ctx* H(void* h)
{
    std::lock_guard<std::mutex> l(gMx);
    return gLive.count((Ctx*)h) ? (Ctx*)h : nullptr;
}
static Ctx* newCtx()
{
    Ctx* c = new Ctx(); std::lock_guard<std::mutex> l(gMx); gLive.insert(c); return c;
}
static void logf(Ctx* c, const string& s)
{
    if (!c || !c->log) return;
    char t[32]; time_t n = time(nullptr); strftime(t, sizeof t, "%Y-%m-%d %H:%M:%S", localtime(&n));
    fprintf(c->log, "%s %s\n", t, s.c_str()); fflush(c->log);
}
static int fail(Ctx* c, int code, int ext, const string& msg)
{
    if (c) { c->code = code; c->ext = ext; c->msg = msg; c->umsg = toU16(msg); logf(c, "error " + std::to_string(code) + "/" + std::to_string(ext) + " " + msg); }
    else { std::lock_guard<std::mutex> l(gMx); gCode = code; gUmsg = toU16(msg); }
    return code;
}
static Ctx* begin(void* h)
{
    Ctx* c = H(h);
    if (c) { c->code = 0; c->ext = 0; c->msg.clear(); c->umsg.clear(); }
    else fail(nullptr, 1, 0, "Handle invalide");
    return c;
}
static const char* keep(Ctx* c, const string& kind, const string& v) { return (c->bufs[kind] = v).c_str(); }
static const char16_t* keepU(Ctx* c, const string& kind, const string& v) { return (c->ubufs[kind] = toU16(v)).c_str(); }

// ---------- the service folder ----------
static fs::path root()
{
    const char* e = getenv("BLUEFILES_SERVICE_DIR");
    if (e && *e) return fs::path(e);
    const char* home = getenv("HOME");
    return fs::path(home ? home : "/tmp") / ".bluefiles-service";
}
static string safeName(const string& s)
{
    string r = lower(s);
    for (auto& ch : r) if (ch == '/' || ch == '\\' || ch == ':') ch = '_';
    return r == ".." || r == "." ? "_" : r;
}
static fs::path srv(Ctx* c) { return root() / safeName(c->server); }
static fs::path accDir(Ctx* c, const string& login) { return srv(c) / "accounts" / safeName(login); }
static KV account(Ctx* c, const string& login) { return readKV(accDir(c, login) / "account.txt"); }
static bool accountExists(Ctx* c, const string& login) { return !login.empty() && fs::exists(accDir(c, login) / "account.txt"); }
static string pol(Ctx* c, const string& key, const string& def = "")
{
    KV a = account(c, c->login);
    if (a.count(key)) return a[key];
    KV s = readKV(srv(c) / "server.txt");
    return s.count(key) ? s[key] : def;
}
static long long poli(Ctx* c, const string& key, long long def) { return toLL(pol(c, key), def); }
static fs::path sessFile(Ctx* c, const string& sid) { return srv(c) / "sessions" / sid; }
static bool alive(Ctx* c) { return c->state == 2 && !c->sid.empty() && fs::exists(sessFile(c, c->sid)); }
static bool needSession(Ctx* c)
{
    if (alive(c)) return true;
    fail(c, 280, 0, "Session interrompue : veuillez vous reconnecter");
    return false;
}
static void openSession(Ctx* c, const string& login, const string& user, int id, const string& group, const string& mainLogin)
{
    c->sid = randomHex(16); c->login = login; c->user = user; c->accountId = id; c->state = 2;
    c->group = group.empty() ? c->sid : group; c->mainLogin = mainLogin.empty() ? login : mainLogin;
    writeKV(sessFile(c, c->sid), {{"login", login}, {"user", user}, {"id", std::to_string(id)}, {"group", c->group}, {"main", c->mainLogin}});
    logf(c, "signed in " + login + (user.empty() ? "" : "/" + user));
}
static string findSession(Ctx* c, int id)
{
    std::error_code ec;
    for (auto& e : fs::directory_iterator(srv(c) / "sessions", ec))
    {
        KV s = readKV(e.path());
        if (s["group"] == c->group && toLL(s["id"]) == id) return e.path().filename().string();
    }
    return "";
}
// Checks an account before a sign-in; on success returns 0.
static int checkAccount(Ctx* c, KV& a, const string& ap, const char* totp)
{
    if (a["locked"] == "1") return fail(c, 15, 1013, "Ce compte est verrouillé");
    auto aps = split(a["access_points"], ';');
    if (!aps.empty() && std::find(aps.begin(), aps.end(), lower(ap)) == aps.end())
        return fail(c, 15, 1004, "Ce point d'accès n'est pas autorisé pour ce compte");
    if (!a["totp"].empty())
    {
        if (!totp || !*totp) return fail(c, 16, 0, "Un code TOTP est requis");
        if (a["totp"] != totp) return fail(c, 16, 0, "Code TOTP invalide");
    }
    return 0;
}
static int finishSignIn(Ctx* c, const string& login, KV& a)
{
    c->login = login; c->user.clear();
    if (a["shared"] == "1")
    {
        c->state = 1;
        return fail(c, 23, 0, "Compte partagé : choisissez l'utilisateur");
    }
    openSession(c, login, "", (int)toLL(a["id"], 1), "", "");
    return 0;
}

// ---------- setup and sessions ----------
API int SetDllDirectory(const char*) { return 1; }
API void* FindWindow(const char*, const char*) { return nullptr; }
static string gApiName, gFontPath;
API void BF_SetAPIName(const char* n) { std::lock_guard<std::mutex> l(gMx); gApiName = S(n); }
API void BF_SetFontPath(const char* p) { std::lock_guard<std::mutex> l(gMx); gFontPath = S(p); }
API int BF_Init(void** h) { if (!h) return fail(nullptr, 1, 0, "Paramètre invalide"); h[0] = newCtx(); return 0; }
API int BF_Init_Common(void** h) { return BF_Init(h); }
API int BF_Init_Receiver(void** h) { return BF_Init(h); }
API int BF_Release(void* h, uint16_t disconnect)
{
    Ctx* c = H(h);
    if (!c) return 0;
    if (disconnect && !c->sid.empty()) { std::error_code ec; fs::remove(sessFile(c, c->sid), ec); }
    std::lock_guard<std::mutex> l(gMx);
    gLive.erase(c);
    if (c->log) fclose(c->log);
    c->log = nullptr; c->bufs.clear(); c->ubufs.clear(); c->items.clear(); c->message.clear();
    return 0;
}
API int BF_Close(void* h) { return BF_Release(h, 0); }
API int BF_CopySession(void* dst, void* src, uint16_t)
{
    Ctx* d = begin(dst); Ctx* s = H(src);
    if (!d || !s) return d ? fail(d, 1, 0, "Aucune session à copier") : 1;
    if (d == s) return 0;
    d->server = s->server; d->port = s->port; d->login = s->login; d->user = s->user; d->sid = s->sid;
    d->group = s->group; d->mainLogin = s->mainLogin; d->accountId = s->accountId; d->state = s->state;
    return 0;
}
API int BF_SetLogFile(void* h, const char* path)
{
    Ctx* c = begin(h); if (!c) return 1;
    if (c->log) { fclose(c->log); c->log = nullptr; }
    if (!path || !*path) return 0;
    c->log = fopen(path, "a");
    return c->log ? 0 : fail(c, 1, 0, "Impossible d'ouvrir le journal " + S(path));
}
API int BF_SetConnectionServer(void* h, const char* server, int port)
{
    Ctx* c = begin(h); if (!c) return 1;
    string s = trim(S(server));
    if (s.empty()) return fail(c, 2, 0, "Aucun serveur n'est configuré");
    if (lower(s) != lower(c->server)) { c->state = 0; c->sid.clear(); }
    c->server = s; c->port = port;
    if (!fs::is_directory(srv(c))) return fail(c, 2, 0, "Serveur injoignable : " + s + " (" + srv(c).string() + ")");
    return 0;
}
API int BF_CheckSession(void* h)
{
    Ctx* c = begin(h); if (!c) return 1;
    return needSession(c) ? 0 : 280;
}
API int BF_Disconnect(void* h)
{
    Ctx* c = begin(h); if (!c) return 1;
    if (!c->sid.empty()) { std::error_code ec; fs::remove(sessFile(c, c->sid), ec); }
    c->state = 0; c->sid.clear();
    return 0;
}
API int BF_GetLastErrorCode(void* h, int* ext)
{
    Ctx* c = H(h);
    if (ext) *ext = c ? c->ext : 0;
    if (c) return c->code;
    std::lock_guard<std::mutex> l(gMx); return gCode;
}
API const char16_t* BF_GetLastErrorUNI(void* h, const char*)
{
    Ctx* c = H(h);
    if (c) return c->umsg.c_str();
    std::lock_guard<std::mutex> l(gMx); return gUmsg.c_str();
}

// ---------- signing in ----------
API int BF_Authenticate(void* h, const char* login, const char* pwd, const char* ap, const char* totp, const char*, uint16_t)
{
    Ctx* c = begin(h); if (!c) return 1;
    string l = trim(S(login));
    logf(c, "BF_Authenticate " + l);
    if (c->server.empty()) return fail(c, 2, 0, "Aucun serveur n'est configuré");
    if (!accountExists(c, l)) return fail(c, 14, 1001, "Identifiant ou mot de passe incorrect");
    KV a = account(c, l);
    string mode = a.count("mode") ? a["mode"] : "password";
    if (mode == "certificate") return fail(c, 15, 1008, "Ce compte se connecte par certificat");
    if (mode == "sso") return fail(c, 15, 1017, "Ce compte se connecte par SSO");
    if (a["locked"] == "1") return fail(c, 15, 1013, "Ce compte est verrouillé");
    if (a["password"] != S(pwd)) return fail(c, 14, 1001, "Identifiant ou mot de passe incorrect");
    int r = checkAccount(c, a, S(ap), totp);
    return r ? r : finishSignIn(c, l, a);
}
static string accountByCertificate(Ctx* c, const string& cert)
{
    std::error_code ec;
    for (auto& e : fs::directory_iterator(srv(c) / "accounts", ec))
    {
        KV a = readKV(e.path() / "account.txt");
        if (!cert.empty() && a["certificate"] == cert) return a.count("login") ? a["login"] : e.path().filename().string();
    }
    return "";
}
API int BF_AuthenticatePKI(void* h, const char* cert, const char* ap, const char* totp)
{
    Ctx* c = begin(h); if (!c) return 1;
    string l = accountByCertificate(c, S(cert));
    logf(c, "BF_AuthenticatePKI " + S(cert) + " -> " + l);
    if (l.empty()) return fail(c, 14, 2056, "Certificat inconnu");
    KV a = account(c, l);
    int r = checkAccount(c, a, S(ap), totp);
    return r ? r : finishSignIn(c, l, a);
}
API char* BF_GetLogin(void* h, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    return dup(c->login);
}
API int BF_EligiblesCertificates(void* h, const char** certs, const char** details, int* n)
{
    Ctx* c = begin(h); if (!c || !n) return 1;
    c->certs.clear(); c->details.clear();
    std::error_code ec;
    for (auto& e : fs::directory_iterator(srv(c) / "accounts", ec))
    {
        KV a = readKV(e.path() / "account.txt");
        if (a["certificate"].empty()) continue;
        c->certs.push_back(a["certificate"]);
        c->details.push_back(a.count("certificate_details") ? a["certificate_details"] : e.path().filename().string());
    }
    if (certs && details)
        for (int i = 0; i < *n && i < (int)c->certs.size(); ++i) { certs[i] = c->certs[i].c_str(); details[i] = c->details[i].c_str(); }
    *n = certs ? std::min(*n, (int)c->certs.size()) : (int)c->certs.size();
    return 0;
}
API int BF_GetSharedAccountUserCount(void* h, int* n)
{
    Ctx* c = begin(h); if (!c || !n) return 1;
    *n = 0;
    for (auto& e : account(c, c->login)) if (e.first.rfind("user.", 0) == 0) ++*n;
    return 0;
}
API int BF_GetSharedAccountUsers(void* h, const char** users, int* modes)
{
    Ctx* c = begin(h); if (!c || !users || !modes) return 1;
    c->users.clear(); std::vector<int> m;
    for (auto& e : account(c, c->login))
        if (e.first.rfind("user.", 0) == 0) { c->users.push_back(e.first.substr(5)); m.push_back((int)toLL(split(e.second + ":", ':')[0], 0)); }
    for (size_t i = 0; i < c->users.size(); ++i) { users[i] = c->users[i].c_str(); modes[i] = m[i]; }
    return 0;
}
API int BF_SelectSharedAccountUser(void* h, const char* user, const char* code)
{
    Ctx* c = begin(h); if (!c) return 1;
    if (c->state == 0 || c->login.empty()) return fail(c, 1, 0, "Aucune connexion en cours à un compte partagé");
    KV a = account(c, c->login);
    string u = S(user), v = a["user." + u];
    if (v.empty()) return fail(c, 14, 1001, "Utilisateur inconnu : " + u);
    size_t colon = v.find(':');
    int mode = (int)toLL(v.substr(0, colon), 0);
    string secret = colon == string::npos ? "" : v.substr(colon + 1);
    if (mode == 3) return fail(c, 1, 0, "Cet utilisateur doit utiliser un autre compte");
    if (mode != 1 && mode != 2) return fail(c, 1, 0, "Cet utilisateur n'est pas encore validé");
    if (S(code) != secret) return fail(c, 14, 1001, mode == 1 ? "Code incorrect" : "Mot de passe incorrect");
    openSession(c, c->login, u, (int)toLL(a["id"], 1), "", "");
    return 0;
}
API const char* BF_GetSiteURL(void* h)
{
    Ctx* c = begin(h); if (!c) return "";
    return keep(c, "site", pol(c, "SiteURL", "https://" + c->server + "/"));
}
API char* BF_GetAssociatedAccountsJSON(void* h, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    if (!needSession(c)) return nullptr;
    KV m = account(c, c->mainLogin);
    auto list = split(m["associated"], ';');
    if (list.empty()) return nullptr;
    auto entry = [&](int id, const string& login, const string& user) {
        KV a = account(c, login);
        bool has = id == c->accountId || a["shared"] != "1" || !findSession(c, id).empty();
        return "{\"identifier\":" + jsonStr(login) + ",\"login\":" + jsonOrNull(user) + ",\"account_id\":" + std::to_string(id) +
            ",\"shared\":" + jb(a["shared"] == "1") + ",\"mode\":" + jsonStr(a.count("mode") ? a["mode"] : "password") +
            ",\"hasSession\":" + jb(has) + ",\"needAuth\":" + jb(!has) + "}";
    };
    string mainUser = c->mainLogin == c->login ? c->user : "";
    string r = "[" + entry((int)toLL(m["id"], 1), c->mainLogin, mainUser);
    for (auto& e : list)
    {
        auto p = split(e, ':'); if (p.size() < 2) continue;
        size_t sl = p[1].find('/');
        r += "," + entry((int)toLL(p[0]), p[1].substr(0, sl), sl == string::npos ? "" : p[1].substr(sl + 1));
    }
    return dup(r + "]");
}
// Finds an associated account of the group's main account: login and shared user.
static bool associated(Ctx* c, int id, string& login, string& user)
{
    KV m = account(c, c->mainLogin);
    if (toLL(m["id"], 1) == id) { login = c->mainLogin; user = ""; return true; }
    for (auto& e : split(m["associated"], ';'))
    {
        auto p = split(e, ':');
        if (p.size() < 2 || toLL(p[0]) != id) continue;
        size_t sl = p[1].find('/');
        login = p[1].substr(0, sl); user = sl == string::npos ? "" : p[1].substr(sl + 1);
        return true;
    }
    return false;
}
static Ctx* sessionCopy(Ctx* m, void** target, const string& sid)
{
    Ctx* t = target && target[0] ? H(target[0]) : nullptr;
    if (!t) t = newCtx();
    KV s = readKV(sessFile(m, sid));
    t->server = m->server; t->port = m->port; t->sid = sid; t->state = 2; t->login = s["login"]; t->user = s["user"];
    t->accountId = (int)toLL(s["id"]); t->group = s["group"]; t->mainLogin = s["main"];
    if (target) target[0] = t;
    return t;
}
API int BF_SwitchAccountAuthenticate(void* h, int id, const char* secret, const char* ap, void** target, uint16_t setDefault)
{
    Ctx* m = begin(h); if (!m) return 1;
    if (!needSession(m)) return 280;
    string login, user;
    if (!associated(m, id, login, user)) return fail(m, 1, 0, "Compte associé inconnu");
    string sid = findSession(m, id);
    if (sid.empty() && !secret && accountExists(m, login) && account(m, login)["shared"] != "1")
    {   // a personal account of the group needs no secret of its own
        Ctx tmp; tmp.server = m->server;
        openSession(&tmp, login, user, id, m->group, m->mainLogin);
        sid = tmp.sid;
    }
    else if (sid.empty() || secret)
    {
        if (!accountExists(m, login)) return fail(m, 14, 1001, "Identifiant ou mot de passe incorrect");
        KV a = account(m, login);
        if (a["locked"] == "1") return fail(m, 15, 1013, "Ce compte est verrouillé");
        string mode = a.count("mode") ? a["mode"] : "password", s = S(secret);
        bool ok = mode == "certificate" ? s == a["certificate"]
                : mode == "sso" ? s.find(a.count("sso_code") ? a["sso_code"] : "sso-ok") != string::npos
                : !user.empty() ? s == a["user." + user].substr(a["user." + user].find(':') + 1)
                : s == a["password"];
        if (!ok) return fail(m, 14, 1001, "Identifiant ou mot de passe incorrect");
        if (!sid.empty()) { std::error_code ec; fs::remove(sessFile(m, sid), ec); }
        Ctx tmp; tmp.server = m->server;
        openSession(&tmp, login, user, id, m->group, m->mainLogin);
        sid = tmp.sid;
    }
    sessionCopy(m, target, sid);
    if (setDefault)
    {
        KV a = account(m, m->mainLogin); a["default_account"] = std::to_string(id);
        writeKV(accDir(m, m->mainLogin) / "account.txt", a);
    }
    (void)ap;
    return 0;
}
API int BF_TryGetAccountSession(void* h, int id, void** target)
{
    Ctx* m = begin(h); if (!m) return 1;
    if (!needSession(m)) return 280;
    string sid = findSession(m, id);
    if (sid.empty()) return fail(m, 1, 0, "Aucune session ouverte pour ce compte");
    sessionCopy(m, target, sid);
    return 0;
}
API int BF_ShouldAutoSwitchAccount(void* h)
{
    Ctx* c = begin(h); if (!c || c->state != 2) return 0;
    int d = (int)toLL(account(c, c->mainLogin)["default_account"], 0);
    return d == c->accountId ? 0 : d;
}
API const char* BF_GetLastVersion(void* h)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    string v = pol(c, "LastVersion");
    return v.empty() ? nullptr : keep(c, "version", v);
}
API int BF_ShowUpdate(void* h) { Ctx* c = begin(h); return c ? (int)poli(c, "ShowUpdate", 0) : 0; }

// ---------- SSO: the "identity provider" is a page written into <server>/sso/ ----------
static string fileUrl(const fs::path& p)
{
    string r = "file://";
    for (auto& seg : split(p.string(), '/')) r += "/" + pctEncode(seg);
    return r;
}
static int identitySSO(Ctx* c, const string& login)
{
    if (c->server.empty()) return fail(c, 2, 0, "Aucun serveur n'est configuré");
    if (!accountExists(c, login)) return fail(c, 14, 1001, "Identifiant inconnu");
    KV a = account(c, login);
    if (a["mode"] != "sso" && a["sso"] != "1") return fail(c, 15, 1016, "Ce compte se connecte par mot de passe");
    c->ssoLogin = login; c->ssoState = randomHex(8);
    c->ssoProto = a.count("sso_protocol") ? a["sso_protocol"] : "OAuth 2.0";
    string code = a.count("sso_code") ? a["sso_code"] : "sso-ok";
    bool saml = c->ssoProto == "SAML 2.0";
    fs::path page = srv(c) / "sso" / (c->ssoState + ".html");
    string msg = string("{type:") + (saml ? "'saml'" : "'oauth'") + ",error:'',error_description:'',state:'" + c->ssoState +
        "',public_key:'PK-" + c->ssoState + "',code:'" + (saml ? "" : code) + "',id_token:'" + (saml ? "" : "id-" + c->ssoState) +
        "',uid:'" + (saml ? login : "") + "',nonce:'" + (saml ? c->ssoState : "") + "',signature:'" + (saml ? code : "") + "'}";
    writeFile(page, "<html><head><script>var message = " + msg + ";</script></head><body><p>Authentification SSO de " +
        htmlEsc(login) + " réussie.</p></body></html>\n");
    c->ssoUrl = fileUrl(page); c->ssoHost = fileUrl(srv(c) / "sso") + "/";
    return 0;
}
API int BF_IdentitySSO(void* h, const char* login, const char*, const char*, uint16_t)
{
    Ctx* c = begin(h); return c ? identitySSO(c, trim(S(login))) : 1;
}
API int BF_IdentitySSOSwitchAccount(void* h, const char* login, const char*, uint16_t)
{
    Ctx* c = begin(h); return c ? identitySSO(c, trim(S(login))) : 1;
}
API const char* BF_GetSSOURL(void* h) { Ctx* c = begin(h); return c && !c->ssoUrl.empty() ? keep(c, "ssourl", c->ssoUrl) : nullptr; }
API const char* BF_GetSSOBluePassHost(void* h) { Ctx* c = begin(h); return c && !c->ssoHost.empty() ? keep(c, "ssohost", c->ssoHost) : nullptr; }
API const char* BF_GetSSOState(void* h) { Ctx* c = begin(h); return c ? keep(c, "ssostate", c->ssoState) : nullptr; }
API const char* BF_GetSSOProtocol(void* h) { Ctx* c = begin(h); return c ? keep(c, "ssoproto", c->ssoProto) : nullptr; }
API int BF_AuthenticateSSO(void* h, const char* params, const char* ap)
{
    Ctx* c = begin(h); if (!c) return 1;
    if (c->ssoLogin.empty()) return fail(c, 1, 0, "Aucune authentification SSO en cours");
    KV a = account(c, c->ssoLogin);
    string code = a.count("sso_code") ? a["sso_code"] : "sso-ok";
    if (S(params).find("\"" + code + "\"") == string::npos) return fail(c, 14, 1001, "Réponse SSO refusée");
    int r = checkAccount(c, a, S(ap), a["totp"].empty() ? nullptr : a["totp"].c_str());
    return r ? r : finishSignIn(c, c->ssoLogin, a);
}

// ---------- policy getters ----------
#define GETTER(name, key, def) API int name(void* h) { Ctx* c = begin(h); return c ? (int)poli(c, key, def) : 0; }
GETTER(BF_LockSentMailStorageMode, "LockSentMailStorageMode", 0)
GETTER(BF_SentMailStorageMode, "SentMailStorageMode", 1)
GETTER(BF_AllowLinkOnlyProtectionMode, "AllowLinkOnlyProtectionMode", 1)
GETTER(BF_SetAutoAcknowledge, "SetAutoAcknowledge", 0)
GETTER(BF_ForceCommonLinkPassword, "ForceCommonLinkPassword", 0)
GETTER(BF_AllowCommonLink, "AllowCommonLink", 1)
GETTER(BF_GetContentProtection, "ContentProtection", 0)
GETTER(BF_AutoSetBlueFiles, "AutoSetBlueFiles", 0)
GETTER(BF_AutoSetLorvoNo, "AutoSetBlueFiles", 0)
GETTER(BF_ConfirmAutoSetBlueFiles, "ConfirmAutoSetBlueFiles", 0)
GETTER(BF_ConfirmAutoSetLorvoNo, "ConfirmAutoSetBlueFiles", 0)
GETTER(BF_DisplayForceBlueFilesBanner, "DisplayForceBlueFilesBanner", 0)
GETTER(BF_DisplayForceLorvoNoBanner, "DisplayForceBlueFilesBanner", 0)
GETTER(BF_CanSavePassword, "CanSavePassword", 1)
GETTER(BF_IsBluePassAndPasswordMandatory, "IsBluePassAndPasswordMandatory", 0)
API uint64_t BF_GetMaxUploadSize(void* h) { Ctx* c = begin(h); return c ? (uint64_t)poli(c, "MaxUploadSize", 0) : 0; }
API uint64_t BF_GetMaxFileSize(void* h) { Ctx* c = begin(h); return c ? (uint64_t)poli(c, "MaxFileSize", 0) : 0; }
API int BF_GetMaxContentStorageDelay(void* h, int* days)
{
    Ctx* c = begin(h); if (!c || !days) return 1;
    *days = (int)poli(c, "MaxContentStorageDelay", 30); return 0;
}
static fs::path ncDir(Ctx* c) { return accDir(c, c->login) / "nextcloud"; }
API int BF_HasNextcloudAccount(void* h)
{
    Ctx* c = begin(h); if (!c || c->login.empty()) return 0;
    return (int)poli(c, "HasNextcloudAccount", fs::is_directory(ncDir(c)) ? 1 : 0);
}
API const char* BF_GetOutlookExcludedDomains(void* h)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    string v = pol(c, "OutlookExcludedDomains");
    return v.empty() ? nullptr : keep(c, "excluded", v);
}

// ---------- sending a transfer ----------
// Byte-array paths come without a terminating NUL and without their length. Both Mono and .NET pass
// a byte[] as a pointer to its first element, and the 8 bytes before it hold the array's length: we
// read that length (bounded) and stop at a NUL if one comes first. If that length is implausible, we
// fall back to the longest existing prefix up to the first NUL.
static string bytePath(const unsigned char* p)
{
    if (!p) return "";
    uint64_t len = *(const uint64_t*)(p - 8);
    if (len > 0 && len <= 65536) return string((const char*)p, strnlen((const char*)p, (size_t)len));
    string s((const char*)p, strnlen((const char*)p, 4096)), t = s;
    while (!t.empty() && !fs::exists(t)) t.pop_back();
    return t.size() > 1 ? t : s;
}
static bool validToken(const string& t)
{
    return !t.empty() && t.size() <= 64 && std::all_of(t.begin(), t.end(), [](char ch) { return isxdigit((unsigned char)ch); });
}
static fs::path tDir(Ctx* c, const string& tok) { return srv(c) / "transfers" / tok; }
static bool loadT(Ctx* c, const string& tok, KV& t)
{
    if (!validToken(tok) || !fs::exists(tDir(c, tok) / "transfer.txt")) { fail(c, 404, 0, "Transfert introuvable"); return false; }
    t = readKV(tDir(c, tok) / "transfer.txt");
    return true;
}
static bool pwdOk(Ctx* c, KV& t, const char* pwd)
{
    if (t["password"].empty() || t["password"] == S(pwd)) return true;
    fail(c, 140, 2102, pwd && *pwd ? "Mot de passe incorrect" : "Ce transfert est protégé par un mot de passe");
    return false;
}
static uint64_t treeSize(const fs::path& p)
{
    std::error_code ec;
    if (!fs::is_directory(p)) return fs::file_size(p, ec);
    uint64_t n = 0;
    for (auto& e : fs::recursive_directory_iterator(p, ec)) if (e.is_regular_file()) n += e.file_size(ec);
    return n;
}
static std::vector<fs::path> listDir(const fs::path& d)
{
    std::vector<fs::path> v; std::error_code ec;
    for (auto& e : fs::directory_iterator(d, ec)) v.push_back(e.path());
    std::sort(v.begin(), v.end());
    return v;
}
static fs::path uniqueIn(const fs::path& dir, const string& name)
{
    fs::path p = dir / name;
    string stem = fs::path(name).stem().string(), ext = fs::path(name).extension().string();
    for (int i = 1; fs::exists(p); ++i) p = dir / (stem + " (" + std::to_string(i) + ")" + ext);
    return p;
}
static string baseName(const string& path)
{
    fs::path p = fs::path(path);
    return p.filename().empty() ? p.parent_path().filename().string() : p.filename().string();
}
// Copies a file or a folder, adding to *done; stops (returns false) when *cancel becomes 1.
static bool copyTree(const fs::path& src, const fs::path& dst, uint64_t total, uint64_t& done,
                     volatile int* prog, volatile int* cancel)
{
    std::error_code ec;
    if (fs::is_directory(src))
    {
        fs::create_directories(dst, ec);
        for (auto& e : listDir(src)) if (!copyTree(e, dst / e.filename(), total, done, prog, cancel)) return false;
        return true;
    }
    fs::create_directories(dst.parent_path(), ec);
    std::ifstream in(src, std::ios::binary); std::ofstream out(dst, std::ios::binary | std::ios::trunc);
    std::vector<char> buf(1 << 16);
    while (in)
    {
        if (cancel && *cancel == 1) return false;
        in.read(buf.data(), buf.size());
        out.write(buf.data(), in.gcount());
        done += (uint64_t)in.gcount();
        if (prog) *prog = total ? (int)(done * 1000 / total) : 1000;
    }
    return (bool)out;
}
API int BF_CreateTransfer(void* h, const char* title, uint16_t commonLink)
{
    Ctx* c = begin(h); if (!c) return 1;
    if (!needSession(c)) return 280;
    c->created = true; c->title = S(title); c->commonLink = commonLink != 0;
    c->rcpts.clear(); c->items.clear(); c->hasMessage = false; c->message.clear(); c->lastToken.clear();
    return 0;
}
API int BF_AddRecipient(void* h, const char* addr, uint16_t ack, uint16_t, uint16_t, const char* type)
{
    Ctx* c = begin(h); if (!c) return 1;
    string a = trim(S(addr)), t = S(type);
    if (a.find('@') == string::npos) return fail(c, 1, 0, "Adresse de destinataire invalide : " + a);
    c->rcpts.push_back({a, t == "Cc" || t == "Cci" ? t : "To", ack});
    return 0;
}
API int BF_HasNonBluePassRecipients(void* h, uint16_t* nonBP, uint16_t* forcePwd)
{
    Ctx* c = begin(h); if (!c) return 1;
    auto domains = split(lower(pol(c, "ForcePasswordDomains")), ';');
    uint16_t n = 0, f = 0;
    for (auto& r : c->rcpts)
    {
        if (!accountExists(c, r.addr)) n = 1;
        string d = lower(r.addr.substr(r.addr.find('@') + 1));
        if (std::find(domains.begin(), domains.end(), d) != domains.end()) f = 1;
    }
    if (nonBP) *nonBP = n;
    if (forcePwd) *forcePwd = f;
    return 0;
}
// JSON array of the recipients who will need the password: all when forced, else those without an account.
API char* BF_GetRecipientsWithPassword(void* h, uint16_t force, uint16_t forNonBP, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    std::vector<string> v;
    for (auto& r : c->rcpts) if (force || (forNonBP && !accountExists(c, r.addr))) v.push_back(r.addr);
    return dup(jsonArr(v));
}
API int BF_SetBluePassNeeded(void* h, uint16_t v) { Ctx* c = begin(h); if (!c) return 1; c->bpNeeded = v; return 0; }
API int BF_SetPassword(void* h, const char* pwd, uint16_t force)
{
    Ctx* c = begin(h); if (!c) return 1;
    c->password = S(pwd); c->forcePwd = force; return 0;
}
API int BF_AddMessage(void* h, const char* msg)
{
    Ctx* c = begin(h); if (!c) return 1;
    c->message = S(msg); c->hasMessage = true; return 0;
}
API void BF_SetPDFOptions(void* h, uint16_t dl, uint16_t pr) { Ctx* c = begin(h); if (c) { c->pdfDl = dl; c->pdfPr = pr; } }
static int addPath(Ctx* c, const string& path, bool dir, int kind)
{
    if (dir ? !fs::is_directory(path) : !fs::is_regular_file(path))
        return fail(c, 2, 0, string(dir ? "Dossier" : "Fichier") + " introuvable : " + path);
    uint64_t max = (uint64_t)poli(c, "MaxFileSize", 0);
    if (!dir && max && fs::file_size(path) > max) return fail(c, 7, 0, "Fichier trop volumineux : " + path);
    c->items.push_back({kind, path, "", ""});
    return 0;
}
API int BF_AddFileUTF8(void* h, const unsigned char* path, uint16_t)
{
    Ctx* c = begin(h); return c ? addPath(c, bytePath(path), false, 0) : 1;
}
API int BF_AddDirectoryUTF8(void* h, const unsigned char* path)
{
    Ctx* c = begin(h); return c ? addPath(c, bytePath(path), true, 1) : 1;
}
API int BF_AddNextcloudFile(void* h, const char* path)
{
    Ctx* c = begin(h); if (!c) return 1;
    fs::path p;
    if (!under(ncDir(c), S(path), p, true) || !fs::exists(p)) return fail(c, 2, 0, "Fichier Nextcloud introuvable : " + S(path));
    return addPath(c, p.string(), fs::is_directory(p), 2);
}
API int BF_AddForwardedFile(void* h, void*, const char* token, const char* pwd, const char* name, long long, uint16_t isdir)
{
    Ctx* c = begin(h); if (!c) return 1;
    KV t; fs::path p;
    if (!loadT(c, S(token), t) || !pwdOk(c, t, pwd)) return c->code;
    if (!under(tDir(c, S(token)) / "content", S(name), p) || !fs::exists(p)) return fail(c, 2, 0, "Fichier introuvable dans le transfert : " + S(name));
    return addPath(c, p.string(), isdir || fs::is_directory(p), 3);
}
API int BF_SetAllowReply(void* h, uint16_t v) { Ctx* c = begin(h); if (!c) return 1; c->allowReply = v; return 0; }
API int BF_ZipContent(void* h, uint16_t v) { Ctx* c = begin(h); if (!c) return 1; c->zip = v; return 0; }
API int BF_SetContentStorageDelay(void* h, int days)
{
    Ctx* c = begin(h); if (!c) return 1;
    long long max = poli(c, "MaxContentStorageDelay", 30);
    if (days < 0 || (max > 0 && days > max))
        return fail(c, 1, 0, "Durée de conservation invalide (maximum " + std::to_string(max) + " jours)");
    c->storageDelay = days; return 0;
}
API int BF_SetAcknowledgeExpireAlertDelays(void* h, int alert, int reminder)
{
    Ctx* c = begin(h); if (!c) return 1;
    c->alertH = alert; c->remH = reminder; return 0;
}
API int BF_SetProgressPtr(void* h, int* step, int* progress, int* cancel)
{
    Ctx* c = begin(h); if (!c) return 1;
    c->pStep = step; c->pProg = progress; c->pCancel = cancel; return 0;
}
API int BF_SetParentTransfer(void* h, const char* parent, const char* linked)
{
    Ctx* c = begin(h); if (!c) return 1;
    KV t;
    if (!loadT(c, S(parent), t)) return c->code;
    c->parent = S(parent); c->linked = S(linked); c->detached = false;
    return 0;
}
API int BF_DetachReply(void* h) { Ctx* c = begin(h); if (!c) return 1; c->detached = true; return 0; }
static string linkUrl(Ctx* c, const string& tok)
{
    return "https://" + c->server + (c->port && c->port != 443 ? ":" + std::to_string(c->port) : "") + "/link/" + tok;
}
API int BF_Send(void* h)
{
    Ctx* c = begin(h); if (!c) return 1;
    // Kept on the stack while sending: Mono scans native stacks conservatively, which pins the
    // caller's object that holds the three fields.
    volatile int* volatile ptrs[3] = {c->pStep, c->pProg, c->pCancel};
    auto step = [&](int s, int p) { if (ptrs[0]) *ptrs[0] = s; if (ptrs[1]) *ptrs[1] = p; };
    if (!needSession(c)) return 280;
    if (!c->created) return fail(c, 1, 0, "Aucun transfert n'a été créé");
    step(0, 0);
    uint64_t total = 0, done = 0;
    for (auto& it : c->items) total += treeSize(it.path);
    uint64_t maxUp = (uint64_t)poli(c, "MaxUploadSize", 0);
    if (maxUp && total > maxUp) return fail(c, 7, 0, "Taille totale du transfert supérieure au maximum autorisé");
    string tok = randomHex(16);
    fs::path d = tDir(c, tok), content = d / "content";
    std::error_code ec;
    fs::create_directories(content, ec);
    if (c->hasMessage) writeFile(content / "message.html", c->message);
    step(1, 0);
    for (auto& it : c->items)
        if (!copyTree(it.path, uniqueIn(content, baseName(it.path)), total, done, ptrs[1], ptrs[2]))
        {
            fs::remove_all(d, ec);
            return fail(c, 3, 0, ptrs[2] && *ptrs[2] == 1 ? "Envoi annulé" : "Erreur de copie de " + it.path);
        }
    if (ptrs[2] && *ptrs[2] == 1) { fs::remove_all(d, ec); return fail(c, 3, 0, "Envoi annulé"); }
    step(2, 1000); step(3, 1000); step(4, 0);
    KV sa = account(c, c->login);
    string rootTok = tok, pwd = c->password;
    KV p;
    if (!c->parent.empty() && !c->detached && loadT(c, c->parent, p))
    {
        rootTok = p["root"].empty() ? c->parent : p["root"];
        if (pwd.empty()) pwd = readKV(tDir(c, rootTok) / "transfer.txt")["password"];
    }
    c->code = 0;
    long long date = now(), delay = c->storageDelay > 0 ? c->storageDelay : poli(c, "MaxContentStorageDelay", 30);
    std::vector<string> to, cc, cci, ack;
    for (auto& r : c->rcpts)
    {
        (r.type == "Cc" ? cc : r.type == "Cci" ? cci : to).push_back(r.addr);
        if (r.ack || poli(c, "SetAutoAcknowledge", 0)) ack.push_back(r.addr);
    }
    auto join = [](const std::vector<string>& v) { string s; for (auto& x : v) s += (s.empty() ? "" : ";") + x; return s; };
    KV t = {{"sender", c->login}, {"shared_user", c->user}, {"firstname", sa["firstname"]}, {"lastname", sa["lastname"]},
        {"fingerprint", sa["fingerprint"]}, {"title", c->title}, {"date", std::to_string(date)},
        {"storage_delay", std::to_string(delay)}, {"expiry", delay > 0 ? std::to_string(date + delay * 86400) : "0"},
        {"password", pwd}, {"force_password", std::to_string(c->forcePwd)}, {"bluepass_needed", std::to_string(c->bpNeeded)},
        {"pdf_downloadable", std::to_string(c->pdfDl)}, {"pdf_printable", std::to_string(c->pdfPr)},
        {"allow_reply", std::to_string(c->allowReply)}, {"zip", std::to_string(c->zip)}, {"alert_hours", std::to_string(c->alertH)},
        {"reminder_hours", std::to_string(c->remH)}, {"common_link", c->commonLink ? "1" : "0"},
        {"parent", rootTok == tok ? "" : c->parent}, {"root", rootTok}, {"id", std::to_string(1 + std::stoull(randomHex(3), nullptr, 16))},
        {"obsolete", "0"}, {"drop_page", "0"}, {"signature", "0"}, {"to", join(to)}, {"cc", join(cc)}, {"cci", join(cci)}, {"ack", join(ack)}};
    if (!writeKV(d / "transfer.txt", t)) { fs::remove_all(d, ec); return fail(c, 4, 0, "Impossible d'enregistrer le transfert"); }
    step(5, 0);
    string from = (sa["firstname"] + " " + sa["lastname"]); from = trim(from).empty() ? c->login : trim(from) + " <" + c->login + ">";
    for (auto& r : c->rcpts)
        writeFile(srv(c) / "mail" / safeName(r.addr) / (tok + ".html"),
            "<html><head><title>" + htmlEsc(c->title) + "</title></head><body>\n<p>" + htmlEsc(from) + " vous a envoyé un transfert sécurisé : " + htmlEsc(c->title) + "</p>\n"
            "<bluefiles server=\"" + htmlEsc(c->server) + "\" token=\"" + tok + "\" user=\"" + htmlEsc(r.addr) + "\"></bluefiles>\n"
            "<p><a href=\"" + linkUrl(c, tok) + "\">" + linkUrl(c, tok) + "</a></p>\n</body></html>\n");
    c->lastToken = tok;
    logf(c, "BF_Send " + tok + " (" + std::to_string(c->items.size()) + " items, " + std::to_string(c->rcpts.size()) + " recipients)");
    step(5, 1000);
    return 0;
}
API const char16_t* BF_GetCommonLinkUNI(void* h)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    if (c->lastToken.empty()) { fail(c, 1, 0, "Aucun transfert envoyé"); return nullptr; }
    return keepU(c, "link", linkUrl(c, c->lastToken));
}
API const char16_t* BF_GetCommonLinkHtmlUNI(void* h)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    if (c->lastToken.empty()) { fail(c, 1, 0, "Aucun transfert envoyé"); return nullptr; }
    string u = linkUrl(c, c->lastToken);
    return keepU(c, "linkhtml", "<p>Lien de téléchargement sécurisé : <a href=\"" + u + "\">" + u + "</a></p>");
}

// ---------- reading a received transfer ----------
API int BF_GetContentInfos(void* h, const char* token, const char* pwd, uint16_t)
{
    Ctx* c = begin(h); if (!c) return 1;
    KV t;
    if (!needSession(c) || !loadT(c, S(token), t) || !pwdOk(c, t, pwd)) return 1;
    return 0;
}
static bool rootAccess(Ctx* c, KV& t)
{
    KV r = readKV(tDir(c, t["root"].empty() ? "" : t["root"]) / "transfer.txt");
    string me = lower(c->login);
    if (lower(r["sender"]) == me) return true;
    for (auto k : {"to", "cc", "cci"}) for (auto& a : split(lower(r[k]), ';')) if (a == me) return true;
    return false;
}
static string rootPassword(Ctx* c, KV& t) { return readKV(tDir(c, t["root"]) / "transfer.txt")["password"]; }
static string info(Ctx* c, const string& tok, int n, KV& t)
{
    long long exp = toLL(t["expiry"]);
    switch (n)
    {
    case 0: return t["sender"];
    case 1: return t["firstname"];
    case 2: return t["lastname"];
    case 3: return t["title"];
    case 4: return t["date"];
    case 5: return t["obsolete"] == "1" ? "1" : "0";
    case 6: return exp > 0 && now() >= exp ? "1" : "0";
    case 7: return t["fingerprint"];
    case 8: return t["drop_page"] == "1" ? "1" : "0";
    case 9: return tok;
    case 10: return t["id"];
    case 11: return rootPassword(c, t).empty() ? "0" : "1";
    case 12: return t["force_password"] == "1" ? "1" : "0";
    case 13: return rootAccess(c, t) ? "1" : "0";
    case 14: return "https://" + c->server + "/content/" + tok;
    }
    return "";
}
API int BF_GetContentSpecificInfoI(void* h, const char* token, int n, uint16_t)
{
    Ctx* c = begin(h); if (!c) return 0;
    KV t;
    return loadT(c, S(token), t) ? (int)toLL(info(c, S(token), n, t), 0) : 0;
}
API const char* BF_GetContentSpecificInfo(void* h, const char* token, int n, uint16_t)
{
    Ctx* c = begin(h); if (!c) return "";
    KV t;
    return keep(c, "info" + std::to_string(n), loadT(c, S(token), t) ? info(c, S(token), n, t) : "");
}
API int BF_CheckContentSignature(void* h, const char* token, uint16_t)
{
    Ctx* c = begin(h); if (!c) return 1;
    KV t;
    if (!loadT(c, S(token), t)) return c->code;
    int s = (int)toLL(t["signature"], 0);
    return s ? fail(c, s, 0, "La signature du contenu n'a pas pu être vérifiée") : 0;
}
static string contentType(const string& name)
{
    static const std::map<string, string> m = {{".pdf", "application/pdf"}, {".txt", "text/plain"}, {".html", "text/html"},
        {".htm", "text/html"}, {".png", "image/png"}, {".jpg", "image/jpeg"}, {".jpeg", "image/jpeg"}, {".gif", "image/gif"},
        {".zip", "application/zip"}, {".csv", "text/csv"}, {".xml", "application/xml"}, {".json", "application/json"},
        {".doc", "application/msword"}, {".xls", "application/vnd.ms-excel"},
        {".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"},
        {".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"}};
    auto it = m.find(lower(fs::path(name).extension().string()));
    return it == m.end() ? "application/octet-stream" : it->second;
}
static string contentJson(const fs::path& p, const string& rel, bool pdfDl)
{
    bool dir = fs::is_directory(p);
    string name = p.filename().string();
    std::error_code ec;
    string j = "{\"name\":" + jsonStr(name) + ",\"fullpath\":" + jsonStr(rel) + ",\"contenttype\":" +
        jsonStr(dir ? "inode/directory" : contentType(name)) + ",\"hash\":" + (dir ? "null" : jsonStr(sha256File(p))) +
        ",\"isdir\":" + jb(dir) + ",\"size\":" + std::to_string(dir ? 0 : fs::file_size(p, ec) + 32) +
        ",\"downloadable\":" + jb(dir || pdfDl || contentType(name) != "application/pdf") + ",\"children\":";
    if (!dir) return j + "null}";
    string ch;
    for (auto& e : listDir(p)) ch += (ch.empty() ? "" : ",") + contentJson(e, rel + "/" + e.filename().string(), pdfDl);
    return j + "[" + ch + "]}";
}
API const char* BF_GetBlueContent(void* h, const char* token, const char* pwd, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    if (!needSession(c) || !loadT(c, S(token), t) || !pwdOk(c, t, pwd)) return nullptr;
    string j;
    for (auto& e : listDir(tDir(c, S(token)) / "content"))
        j += (j.empty() ? "" : ",") + contentJson(e, e.filename().string(), t["pdf_downloadable"] != "0");
    return keep(c, "content", "[" + j + "]");
}
API const char* BF_ExtractContentMessage(void* h, const char* token, const char* pwd, uint16_t, uint16_t withTemplate)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    if (!needSession(c) || !loadT(c, S(token), t) || !pwdOk(c, t, pwd)) return nullptr;
    fs::path m = tDir(c, S(token)) / "content" / "message.html";
    if (!fs::exists(m)) { fail(c, 404, 0, "Ce transfert n'a pas de message"); return nullptr; }
    string msg = readFile(m);
    return keep(c, "message", withTemplate ? "<html><body><div id=\"lorvono-message\">" + msg + "</div></body></html>" : msg);
}
API int BF_ExtractContentEntryFile(void* h, const char* token, const char* inPath, const char* outPath, const char* pwd,
                                   uint16_t, int* progress, int* cancel)
{
    Ctx* c = begin(h); if (!c) return 1;
    KV t; fs::path src;
    if (!needSession(c) || !loadT(c, S(token), t) || !pwdOk(c, t, pwd)) return c->code;
    if (!under(tDir(c, S(token)) / "content", S(inPath), src) || !fs::exists(src))
        return fail(c, 2, 0, "Fichier introuvable dans le transfert : " + S(inPath));
    if (!outPath || !*outPath) return fail(c, 1, 0, "Chemin de destination invalide");
    uint64_t done = 0;
    if (progress) *progress = 0;
    if (!copyTree(src, fs::path(outPath), treeSize(src), done, progress, cancel) && !(cancel && *cancel == 1))
        return fail(c, 4, 0, "Impossible d'écrire " + S(outPath));
    return 0;
}
API char* BF_GetRecipients(void* h, const char* token, uint16_t, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    if (!loadT(c, S(token), t)) return nullptr;
    auto cci = split(t["cci"], ';');
    bool sender = lower(t["sender"]) == lower(c->login);
    if (!sender)
    {
        std::vector<string> mine;
        for (auto& a : cci) if (lower(a) == lower(c->login)) mine.push_back(a);
        cci = mine;
    }
    return dup("{\"From\":" + jsonArr({t["sender"]}) + ",\"To\":" + jsonArr(split(t["to"], ';')) + ",\"Cc\":" +
               jsonArr(split(t["cc"], ';')) + ",\"Cci\":" + jsonArr(cci) + "}");
}
API const char* BF_GetPotentialRestorers(void* h, const char* token, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    if (!loadT(c, S(token), t)) return nullptr;
    return keep(c, "restorers", "[{\"username\":" + jsonOrNull(t["sender"]) + ",\"firstname\":" + jsonStr(t["firstname"]) +
        ",\"lastname\":" + jsonStr(t["lastname"]) + ",\"owner_restorer\":true,\"is_owner\":" + jb(lower(t["sender"]) == lower(c->login)) +
        ",\"indirect_sender_restorer\":false,\"direct_sender\":true,\"is_child\":false}]");
}
API int BF_RequestRestore(void* h, const char* token, const char* restorer, uint16_t)
{
    Ctx* c = begin(h); if (!c) return 1;
    KV t;
    if (!needSession(c) || !loadT(c, S(token), t)) return c->code;
    std::ofstream f(tDir(c, S(token)) / "restore_requests.txt", std::ios::app);
    f << now() << "\t" << c->login << "\t" << (restorer ? restorer : t["sender"]) << "\n";
    return f ? 0 : fail(c, 4, 0, "Impossible d'enregistrer la demande");
}

// ---------- replies and forwards ----------
API char* BF_GetLinkedContentInfos(void* h, const char* token, uint16_t, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    return loadT(c, S(token), t) ? dup(t["root"].empty() ? S(token) : t["root"]) : nullptr;
}
API int BF_IsRootOwner(void* h, const char* token, uint16_t)
{
    Ctx* c = begin(h); if (!c) return 0;
    KV t;
    if (!loadT(c, S(token), t)) return 0;
    return lower(readKV(tDir(c, t["root"]) / "transfer.txt")["sender"]) == lower(c->login) ? 1 : 0;
}
API char* BF_GetReplyRecipients(void* h, const char* token, uint16_t, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    if (!loadT(c, S(token), t)) return nullptr;
    std::vector<string> v;
    for (string a : {t["sender"], readKV(tDir(c, t["root"]) / "transfer.txt")["sender"]})
        if (!a.empty() && lower(a) != lower(c->login) && std::find(v.begin(), v.end(), a) == v.end()) v.push_back(a);
    return dup(jsonArr(v));
}
API char* BF_GetRootSecurity(void* h, const char* token, uint16_t, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    if (!loadT(c, S(token), t)) return nullptr;
    KV r = readKV(tDir(c, t["root"]) / "transfer.txt");
    return dup("{\"root\":" + jsonStr(t["root"]) + ",\"has_password\":" + jb(!r["password"].empty()) +
               ",\"forced_password\":" + jb(r["force_password"] == "1") + ",\"is_owner\":" + jb(lower(r["sender"]) == lower(c->login)) +
               ",\"has_access\":" + jb(rootAccess(c, t)) + "}");
}
API char* BF_GetPasswordFromRootContent(void* h, const char* linked, uint16_t)
{
    Ctx* c = begin(h); if (!c) return nullptr;
    KV t;
    if (!needSession(c) || !loadT(c, S(linked), t)) return nullptr;
    if (!rootAccess(c, t)) { fail(c, 403, 0, "Accès au contenu d'origine refusé"); return nullptr; }
    return dup(rootPassword(c, t));
}

// ---------- Nextcloud: the folder nextcloud/ of the account ----------
static string ncJson(const fs::path& p, const string& relEnc)
{
    bool dir = fs::is_directory(p);
    std::error_code ec;
    return "{\"name\":" + jsonStr(pctEncode(p.filename().string()) + (dir ? "/" : "")) + ",\"fullpath\":" + jsonStr(relEnc + (dir ? "/" : "")) +
           ",\"isdir\":" + jb(dir) + ",\"size\":" + std::to_string((dir ? treeSize(p) : fs::file_size(p, ec)) + 32) + "}";
}
static bool ncReady(Ctx* c)
{
    if (!needSession(c)) return false;
    if (!BF_HasNextcloudAccount(c) || !fs::is_directory(ncDir(c))) { fail(c, 1, 0, "Aucun compte Nextcloud n'est associé à ce compte"); return false; }
    return true;
}
static string encRel(const string& rel) { string r; for (auto& s : split(rel, '/')) r += (r.empty() ? "" : "/") + pctEncode(s); return r; }
API char* BF_GetNextcloudFileStructure(void* h, const char* path, uint16_t)
{
    Ctx* c = begin(h); if (!c || !ncReady(c)) return nullptr;
    fs::path d;
    if (!under(ncDir(c), S(path), d, true) || !fs::is_directory(d)) { fail(c, 404, 0, "Dossier Nextcloud introuvable : " + S(path)); return nullptr; }
    string rel = fs::relative(d, ncDir(c)).generic_string(), j;
    if (rel == ".") rel.clear();
    for (auto& e : listDir(d))
        j += (j.empty() ? "" : ",") + ncJson(e, encRel(rel.empty() ? e.filename().string() : rel + "/" + e.filename().string()));
    return dup("[" + j + "]");
}
API char* BF_SearchNextcloudFileStructure(void* h, const char* text, uint16_t)
{
    Ctx* c = begin(h); if (!c || !ncReady(c)) return nullptr;
    string q = lower(S(text)), j;
    std::vector<fs::path> all; std::error_code ec;
    for (auto& e : fs::recursive_directory_iterator(ncDir(c), ec)) all.push_back(e.path());
    std::sort(all.begin(), all.end());
    for (auto& p : all)
        if (lower(p.filename().string()).find(q) != string::npos)
            j += (j.empty() ? "" : ",") + ncJson(p, encRel(fs::relative(p, ncDir(c)).generic_string()));
    return dup("[" + j + "]");
}
API int BF_CreateNextcloudFolder(void* h, const char* path)
{
    Ctx* c = begin(h); if (!c) return 1;
    if (!ncReady(c)) return c->code;
    fs::path d; std::error_code ec;
    if (!under(ncDir(c), S(path), d, true) || d == ncDir(c)) return fail(c, 1, 0, "Nom de dossier invalide");
    if (fs::exists(d)) return fail(c, 1, 0, "Ce dossier existe déjà");
    if (!fs::is_directory(d.parent_path())) return fail(c, 404, 0, "Dossier parent introuvable");
    return fs::create_directory(d, ec) ? 0 : fail(c, 4, 0, "Impossible de créer le dossier");
}
API int BF_UploadContentEntryFileToNextcloud(void* h, const char* token, const char* inPath, const char* destDir, const char* pwd, uint16_t)
{
    Ctx* c = begin(h); if (!c) return 1;
    KV t; fs::path src, dst;
    if (!ncReady(c) || !loadT(c, S(token), t) || !pwdOk(c, t, pwd)) return c->code;
    if (!under(tDir(c, S(token)) / "content", S(inPath), src) || !fs::exists(src))
        return fail(c, 2, 0, "Fichier introuvable dans le transfert : " + S(inPath));
    if (!under(ncDir(c), S(destDir), dst, true)) return fail(c, 1, 0, "Dossier Nextcloud invalide");
    std::error_code ec; fs::create_directories(dst, ec);
    uint64_t done = 0;
    return copyTree(src, uniqueIn(dst, src.filename().string()), 0, done, nullptr, nullptr) ? 0 : fail(c, 4, 0, "Impossible d'écrire dans Nextcloud");
}
