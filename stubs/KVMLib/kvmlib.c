/*
 * Stand-in for KVMLib, the native library that 003_KVMControlApplication calls through KVMLibSDK (DllImport
 * "KVMLib.dll", mapped to libKVMLib.so in the program's .config): the six entry points it declares.
 * KVM_Start listens on a loopback port; for each viewer that connects it asks the program for the target
 * (the getConnectionInfo callback), connects to the target's redirection port (through the SOCKS5 proxy
 * when one is given), opens a KVM session there the way the redirection protocol opens its serial and IDE
 * sessions (start "KVMR", then the user's login), and relays the bytes both ways. Failures are reported
 * through the registered status callback. On the TLS port (16995) the session runs over a TLS client
 * connection (OpenSSL): the target's certificate is checked against the root certificate (PEM or DER) when
 * one is set, and the personal certificate (PEM with its key, opened by its password) is shown when one
 * is set; a failed handshake or check is reported as a TLS failure.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netdb.h>
#include <netinet/in.h>
#include <openssl/ssl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define FIELD 256
#define TLS_PORT 16995

#pragma pack(push, 1)
typedef struct {
	char host[FIELD];
	uint16_t host_port;
	char user[FIELD];
	char pwd[FIELD];
	char proxy[FIELD];
	uint16_t proxy_port;
	char proxy_user[FIELD];
	char proxy_pwd[FIELD];
	uint32_t clientID;
	char domain[FIELD];
} ConnectionInfo;
#pragma pack(pop)

/* The status codes of KVMLibSDK.ConnectionStatus */
enum { DISCONNECTED = 1, SESSION_MANAGER_FAILED, TLS_FAILED, SOCKS_ERROR, SOCKS_AUTH_FAILED, AUDIT_LOG_FULL,
	INVALID_PARAMETER, AUTH_FAILED, CLIENT_BUSY, UNSUPPORTED };

typedef void (*GetConnectionInfo)(ConnectionInfo *info);
typedef int (*StatusCallback)(int status, uint32_t clientID);

int KVM_Stop(void);

static GetConnectionInfo connection_info;
static StatusCallback status_callback;
static char certificates[3][FIELD];
static int listener = -1;
static uint32_t next_client = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void copy(char *to, const char *from)
{
	snprintf(to, FIELD, "%s", from ? from : "");
}

static void keep_certificates(const char *root_cert, const char *personal_cert, const char *personal_pwd)
{
	pthread_mutex_lock(&lock);
	copy(certificates[0], root_cert);
	copy(certificates[1], personal_cert);
	copy(certificates[2], personal_pwd);
	pthread_mutex_unlock(&lock);
}

/* Whether a TLS call that gave n is to be made again: it waits for more, or a signal interrupted it */
static int again(SSL *ssl, int n)
{
	int error = SSL_get_error(ssl, n);
	return error == SSL_ERROR_WANT_READ || error == SSL_ERROR_WANT_WRITE || (error == SSL_ERROR_SYSCALL && errno == EINTR);
}

/* Sends (out) or receives some bytes, through TLS when the connection has it */
static ssize_t transfer(int fd, SSL *ssl, void *data, size_t size, int out)
{
	int n;
	if (!ssl)
		return out ? send(fd, data, size, MSG_NOSIGNAL) : recv(fd, data, size, 0);
	n = out ? SSL_write(ssl, data, size) : SSL_read(ssl, data, size);
	if (n > 0)
		return n;
	errno = again(ssl, n) ? EINTR : EIO;
	return SSL_get_error(ssl, n) == SSL_ERROR_ZERO_RETURN ? 0 : -1;
}

static void report(int status, uint32_t client)
{
	if (status_callback)
		status_callback(status, client);
}

static int write_all(int fd, SSL *ssl, const void *data, size_t size)
{
	const char *p = data;
	while (size > 0) {
		ssize_t n = transfer(fd, ssl, (void *)p, size, 1);
		if (n < 0 && errno == EINTR)
			continue;
		if (n <= 0)
			return -1;
		p += n;
		size -= n;
	}
	return 0;
}

static int read_all(int fd, SSL *ssl, void *data, size_t size)
{
	char *p = data;
	while (size > 0) {
		ssize_t n = transfer(fd, ssl, p, size, 0);
		if (n < 0 && errno == EINTR)
			continue;
		if (n <= 0)
			return -1;
		p += n;
		size -= n;
	}
	return 0;
}

static int connect_to(const char *host, uint16_t port)
{
	struct addrinfo hints = { 0 }, *found;
	char service[8];
	int fd;
	hints.ai_socktype = SOCK_STREAM;
	snprintf(service, sizeof service, "%u", port);
	if (getaddrinfo(host, service, &hints, &found) != 0)
		return -1;
	fd = socket(found->ai_family, SOCK_STREAM, 0);
	if (fd >= 0 && connect(fd, found->ai_addr, found->ai_addrlen) != 0) {
		close(fd);
		fd = -1;
	}
	freeaddrinfo(found);
	return fd;
}

/* A SOCKS5 CONNECT to the target, with the user's login when the proxy asks for one; returns 0 or a status */
static int socks(int fd, const ConnectionInfo *info)
{
	unsigned char request[FIELD * 2 + 8], reply[FIELD + 8];
	size_t host = strlen(info->host), user = strlen(info->proxy_user), pwd = strlen(info->proxy_pwd);
	if (write_all(fd, NULL, "\x05\x02\x00\x02", 4) || read_all(fd, NULL, reply, 2) || reply[0] != 5)
		return SOCKS_ERROR;
	if (reply[1] == 2) {
		request[0] = 1;
		request[1] = user;
		memcpy(request + 2, info->proxy_user, user);
		request[2 + user] = pwd;
		memcpy(request + 3 + user, info->proxy_pwd, pwd);
		if (write_all(fd, NULL, request, 3 + user + pwd) || read_all(fd, NULL, reply, 2) || reply[1] != 0)
			return SOCKS_AUTH_FAILED;
	} else if (reply[1] != 0) {
		return SOCKS_ERROR;
	}
	memcpy(request, "\x05\x01\x00\x03", 4);
	request[4] = host;
	memcpy(request + 5, info->host, host);
	request[5 + host] = info->host_port >> 8;
	request[6 + host] = info->host_port & 0xff;
	if (write_all(fd, NULL, request, 7 + host) || read_all(fd, NULL, reply, 4) || reply[1] != 0)
		return SOCKS_ERROR;
	if (read_all(fd, NULL, reply, reply[3] == 1 ? 6 : reply[3] == 4 ? 18 : 1))
		return SOCKS_ERROR;
	if (reply[3] == 3 && read_all(fd, NULL, reply, reply[0] + 2))
		return SOCKS_ERROR;
	return 0;
}

/* Starts the KVM session on the redirection port and logs in; returns 0 or a status */
static int open_session(int fd, SSL *ssl, const ConnectionInfo *info)
{
	unsigned char message[FIELD * 2 + 16], reply[8];
	size_t user = strlen(info->user), pwd = strlen(info->pwd);
	uint32_t length = 2 + user + pwd;
	if (write_all(fd, ssl, "\x10\x00\x00\x00KVMR", 8) || read_all(fd, ssl, reply, 8))
		return DISCONNECTED;
	if (reply[0] != 0x11 || reply[1] != 0)
		return UNSUPPORTED;
	memcpy(message, "\x13\x00\x00\x00\x01", 5);
	memcpy(message + 5, &length, 4);
	message[9] = user;
	memcpy(message + 10, info->user, user);
	message[10 + user] = pwd;
	memcpy(message + 11 + user, info->pwd, pwd);
	if (write_all(fd, ssl, message, 9 + length) || read_all(fd, ssl, reply, 4))
		return SESSION_MANAGER_FAILED;
	return reply[0] == 0x14 && reply[1] == 0 ? 0 : AUTH_FAILED;
}

/* The root certificate file, PEM or DER (a .cer); returns 1 when it is loaded */
static int load_root(SSL_CTX *ctx, const char *path)
{
	FILE *file;
	X509 *cert;
	int loaded;
	if (SSL_CTX_load_verify_locations(ctx, path, NULL) == 1)
		return 1;
	if (!(file = fopen(path, "rb")))
		return 0;
	cert = d2i_X509_fp(file, NULL);
	fclose(file);
	loaded = cert && X509_STORE_add_cert(SSL_CTX_get_cert_store(ctx), cert) == 1;
	X509_free(cert);
	return loaded;
}

/* A TLS client on the connection, with the certificates the program handed in; NULL when it fails */
static SSL *start_tls(int fd)
{
	char root[FIELD], personal[FIELD], pwd[FIELD];
	SSL_CTX *ctx = SSL_CTX_new(TLS_client_method());
	SSL *ssl = NULL;
	int n;
	pthread_mutex_lock(&lock);
	copy(root, certificates[0]);
	copy(personal, certificates[1]);
	copy(pwd, certificates[2]);
	pthread_mutex_unlock(&lock);
	if (!ctx)
		return NULL;
	/* A record that holds no data gives back control, so the relay goes on waiting for both sides */
	SSL_CTX_clear_mode(ctx, SSL_MODE_AUTO_RETRY);
	SSL_CTX_set_default_passwd_cb_userdata(ctx, pwd);
	if ((!root[0] || load_root(ctx, root))
		&& (!personal[0] || (SSL_CTX_use_certificate_chain_file(ctx, personal) == 1 && SSL_CTX_use_PrivateKey_file(ctx, personal, SSL_FILETYPE_PEM) == 1))) {
		SSL_CTX_set_verify(ctx, root[0] ? SSL_VERIFY_PEER : SSL_VERIFY_NONE, NULL);
		ssl = SSL_new(ctx);
	}
	if (ssl && SSL_set_fd(ssl, fd) == 1) {
		while ((n = SSL_connect(ssl)) != 1 && again(ssl, n))
			;
		if (n != 1) {
			SSL_free(ssl);
			ssl = NULL;
		}
	}
	SSL_CTX_free(ctx);
	return ssl;
}

static void relay(int a, int b, SSL *ssl)
{
	char buffer[16384];
	struct pollfd fds[2] = { { a, POLLIN, 0 }, { b, POLLIN, 0 } };
	for (;;) {
		/* Bytes that TLS has read off the target's socket already go on without a wait */
		if (ssl && SSL_pending(ssl) > 0) {
			fds[0].revents = 0;
			fds[1].revents = POLLIN;
		/* The program's runtime stops and resumes threads with signals: an interrupted wait goes on */
		} else if (poll(fds, 2, -1) < 0) {
			if (errno == EINTR)
				continue;
			return;
		}
		for (int i = 0; i < 2; i++) {
			if (fds[i].revents & (POLLIN | POLLHUP | POLLERR)) {
				ssize_t n = transfer(fds[i].fd, i ? ssl : NULL, buffer, sizeof buffer, 0);
				if (n < 0 && errno == EINTR)
					continue;
				if (n <= 0 || write_all(fds[1 - i].fd, i ? NULL : ssl, buffer, n))
					return;
			}
		}
	}
}

static void *session(void *arg)
{
	int viewer = (int)(intptr_t)arg, target, status;
	SSL *ssl = NULL;
	ConnectionInfo info;
	memset(&info, 0, sizeof info);
	pthread_mutex_lock(&lock);
	info.clientID = next_client++;
	pthread_mutex_unlock(&lock);
	if (connection_info)
		connection_info(&info);
	target = info.proxy[0] ? connect_to(info.proxy, info.proxy_port) : connect_to(info.host, info.host_port);
	if (target < 0) {
		report(info.proxy[0] ? SOCKS_ERROR : DISCONNECTED, info.clientID);
		close(viewer);
		return NULL;
	}
	status = info.proxy[0] ? socks(target, &info) : 0;
	if (status == 0 && info.host_port == TLS_PORT && !(ssl = start_tls(target)))
		status = TLS_FAILED;
	if (status == 0)
		status = open_session(target, ssl, &info);
	if (status != 0)
		report(status, info.clientID);
	else
		relay(viewer, target, ssl);
	SSL_free(ssl);
	close(target);
	close(viewer);
	return NULL;
}

static void *accept_loop(void *arg)
{
	int fd = (int)(intptr_t)arg;
	for (;;) {
		pthread_t thread;
		int viewer = accept(fd, NULL, NULL);
		if (viewer < 0 && errno == EINTR)
			continue;
		if (viewer < 0)
			return NULL;
		if (pthread_create(&thread, NULL, session, (void *)(intptr_t)viewer) == 0)
			pthread_detach(thread);
		else
			close(viewer);
	}
}

int KVM_Init(const char *root_cert, const char *personal_cert, const char *personal_pwd, GetConnectionInfo info)
{
	connection_info = info;
	keep_certificates(root_cert, personal_cert, personal_pwd);
	return 0;
}

int KVM_Deinit(void)
{
	connection_info = NULL;
	return 0;
}

int KVM_SetCertificates(const char *root_cert, const char *personal_cert, const char *personal_pwd)
{
	keep_certificates(root_cert, personal_cert, personal_pwd);
	return 0;
}

int KVM_Start(uint16_t *port)
{
	struct sockaddr_in address = { 0 };
	socklen_t size = sizeof address;
	pthread_t thread;
	int fd = socket(AF_INET, SOCK_STREAM, 0);
	address.sin_family = AF_INET;
	address.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
	if (fd < 0 || bind(fd, (struct sockaddr *)&address, sizeof address) || listen(fd, 4)
		|| getsockname(fd, (struct sockaddr *)&address, &size) || pthread_create(&thread, NULL, accept_loop, (void *)(intptr_t)fd)) {
		if (fd >= 0)
			close(fd);
		return -1;
	}
	pthread_detach(thread);
	KVM_Stop();
	listener = fd;
	*port = ntohs(address.sin_port);
	return 0;
}

int KVM_Stop(void)
{
	if (listener >= 0) {
		shutdown(listener, SHUT_RDWR);
		close(listener);
		listener = -1;
	}
	return 0;
}

void KVM_RegisterStatusCallback(StatusCallback callback)
{
	status_callback = callback;
}
