/*
 * Base class for user-written correlation expressions. A subclass implements Correlate. Once Init
 * has bound it to a Correlation, the subclass can reach that correlation's parent collaboration
 * and run functoids by name through its context.
 */
using LANSANIA.Server.Extension.Correlation.UI;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Server.Extension.Correlation
{
	public abstract class CorrelationExpression
	{
        #region Properties
        private Correlation correlation = null;
        #endregion

        #region Methods
        public abstract object Correlate(object source);

        protected Correlation Correlation
        {
            get { return correlation; }
        }

        protected CollaborationBase Collaboration
        {
            get { return correlation.Parent; }
        }

        /// <summary>
        /// Must run before Collaboration or InvokeFunctoid is used, because both read the stored
        /// correlation.
        /// </summary>
        public void Init(Correlation correlation)
        {
            this.correlation = correlation;
        }

        protected object InvokeFunctoid(string functoid, string method, params object[] args)
        {
            return Collaboration.Context.Functoids[functoid].Execute(method, args);
        }
        #endregion
    }
}
