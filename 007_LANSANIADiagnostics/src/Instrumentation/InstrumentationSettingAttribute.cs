/*
 * Carries, at most once per class, the instrumentation level and the set of calls to instrument.
 * Constructors that omit either value chain to the two-argument constructor with
 * InstrumentationLevel.All or InstrumentationCalls.AllMethodCalls.
 */
using System;

namespace LANSANIA.Diagnostics.Instrumentation
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
	class InstrumentationSettingAttribute : Attribute
	{
        private InstrumentationLevel level;
        private InstrumentationCalls calls;

        public InstrumentationSettingAttribute()
            :this(InstrumentationLevel.All, InstrumentationCalls.AllMethodCalls){}

        public InstrumentationSettingAttribute(InstrumentationCalls calls) 
            : this(InstrumentationLevel.All, calls) {}

        public InstrumentationSettingAttribute(InstrumentationLevel level)
            : this(level, InstrumentationCalls.AllMethodCalls) {}

        /// <summary>
        /// Every other constructor ends here, so the two fields are assigned only in this one place
        /// and never change afterwards.
        /// </summary>
        public InstrumentationSettingAttribute(InstrumentationLevel level,
            InstrumentationCalls calls)
        {
            this.level = level;
            this.calls = calls;
        }

        public InstrumentationLevel InstrumentationLevel
        {
            get { return this.level; }
        }

        public InstrumentationCalls InstrumentationCalls
        {
            get { return this.calls; }
        }
    }
}
