/*
 * An assembly-level attribute that holds one class name string, set in its constructor and
 * readable but never changed afterward.
 */
using System;

namespace LANSANIA.Clients.Spi {
    /// <summary>
    /// AllowMultiple keeps its default of false, so an assembly can carry at most one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ServiceProviderAttribute : Attribute {

        private string className;

        public ServiceProviderAttribute(string className) {
            this.className = className;
        }

        public string ClassName {
            get {return className;}
        }

    }
}
