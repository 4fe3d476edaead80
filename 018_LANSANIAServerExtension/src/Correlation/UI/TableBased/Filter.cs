namespace LANSANIA.Server.Extension.Correlation.UI.TableBased
{
    /// <summary>
    /// Represents a filter used for filtering correlation entries.
    /// </summary>
    public class Filter
    {
        #region Private Memebers
        /// <summary>
        /// The SourceElement.
        /// </summary>
        private string _sourceElement;
        /// <summary>
        /// The TargetElement.
        /// </summary>
        private string _targetElement;
        /// <summary>
        /// The MatchingMethod
        /// </summary>
        private string _method;
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public Filter()
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sourceElement">The SourceElement.</param>
        /// <param name="targetElement">The TargetElement.</param>
        /// <param name="method">The Matching method.</param>
        public Filter(string sourceElement, string targetElement, string method)
        {
            _sourceElement = sourceElement;
            _targetElement = targetElement;
            _method = method;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The SourceElement.
        /// </summary>
        public string SourceElement
        {
            get { return _sourceElement; }
            set { _sourceElement = value; }
        }
        /// <summary>
        /// The TargetElement.
        /// </summary>
        public string TargetElement
        {
            get { return _targetElement; }
            set { _targetElement = value; }
        }
        /// <summary>
        /// The Matching method.
        /// </summary>
        public string Method
        {
            get { return _method; }
            set { _method = value; }
        }
        #endregion
    }
}
