/*
 * stubs/autoreplyprint.c: a stand-in for autoreplyprint.dll, the printer maker's native library,
 * which cannot be had here. It is not that library. It gives, on Linux, the entry points that
 * src/AutoReplyPrint.cs declares and turns each call into the bytes a printer receives.
 * stubs/autoreplyprint.targets builds it into the output folder of the tests and of the example:
 *   gcc -shared -fPIC -o <output folder>/autoreplyprint.dll autoreplyprint.c -lstb -lqrencode -lpthread
 * Debian's libstb-dev (stb_image) decodes image files and libqrencode-dev makes QR symbols.
 *
 * Ports. CP_Port_Enum* list, under the folder that AUTOREPLYPRINT_DEVICES names (default /dev),
 * ttyS*, ttyUSB*, ttyACM* (serial), lp* (parallel) and usb/lp* (USB), as full paths. OpenCom sets
 * a terminal's line from its arguments (termios has no DTR/DSR flow control). A port that is a
 * socket or a device has a reader thread; a plain file is only written to, at its end.
 *
 * Commands. ESC/POS where that standard has the command. Where it has none, the stand-in's own
 * plain command: US (0x1F), a NAME, its decimal arguments each after one space, LF, then the data
 * bytes that the arguments named len count, in that order:
 *   BEEP count ms              ENCODING n                  QRCODE version ecc len
 *   SETLABELADJ print tear     RESOLUTION?                 PRINTRESULT?       BATTERY?
 *   RECT x y w h color         BOX x y w h borderwidth bordercolor
 *   BLACKMARK 1|0              BLACKMARK.MAXFIND n
 *   LABEL.MODE 1|0   LABEL.CALIBRATE   LABEL.FEED   LABEL.BACK   LABEL.TEAR
 *   LABEL.BEGIN x y w h rotation                 LABEL.PRINT copies
 *   LABEL.TEXT x y font style len                LABEL.BARCODE x y type textpos height unitwidth rotation len
 *   LABEL.QRCODE x y version ecc unitwidth rotation len
 *   LABEL.PDF417 x y columns aspect ecc unitwidth rotation len
 *   LABEL.IMAGE x y w h len    (rows of (w+7)/8 bytes, leftmost dot in the high bit, 1 is black)
 *   LABEL.LINE x1 y1 x2 y2 width color   LABEL.RECT x y w h color   LABEL.BOX x y w h bw bc
 *   SYSTEM namelen seriallen   BLUETOOTH namelen passwordlen           HWSPEED n
 *   PTP baudrate codepage density font linefeed idletime powerofftime maxfeedlength pagelength
 * The printer answers in the same form: RESOLUTION width_mm height_mm dots_per_mm, BATTERY level,
 * PRINTRESULT result. On a port opened with autoreplymode it also reports, and these frames are
 * taken out of what the port keeps for reading: STATUS error info, RECEIVED count, PRINTED page_id,
 * LABELADJ print tear. ESC/POS answers: DLE EOT 1 to 4, a status byte each; GS I 65 (firmware) and
 * GS I 68 (serial number), "_", the text and NUL. No answer in time: -1 (QueryRTStatus: 0).
 * Discovery: one UDP datagram "US DISCOVER? LF" to AUTOREPLYPRINT_DISCOVERY (host:port, default
 * 127.0.0.1:40400); each printer answers "US PRINTER mac name LF".
 * Text, barcodes and images in page mode go to x and y with ESC $ and GS $; a negative x (the
 * CP_Page_DrawAlignment_* values) is sent as ESC a instead, a negative y leaves the line as it is.
 * Images are decoded, scaled to the size asked (nearest pixel), made black and white and sent as
 * GS v 0; every compression method is sent uncompressed. Errors give -1.
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <iconv.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <poll.h>
#include <pthread.h>
#include <qrencode.h>
#include <stb/stb_image.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define VERSION "1.0.0 (stand-in)"
#define WRITE_MS 10000
#define ANSWER_MS 2000

static long long now_ms(void)
{
  struct timespec t;
  clock_gettime(CLOCK_MONOTONIC, &t);
  return t.tv_sec * 1000LL + t.tv_nsec / 1000000;
}

/* ---- byte buffers ---- */
typedef struct { unsigned char *d; size_t n, cap; } buf_t;

static void put(buf_t *b, const void *s, size_t n)
{
  if (b->n + n > b->cap)
  {
    b->cap = (b->n + n) * 2 + 64;
    b->d = realloc(b->d, b->cap);
  }
  if (n) memcpy(b->d + b->n, s, n);
  b->n += n;
}

static void put1(buf_t *b, int c) { unsigned char u = (unsigned char)c; put(b, &u, 1); }
static void put16(buf_t *b, int v) { put1(b, v & 255); put1(b, v >> 8 & 255); }

static void vputn(buf_t *b, int n, va_list ap)
{
  while (n-- > 0) put1(b, va_arg(ap, int));
}

static void putn(buf_t *b, int n, ...)
{
  va_list ap;
  va_start(ap, n);
  vputn(b, n, ap);
  va_end(ap);
}

/* The stand-in's own command: US NAME args LF. */
static void own(buf_t *b, const char *fmt, ...)
{
  char s[512];
  va_list ap;
  va_start(ap, fmt);
  int n = vsnprintf(s, sizeof s, fmt, ap);
  va_end(ap);
  put1(b, 0x1F);
  put(b, s, n < (int)sizeof s ? (size_t)n : sizeof s - 1);
  put1(b, '\n');
}

/* ---- events ---- */
enum { EV_CLOSED, EV_WRITTEN, EV_RECEIVED, EV_STATUS, EV_PRINTER_RECEIVED, EV_PRINTED, EV_COUNT };
typedef struct { void *fn; uintptr_t priv; } evt_t;
typedef void (*closed_fn)(uintptr_t, uintptr_t);
typedef void (*data_fn)(uintptr_t, const void *, int, uintptr_t);
typedef void (*status_fn)(uintptr_t, long long, long long, uintptr_t);
typedef void (*count_fn)(uintptr_t, uint32_t, uintptr_t);

static pthread_mutex_t g_mu = PTHREAD_MUTEX_INITIALIZER;
static evt_t *g_ev[EV_COUNT];
static int g_nev[EV_COUNT];

static int ev_add(int k, void *fn, uintptr_t priv)
{
  pthread_mutex_lock(&g_mu);
  g_ev[k] = realloc(g_ev[k], (g_nev[k] + 1) * sizeof(evt_t));
  g_ev[k][g_nev[k]++] = (evt_t){ fn, priv };
  pthread_mutex_unlock(&g_mu);
  return 0;
}

static int ev_remove(int k, void *fn)
{
  pthread_mutex_lock(&g_mu);
  int j = 0;
  for (int i = 0; i < g_nev[k]; i++)
    if (g_ev[k][i].fn != fn) g_ev[k][j++] = g_ev[k][i];
  g_nev[k] = j;
  pthread_mutex_unlock(&g_mu);
  return 0;
}

/* A copy of the list, so that a callback may add or remove while the event fires. */
static int ev_copy(int k, evt_t **out)
{
  pthread_mutex_lock(&g_mu);
  int n = g_nev[k];
  *out = malloc((n + 1) * sizeof(evt_t));
  if (n) memcpy(*out, g_ev[k], n * sizeof(evt_t));
  pthread_mutex_unlock(&g_mu);
  return n;
}

static void fire_data(int k, uintptr_t h, const void *d, int n)
{
  evt_t *e;
  int c = ev_copy(k, &e);
  for (int i = 0; i < c; i++) ((data_fn)e[i].fn)(h, d, n, e[i].priv);
  free(e);
}

static void fire_count(int k, uintptr_t h, uint32_t v)
{
  evt_t *e;
  int c = ev_copy(k, &e);
  for (int i = 0; i < c; i++) ((count_fn)e[i].fn)(h, v, e[i].priv);
  free(e);
}

#define EVENT(add, remove, k) \
  int add(void *fn, uintptr_t priv) { return ev_add(k, fn, priv); } \
  int remove(void *fn) { return ev_remove(k, fn); }
EVENT(CP_Port_AddOnPortClosedEvent, CP_Port_RemoveOnPortClosedEvent, EV_CLOSED)
EVENT(CP_Port_AddOnPortWrittenEvent, CP_Port_RemoveOnPortWrittenEvent, EV_WRITTEN)
EVENT(CP_Port_AddOnPortReceivedEvent, CP_Port_RemoveOnPortReceivedEvent, EV_RECEIVED)
EVENT(CP_Printer_AddOnPrinterStatusEvent, CP_Printer_RemoveOnPrinterStatusEvent, EV_STATUS)
EVENT(CP_Printer_AddOnPrinterReceivedEvent, CP_Printer_RemoveOnPrinterReceivedEvent, EV_PRINTER_RECEIVED)
EVENT(CP_Printer_AddOnPrinterPrintedEvent, CP_Printer_RemoveOnPrinterPrintedEvent, EV_PRINTED)

/* ---- ports ---- */
enum { R_STATUS, R_RECEIVED, R_PRINTED, R_LABELADJ, R_COUNT };
typedef struct
{
  uintptr_t id;
  int fd, sock, autoreply, open, valid, stop, reader_on;
  pthread_t reader;
  pthread_mutex_t mu;
  pthread_cond_t cv;
  buf_t rx;                     /* what arrived, kept for the Read calls */
  unsigned char pend[128];      /* the start of a frame whose end has not come yet */
  size_t npend;
  long long t0;                 /* when the port opened */
  int have[R_COUNT];
  long long ts[R_COUNT], err, info;
  uint32_t received, printed;
  double adj[2];
} port_t;

static port_t **g_port;
static size_t g_nport;

static port_t *get(uintptr_t h)
{
  pthread_mutex_lock(&g_mu);
  port_t *p = h >= 1 && h <= g_nport && g_port[h - 1]->open ? g_port[h - 1] : NULL;
  pthread_mutex_unlock(&g_mu);
  return p;
}

static void data_in(port_t *p, const unsigned char *d, size_t n)
{
  if (!n) return;
  pthread_mutex_lock(&p->mu);
  put(&p->rx, d, n);
  pthread_cond_broadcast(&p->cv);
  pthread_mutex_unlock(&p->mu);
}

/* One report line, US and LF taken off; 0 where it is not a report. */
static int report_in(port_t *p, const char *s)
{
  long long a = 0, b = 0;
  unsigned u = 0;
  double x = 0, y = 0;
  int k = -1, end = 0;
  if (sscanf(s, "STATUS %lld %lld%n", &a, &b, &end) == 2 && end && !s[end]) k = R_STATUS;
  else if (sscanf(s, "RECEIVED %u%n", &u, &end) == 1 && end && !s[end]) k = R_RECEIVED;
  else if (sscanf(s, "PRINTED %u%n", &u, &end) == 1 && end && !s[end]) k = R_PRINTED;
  else if (sscanf(s, "LABELADJ %lf %lf%n", &x, &y, &end) == 2 && end && !s[end]) k = R_LABELADJ;
  if (k < 0) return 0;
  pthread_mutex_lock(&p->mu);
  p->have[k] = 1;
  p->ts[k] = now_ms() - p->t0;
  if (k == R_STATUS) { p->err = a; p->info = b; }
  if (k == R_RECEIVED) p->received = u;
  if (k == R_PRINTED) p->printed = u;
  if (k == R_LABELADJ) { p->adj[0] = x; p->adj[1] = y; }
  pthread_mutex_unlock(&p->mu);
  if (k == R_STATUS)
  {
    evt_t *e;
    int c = ev_copy(EV_STATUS, &e);
    for (int i = 0; i < c; i++) ((status_fn)e[i].fn)(p->id, a, b, e[i].priv);
    free(e);
  }
  if (k == R_RECEIVED) fire_count(EV_PRINTER_RECEIVED, p->id, u);
  if (k == R_PRINTED) fire_count(EV_PRINTED, p->id, u);
  return 1;
}

/* What the reader read: on an autoreplymode port the report frames are taken out. */
static void take_in(port_t *p, const unsigned char *d, size_t n)
{
  if (!p->autoreply)
  {
    data_in(p, d, n);
    return;
  }
  unsigned char w[sizeof p->pend + 4096];
  size_t len = p->npend + n, i = 0, from = 0, most = sizeof p->pend - 1;
  memcpy(w, p->pend, p->npend);
  memcpy(w + p->npend, d, n);
  p->npend = 0;
  while (i < len)
  {
    if (w[i] != 0x1F)
    {
      i++;
      continue;
    }
    unsigned char *nl = memchr(w + i, '\n', len - i < most ? len - i : most);
    if (!nl && len - i < most)
    {
      p->npend = len - i;
      memcpy(p->pend, w + i, p->npend);
      len = i;
      break;
    }
    data_in(p, w + from, i - from);
    from = i;
    char line[sizeof p->pend];
    size_t m = nl ? (size_t)(nl - w) - i - 1 : 0;
    memcpy(line, w + i + 1, m);
    line[m] = 0;
    if (nl && report_in(p, line)) from = i = (size_t)(nl - w) + 1;
    else i++;
  }
  data_in(p, w + from, len - from);
}

static void *reader(void *arg)
{
  port_t *p = arg;
  unsigned char d[4096];
  while (!p->stop)
  {
    struct pollfd pf = { p->fd, POLLIN, 0 };
    int r = poll(&pf, 1, 50);
    if (r == 0 || (r < 0 && errno == EINTR)) continue;
    ssize_t n = r < 0 ? -1 : read(p->fd, d, sizeof d);
    if (n < 0 && (errno == EINTR || errno == EAGAIN)) continue;
    if (n <= 0) break;
    fire_data(EV_RECEIVED, p->id, d, (int)n);
    take_in(p, d, (size_t)n);
  }
  pthread_mutex_lock(&p->mu);
  if (!p->stop) p->valid = 0;
  pthread_cond_broadcast(&p->cv);
  pthread_mutex_unlock(&p->mu);
  return NULL;
}

static uintptr_t add_port(int fd, int autoreply)
{
  struct stat st;
  port_t *p = calloc(1, sizeof *p);
  pthread_condattr_t ca;
  fstat(fd, &st);
  if (S_ISREG(st.st_mode)) fcntl(fd, F_SETFL, fcntl(fd, F_GETFL) | O_APPEND);
  p->fd = fd;
  p->sock = S_ISSOCK(st.st_mode);
  p->autoreply = autoreply != 0;
  p->open = p->valid = 1;
  p->t0 = now_ms();
  pthread_mutex_init(&p->mu, NULL);
  pthread_condattr_init(&ca);
  pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
  pthread_cond_init(&p->cv, &ca);
  pthread_mutex_lock(&g_mu);
  g_port = realloc(g_port, (g_nport + 1) * sizeof *g_port);
  g_port[g_nport++] = p;
  p->id = g_nport;
  pthread_mutex_unlock(&g_mu);
  if (p->sock || S_ISCHR(st.st_mode)) p->reader_on = pthread_create(&p->reader, NULL, reader, p) == 0;
  return p->id;
}

static int open_path(const char *name)
{
  if (!name) return -1;
  int fd = open(name, O_RDWR | O_NOCTTY | O_NONBLOCK | O_CLOEXEC);
  if (fd < 0 && (errno == EACCES || errno == EROFS)) fd = open(name, O_WRONLY | O_NOCTTY | O_NONBLOCK | O_CLOEXEC);
  if (fd >= 0) fcntl(fd, F_SETFL, fcntl(fd, F_GETFL) & ~O_NONBLOCK);
  return fd;
}

uintptr_t CP_Port_OpenCom(const char *name, int baudrate, int databits, int parity, int stopbits, int flowcontrol, int autoreplymode)
{
  struct termios t;
  int fd = open_path(name);
  if (fd < 0) return 0;
  if (isatty(fd) && tcgetattr(fd, &t) == 0)
  {
    cfmakeraw(&t);
    cfsetspeed(&t, (speed_t)baudrate);
    t.c_cflag &= ~(CSIZE | PARENB | PARODD | CMSPAR | CSTOPB | CRTSCTS);
    t.c_cflag |= CLOCAL | CREAD | (databits == 5 ? CS5 : databits == 6 ? CS6 : databits == 7 ? CS7 : CS8);
    if (parity) t.c_cflag |= PARENB | (parity == 1 || parity == 3 ? PARODD : 0) | (parity >= 3 ? CMSPAR : 0);
    if (stopbits) t.c_cflag |= CSTOPB;
    t.c_iflag &= ~(IXON | IXOFF | IXANY);
    if (flowcontrol == 1) t.c_iflag |= IXON | IXOFF;
    if (flowcontrol == 2) t.c_cflag |= CRTSCTS;
    tcsetattr(fd, TCSANOW, &t);
  }
  return add_port(fd, autoreplymode);
}

uintptr_t CP_Port_OpenLpt(const char *name)
{
  int fd = open_path(name);
  return fd < 0 ? 0 : add_port(fd, 0);
}

uintptr_t CP_Port_OpenUsb(const char *name, int autoreplymode)
{
  int fd = open_path(name);
  return fd < 0 ? 0 : add_port(fd, autoreplymode);
}

uintptr_t CP_Port_OpenTcp(const char *local_ip, const char *dest_ip, unsigned short dest_port, unsigned timeout, int autoreplymode)
{
  struct sockaddr_in a = { .sin_family = AF_INET, .sin_port = htons(dest_port) }, l = { .sin_family = AF_INET };
  if (!dest_ip || inet_pton(AF_INET, dest_ip, &a.sin_addr) != 1) return 0;
  int fd = socket(AF_INET, SOCK_STREAM | SOCK_NONBLOCK | SOCK_CLOEXEC, 0), one = 1, err = 0;
  socklen_t len = sizeof err;
  struct pollfd pf = { fd, POLLOUT, 0 };
  if (fd < 0) return 0;
  if (local_ip && *local_ip && (inet_pton(AF_INET, local_ip, &l.sin_addr) != 1 || bind(fd, (struct sockaddr *)&l, sizeof l))) goto fail;
  if (connect(fd, (struct sockaddr *)&a, sizeof a) && (errno != EINPROGRESS || poll(&pf, 1, (int)timeout) != 1
      || getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &len) || err)) goto fail;
  fcntl(fd, F_SETFL, fcntl(fd, F_GETFL) & ~O_NONBLOCK);
  setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof one);
  return add_port(fd, autoreplymode);
fail:
  close(fd);
  return 0;
}

static int port_write(port_t *p, const unsigned char *d, int n, int timeout)
{
  long long end = now_ms() + timeout;
  int done = 0;
  while (done < n)
  {
    struct pollfd pf = { p->fd, POLLOUT, 0 };
    long long left = end - now_ms();
    if (poll(&pf, 1, left > 0 ? (int)left : 0) != 1) break;
    ssize_t k = p->sock ? send(p->fd, d + done, n - done, MSG_NOSIGNAL) : write(p->fd, d + done, n - done);
    if (k < 0 && (errno == EINTR || errno == EAGAIN)) continue;
    if (k <= 0)
    {
      p->valid = 0;
      break;
    }
    done += (int)k;
  }
  if (done) fire_data(EV_WRITTEN, p->id, d, done);
  return done;
}

int CP_Port_Write(uintptr_t h, const unsigned char *buffer, int count, int timeout)
{
  port_t *p = get(h);
  if (!p || !buffer || count < 0) return -1;
  int n = port_write(p, buffer, count, timeout);
  return n == 0 && count && !p->valid ? -1 : n;
}

/* Waits until count bytes, or the break byte, are kept, or the time is out; gives what is kept. */
static int read_until(uintptr_t h, unsigned char *d, int count, int timeout, int brk)
{
  port_t *p = get(h);
  if (!p || !d || count < 0) return -1;
  long long end = now_ms() + timeout;
  int n;
  pthread_mutex_lock(&p->mu);
  for (;;)
  {
    n = p->rx.n < (size_t)count ? (int)p->rx.n : count;
    unsigned char *hit = brk >= 0 && n ? memchr(p->rx.d, brk, n) : NULL;
    if (hit)
    {
      n = (int)(hit - p->rx.d) + 1;
      break;
    }
    if (n == count || !p->reader_on || !p->valid || p->stop || now_ms() >= end) break;
    struct timespec ts = { end / 1000, end % 1000 * 1000000 };
    pthread_cond_timedwait(&p->cv, &p->mu, &ts);
  }
  if (n > 0)
  {
    memcpy(d, p->rx.d, n);
    memmove(p->rx.d, p->rx.d + n, p->rx.n - n);
    p->rx.n -= n;
  }
  else if (!p->valid || p->stop) n = -1;
  pthread_mutex_unlock(&p->mu);
  return n;
}

int CP_Port_Read(uintptr_t h, unsigned char *buffer, int count, int timeout)
{
  return read_until(h, buffer, count, timeout, -1);
}

int CP_Port_ReadUntilByte(uintptr_t h, unsigned char *buffer, int count, int timeout, unsigned char breakByte)
{
  return read_until(h, buffer, count, timeout, breakByte);
}

int CP_Port_Available(uintptr_t h)
{
  port_t *p = get(h);
  if (!p) return -1;
  pthread_mutex_lock(&p->mu);
  int n = (int)p->rx.n;
  pthread_mutex_unlock(&p->mu);
  return n;
}

void CP_Port_SkipAvailable(uintptr_t h)
{
  port_t *p = get(h);
  if (!p) return;
  pthread_mutex_lock(&p->mu);
  p->rx.n = 0;
  pthread_mutex_unlock(&p->mu);
}

int CP_Port_IsOpened(uintptr_t h) { return get(h) != NULL; }

int CP_Port_IsConnectionValid(uintptr_t h)
{
  port_t *p = get(h);
  return p && p->valid;
}

void CP_Port_Close(uintptr_t h)
{
  pthread_mutex_lock(&g_mu);
  port_t *p = h >= 1 && h <= g_nport && g_port[h - 1]->open ? g_port[h - 1] : NULL;
  if (p) p->open = 0;
  pthread_mutex_unlock(&g_mu);
  if (!p) return;
  pthread_mutex_lock(&p->mu);
  p->stop = 1;
  pthread_cond_broadcast(&p->cv);
  pthread_mutex_unlock(&p->mu);
  if (p->sock) shutdown(p->fd, SHUT_RDWR);
  if (p->reader_on && pthread_equal(p->reader, pthread_self())) pthread_detach(p->reader);
  else if (p->reader_on) pthread_join(p->reader, NULL);
  close(p->fd);
  pthread_mutex_lock(&p->mu);
  free(p->rx.d);
  p->rx = (buf_t){ 0 };
  pthread_mutex_unlock(&p->mu);
  evt_t *e;
  int c = ev_copy(EV_CLOSED, &e);
  for (int i = 0; i < c; i++) ((closed_fn)e[i].fn)(h, e[i].priv);
  free(e);
}

/* Sends a whole command and frees it: 0, or -1 where the handle is not open or the write falls short. */
static int send_buf(uintptr_t h, buf_t *b)
{
  port_t *p = get(h);
  int r = p && port_write(p, b->d, (int)b->n, WRITE_MS) == (int)b->n ? 0 : -1;
  free(b->d);
  return r;
}

static int sendn(uintptr_t h, int n, ...)
{
  buf_t b = { 0 };
  va_list ap;
  va_start(ap, n);
  vputn(&b, n, ap);
  va_end(ap);
  return send_buf(h, &b);
}

#define OWN(h, ...) __extension__({ buf_t b_ = { 0 }; own(&b_, __VA_ARGS__); send_buf(h, &b_); })

/* Sends a request and reads the answer, up to the break byte (or cap bytes where brk is -1). */
static int ask(uintptr_t h, const void *req, int reqlen, unsigned char *ans, int cap, int brk, int timeout)
{
  port_t *p = get(h);
  if (!p || !p->reader_on) return -1;
  CP_Port_SkipAvailable(h);
  if (port_write(p, req, reqlen, timeout) != reqlen) return -1;
  int n = read_until(h, ans, cap, timeout, brk);
  return n > 0 && (brk < 0 ? n == cap : ans[n - 1] == brk) ? n : -1;
}

/* Asks the stand-in's own query "US NAME? LF" and gives the values after "US NAME ", or NULL. */
static const char *ask_own(uintptr_t h, const char *name, int timeout, char *ans, int cap)
{
  char req[64];
  int k = (int)strlen(name), n = snprintf(req, sizeof req, "\x1f%s?\n", name);
  n = ask(h, req, n, (unsigned char *)ans, cap - 1, '\n', timeout);
  if (n < 0) return NULL;
  ans[n - 1] = 0;
  return ans[0] == 0x1F && !strncmp(ans + 1, name, k) && ans[k + 1] == ' ' ? ans + k + 2 : NULL;
}

/* "_" text NUL, the answer to GS I n; the text's length, or -1. */
static int ask_id(uintptr_t h, int n, char *out, int cap, int timeout)
{
  unsigned char a[256];
  const unsigned char req[] = { 0x1D, 'I', (unsigned char)n };
  int k = ask(h, req, 3, a, sizeof a, 0, timeout);
  if (k < 2 || a[0] != '_' || !out || cap < 1) return -1;
  k = k - 2 < cap - 1 ? k - 2 : cap - 1;
  memcpy(out, a + 1, k);
  out[k] = 0;
  return k;
}

/* ---- library and port lists ---- */
const char *CP_Library_Version(void) { return VERSION; }

static int has_prefix_digit(const char *s, const char *prefix)
{
  size_t n = strlen(prefix);
  return !strncmp(s, prefix, n) && isdigit((unsigned char)s[n]);
}

static unsigned enum_ports(const char *sub, const char *const *prefixes, char *buf, unsigned cb, unsigned *need)
{
  const char *dir = getenv("AUTOREPLYPRINT_DEVICES");
  char path[4096];
  struct dirent **list;
  buf_t b = { 0 };
  unsigned count = 0;
  snprintf(path, sizeof path, "%s%s", dir && *dir ? dir : "/dev", sub);
  int n = scandir(path, &list, NULL, alphasort);
  for (int i = 0; i < n; i++)
  {
    for (const char *const *pre = prefixes; *pre; pre++)
      if (has_prefix_digit(list[i]->d_name, *pre))
      {
        put(&b, path, strlen(path));
        put1(&b, '/');
        put(&b, list[i]->d_name, strlen(list[i]->d_name) + 1);
        count++;
        break;
      }
    free(list[i]);
  }
  if (n > 0) free(list);
  if (count) put1(&b, 0);
  if (need) *need = (unsigned)b.n;
  if (buf && cb >= b.n) memcpy(buf, b.d, b.n);
  free(b.d);
  return count;
}

unsigned CP_Port_EnumCom(char *buf, unsigned cb, unsigned *need)
{
  static const char *const prefixes[] = { "ttyS", "ttyUSB", "ttyACM", NULL };
  return enum_ports("", prefixes, buf, cb, need);
}

unsigned CP_Port_EnumLpt(char *buf, unsigned cb, unsigned *need)
{
  static const char *const prefixes[] = { "lp", NULL };
  return enum_ports("", prefixes, buf, cb, need);
}

unsigned CP_Port_EnumUsb(char *buf, unsigned cb, unsigned *need)
{
  static const char *const prefixes[] = { "lp", NULL };
  return enum_ports("/usb", prefixes, buf, cb, need);
}

typedef void (*discovered_fn)(const char *, const char *, const char *, const char *, uintptr_t);

void CP_Port_EnumNetPrinter(unsigned timeout, volatile int *cancel, discovered_fn on_discovered, uintptr_t private_data)
{
  const char *target = getenv("AUTOREPLYPRINT_DISCOVERY");
  char host[256];
  struct sockaddr_in to = { .sin_family = AF_INET };
  snprintf(host, sizeof host, "%s", target && *target ? target : "127.0.0.1:40400");
  char *colon = strrchr(host, ':');
  if (!colon) return;
  *colon = 0;
  to.sin_port = htons((unsigned short)atoi(colon + 1));
  int s = socket(AF_INET, SOCK_DGRAM | SOCK_CLOEXEC, 0), one = 1;
  if (s < 0) return;
  setsockopt(s, IPPROTO_IP, IP_PKTINFO, &one, sizeof one);
  long long end = now_ms() + timeout;
  if (inet_pton(AF_INET, host, &to.sin_addr) != 1 || sendto(s, "\x1f" "DISCOVER?\n", 11, 0, (struct sockaddr *)&to, sizeof to) != 11)
    end = 0;
  while (!(cancel && *cancel) && now_ms() < end)
  {
    struct pollfd pf = { s, POLLIN, 0 };
    long long left = end - now_ms();
    if (poll(&pf, 1, left < 50 ? (int)left : 50) != 1) continue;
    char msg[512], ctl[256], local[INET_ADDRSTRLEN] = "", from_ip[INET_ADDRSTRLEN] = "";
    struct sockaddr_in from;
    struct iovec iov = { msg, sizeof msg - 1 };
    struct msghdr mh = { .msg_name = &from, .msg_namelen = sizeof from, .msg_iov = &iov, .msg_iovlen = 1, .msg_control = ctl, .msg_controllen = sizeof ctl };
    ssize_t n = recvmsg(s, &mh, 0);
    if (n < 10 || memcmp(msg, "\x1f" "PRINTER ", 9)) continue;
    msg[n] = 0;
    msg[strcspn(msg, "\n")] = 0;
    for (struct cmsghdr *c = CMSG_FIRSTHDR(&mh); c; c = CMSG_NXTHDR(&mh, c))
      if (c->cmsg_level == IPPROTO_IP && c->cmsg_type == IP_PKTINFO)
        inet_ntop(AF_INET, &((struct in_pktinfo *)CMSG_DATA(c))->ipi_addr, local, sizeof local);
    inet_ntop(AF_INET, &from.sin_addr, from_ip, sizeof from_ip);
    char *mac = msg + 9, *name = mac + strcspn(mac, " ");
    if (*name) *name++ = 0;
    if (on_discovered) on_discovered(local, mac, from_ip, name, private_data);
  }
  close(s);
}

/* ---- printer reports, information and control ---- */
static port_t *report_lock(uintptr_t h, int k)
{
  port_t *p = get(h);
  if (!p) return NULL;
  pthread_mutex_lock(&p->mu);
  if (p->have[k]) return p;
  pthread_mutex_unlock(&p->mu);
  return NULL;
}

int CP_Printer_GetPrinterStatusInfo(uintptr_t h, long long *error_status, long long *info_status, long long *timestamp_ms)
{
  port_t *p = report_lock(h, R_STATUS);
  if (!p) return -1;
  *error_status = p->err;
  *info_status = p->info;
  *timestamp_ms = p->ts[R_STATUS];
  pthread_mutex_unlock(&p->mu);
  return 0;
}

int CP_Printer_GetPrinterReceivedInfo(uintptr_t h, uint32_t *count, long long *timestamp_ms)
{
  port_t *p = report_lock(h, R_RECEIVED);
  if (!p) return -1;
  *count = p->received;
  *timestamp_ms = p->ts[R_RECEIVED];
  pthread_mutex_unlock(&p->mu);
  return 0;
}

int CP_Printer_GetPrinterPrintedInfo(uintptr_t h, uint32_t *page_id, long long *timestamp_ms)
{
  port_t *p = report_lock(h, R_PRINTED);
  if (!p) return -1;
  *page_id = p->printed;
  *timestamp_ms = p->ts[R_PRINTED];
  pthread_mutex_unlock(&p->mu);
  return 0;
}

int CP_Printer_GetPrinterLabelPositionAdjustmentInfo(uintptr_t h, double *print_adjustment, double *tear_adjustment, long long *timestamp_ms)
{
  port_t *p = report_lock(h, R_LABELADJ);
  if (!p) return -1;
  *print_adjustment = p->adj[0];
  *tear_adjustment = p->adj[1];
  *timestamp_ms = p->ts[R_LABELADJ];
  pthread_mutex_unlock(&p->mu);
  return 0;
}

int CP_Printer_GetPrinterResolutionInfo(uintptr_t h, unsigned *width_mm, unsigned *height_mm, unsigned *dots_per_mm)
{
  char a[256];
  const char *v = ask_own(h, "RESOLUTION", ANSWER_MS, a, sizeof a);
  return v && sscanf(v, "%u %u %u", width_mm, height_mm, dots_per_mm) == 3 ? 0 : -1;
}

unsigned CP_Printer_GetPrinterFirmwareVersion(uintptr_t h, char *buf, unsigned cb, unsigned *need)
{
  char v[256];
  int n = ask_id(h, 65, v, sizeof v, ANSWER_MS);
  if (need) *need = n < 0 ? 0 : (unsigned)n + 1;
  if (n < 0) return 0;
  if (buf && cb > (unsigned)n) memcpy(buf, v, n + 1);
  return (unsigned)n + 1;
}

int CP_Printer_SetPrinterLabelPositionAdjustmentInfo(uintptr_t h, double print_adjustment, double tear_adjustment)
{
  return OWN(h, "SETLABELADJ %g %g", print_adjustment, tear_adjustment);
}

int CP_Printer_ClearPrinterBuffer(uintptr_t h) { return sendn(h, 10, 0x10, 0x14, 8, 1, 3, 20, 1, 6, 2, 8); }
int CP_Printer_ClearPrinterError(uintptr_t h) { return sendn(h, 3, 0x10, 0x05, 1); }

int CP_Pos_QueryRTStatus(uintptr_t h, unsigned timeout)
{
  static const unsigned char req[] = { 0x10, 4, 1, 0x10, 4, 2, 0x10, 4, 3, 0x10, 4, 4 };
  unsigned char a[4];
  if (ask(h, req, sizeof req, a, 4, -1, (int)timeout) != 4) return 0;
  return (int)(a[0] | a[1] << 8 | a[2] << 16 | (unsigned)a[3] << 24);
}

int CP_Pos_QueryPrintResult(uintptr_t h, unsigned timeout)
{
  char a[256];
  int r;
  const char *v = ask_own(h, "PRINTRESULT", (int)timeout, a, sizeof a);
  return v && sscanf(v, "%d", &r) == 1 ? r : -1;
}

/* ---- receipt: paper and device ---- */
int CP_Pos_KickOutDrawer(uintptr_t h, int index, int high, int low) { return sendn(h, 5, 0x1B, 'p', index, high, low); }
int CP_Pos_Beep(uintptr_t h, int count, int ms) { return OWN(h, "BEEP %d %d", count, ms); }
int CP_Pos_FeedAndHalfCutPaper(uintptr_t h) { return sendn(h, 4, 0x1D, 'V', 66, 0); }
int CP_Pos_FullCutPaper(uintptr_t h) { return sendn(h, 3, 0x1D, 'V', 0); }
int CP_Pos_HalfCutPaper(uintptr_t h) { return sendn(h, 3, 0x1D, 'V', 1); }
int CP_Pos_FeedLine(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 'd', n); }
int CP_Pos_PrintSelfTestPage(uintptr_t h) { return sendn(h, 7, 0x1D, '(', 'A', 2, 0, 0, 2); }
int CP_Pos_ResetPrinter(uintptr_t h) { return sendn(h, 2, 0x1B, '@'); }

int CP_Pos_FeedDot(uintptr_t h, int n)
{
  buf_t b = { 0 };
  for (; n > 0; n -= 255) putn(&b, 3, 0x1B, 'J', n > 255 ? 255 : n);
  return send_buf(h, &b);
}

/* ---- receipt: formatting ---- */
int CP_Pos_SetPrintSpeed(uintptr_t h, int n) { return sendn(h, 7, 0x1D, '(', 'K', 2, 0, 50, n); }
int CP_Pos_SetPrintDensity(uintptr_t h, int n) { return sendn(h, 7, 0x1D, '(', 'K', 2, 0, 49, n); }
int CP_Pos_SetSingleByteMode(uintptr_t h) { return sendn(h, 2, 0x1C, '.'); }
int CP_Pos_SetMultiByteMode(uintptr_t h) { return sendn(h, 2, 0x1C, '&'); }
int CP_Pos_SetCharacterSet(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 'R', n); }
int CP_Pos_SetCharacterCodepage(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 't', n); }
int CP_Pos_SetMultiByteEncoding(uintptr_t h, int n) { return OWN(h, "ENCODING %d", n); }
int CP_Pos_SetMovementUnit(uintptr_t h, int x, int y) { return sendn(h, 4, 0x1D, 'P', x, y); }
int CP_Pos_SetPrintAreaLeftMargin(uintptr_t h, int n) { return sendn(h, 4, 0x1D, 'L', n & 255, n >> 8 & 255); }
int CP_Pos_SetPrintAreaWidth(uintptr_t h, int n) { return sendn(h, 4, 0x1D, 'W', n & 255, n >> 8 & 255); }
int CP_Pos_SetHorizontalAbsolutePrintPosition(uintptr_t h, int n) { return sendn(h, 4, 0x1B, '$', n & 255, n >> 8 & 255); }
int CP_Pos_SetHorizontalRelativePrintPosition(uintptr_t h, int n) { return sendn(h, 4, 0x1B, '\\', n & 255, n >> 8 & 255); }
int CP_Pos_SetVerticalAbsolutePrintPosition(uintptr_t h, int n) { return sendn(h, 4, 0x1D, '$', n & 255, n >> 8 & 255); }
int CP_Pos_SetVerticalRelativePrintPosition(uintptr_t h, int n) { return sendn(h, 4, 0x1D, '\\', n & 255, n >> 8 & 255); }
int CP_Pos_SetAlignment(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 'a', n); }
int CP_Pos_SetTextScale(uintptr_t h, int w, int hh) { return sendn(h, 3, 0x1D, '!', (w & 7) << 4 | (hh & 7)); }
int CP_Pos_SetAsciiTextFontType(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 'M', n); }
int CP_Pos_SetTextBold(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 'E', n); }
int CP_Pos_SetTextUnderline(uintptr_t h, int n) { return sendn(h, 3, 0x1B, '-', n); }
int CP_Pos_SetTextUpsideDown(uintptr_t h, int n) { return sendn(h, 3, 0x1B, '{', n); }
int CP_Pos_SetTextWhiteOnBlack(uintptr_t h, int n) { return sendn(h, 3, 0x1D, 'B', n); }
int CP_Pos_SetTextRotate(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 'V', n); }
int CP_Pos_SetTextLineHeight(uintptr_t h, int n) { return sendn(h, 3, 0x1B, '3', n); }
int CP_Pos_SetAsciiTextCharRightSpacing(uintptr_t h, int n) { return sendn(h, 3, 0x1B, ' ', n); }
int CP_Pos_SetKanjiTextCharSpacing(uintptr_t h, int l, int r) { return sendn(h, 4, 0x1C, 'S', l, r); }
int CP_Pos_SetBarcodeUnitWidth(uintptr_t h, int n) { return sendn(h, 3, 0x1D, 'w', n); }
int CP_Pos_SetBarcodeHeight(uintptr_t h, int n) { return sendn(h, 3, 0x1D, 'h', n); }
int CP_Pos_SetBarcodeReadableTextFontType(uintptr_t h, int n) { return sendn(h, 3, 0x1D, 'f', n); }
int CP_Pos_SetBarcodeReadableTextPosition(uintptr_t h, int n) { return sendn(h, 3, 0x1D, 'H', n); }

/* ---- text ---- */
/* UTF-16 from the binding into the encoding named; -1 where a character has no place in it. */
static int conv(buf_t *b, const uint16_t *s, const char *enc)
{
  size_t n = 0;
  if (!s) return -1;
  while (s[n]) n++;
  iconv_t cd = iconv_open(enc, "UTF-16LE");
  if (cd == (iconv_t)-1) return -1;
  size_t il = n * 2, cap = n * 4 + 4, ol = cap;
  char *in = (char *)s, *out = malloc(cap), *o = out;
  size_t r = iconv(cd, &in, &il, &o, &ol);
  iconv_close(cd);
  if (r != (size_t)-1) put(b, out, (size_t)(o - out));
  free(out);
  return r == (size_t)-1 ? -1 : 0;
}

/* Sends text, the binding's bytes as they come (enc NULL) or UTF-16 in enc; in page mode (page 1) at x and y first. */
static void page_pos(buf_t *b, int x, int y);
static int send_text(uintptr_t h, int page, int x, int y, const void *s, const char *enc)
{
  buf_t b = { 0 };
  if (page) page_pos(&b, x, y);
  if (!enc && s) put(&b, s, strlen(s));
  if (enc && conv(&b, s, enc))
  {
    free(b.d);
    return -1;
  }
  return send_buf(h, &b);
}

int CP_Pos_PrintText(uintptr_t h, const char *s) { return send_text(h, 0, 0, 0, s, NULL); }

int CP_Pos_PrintTextInUTF8(uintptr_t h, const uint16_t *s) { return send_text(h, 0, 0, 0, s, "UTF-8"); }
int CP_Pos_PrintTextInGBK(uintptr_t h, const uint16_t *s) { return send_text(h, 0, 0, 0, s, "GBK"); }
int CP_Pos_PrintTextInBIG5(uintptr_t h, const uint16_t *s) { return send_text(h, 0, 0, 0, s, "BIG5"); }
int CP_Pos_PrintTextInShiftJIS(uintptr_t h, const uint16_t *s) { return send_text(h, 0, 0, 0, s, "SHIFT_JIS"); }
int CP_Pos_PrintTextInEUCKR(uintptr_t h, const uint16_t *s) { return send_text(h, 0, 0, 0, s, "EUC-KR"); }

/* ---- barcodes and 2D codes ---- */
static void barcode(buf_t *b, int type, const char *s)
{
  size_t n = s ? strlen(s) : 0;
  putn(b, 4, 0x1D, 'k', type, (int)n);
  put(b, s, n);
}

static void qrcode(buf_t *b, int version, int ecc, const char *s)
{
  size_t n = s ? strlen(s) : 0;
  own(b, "QRCODE %d %d %zu", version, ecc, n);
  put(b, s, n);
}

int CP_Pos_PrintBarcode(uintptr_t h, int type, const char *s)
{
  buf_t b = { 0 };
  barcode(&b, type, s);
  return send_buf(h, &b);
}

/* CODE128 in code set C where the data is an even number of digits, else in code set B. */
int CP_Pos_PrintBarcode_Code128Auto(uintptr_t h, const char *s)
{
  buf_t b = { 0 };
  size_t n = s ? strlen(s) : 0, i = 0;
  while (i < n && isdigit((unsigned char)s[i])) i++;
  putn(&b, 4, 0x1D, 'k', 73, 0);
  if (n && i == n && n % 2 == 0)
  {
    put(&b, "{C", 2);
    for (i = 0; i < n; i += 2) put1(&b, (s[i] - '0') * 10 + s[i + 1] - '0');
  }
  else
  {
    put(&b, "{B", 2);
    put(&b, s, n);
  }
  b.d[3] = (unsigned char)(b.n - 4);
  return send_buf(h, &b);
}

int CP_Pos_PrintQRCode(uintptr_t h, int version, int ecc, const char *s)
{
  buf_t b = { 0 };
  qrcode(&b, version, ecc, s);
  return send_buf(h, &b);
}

/* GS ( k: cn is 49 for QR Code, 48 for PDF417; m, where not -1, is the byte before the data. */
static void gsk(buf_t *b, int cn, int fn, int m, const void *d, size_t n)
{
  putn(b, 3, 0x1D, '(', 'k');
  put16(b, (int)n + 2 + (m >= 0));
  putn(b, 2, cn, fn);
  if (m >= 0) put1(b, m);
  put(b, d, n);
}

int CP_Pos_PrintQRCodeUseEpsonCmd(uintptr_t h, int unit, int ecc, const char *s)
{
  buf_t b = { 0 };
  gsk(&b, 49, 65, 50, "", 1);
  gsk(&b, 49, 67, unit, NULL, 0);
  gsk(&b, 49, 69, 47 + ecc, NULL, 0);
  gsk(&b, 49, 80, 48, s, s ? strlen(s) : 0);
  gsk(&b, 49, 81, 48, NULL, 0);
  return send_buf(h, &b);
}

int CP_Pos_PrintPDF417BarcodeUseEpsonCmd(uintptr_t h, int columns, int rows, int unit, int row_height, int ecc, int mode, const char *s)
{
  buf_t b = { 0 };
  unsigned char level = (unsigned char)ecc;
  gsk(&b, 48, 65, columns, NULL, 0);
  gsk(&b, 48, 66, rows, NULL, 0);
  gsk(&b, 48, 67, unit, NULL, 0);
  gsk(&b, 48, 68, row_height, NULL, 0);
  gsk(&b, 48, 69, 48, &level, 1);
  gsk(&b, 48, 70, mode, NULL, 0);
  gsk(&b, 48, 80, 48, s, s ? strlen(s) : 0);
  gsk(&b, 48, 81, 48, NULL, 0);
  return send_buf(h, &b);
}

/* ---- black-and-white rasters ---- */
typedef struct { int w, h, bpr; unsigned char *d; } raster;

static raster rnew(int w, int h)
{
  raster r = { w, h, (w + 7) / 8, NULL };
  if (w > 0 && h > 0) r.d = calloc((size_t)r.bpr * h, 1);
  return r;
}

static void rset(raster *r, int x, int y)
{
  if (x >= 0 && y >= 0 && x < r->w && y < r->h) r->d[y * r->bpr + x / 8] |= 0x80 >> (x % 8);
}

/* Sends a raster and frees it: mode 0 as it is, 1 at x and y in page mode, 2 as a label image. */
static int out_raster(uintptr_t h, int mode, int x, int y, raster r)
{
  buf_t b = { 0 };
  size_t n = (size_t)r.bpr * r.h;
  if (!r.d) return -1;
  if (mode == 2) own(&b, "LABEL.IMAGE %d %d %d %d %zu", x, y, r.w, r.h, n);
  else
  {
    if (mode == 1) page_pos(&b, x, y);
    putn(&b, 4, 0x1D, 'v', '0', 0);
    put16(&b, r.bpr);
    put16(&b, r.h);
  }
  put(&b, r.d, n);
  free(r.d);
  return send_buf(h, &b);
}

static QRcode *qr(const char *s, size_t n, int version, int ecc)
{
  int level = ecc < 1 ? 0 : ecc > 4 ? 3 : ecc - 1;
  return s ? QRcode_encodeData((int)n, (const unsigned char *)s, version < 0 ? 0 : version, (QRecLevel)level) : NULL;
}

static void qr_paint(raster *r, const QRcode *q, int x0, int unit)
{
  for (int y = 0; y < q->width * unit; y++)
    for (int x = 0; x < q->width * unit; x++)
      if (q->data[y / unit * q->width + x / unit] & 1) rset(r, x0 + x, y);
}

int CP_Pos_PrintQRCodeUseImageCmd(uintptr_t h, const char *s, int version, int unit, int ecc, int compression)
{
  (void)compression;
  QRcode *q = qr(s, s ? strlen(s) : 0, version, ecc);
  if (!q) return -1;
  unit = unit < 1 ? 1 : unit;
  raster r = rnew(q->width * unit, q->width * unit);
  qr_paint(&r, q, 0, unit);
  QRcode_free(q);
  return out_raster(h, 0, 0, 0, r);
}

int CP_Pos_PrintDoubleQRCode(uintptr_t h, int unit, int x1, int v1, int e1, const char *s1, int x2, int v2, int e2, const char *s2)
{
  QRcode *a = qr(s1, s1 ? strlen(s1) : 0, v1, e1), *c = qr(s2, s2 ? strlen(s2) : 0, v2, e2);
  int ok = a && c;
  unit = unit < 1 ? 1 : unit;
  raster r = { 0 };
  if (ok)
  {
    int wa = a->width * unit, wc = c->width * unit;
    r = rnew(x1 + wa > x2 + wc ? x1 + wa : x2 + wc, wa > wc ? wa : wc);
    qr_paint(&r, a, x1, unit);
    qr_paint(&r, c, x2, unit);
  }
  QRcode_free(a);
  QRcode_free(c);
  return out_raster(h, 0, 0, 0, r);
}

/* ---- images ---- */
/* Gray, 0 black to 255 white, laid over white paper by its alpha. */
static int luma(int r, int g, int b, int a)
{
  int y = (299 * r + 587 * g + 114 * b) / 1000;
  return 255 - (255 - y) * a / 255;
}

/* Scales gray pixels (nearest) and makes them black and white; frees g. */
static raster binarize(unsigned char *g, int w, int h, int dw, int dh, int method)
{
  static const int bayer[4][4] = { { 0, 8, 2, 10 }, { 12, 4, 14, 6 }, { 3, 11, 1, 9 }, { 15, 7, 13, 5 } };
  raster r = rnew(dw, dh);
  int *v = r.d ? malloc(sizeof(int) * dw * dh) : NULL;
  for (int i = 0; v && i < dw * dh; i++) v[i] = g[(long long)(i / dw) * h / dh * w + (long long)(i % dw) * w / dw];
  for (int y = 0; v && y < dh; y++)
    for (int x = 0; x < dw; x++)
    {
      int i = y * dw + x, old = v[i];
      if (method == 2)
      {
        int e = old < 128 ? old : old - 255;
        if (x + 1 < dw) v[i + 1] += e * 7 / 16;
        if (y + 1 < dh && x > 0) v[i + dw - 1] += e * 3 / 16;
        if (y + 1 < dh) v[i + dw] += e * 5 / 16;
        if (y + 1 < dh && x + 1 < dw) v[i + dw + 1] += e / 16;
      }
      if (old < (method == 0 ? bayer[y % 4][x % 4] * 16 + 8 : 128)) rset(&r, x, y);
    }
  free(v);
  free(g);
  return r;
}

/* From an image file or its bytes, decoded by stb_image. */
static raster decoded(const char *file, const unsigned char *data, int size, int dw, int dh, int method)
{
  int w, h, c;
  unsigned char *px = file ? stbi_load(file, &w, &h, &c, 4) : data && size > 0 ? stbi_load_from_memory(data, size, &w, &h, &c, 4) : NULL;
  if (!px) return (raster){ 0 };
  unsigned char *g = malloc((size_t)w * h);
  for (long long i = 0; i < (long long)w * h; i++) g[i] = (unsigned char)luma(px[4 * i], px[4 * i + 1], px[4 * i + 2], px[4 * i + 3]);
  stbi_image_free(px);
  return binarize(g, w, h, dw, dh, method);
}

/* From pixels in one of the CP_ImagePixelsFormat_* layouts, rows stride bytes apart. */
static raster pixels(const unsigned char *d, int len, int w, int h, int stride, int format, int method)
{
  static const signed char at[10][4] = { { 0 }, { 0 }, { 0 }, { 0 }, { 0, 1, 2, -1 }, { 2, 1, 0, -1 }, { 1, 2, 3, 0 }, { 0, 1, 2, 3 }, { 3, 2, 1, 0 }, { 2, 1, 0, 3 } };
  int bpp = format <= 2 ? 0 : format == 3 ? 1 : format <= 5 ? 3 : 4;
  int row = bpp ? w * bpp : (w + 7) / 8;
  if (!d || format < 1 || format > 9 || w <= 0 || h <= 0 || stride < row || (long long)stride * (h - 1) + row > len) return (raster){ 0 };
  unsigned char *g = malloc((size_t)w * h);
  for (int y = 0; y < h; y++)
    for (int x = 0; x < w; x++)
    {
      const unsigned char *p = d + (size_t)y * stride, *q = p + x * bpp;
      const signed char *o = at[format];
      int v = format == 1 ? (p[x / 8] >> (7 - x % 8) & 1 ? 0 : 255)
            : format == 2 ? (p[x / 8] >> (x % 8) & 1 ? 0 : 255)
            : format == 3 ? p[x]
            : luma(q[o[0]], q[o[1]], q[o[2]], o[3] < 0 ? 255 : q[o[3]]);
      g[y * w + x] = (unsigned char)v;
    }
  return binarize(g, w, h, w, h, method);
}

int CP_Pos_PrintRasterImageFromFile(uintptr_t h, int dstw, int dsth, const char *file, int method, int compression)
{
  (void)compression;
  return out_raster(h, 0, 0, 0, decoded(file, NULL, 0, dstw, dsth, method));
}

int CP_Pos_PrintRasterImageFromData(uintptr_t h, int dstw, int dsth, const unsigned char *data, int size, int method, int compression)
{
  (void)compression;
  return out_raster(h, 0, 0, 0, decoded(NULL, data, size, dstw, dsth, method));
}

int CP_Pos_PrintRasterImageFromPixels(uintptr_t h, const unsigned char *d, int len, int w, int hh, int stride, int format, int method, int compression)
{
  (void)compression;
  return out_raster(h, 0, 0, 0, pixels(d, len, w, hh, stride, format, method));
}

/* Horizontal lines as raster rows as wide as the rightmost end, thick rows high. */
static int hlines(uintptr_t h, int n, const int *start, const int *end, int thick)
{
  int w = 0;
  for (int i = 0; start && end && i < n; i++)
    if ((start[i] > end[i] ? start[i] : end[i]) >= w) w = (start[i] > end[i] ? start[i] : end[i]) + 1;
  raster r = rnew(w, thick);
  for (int i = 0; r.d && i < n; i++)
    for (int x = start[i] < end[i] ? start[i] : end[i]; x <= start[i] || x <= end[i]; x++)
      for (int y = 0; y < thick; y++) rset(&r, x, y);
  return out_raster(h, 0, 0, 0, r);
}

int CP_Pos_PrintHorizontalLine(uintptr_t h, int start, int end) { return hlines(h, 1, &start, &end, 1); }
int CP_Pos_PrintHorizontalLineSpecifyThickness(uintptr_t h, int start, int end, int thick) { return hlines(h, 1, &start, &end, thick); }
int CP_Pos_PrintMultipleHorizontalLinesAtOneRow(uintptr_t h, int n, const int *start, const int *end) { return hlines(h, n, start, end, 1); }

/* ---- page mode ---- */
static void page_pos(buf_t *b, int x, int y)
{
  if (x >= 0) putn(b, 4, 0x1B, '$', x & 255, x >> 8 & 255);
  else putn(b, 3, 0x1B, 'a', -x - 1);
  if (y >= 0) putn(b, 4, 0x1D, '$', y & 255, y >> 8 & 255);
}

static void page_area(buf_t *b, int x, int y, int w, int h)
{
  putn(b, 2, 0x1B, 'W');
  put16(b, x);
  put16(b, y);
  put16(b, w);
  put16(b, h);
}

int CP_Page_SelectPageMode(uintptr_t h) { return sendn(h, 2, 0x1B, 'L'); }
int CP_Page_ExitPageMode(uintptr_t h) { return sendn(h, 2, 0x1B, 'S'); }
int CP_Page_PrintPage(uintptr_t h) { return sendn(h, 2, 0x1B, 0x0C); }
int CP_Page_ClearPage(uintptr_t h) { return sendn(h, 1, 0x18); }
int CP_Page_SetPageDrawDirection(uintptr_t h, int n) { return sendn(h, 3, 0x1B, 'T', n); }

int CP_Page_SelectPageModeEx(uintptr_t h, int hunit, int vunit, int x, int y, int w, int hh)
{
  buf_t b = { 0 };
  putn(&b, 6, 0x1D, 'P', hunit, vunit, 0x1B, 'L');
  page_area(&b, x, y, w, hh);
  return send_buf(h, &b);
}

int CP_Page_SetPageArea(uintptr_t h, int x, int y, int w, int hh)
{
  buf_t b = { 0 };
  page_area(&b, x, y, w, hh);
  return send_buf(h, &b);
}

int CP_Page_DrawRect(uintptr_t h, int x, int y, int w, int hh, int color) { return OWN(h, "RECT %d %d %d %d %d", x, y, w, hh, color); }
int CP_Page_DrawBox(uintptr_t h, int x, int y, int w, int hh, int bw, int bc) { return OWN(h, "BOX %d %d %d %d %d %d", x, y, w, hh, bw, bc); }

int CP_Page_DrawText(uintptr_t h, int x, int y, const char *s) { return send_text(h, 1, x, y, s, NULL); }

int CP_Page_DrawTextInUTF8(uintptr_t h, int x, int y, const uint16_t *s) { return send_text(h, 1, x, y, s, "UTF-8"); }
int CP_Page_DrawTextInGBK(uintptr_t h, int x, int y, const uint16_t *s) { return send_text(h, 1, x, y, s, "GBK"); }
int CP_Page_DrawTextInBIG5(uintptr_t h, int x, int y, const uint16_t *s) { return send_text(h, 1, x, y, s, "BIG5"); }
int CP_Page_DrawTextInShiftJIS(uintptr_t h, int x, int y, const uint16_t *s) { return send_text(h, 1, x, y, s, "SHIFT_JIS"); }
int CP_Page_DrawTextInEUCKR(uintptr_t h, int x, int y, const uint16_t *s) { return send_text(h, 1, x, y, s, "EUC-KR"); }

int CP_Page_DrawBarcode(uintptr_t h, int x, int y, int type, const char *s)
{
  buf_t b = { 0 };
  page_pos(&b, x, y);
  barcode(&b, type, s);
  return send_buf(h, &b);
}

int CP_Page_DrawQRCode(uintptr_t h, int x, int y, int version, int ecc, const char *s)
{
  buf_t b = { 0 };
  page_pos(&b, x, y);
  qrcode(&b, version, ecc, s);
  return send_buf(h, &b);
}

int CP_Page_DrawRasterImageFromFile(uintptr_t h, int x, int y, int dstw, int dsth, const char *file, int method)
{
  return out_raster(h, 1, x, y, decoded(file, NULL, 0, dstw, dsth, method));
}

int CP_Page_DrawRasterImageFromData(uintptr_t h, int x, int y, int dstw, int dsth, const unsigned char *data, int size, int method)
{
  return out_raster(h, 1, x, y, decoded(NULL, data, size, dstw, dsth, method));
}

int CP_Page_DrawRasterImageFromPixels(uintptr_t h, int x, int y, const unsigned char *d, int len, int w, int hh, int stride, int format, int method)
{
  return out_raster(h, 1, x, y, pixels(d, len, w, hh, stride, format, method));
}

/* ---- black-mark paper ---- */
static int mark_position(uintptr_t h, int a, int n)
{
  int m = n < 0, v = n < 0 ? -n : n;
  return sendn(h, 9, 0x1D, '(', 'F', 4, 0, a, m, v & 255, v >> 8 & 255);
}

int CP_BlackMark_EnableBlackMarkMode(uintptr_t h) { return OWN(h, "BLACKMARK 1"); }
int CP_BlackMark_DisableBlackMarkMode(uintptr_t h) { return OWN(h, "BLACKMARK 0"); }
int CP_BlackMark_SetBlackMarkMaxFindLength(uintptr_t h, int n) { return OWN(h, "BLACKMARK.MAXFIND %d", n); }
int CP_BlackMark_FindNextBlackMark(uintptr_t h) { return sendn(h, 2, 0x1D, 0x0C); }
int CP_BlackMark_SetBlackMarkPaperPrintPosition(uintptr_t h, int n) { return mark_position(h, 1, n); }
int CP_BlackMark_SetBlackMarkPaperCutPosition(uintptr_t h, int n) { return mark_position(h, 2, n); }
int CP_BlackMark_FullCutBlackMarkPaper(uintptr_t h) { return sendn(h, 4, 0x1D, 'V', 65, 0); }
int CP_BlackMark_HalfCutBlackMarkPaper(uintptr_t h) { return sendn(h, 4, 0x1D, 'V', 66, 0); }

/* ---- label mode ---- */
int CP_Label_EnableLabelMode(uintptr_t h) { return OWN(h, "LABEL.MODE 1"); }
int CP_Label_DisableLabelMode(uintptr_t h) { return OWN(h, "LABEL.MODE 0"); }
int CP_Label_CalibrateLabel(uintptr_t h) { return OWN(h, "LABEL.CALIBRATE"); }
int CP_Label_FeedLabel(uintptr_t h) { return OWN(h, "LABEL.FEED"); }
int CP_Label_BackPaperToPrintPosition(uintptr_t h) { return OWN(h, "LABEL.BACK"); }
int CP_Label_FeedPaperToTearPosition(uintptr_t h) { return OWN(h, "LABEL.TEAR"); }
int CP_Label_PageBegin(uintptr_t h, int x, int y, int w, int hh, int rotation) { return OWN(h, "LABEL.BEGIN %d %d %d %d %d", x, y, w, hh, rotation); }
int CP_Label_PagePrint(uintptr_t h, int copies) { return OWN(h, "LABEL.PRINT %d", copies); }
int CP_Label_DrawLine(uintptr_t h, int x1, int y1, int x2, int y2, int w, int color) { return OWN(h, "LABEL.LINE %d %d %d %d %d %d", x1, y1, x2, y2, w, color); }
int CP_Label_DrawRect(uintptr_t h, int x, int y, int w, int hh, int color) { return OWN(h, "LABEL.RECT %d %d %d %d %d", x, y, w, hh, color); }
int CP_Label_DrawBox(uintptr_t h, int x, int y, int w, int hh, int bw, int bc) { return OWN(h, "LABEL.BOX %d %d %d %d %d %d", x, y, w, hh, bw, bc); }

/* An own command whose last argument counts the data that follows it. */
static int own_data(uintptr_t h, const void *d, size_t n, const char *fmt, ...)
{
  char s[512];
  buf_t b = { 0 };
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(s, sizeof s, fmt, ap);
  va_end(ap);
  own(&b, "%s %zu", s, n);
  put(&b, d, n);
  return send_buf(h, &b);
}

/* Label text: from the binding's UTF-8 as it comes (enc NULL), or UTF-16 into enc. */
static int label_text(uintptr_t h, int x, int y, int font, int style, const void *s, const char *enc)
{
  buf_t t = { 0 };
  if (enc ? conv(&t, s, enc) : !s)
  {
    free(t.d);
    return -1;
  }
  if (!enc) put(&t, s, strlen(s));
  int r = own_data(h, t.d, t.n, "LABEL.TEXT %d %d %d %d", x, y, font, style);
  free(t.d);
  return r;
}

int CP_Label_DrawText(uintptr_t h, int x, int y, int font, int style, const char *s) { return label_text(h, x, y, font, style, s, NULL); }
int CP_Label_DrawTextInUTF8(uintptr_t h, int x, int y, int font, int style, const uint16_t *s) { return label_text(h, x, y, font, style, s, "UTF-8"); }
int CP_Label_DrawTextInGBK(uintptr_t h, int x, int y, int font, int style, const uint16_t *s) { return label_text(h, x, y, font, style, s, "GBK"); }

int CP_Label_DrawBarcode(uintptr_t h, int x, int y, int type, int textpos, int height, int unit, int rotation, const char *s)
{
  return own_data(h, s, s ? strlen(s) : 0, "LABEL.BARCODE %d %d %d %d %d %d %d", x, y, type, textpos, height, unit, rotation);
}

int CP_Label_DrawQRCodeInBytes(uintptr_t h, int x, int y, int version, int ecc, int unit, int rotation, const unsigned char *d, int n)
{
  if (!d || n < 0) return -1;
  return own_data(h, d, (size_t)n, "LABEL.QRCODE %d %d %d %d %d %d", x, y, version, ecc, unit, rotation);
}

int CP_Label_DrawQRCode(uintptr_t h, int x, int y, int version, int ecc, int unit, int rotation, const char *s)
{
  return CP_Label_DrawQRCodeInBytes(h, x, y, version, ecc, unit, rotation, (const unsigned char *)s, s ? (int)strlen(s) : -1);
}

int CP_Label_DrawQRCodeInUTF8(uintptr_t h, int x, int y, int version, int ecc, int unit, int rotation, const uint16_t *s)
{
  buf_t t = { 0 };
  int r = conv(&t, s, "UTF-8") ? -1 : CP_Label_DrawQRCodeInBytes(h, x, y, version, ecc, unit, rotation, t.d ? t.d : (const unsigned char *)"", (int)t.n);
  free(t.d);
  return r;
}

int CP_Label_DrawPDF417Code(uintptr_t h, int x, int y, int columns, int aspect, int ecc, int unit, int rotation, const char *s)
{
  return own_data(h, s, s ? strlen(s) : 0, "LABEL.PDF417 %d %d %d %d %d %d %d", x, y, columns, aspect, ecc, unit, rotation);
}

int CP_Label_DrawImageFromFile(uintptr_t h, int x, int y, int dstw, int dsth, const char *file, int method, int compression)
{
  (void)compression;
  return out_raster(h, 2, x, y, decoded(file, NULL, 0, dstw, dsth, method));
}

int CP_Label_DrawImageFromData(uintptr_t h, int x, int y, int dstw, int dsth, const unsigned char *data, int size, int method, int compression)
{
  (void)compression;
  return out_raster(h, 2, x, y, decoded(NULL, data, size, dstw, dsth, method));
}

int CP_Label_DrawImageFromPixels(uintptr_t h, int x, int y, const unsigned char *d, int len, int w, int hh, int stride, int format, int method, int compression)
{
  (void)compression;
  return out_raster(h, 2, x, y, pixels(d, len, w, hh, stride, format, method));
}

/* ---- printer configuration ---- */
int CP_Proto_QueryBatteryLevel(uintptr_t h, int timeout)
{
  char a[256];
  int level;
  const char *v = ask_own(h, "BATTERY", timeout, a, sizeof a);
  return v && sscanf(v, "%d", &level) == 1 ? level : -1;
}

int CP_Proto_QuerySerialNumber(uintptr_t h, char *buffer, int count, int timeout)
{
  return ask_id(h, 68, buffer, count, timeout);
}

static int two_strings(uintptr_t h, const char *name, const char *a, const char *c)
{
  buf_t b = { 0 };
  size_t na = a ? strlen(a) : 0, nc = c ? strlen(c) : 0;
  own(&b, "%s %zu %zu", name, na, nc);
  put(&b, a, na);
  put(&b, c, nc);
  return send_buf(h, &b);
}

int CP_Proto_SetSystemNameAndSerialNumber(uintptr_t h, const char *name, const char *serial) { return two_strings(h, "SYSTEM", name, serial); }
int CP_Proto_SetBluetoothNameAndPassword(uintptr_t h, const char *name, const char *password) { return two_strings(h, "BLUETOOTH", name, password); }

int CP_Proto_SetPTPBasicParameters(uintptr_t h, int baudrate, int codepage, int density, int font, int linefeed, int idle, int poweroff, int maxfeed, int pagelength)
{
  return OWN(h, "PTP %d %d %d %d %d %d %d %d %d", baudrate, codepage, density, font, linefeed, idle, poweroff, maxfeed, pagelength);
}

int CP_Settings_Hardware_SetPrintSpeed(uintptr_t h, int n) { return OWN(h, "HWSPEED %d", n); }
