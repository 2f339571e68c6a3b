/* Stand-in for the iOS native plug-in (UtilityBridge, ShareBridge, TZImageBridge): each call prints what the phone would do. */
#include <stdio.h>

static const char *s(const char *text)
{
    return text ? text : "";
}

void showRateC(const char *appID)
{
    printf("[phone] rate page for app store id %s\n", s(appID));
    fflush(stdout);
}

void showHUDC(void)
{
    printf("[phone] HUD shown\n");
    fflush(stdout);
}

void hideHUDC(void)
{
    printf("[phone] HUD hidden\n");
    fflush(stdout);
}

void showTextHUDC(const char *text, float time)
{
    printf("[phone] text HUD \"%s\" for %.1f s\n", s(text), time);
    fflush(stdout);
}

void initNetWorkPermissionC(void)
{
    printf("[phone] network permission watch started\n");
    fflush(stdout);
}

int checkNetWorkPermissionC(void)
{
    printf("[phone] network permission checked: allowed, no tips needed\n");
    fflush(stdout);
    return 0;
}

void showNetWorkPermissionC(const char *title, const char *tips, const char *settingStr, const char *okStr)
{
    printf("[phone] network permission alert: title \"%s\" tips \"%s\" buttons \"%s\" / \"%s\"\n",
           s(title), s(tips), s(settingStr), s(okStr));
    fflush(stdout);
}

void shareMsgC(const char *title, const char *url)
{
    printf("[phone] share sheet: title \"%s\" url \"%s\" (send GameUpdate onShareEnd to close it)\n", s(title), s(url));
    fflush(stdout);
}

void pickImageC(int maxNum)
{
    printf("[phone] image picker for up to %d image(s)\n", maxNum);
    fflush(stdout);
}
