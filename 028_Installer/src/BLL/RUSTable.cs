/*
 * Keeps pairs of a compatibility name and the relative path of its XML chart, filled with one
 * fixed entry at construction.
 */
using System;
using System.Collections.Generic;

namespace Installer.BLL
{
    class RUSTable
    {
        List<Tuple<string, string>> RUMFiles;
        
        public RUSTable()
        {
            RUMFiles = new List<Tuple<string, string>>();

            RUMFiles.Add(new Tuple<string, string>("Toad_For_SQL_Server_4.5_RUT_Compatible", "Toad_For_SQL_Server_4.1_RUT_Compatible/rus_compatprod_chart_SQL_SERVER_4.1.rum.xml"));
        }
    }
}
