/* Stand-in for the iOS device side of IOSProvider: the nine functions it imports from
   "__Internal". Each hands its name and argument to the engine stand-in, which logs it.
   testPay answers as a store that took no payment: testResault "0" to the IOSProvider object.
   Other answers (Tapjoy points, ads, video) come as typed `send` commands in the example. */
#include <stdio.h>

typedef void (*device_call)(const char *name, const char *arg);
typedef void (*send_message)(const char *object, const char *method, const char *message);

static device_call call;
static send_message UnitySendMessage;

void setUnityCallbacks(device_call c, send_message s) { call = c; UnitySendMessage = s; }

void initTapjoy(void) { call("initTapjoy", ""); }
void GetFullScreenAd(void) { call("GetFullScreenAd", ""); }
void ShowFullScreenAd(void) { call("ShowFullScreenAd", ""); }
void checkVideo(void) { call("checkVideo", ""); }
void showVideo(void) { call("showVideo", ""); }
void GetTapPoints(void) { call("GetTapPoints", ""); }
void showOffers(void) { call("showOffers", ""); }

void testPay(const char *paycode)
{
    call("testPay", paycode);
    UnitySendMessage("IOSProvider", "testResault", "0");
}

void SpendTapPoints(int spendNum)
{
    char num[16];
    snprintf(num, sizeof num, "%d", spendNum);
    call("SpendTapPoints", num);
}
