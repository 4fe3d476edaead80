using System;
using System.Runtime;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Contexts;

namespace LANSANIA.Diagnostics.Instrumentation
{
    /// <summary>
    /// This attributes, if added to a class type,
    /// indicates to the context management system
    /// that the user wants a <b>ServerContextSink</b>
    /// added to the context of all instances of this type.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class InstrumentationAttribute : System.Attribute, IContextAttribute 
    {
        private InstrumentationLevel level;
        private InstrumentationCalls calls;

        /// <summary>
        /// Constructs a new instance of this attribute.
        /// Instrumentation will occur on all levels for
        /// all method calls.
        /// </summary>
        public InstrumentationAttribute() :
            this(InstrumentationLevel.All, InstrumentationCalls.AllMethodCalls)
        {}

        /// <summary>
        /// Constructs a new instance of this attribute.
        /// Instrumentation will occur on all levels.
        /// </summary>
        /// <param name="calls">Determines the type of method calls to intercept.</param>
        public InstrumentationAttribute(
            InstrumentationCalls calls) :
            this(InstrumentationLevel.All, calls)
        {}

        /// <summary>
        /// Constructs a new instance of this attribute.
        /// Instrumentation will occur on all available
        /// levels.
        /// </summary>
        /// <param name="level">Determines the detail of instrumentation.</param>
        public InstrumentationAttribute(
            InstrumentationLevel level) :
            this(level, InstrumentationCalls.AllMethodCalls)
        {}

        /// <summary>
        /// Constructs a new instance of this attribute.
        /// </summary>
        /// <param name="level">Determines the detail of instrumentation.</param>
        /// <param name="calls">Determines the type of method calls to intercept.</param>
        public InstrumentationAttribute(
            InstrumentationLevel level,
            InstrumentationCalls calls)
        {
            this.level = level;
            this.calls = calls;
        }

        /// <summary>
        /// The name of the attribute.
        /// </summary>
        public string Name
        {
            get {return "InstrumentationAttribute";}
        }

        /// <summary>
        /// Called when a new context is created,
        /// this method adds a new <see cref="ServerContextSink"/>
        /// to the context.
        /// </summary>
        /// <param name="ctorMsg">The properties for the new context.</param>
        public void GetPropertiesForNewContext(
            IConstructionCallMessage ctorMsg)
        {
            // Each new context gets its own sink carrying this attribute's call and level
            // settings.
            IContextProperty ctxSink = new ServerContextSink(calls, level);
            ctorMsg.ContextProperties.Add(ctxSink);
        }

        /// <summary>
        /// This method is intended to be used to validate
        /// attributes of objects. Instrumentation does not
        /// perform ant validation, so a value of <b>false</b>
        /// is always returned.
        /// </summary>
        /// <param name="ctx">The context to check to see if an server/client context sink is required.</param>
        /// <param name="msg">The message that needs to be processed, normally of type <b>IConstructionCallMessage</b>.</param>
        /// <returns>Whether it is OK to use an existing context.</returns>
        public bool IsContextOK(
            Context ctx,
            IConstructionCallMessage msg)
        {
            // Returning false always forces a new context for every instance, so
            // GetPropertiesForNewContext adds the sink every time.
            return false;
        }
    }
}
