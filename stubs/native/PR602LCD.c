/* Stand-in for the PR602LCD controller library that PR602LCDProxy wraps, built as
   libPR602LCD.so. It keeps the channel settings and the configuration text being built, but
   no controller is attached: opening the channel, sending and reading return
   PR602_NO_CONTROLLER, a search finds nobody and no card is read. */
#include <stdlib.h>
#include <string.h>

#define PR602_OK 0
#define PR602_NO_CHANNEL 1
#define PR602_NO_CONTROLLER 2
#define PR602_CHANNEL_EXISTS 6

static int channelType;
static char *config;

int pr602CreateChannel(int type, int comPort, const char *param, int timeout)
{
    if (channelType != 0)
        return PR602_CHANNEL_EXISTS;
    channelType = type;
    return PR602_OK;
}

int pr602OpenChannel(void) { return channelType == 0 ? PR602_NO_CHANNEL : PR602_NO_CONTROLLER; }

int pr602DestroyChannel(void)
{
    channelType = 0;
    return PR602_OK;
}

int pr602FreeConfig(void)
{
    free(config);
    config = NULL;
    return PR602_OK;
}

int pr602CreateConfig(const char *text)
{
    pr602FreeConfig();
    config = strdup(text);
    return PR602_OK;
}

/* Adds the lines of text to the configuration being built. */
int pr602UpdateConfigDefinition(const char *text)
{
    size_t old = config ? strlen(config) : 0;
    char *grown = realloc(config, old + strlen(text) + 2);
    if (grown == NULL)
        return PR602_NO_CHANNEL;
    if (old > 0)
        grown[old++] = '\n';
    strcpy(grown + old, text);
    config = grown;
    return PR602_OK;
}

static int noController(void) { return channelType == 0 ? PR602_NO_CHANNEL : PR602_NO_CONTROLLER; }

int pr602SendConfig(int controller, void (*progress)(int)) { return noController(); }
int pr602UpdateUser(int controller, const char *user) { return noController(); }
int pr602GetProgress(void) { return 0; }

int pr602FindController(int address, int *recLine)
{
    *recLine = 0;
    return noController();
}

int pr602ReadCard(int controller, char *card, int size)
{
    strncpy(card, "FFFFFFFFFF", size - 1);
    card[size - 1] = 0;
    return noController();
}

int pr602NumberOfEvents(int controller, int *number)
{
    *number = 0;
    return noController();
}

int pr602ReceiveRCPEvents(int controller, const char *fileName, int *number)
{
    *number = 0;
    return noController();
}

int pr602SetRTCTime(int year, int month, int day, int hour, int minute, int second) { return noController(); }
