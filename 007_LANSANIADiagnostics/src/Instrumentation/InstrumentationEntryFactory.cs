/*
 * Builds InstrumentationEntry objects whose environment fields are copied from one template entry
 * per context, so each call supplies only its method type and name.
 */
using System;
using LANSANIA.Diagnostics.Instrumentation;

namespace LANSANIA.Diagnostics.Instrumentation
{
    public class InstrumentationEntryFactory
    {
        /// <summary>
        /// ContextStatic gives one template per remoting context. Thread fields therefore describe
        /// whichever thread first created the template in that context.
        /// </summary>
        [ContextStatic]
        private static InstrumentationEntry templateEntry;

        public static InstrumentationEntry CreateInstrumentationEntry(MethodType methodType, string methodName)
        {
            // Created lazily, using the first caller's method type; only its environment fields
            // are copied.
            if(templateEntry == null)
                templateEntry = new InstrumentationEntry(methodType, "Template");

            return new InstrumentationEntry(
                templateEntry.MachineName,
                templateEntry.AppDomainName,
                templateEntry.ProcessID,
                templateEntry.ProcessName,
                templateEntry.ThreadID,
                templateEntry.ThreadName,
                templateEntry.ContextID,
                templateEntry.UserName,
                methodType,
                methodName);
        }
    }
}
