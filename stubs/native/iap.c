/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: the store (Dalrovik.Platform.IAP.IAPService).
   The store keeps a ledger of this device's purchases. In the default Production mode this device
   has no store account, so a purchase does not go through (unpaid); only the caller's own
   SetPurchaseMode switches to SuccessSandbox (purchases go through, verified) or FailureSandbox
   (purchases fail verification). Every answer comes before the call returns. */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#include "device.h"

/* Dalrovik.Platform.IAP.IAPResponseCode */
enum {
	Invalid = -1,
	ProductNotFound = 2,
	LocalVerificationFailed = 7,
	ItemAlreadyOwned = 12,
	ProductDescriptionNotSet = 13,
	PurchasingUnavailable = 14,
	InternalError = 15,
	OvermindRestoreFailed = 11
};
/* IAPPurchaseMode, ProductType, ProductState */
enum { FailureSandbox = -1, Production = 0, SuccessSandbox = 1 };
enum { Consumable = 0 };
enum { VerificationSuccess = 0, VerificationFailure = 1 };

typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);
typedef void (*OnJson)(void *handle, int jsonBytesLength, const char *jsonBytes);
typedef void (*OnNames)(void *handle, int namesLength, char **names);
typedef void (*OnRestoreKey)(void *handle, const char *restoreKey);

typedef struct {
	char *name, *id;
	int type;
} Description;

typedef struct {
	char *name, *receipt;
	int state, consumed;
} Purchase;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Description *descriptions;
static int ndescriptions, described, refreshed;
static Purchase *purchases;
static int npurchases;
static int mode = Production;

static void respond(OnResponse callback, void *handle, int code, const char *message)
{
	PlatformErrorInternal error = { code, (char *)message };
	if (callback)
		callback(handle, code ? &error : NULL);
}

static Description *find(const char *name)
{
	int i;
	for (i = 0; name && i < ndescriptions; i++)
		if (!strcmp(descriptions[i].name, name))
			return &descriptions[i];
	return NULL;
}

static void free_descriptions(Description *d, int n)
{
	int i;
	for (i = 0; i < n; i++) {
		free(d[i].name);
		free(d[i].id);
	}
	free(d);
}

/* [{"1":"short name","2":"product id","3":type}, ...]; 0 on success. */
static int parse_descriptions(const char *json, Description **out, int *count)
{
	Description *d = NULL, *cur = NULL;
	char *tok, *key = NULL;
	int n = 0, is_string, depth = 0, ok = 0, expect_value = 0;
	while ((tok = device_json_next(&json, &is_string))) {
		if (!is_string && !strcmp(tok, "[") && depth == 0) {
			depth = 1;
		} else if (!is_string && !strcmp(tok, "]") && depth == 1) {
			ok = 1;
		} else if (!is_string && !strcmp(tok, "{") && depth == 1) {
			d = realloc(d, (n + 1) * sizeof *d);
			if (!d)
				abort();
			cur = &d[n++];
			memset(cur, 0, sizeof *cur);
			depth = 2;
		} else if (!is_string && !strcmp(tok, "}") && depth == 2) {
			depth = 1;
		} else if (!is_string && !strcmp(tok, ":") && depth == 2 && key) {
			expect_value = 1;
		} else if (!is_string && !strcmp(tok, ",")) {
			/* between items */
		} else if (depth == 2 && expect_value) {
			if (!strcmp(key, "1") && is_string)
				cur->name = strdup(tok);
			else if (!strcmp(key, "2") && is_string)
				cur->id = strdup(tok);
			else if (!strcmp(key, "3") && !is_string)
				cur->type = atoi(tok);
			free(key);
			key = NULL;
			expect_value = 0;
		} else if (depth == 2 && is_string && !key) {
			key = strdup(tok);
		} else {
			free(tok);
			break;
		}
		free(tok);
		if (ok)
			break;
	}
	free(key);
	for (int i = 0; ok && i < n; i++)
		if (!d[i].name || !d[i].id)
			ok = 0;
	if (!ok) {
		free_descriptions(d, n);
		return -1;
	}
	*out = d;
	*count = n;
	return 0;
}

void BFIAPSetPlatformProductDescription(OnResponse callback, void *handle, const char *jsonString)
{
	Description *d;
	int n;
	if (!jsonString || parse_descriptions(jsonString, &d, &n) < 0) {
		respond(callback, handle, InternalError, "the product description is not a list of products");
		return;
	}
	pthread_mutex_lock(&lock);
	free_descriptions(descriptions, ndescriptions);
	descriptions = d;
	ndescriptions = n;
	described = 1;
	refreshed = 0;
	pthread_mutex_unlock(&lock);
	respond(callback, handle, 0, NULL);
}

/* The store's catalogue is the described products, known once refreshed. */
void BFIAPRefreshProducts(OnResponse callback, void *handle)
{
	pthread_mutex_lock(&lock);
	refreshed = described;
	pthread_mutex_unlock(&lock);
	if (!refreshed)
		respond(callback, handle, ProductDescriptionNotSet, "SetPlatformProductDescription was not called");
	else
		respond(callback, handle, 0, NULL);
}

int BFIAPHasProducts(void)
{
	return refreshed && ndescriptions > 0;
}

static void add_product(DeviceBuf *b, const Description *d)
{
	device_adds(b, b->len > 1 ? ",{\"1\":" : "{\"1\":");
	device_add_json(b, d->name);
	device_adds(b, ",\"2\":");
	device_add_json(b, d->id);
	device_adds(b, "}");
}

int BFIAPGetProducts(OnJson callback, void *handle)
{
	DeviceBuf b = { 0 };
	int i;
	pthread_mutex_lock(&lock);
	device_adds(&b, "[");
	for (i = 0; refreshed && i < ndescriptions; i++)
		add_product(&b, &descriptions[i]);
	device_adds(&b, "]");
	pthread_mutex_unlock(&lock);
	callback(handle, (int)b.len, b.data);
	free(b.data);
	return 0;
}

int BFIAPGetProduct(OnJson callback, void *handle, const char *productName)
{
	DeviceBuf b = { 0 };
	Description *d;
	pthread_mutex_lock(&lock);
	device_adds(&b, "[");
	if (refreshed && (d = find(productName)))
		add_product(&b, d);
	device_adds(&b, "]");
	pthread_mutex_unlock(&lock);
	callback(handle, (int)b.len, b.data);
	free(b.data);
	return 0;
}

int BFIAPGetProductNames(OnNames callback, void *handle)
{
	char **names;
	int i, n;
	pthread_mutex_lock(&lock);
	n = refreshed ? ndescriptions : 0;
	names = calloc(n + 1, sizeof *names);
	if (!names)
		abort();
	for (i = 0; i < n; i++)
		names[i] = device_strdup(descriptions[i].name);
	pthread_mutex_unlock(&lock);
	callback(handle, n, names);
	for (i = 0; i < n; i++)
		free(names[i]);
	free(names);
	return 0;
}

/* Purchasing is available only in the sandbox modes: this device has no store account. */
int BFIAPCanPurchase(void)
{
	return mode != Production;
}

static int owned(const char *name)
{
	int i;
	for (i = 0; i < npurchases; i++)
		if (!strcmp(purchases[i].name, name) && purchases[i].state == VerificationSuccess && !purchases[i].consumed)
			return 1;
	return 0;
}

void BFIAPPurchaseProduct(OnResponse callback, void *handle, const char *productName)
{
	DeviceBuf receipt = { 0 };
	Description *d;
	Purchase *p;
	char *order;
	pthread_mutex_lock(&lock);
	d = find(productName);
	if (!described || !d || mode == Production || (d->type != Consumable && owned(d->name))) {
		int m = mode, isDescribed = described, known = d != NULL;
		pthread_mutex_unlock(&lock);
		if (!isDescribed)
			respond(callback, handle, ProductDescriptionNotSet, "SetPlatformProductDescription was not called");
		else if (!known)
			respond(callback, handle, ProductNotFound, "no such product");
		else if (m == Production)
			respond(callback, handle, PurchasingUnavailable, "no store account on this device: not purchased");
		else
			respond(callback, handle, ItemAlreadyOwned, "the item is already owned");
		return;
	}
	order = device_uuid();
	device_adds(&receipt, "{\"orderId\":");
	device_add_json(&receipt, order);
	device_adds(&receipt, ",\"productId\":");
	device_add_json(&receipt, d->id);
	device_addf(&receipt, ",\"purchaseTime\":%ld,\"sandbox\":true}", (long)time(NULL));
	free(order);
	purchases = realloc(purchases, (npurchases + 1) * sizeof *purchases);
	if (!purchases)
		abort();
	p = &purchases[npurchases++];
	p->name = device_strdup(d->name);
	p->receipt = receipt.data;
	p->state = mode == SuccessSandbox ? VerificationSuccess : VerificationFailure;
	p->consumed = 0;
	pthread_mutex_unlock(&lock);
	if (p->state == VerificationSuccess)
		respond(callback, handle, 0, NULL);
	else
		respond(callback, handle, LocalVerificationFailed, "the purchase failed verification (FailureSandbox)");
}

/* Lists (and with consume set, consumes) the unconsumed purchases in the given state, of the
   named product when name is not NULL, at most max of them (0: all). */
static void purchases_json(OnJson callback, void *handle, const char *name, int productState, int consume, int max)
{
	DeviceBuf b = { 0 };
	int i, n = 0;
	pthread_mutex_lock(&lock);
	device_adds(&b, "[");
	for (i = 0; i < npurchases && (max == 0 || n < max); i++) {
		Purchase *p = &purchases[i];
		if (p->consumed || p->state != productState || (name && strcmp(p->name, name)))
			continue;
		device_adds(&b, n++ ? ",{\"1\":" : "{\"1\":");
		device_add_json(&b, p->name);
		device_adds(&b, ",\"2\":");
		device_add_json(&b, p->receipt);
		device_adds(&b, ",\"3\":true}");
		if (consume)
			p->consumed = 1;
	}
	device_adds(&b, "]");
	pthread_mutex_unlock(&lock);
	callback(handle, (int)b.len, b.data);
	free(b.data);
}

void BFIAPGetUnconsumedPurchases(OnJson callback, void *handle, int productState)
{
	purchases_json(callback, handle, NULL, productState, 0, 0);
}

void BFIAPConsumePurchase(OnJson callback, void *handle, const char *productName, int productState)
{
	purchases_json(callback, handle, productName ? productName : "", productState, 1, 1);
}

void BFIAPConsumePurchases(OnJson callback, void *handle, const char *productName, int productState)
{
	purchases_json(callback, handle, productName ? productName : "", productState, 1, 0);
}

void BFIAPConsumeOutstandingPurchases(OnJson callback, void *handle, int productState)
{
	purchases_json(callback, handle, NULL, productState, 1, 0);
}

static int count(const char *name, int productState)
{
	int i, n = 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < npurchases; i++)
		if (!purchases[i].consumed && purchases[i].state == productState && (!name || !strcmp(purchases[i].name, name)))
			n++;
	pthread_mutex_unlock(&lock);
	return n;
}

int BFIAPNumberPurchasedForProduct(const char *productName, int productState)
{
	return count(productName ? productName : "", productState);
}

int BFIAPTotalNumberOfProductPurchased(int productState)
{
	return count(NULL, productState);
}

/* Each purchase is verified as it is made. */
int BFIAPHasPurchasesThatNeedVerification(void)
{
	return 0;
}

void BFIAPVerifyPurchases(OnResponse callback, void *handle)
{
	respond(callback, handle, 0, NULL);
}

/* The store holds no purchases of this device beyond its ledger: nothing more to restore. */
void BFIAPRestorePurchases(OnResponse callback, void *handle)
{
	if (mode == Production)
		respond(callback, handle, PurchasingUnavailable, "no store account on this device");
	else if (mode == FailureSandbox)
		respond(callback, handle, OvermindRestoreFailed, "restoring failed (FailureSandbox)");
	else
		respond(callback, handle, 0, NULL);
}

/* This device has no restore key. */
void BFIAPGetRestoreKey(OnRestoreKey callback, void *handle)
{
	callback(handle, "");
}

void BFIAPClearPurchaseHistory(void)
{
	int i;
	pthread_mutex_lock(&lock);
	for (i = 0; i < npurchases; i++) {
		free(purchases[i].name);
		free(purchases[i].receipt);
	}
	free(purchases);
	purchases = NULL;
	npurchases = 0;
	pthread_mutex_unlock(&lock);
}

PlatformErrorInternal *BFIAPSetPurchaseMode(int purchaseMode)
{
	if (purchaseMode != FailureSandbox && purchaseMode != Production && purchaseMode != SuccessSandbox)
		return device_error(Invalid, "no such purchase mode");
	mode = purchaseMode;
	return NULL;
}

int BFIAPGetPurchaseMode(void)
{
	return mode;
}
