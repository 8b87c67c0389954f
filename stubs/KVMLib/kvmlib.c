/*
 * Stand-in for KVMLib, the native library that 003_KVMControlApplication calls through KVMLibSDK (DllImport
 * "KVMLib.dll", mapped to libKVMLib.so in the program's .config): the six entry points it declares.
 * KVM_Start listens on a loopback port; for each viewer that connects it asks the program for the target
 * (the getConnectionInfo callback), connects to the target's redirection port (through the SOCKS5 proxy
 * when one is given), opens a KVM session there the way the redirection protocol opens its serial and IDE
 * sessions (start "KVMR", then the user's login), and relays the bytes both ways. Failures are reported
 * through the registered status callback. It speaks no TLS: a target on the TLS port (16995) is reported
 * as a TLS failure. Certificates are kept, not used.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netdb.h>
#include <netinet/in.h>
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

static void report(int status, uint32_t client)
{
	if (status_callback)
		status_callback(status, client);
}

static int write_all(int fd, const void *data, size_t size)
{
	const char *p = data;
	while (size > 0) {
		ssize_t n = send(fd, p, size, MSG_NOSIGNAL);
		if (n < 0 && errno == EINTR)
			continue;
		if (n <= 0)
			return -1;
		p += n;
		size -= n;
	}
	return 0;
}

static int read_all(int fd, void *data, size_t size)
{
	char *p = data;
	while (size > 0) {
		ssize_t n = recv(fd, p, size, 0);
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
	if (write_all(fd, "\x05\x02\x00\x02", 4) || read_all(fd, reply, 2) || reply[0] != 5)
		return SOCKS_ERROR;
	if (reply[1] == 2) {
		request[0] = 1;
		request[1] = user;
		memcpy(request + 2, info->proxy_user, user);
		request[2 + user] = pwd;
		memcpy(request + 3 + user, info->proxy_pwd, pwd);
		if (write_all(fd, request, 3 + user + pwd) || read_all(fd, reply, 2) || reply[1] != 0)
			return SOCKS_AUTH_FAILED;
	} else if (reply[1] != 0) {
		return SOCKS_ERROR;
	}
	memcpy(request, "\x05\x01\x00\x03", 4);
	request[4] = host;
	memcpy(request + 5, info->host, host);
	request[5 + host] = info->host_port >> 8;
	request[6 + host] = info->host_port & 0xff;
	if (write_all(fd, request, 7 + host) || read_all(fd, reply, 4) || reply[1] != 0)
		return SOCKS_ERROR;
	if (read_all(fd, reply, reply[3] == 1 ? 6 : reply[3] == 4 ? 18 : 1))
		return SOCKS_ERROR;
	if (reply[3] == 3 && read_all(fd, reply, reply[0] + 2))
		return SOCKS_ERROR;
	return 0;
}

/* Starts the KVM session on the redirection port and logs in; returns 0 or a status */
static int open_session(int fd, const ConnectionInfo *info)
{
	unsigned char message[FIELD * 2 + 16], reply[8];
	size_t user = strlen(info->user), pwd = strlen(info->pwd);
	uint32_t length = 2 + user + pwd;
	if (write_all(fd, "\x10\x00\x00\x00KVMR", 8) || read_all(fd, reply, 8))
		return DISCONNECTED;
	if (reply[0] != 0x11 || reply[1] != 0)
		return UNSUPPORTED;
	memcpy(message, "\x13\x00\x00\x00\x01", 5);
	memcpy(message + 5, &length, 4);
	message[9] = user;
	memcpy(message + 10, info->user, user);
	message[10 + user] = pwd;
	memcpy(message + 11 + user, info->pwd, pwd);
	if (write_all(fd, message, 9 + length) || read_all(fd, reply, 4))
		return SESSION_MANAGER_FAILED;
	return reply[0] == 0x14 && reply[1] == 0 ? 0 : AUTH_FAILED;
}

static void relay(int a, int b)
{
	char buffer[16384];
	struct pollfd fds[2] = { { a, POLLIN, 0 }, { b, POLLIN, 0 } };
	for (;;) {
		/* The program's runtime stops and resumes threads with signals: an interrupted wait goes on */
		if (poll(fds, 2, -1) < 0) {
			if (errno == EINTR)
				continue;
			return;
		}
		for (int i = 0; i < 2; i++) {
			if (fds[i].revents & (POLLIN | POLLHUP | POLLERR)) {
				ssize_t n = recv(fds[i].fd, buffer, sizeof buffer, 0);
				if (n < 0 && errno == EINTR)
					continue;
				if (n <= 0 || write_all(fds[1 - i].fd, buffer, n))
					return;
			}
		}
	}
}

static void *session(void *arg)
{
	int viewer = (int)(intptr_t)arg, target, status;
	ConnectionInfo info;
	memset(&info, 0, sizeof info);
	pthread_mutex_lock(&lock);
	info.clientID = next_client++;
	pthread_mutex_unlock(&lock);
	if (connection_info)
		connection_info(&info);
	if (info.host_port == TLS_PORT) {
		report(TLS_FAILED, info.clientID);
		close(viewer);
		return NULL;
	}
	target = info.proxy[0] ? connect_to(info.proxy, info.proxy_port) : connect_to(info.host, info.host_port);
	if (target < 0) {
		report(info.proxy[0] ? SOCKS_ERROR : DISCONNECTED, info.clientID);
		close(viewer);
		return NULL;
	}
	status = info.proxy[0] ? socks(target, &info) : 0;
	if (status == 0)
		status = open_session(target, &info);
	if (status != 0)
		report(status, info.clientID);
	else
		relay(viewer, target);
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
	copy(certificates[0], root_cert);
	copy(certificates[1], personal_cert);
	copy(certificates[2], personal_pwd);
	return 0;
}

int KVM_Deinit(void)
{
	connection_info = NULL;
	return 0;
}

int KVM_SetCertificates(const char *root_cert, const char *personal_cert, const char *personal_pwd)
{
	copy(certificates[0], root_cert);
	copy(certificates[1], personal_cert);
	copy(certificates[2], personal_pwd);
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
