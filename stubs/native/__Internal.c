/* Stand-in for the game's iOS native plug-in ([DllImport("__Internal")]): StoreKit, rating and local
   notifications. No store or device is here. Built as lib__Internal.so, the name under which .NET
   on Linux looks for "__Internal". Every purchase and restore is answered unpaid; the rest is
   printed. */
#include <stdio.h>

typedef void (*PayResult)(const char *goodID, int flag);

void pay(const char *goodID, PayResult callBack)
{
    printf("StoreKit pay %s: not paid\n", goodID);
    fflush(stdout);
    callBack(goodID, 0);
}

void restorePay(PayResult callBack)
{
    printf("StoreKit restore: nothing bought\n");
    fflush(stdout);
    callBack("", 0);
}

void rateApp(int appid)
{
    printf("StoreKit rate app %d\n", appid);
    fflush(stdout);
}

void registerLocalNotification(int notifyTime, const char *message)
{
    printf("local notification in %d s: %s\n", notifyTime, message);
    fflush(stdout);
}

void cancelLocalNotification(void)
{
    printf("local notifications cancelled\n");
    fflush(stdout);
}
