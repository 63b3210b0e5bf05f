/*
 * Abstract contract for the service registered under the id "googleapi", which fetches a Workbook
 * by file id as a coroutine.
 */
using System;
using System.Collections.Generic;

using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Core;

using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Games;



namespace Dalrovik.Beast
{
    public abstract class GoogleAPIService : Service
    {
        public static string Id()
        {
            return "googleapi";
        }

        /// <summary>
        /// Install registers GoogleAPIServiceImpl under this key.
        /// </summary>
        public static void Install(ServiceRegistry registry)
        {
            registry.InstallService(Id(), GoogleAPIServiceImpl.Create);
        }

        /// <summary>
        /// Plain data holder returned by GetWorkbook, holding a title, a last-modified time and the
        /// sheets as a string-to-string map. Sheets stays null until it is set.
        /// </summary>
        public class Workbook
        {
            public Workbook() { }
            public string Title { get; set; }
            public DateTime LastModified { get; set; }
            public Dictionary<string, string> Sheets { get; set; }
        }

        public abstract IReturnRoutine<Workbook> GetWorkbook(string fileId);

        public string GetId()
        {
            return Id();
        }
    }
}
