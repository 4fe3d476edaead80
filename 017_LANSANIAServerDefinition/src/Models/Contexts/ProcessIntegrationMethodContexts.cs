/*
 * Narrows integration-method contexts to the process-specific interfaces by hard-casting the base
 * enumerator and indexer results. An item or enumerator that does not implement the process
 * interface raises InvalidCastException instead of giving null.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class ProcessIntegrationMethodContexts : IntegrationMethodContexts, IProcessIntegrationMethodContexts
	{
        public ProcessIntegrationMethodContexts(IntegrationMethodInfos integrationMethodInfos) : 
            base(integrationMethodInfos){}


		#region IProcessIntegrationMethodContexts Members

        public IProcessIntegrationMethodContextEnumerator GetEnumerator()
		{
			// A hard cast: the enumerator returned by the base must implement
			// IProcessIntegrationMethodContextEnumerator, or the cast throws.
			return (IProcessIntegrationMethodContextEnumerator)base.GetEnumerator();

		}

		public IProcessIntegrationMethodContext this[string name]
		{
			get
			{
				return (IProcessIntegrationMethodContext)base[name];
			}
		}

		public IProcessIntegrationMethodContext this[int index]
		{
			get
			{
				return (IProcessIntegrationMethodContext)base[index];
			}
		}

		#endregion
	}
}
