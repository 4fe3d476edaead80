/*
 * Lets a class declare a publisher to attach, possibly several times. Each attribute instance
 * builds one PublisherEntry from its constructor arguments and exposes it through a read-only
 * property for code that reads the attributes.
 */
using System;

using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;

namespace LANSANIA.Diagnostics.Instrumentation
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	class InstrumentationPublisherAttribute : Attribute
	{
        PublisherEntry publisher;

        public InstrumentationPublisherAttribute (string identifier, string typeName,
            string assemblyName, string configuration)
        {
            this.publisher = new PublisherEntry (identifier, typeName, assemblyName,
                configuration, true);
        }

        /// <summary>
        /// Same as the four-argument form but also passes a path to PublisherEntry; both forms pass
        /// true as the last argument.
        /// </summary>
        public InstrumentationPublisherAttribute(string identifier, string typeName, string path,
            string assemblyName, string configuration)
        {
            this.publisher = new PublisherEntry(identifier, typeName, path, assemblyName,
                configuration, true);
        }

        public PublisherEntry PublisherEntry
        {
            get { return this.publisher; }
        }

	}
}
