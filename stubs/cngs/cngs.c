/*
 * Stands in for the online-service SDK's native library, which the player links in and the CNGS*
 * wrappers reach through [DllImport("__Internal")]. The service and its server are not rebuilt:
 * this keeps in memory what the game puts in (content files, users, presence, message queues,
 * messages, remote-user lists, notify functors, push details, attributes) and gives it back.
 * Only the functions the managed code calls, and the SDK's own creators and readers of what they
 * keep that a test needs. At the end, the host API (not the SDK's): what the server side and the
 * device hold.
 *
 * Marshalling: a C# bool is a 4-byte int; a returned string is freed by the caller, so it is a
 * heap copy.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static char *copy(const char *text)
{
	return text ? strdup(text) : NULL;
}

static void replace(char **field, const char *text)
{
	free(*field);
	*field = copy(text);
}

/* ---- Stored blocks: content files by owner and file name, presence by avatar ---- */

typedef struct entry {
	int owner;
	char *name;
	unsigned char *data;
	int length;
	struct entry *next;
} entry;

static entry *find(entry *list, int owner, const char *name)
{
	for (; list; list = list->next)
		if (list->owner == owner && strcmp(list->name, name) == 0)
			return list;
	return NULL;
}

static void put(entry **list, int owner, const char *name, const void *data, int length)
{
	entry *e = find(*list, owner, name);
	if (!e) {
		e = calloc(1, sizeof(entry));
		e->owner = owner;
		e->name = copy(name);
		e->next = *list;
		*list = e;
	}
	free(e->data);
	e->data = malloc(length > 0 ? length : 1);
	memcpy(e->data, data, length);
	e->length = length;
}

static void drop(entry **list, int owner, const char *name)
{
	for (; *list; list = &(*list)->next)
		if ((*list)->owner == owner && strcmp((*list)->name, name) == 0) {
			entry *e = *list;
			*list = e->next;
			free(e->name);
			free(e->data);
			free(e);
			return;
		}
}

/* ---- Content manager: one per game ---- */

enum { CMS_IDLE = 3, CMS_LOCK = 4 };
enum { SELF = -1 }; /* owner of the local player's own files; friends are owned by their id */

static entry *files;
static unsigned char *response; /* the last file downloaded */
static int responseLength;
static int locked;

static void load(int owner, const char *filename)
{
	entry *e = find(files, owner, filename);
	responseLength = e ? e->length : 0;
	response = realloc(response, responseLength + 1);
	if (e)
		memcpy(response, e->data, responseLength);
}

void CNGSContentManager_UploadContent(const char *filename, const unsigned char *data, int length)
{
	put(&files, SELF, filename, data, length);
}

void CNGSContentManager_GetContentSelf(const char *filename)
{
	load(SELF, filename);
}

void CNGSContentManager_GetContentFriend(int friendId, const char *filename)
{
	load(friendId, filename);
}

int CNGSContentManager_GetResponseLength(void)
{
	return responseLength;
}

void CNGSContentManager_GetResponseData(unsigned char *data)
{
	memcpy(data, response, responseLength);
}

void CNGSContentManager_DeleteContent(const char *filename)
{
	drop(&files, SELF, filename);
}

int CNGSContentManager_getContentManagerStatus(void)
{
	return locked ? CMS_LOCK : CMS_IDLE;
}

void CNGSContentManager_Lock(void)
{
	locked = 1;
}

void CNGSContentManager_Unlock(void)
{
	locked = 0;
}

/* ---- The connection-status object that reports to connection delegates ---- */

static int connectionStatus;

int CNGSGetObjectPtrForDelegate(void *object, int delegateObject, void **objectPtr)
{
	*objectPtr = &connectionStatus;
	return 0; /* CNGS_NO_ERROR */
}

/* ---- Users: credentials, logins per social network, message queue, presence ---- */

enum { SESSION_CREDENTIALS = 1, SAVED_CREDENTIALS = 2 };

typedef struct user {
	int avatarId;
	unsigned networks; /* bit snType: logged in to that social network */
	int credentials;
	void *messageQueue;
	char *status;      /* presence text as this object last had it */
} user;

static entry *presence; /* the server's presence text per avatar */

void NGSLocalUser_Logout(user *u, int snType)
{
	u->networks &= ~(1u << snType);
}

int NGSLocalUser_IsAuthenticated(user *u, int snType)
{
	return (u->networks >> snType) & 1;
}

void NGSLocalUser_ResetCredentials(user *u, int deleteSavedCredentials)
{
	u->credentials &= deleteSavedCredentials ? 0 : SAVED_CREDENTIALS;
}

/* A fresh signed-out user; only ResetCredentials deletes the saved credentials. */
void NGSLocalUser_Reset(user *u)
{
	u->networks = 0;
	u->credentials &= SAVED_CREDENTIALS;
	u->messageQueue = NULL;
	replace(&u->status, NULL);
}

void NGSLocalUser_SetMessageQueue(user *u, void *messageQueue)
{
	u->messageQueue = messageQueue;
}

void *NGSLocalUser_GetMessageQueue(user *u)
{
	return u->messageQueue;
}

void NGSLocalUser_PresenceSetStatus(user *u, const char *status)
{
	replace(&u->status, status);
	put(&presence, u->avatarId, "", status, (int)strlen(status) + 1);
}

void NGSRemoteUser_PresenceRefreshStatus(user *u)
{
	entry *e = find(presence, u->avatarId, "");
	replace(&u->status, e ? (const char *)e->data : NULL);
}

/* Writes the status (cut to buflen) and returns its length. */
uint64_t NGSRemoteUser_PresenceGetStatus(user *u, char *out, int buflen)
{
	const char *status = u->status ? u->status : "";
	strncpy(out, status, buflen - 1);
	out[buflen - 1] = 0;
	return strlen(status);
}

/* ---- Remote-user lists ---- */

typedef struct list {
	user **users;
	int size;
} list;

list *CNGSRemoteUserList_new(void)
{
	return calloc(1, sizeof(list));
}

void CNGSRemoteUserList_addRemoteUser(list *l, user *u)
{
	l->users = realloc(l->users, (l->size + 1) * sizeof(user *));
	l->users[l->size++] = u;
}

void CNGSRemoteUserList_addRemoteUserIfNotAlreadyInList(list *l, user *u)
{
	for (int i = 0; i < l->size; i++)
		if (l->users[i] == u)
			return;
	CNGSRemoteUserList_addRemoteUser(l, u);
}

int CNGSRemoteUserList_size(list *l)
{
	return l->size;
}

user *CNGSRemoteUserList_getElementAt(list *l, int index)
{
	return index >= 0 && index < l->size ? l->users[index] : NULL;
}

/* ---- Message queues and messages ---- */

typedef struct queue {
	char *channelType;
	int64_t channelId;
	char *recipientType;
	int64_t recipientId;
} queue;

void CNGSMessageQ_Reset(queue *q, const char *channelType, int64_t channelId, const char *recipientType, int64_t recipientId)
{
	replace(&q->channelType, channelType);
	q->channelId = channelId;
	replace(&q->recipientType, recipientType);
	q->recipientId = recipientId;
}

queue *NGS_CreateMessageQueue(const char *channelType, int64_t channelId, const char *recipientType, int64_t recipientId)
{
	queue *q = calloc(1, sizeof(queue));
	CNGSMessageQ_Reset(q, channelType, channelId, recipientType, recipientId);
	return q;
}

int64_t CNGSMessageQ_GetRecipientId(queue *q)
{
	return q->recipientId;
}

typedef struct message {
	int acked;
} message;

void CNGSMessage_Ack(message *m)
{
	m->acked = 1;
}

int CNGSMessage_IsAcked(message *m)
{
	return m->acked;
}

/* ---- Notify functors: the scene object and method a callback goes to ---- */

typedef struct notify {
	char *objectName;
	char *methodName;
	char *message;
} notify;

notify *CNGSNotifyForUnity_New(void)
{
	return calloc(1, sizeof(notify));
}

void CNGSNotifyForUnity_SetCallBackHandler(notify *n, const char *objectName, const char *methodName, const char *message)
{
	replace(&n->objectName, objectName);
	replace(&n->methodName, methodName);
	replace(&n->message, message);
}

/* ---- Platform alert, push-notification details, notifications, integrity ---- */

static char *alert; /* the alert on screen */

void NGSPlatform_showGenericAlertPopup(const char *alertMessage)
{
	replace(&alert, alertMessage);
}

typedef struct pushDetails {
	char *alertMessage;
	char *buttonText;
} pushDetails;

pushDetails *CNGSPushNotificationDetails_New(const char *alertMessage, const char *buttonText)
{
	pushDetails *d = calloc(1, sizeof(pushDetails));
	d->alertMessage = copy(alertMessage);
	d->buttonText = copy(buttonText);
	return d;
}

void CNGSPushNotificationDetails_SetButtonText(pushDetails *d, const char *buttonText)
{
	replace(&d->buttonText, buttonText);
}

void CNGSPushNotificationDetails_SetAlertMessage(pushDetails *d, const char *alertMessage)
{
	replace(&d->alertMessage, alertMessage);
}

/* No notification launched the game here, so there is no payload. */
char *LocalNotification_GetPayLoad(void)
{
	return NULL;
}

char *PushNotification_GetPayLoad(void)
{
	return NULL;
}

static int pushEnabled;

void PushNotification_ToggleEnable(int enable)
{
	pushEnabled = enable;
}

/* This machine is no jailbroken device, and this build is no encrypted store binary. */
int IsJailbroken(void)
{
	return 0;
}

int IsEncrypted(void)
{
	return 0;
}

/* ---- Attributes: a name and an array of values of one type ---- */

enum { INT64, UINT64, STRING, BLOB };
enum { NO_ERROR = 0, TYPE_MISMATCH = 3 };

typedef struct attribute {
	char *name;
	int type;
	unsigned size;
	uint64_t *numbers;
	char **strings;
	unsigned char *bytes; /* a blob: size bytes */
} attribute;

static attribute *attribute_new(const char *name, int type)
{
	attribute *a = calloc(1, sizeof(attribute));
	a->name = copy(name);
	a->type = type;
	return a;
}

attribute *CNGSAttribute_New_int64(const char *name, int64_t value)
{
	attribute *a = attribute_new(name, INT64);
	a->numbers = malloc(sizeof(uint64_t));
	a->numbers[0] = (uint64_t)value;
	a->size = 1;
	return a;
}

attribute *CNGSAttribute_New_uint64(const char *name, uint64_t value)
{
	attribute *a = CNGSAttribute_New_int64(name, (int64_t)value);
	a->type = UINT64;
	return a;
}

attribute *CNGSAttribute_New_str(const char *name, const char *value)
{
	attribute *a = attribute_new(name, STRING);
	a->strings = malloc(sizeof(char *));
	a->strings[0] = copy(value);
	a->size = 1;
	return a;
}

attribute *CNGSAttribute_New_encode(const char *name, const unsigned char *data, int length)
{
	attribute *a = attribute_new(name, BLOB);
	a->bytes = malloc(length > 0 ? length : 1);
	memcpy(a->bytes, data, length);
	a->size = length;
	return a;
}

int CNGSAttribute_UpdateString(attribute *a, const char *value, unsigned index)
{
	if (a->type != STRING)
		return TYPE_MISMATCH;
	if (index >= a->size) {
		a->strings = realloc(a->strings, (index + 1) * sizeof(char *));
		memset(a->strings + a->size, 0, (index + 1 - a->size) * sizeof(char *));
		a->size = index + 1;
	}
	replace(&a->strings[index], value);
	return NO_ERROR;
}

char *CNGSAttribute_getVal_string(attribute *a, unsigned index)
{
	return a->type == STRING && index < a->size ? copy(a->strings[index]) : NULL;
}

/* ---- Host API, not the SDK's: the server side and the device ---- */

/* A user the server signed in on network snType, with session and saved credentials. */
user *cngs_host_new_user(int avatarId, int snType)
{
	user *u = calloc(1, sizeof(user));
	u->avatarId = avatarId;
	u->networks = 1u << snType;
	u->credentials = SESSION_CREDENTIALS | SAVED_CREDENTIALS;
	return u;
}

int cngs_host_credentials(user *u)
{
	return u->credentials;
}

/* A file a friend uploaded from their own device. */
void cngs_host_put_content(int friendId, const char *filename, const unsigned char *data, int length)
{
	put(&files, friendId, filename, data, length);
}

/* A message the server delivered. */
message *cngs_host_new_message(void)
{
	return calloc(1, sizeof(message));
}

char *cngs_host_alert(void)
{
	return copy(alert);
}

/* field 0: object name, 1: method name, 2: message */
char *cngs_host_notify_handler(notify *n, int field)
{
	return copy(field == 0 ? n->objectName : field == 1 ? n->methodName : n->message);
}

/* field 0: alert message, 1: button text */
char *cngs_host_push_text(pushDetails *d, int field)
{
	return copy(field == 0 ? d->alertMessage : d->buttonText);
}
