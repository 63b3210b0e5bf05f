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
        /// Installs nothing, so CreateService with this id throws.
        /// </summary>
        public static void Install(ServiceRegistry registry)
        {
            // This is a weird service, internal to the backend so ... there's no implementation.
        }

        /// <summary>
        /// Holds a spreadsheet workbook; Sheets is a map from string to string.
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
