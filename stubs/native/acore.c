/* Stand-in for acore.dll (alert core): the SMTP settings used to mail reports. */
#include "native.h"

typedef struct { char Sender[256], Subject[256], Server[256], Reserved[256]; } SMTP_CONFIG_INFO;

/* Returns 0 with the settings filled in, 1 when no SMTP server is set. */
int AlertGetSMTPConfigInfo(const char *serverName, SMTP_CONFIG_INFO *info)
{
    memset(info, 0, sizeof *info);
    setting("SMTPSender", info->Sender, 256);
    setting("SMTPSubject", info->Subject, 256);
    return setting("SMTPServer", info->Server, 256) && info->Server[0] ? 0 : 1;
}
