/* Stand-in for Asdbapi.dll: the kind of database the product uses (0 SQL Express, 1 SQL Server). */
#include "native.h"

uint16_t ASDB_GetDatabaseTypeW(const wchar16 *computerName)
{
    return (uint16_t)setting_int("DatabaseType", 1);
}
