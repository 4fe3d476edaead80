/*
 * Holds a serializable snapshot of a process's execution state together with an optional progress
 * object, and renders both as two lines of text. Every constructor chains into the two-argument
 * one, so a missing argument becomes the Unknown state and a null progress.
 */
#region Using directives

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;

#endregion Using directives

namespace LANSANIA.Web.WebService.Data
{
    [Serializable()]
    [System.Xml.Serialization.XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]   
    public class GlobalProcessState
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and this one gives the Unknown
        /// state with no progress.
        /// </summary>
        public GlobalProcessState() : this(ExecutionProcessState.Unknown, null)
        { }

        public GlobalProcessState(ExecutionProcessState executionProcessState) : this(executionProcessState, null)
        { }

        public GlobalProcessState(ExecutionProcessState executionProcessState, GlobalExecutionProgress executionProgress)
        {
            this.executionProcessState = executionProcessState;
            this.executionProgress = executionProgress;
        }
               
        public ExecutionProcessState ExecutionProcessState
        {
            get { return executionProcessState; }
            set { executionProcessState = value; }
        }
        private ExecutionProcessState executionProcessState;
        
        public GlobalExecutionProgress ExecutionProgress
        {
            get { return executionProgress; }
            set { executionProgress = value; }
        }
        private GlobalExecutionProgress executionProgress;

        public override string ToString()
        {
            // A null progress concatenates as an empty string, so the second line then reads only
            // "ExecutionProgress: ".
            return "ExecutionProcessState: " + ExecutionProcessState.ToString() + Environment.NewLine +
			"ExecutionProgress: " + ExecutionProgress;
        }
    }
}
