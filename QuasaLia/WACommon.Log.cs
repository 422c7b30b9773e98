/*
 * Appends an exception and the local time to App_Data/error.log under the application root,
 * creating the folder when needed.
 */
using System;
using System.IO;
using System.Web;

namespace QuasaLia.WACommon.Log;

public static class Logger
{
    public static void WriteErrorLog(Exception ex)
    {
        Directory.CreateDirectory(HttpRuntime.AppDomainAppPath + "App_Data");
        File.AppendAllText(HttpRuntime.AppDomainAppPath + "App_Data/error.log", DateTime.Now + " " + ex + "\n");
    }
}
