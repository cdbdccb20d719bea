/* Stand-in for the iOS native side of the maker's SDK (purchases, local notifications): nothing is
   bought or restored; a notification is kept and printed, not scheduled. */
#include <stdio.h>

typedef void (*PayResult)(const char *goodID, int flag);

static char pending[512];

void initPay(PayResult callBack)
{
    printf("initPay\n");
    fflush(stdout);
}

void pay(const char *goodID, PayResult callBack)
{
    printf("pay %s: unpaid\n", goodID);
    fflush(stdout);
    callBack(goodID, 0);
}

void restorePay(PayResult callBack)
{
    printf("restorePay: nothing bought, nothing restored\n");
    fflush(stdout);
}

void registerLocalNotification(int notifyTime, const char *message)
{
    snprintf(pending, sizeof pending, "%d %s", notifyTime, message);
    printf("notification pending: %s\n", pending);
    fflush(stdout);
}

void cancelLocalNotification(void)
{
    pending[0] = 0;
    printf("notification cancelled\n");
    fflush(stdout);
}

/* The pending notification, empty when there is none. */
const char *pendingNotification(void)
{
    return pending;
}
