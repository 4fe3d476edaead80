//------------------------------------------------------------------------------
//
// See ILocalizationKey interface.
//
//------------------------------------------------------------------------------


namespace LANSANIA.Web.WebServer.Server.Internationalization
{
    public class LocalizationKeyBase : ILocalizationKey
    {
        private string name;


        protected LocalizationKeyBase(string localName)
        {
            // The name combines the runtime type's full name and the local name. A subclass
            // "A.B.Keys" created with "Enter" gets "A.B.Keys.Enter".
            this.name = this.GetType().FullName + '.' + localName;
        }

        public string Name
        {
            get { return this.name; }
        }
    }
}
