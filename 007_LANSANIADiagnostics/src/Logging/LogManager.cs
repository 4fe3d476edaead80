/*
 * Forwards log calls to a dispatcher and then down a linked chain of further managers. Each public
 * Append hands its arguments, with this manager's source, to its own DispatcherWrapper unless the
 * manager is a dummy. It then calls AppendNext on the next manager, which repeats the same two
 * steps with the originating source until the chain ends. A dummy, made by the parameterless
 * constructor, has no dispatcher and only forwards. Publisher management and Flush act on this
 * manager's dispatcher alone, and the NextLogManager setter skips leading chain members built from
 * the same configuration string.
 */
using System;
using System.Collections.Specialized;

namespace LANSANIA.Diagnostics.Logging
{
	public class LogManager
	{
        /// <summary>
        /// Owned by this manager and created from its configuration string. It is null on a dummy,
        /// which is why every dispatcher call is guarded by the dummy flag.
        /// </summary>
        private DispatcherWrapper dispatcherWrapper;
        /// <summary>
        /// Head of the rest of the chain; null ends forwarding.
        /// </summary>
        private LogManager nextLogManager;

        /// <summary>
        /// Source attached to entries from the source-less Append overloads; it stays null unless
        /// set by the constructor or the property.
        /// </summary>
        private string source;

        /// <summary>
        /// True only after the parameterless constructor, in which case dispatcherWrapper and
        /// dispatcherConfiguration stay null.
        /// </summary>
        private bool dummy;

        /// <summary>
        /// Compared by value in the NextLogManager setter to detect managers built from the same
        /// configuration.
        /// </summary>
        internal string dispatcherConfiguration;

        /// <summary>
        /// Builds a live dispatcher right away; source stays null until assigned.
        /// </summary>
        public LogManager(string dispatcherConfiguration)
        {
            this.dispatcherConfiguration = dispatcherConfiguration;
            this.dispatcherWrapper = new DispatcherWrapper(this.dispatcherConfiguration);
        }

        public LogManager(string dispatcherConfiguration, string source)
            : this(dispatcherConfiguration)
        {
            this.source = source;
        }

        /// <summary>
        /// Dummy manager: Append calls only reach the managers behind it, and publisher calls and
        /// Flush do nothing.
        /// </summary>
        public LogManager()
        {
            this.dummy = true;

        }

        #region Append
        /// <summary>
        /// Dispatcher first, then the chain. Nothing here catches an exception from this
        /// dispatcher, so if one is thrown, later managers never receive the entry.
        /// </summary>
        public void Append(String message)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, message);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, message);
            }
        }
        /// <summary>
        /// Attributes are passed on as the same StringDictionary instance to every manager in the
        /// chain.
        /// </summary>
        public void Append(String message, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, message, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, message, attributes);
            }

        }

        /// <summary>
        /// The second string is the category, not a source; the source still comes from this
        /// manager.
        /// </summary>
        public void Append(String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, message, category);
            }
        }

        public void Append(String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, message, category, attributes);
            }

        }

        /// <summary>
        /// No level filtering happens here: every manager forwards regardless, and the event-file
        /// publisher applies its own LevelFilter.
        /// </summary>
        public void Append(LogLevel level, String message)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, message);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, message);
            }
        }

        /// <summary>
        /// Level and attributes without a category; the dispatcher overload called mirrors exactly
        /// this argument list.
        /// </summary>
        public void Append(LogLevel level, String message, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, message, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, message, attributes);
            }
        }

        /// <summary>
        /// Category comes after message, as in the level-less form; swapping the arguments would
        /// log the category as the message.
        /// </summary>
        public void Append(LogLevel level, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, message, category);
            }
        }

        /// <summary>
        /// Level, message, category and attributes together; nothing here supplies defaults for
        /// values the simpler overloads omit.
        /// </summary>
        public void Append(LogLevel level, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, message, category, attributes);
            }
        }

        /// <summary>
        /// Exception-only form: no message or level is supplied here, and each manager passes the
        /// same exception object along.
        /// </summary>
        public void Append(Exception exception)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, exception);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, exception);
            }
        }

        /// <summary>
        /// Attributes with an exception but no message; each manager receives the same dictionary
        /// and exception objects.
        /// </summary>
        public void Append(Exception exception, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, exception, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, exception, attributes);
            }
        }

        /// <summary>
        /// Here the string is a message; in the two-string overload below, the second string is a
        /// category.
        /// </summary>
        public void Append(Exception exception, String message)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, exception, message);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, exception, message);
            }
        }

        public void Append(Exception exception, String message, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, exception, message, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, exception, message, attributes);
            }
        }

        /// <summary>
        /// Message precedes category, and both are plain strings, so the compiler cannot catch them
        /// swapped.
        /// </summary>
        public void Append(Exception exception, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, exception, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, exception, message, category);
            }
        }
        public void Append(Exception exception, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, exception, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, exception, message, category, attributes);
            }
        }

        /// <summary>
        /// Level plus exception with no message; no overload takes level, exception and message
        /// without a category.
        /// </summary>
        public void Append(LogLevel level, Exception exception)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, exception);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, exception);
            }
        }

        public void Append(LogLevel level, Exception exception, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, exception, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, exception, attributes);
            }
        }

        public void Append(LogLevel level, Exception exception, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, exception, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, exception, message, category);
            }
        }

        /// <summary>
        /// Most complete overload that still uses this manager's Source; the next two take a source
        /// explicitly.
        /// </summary>
        public void Append(LogLevel level, Exception exception, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(this.source, level, exception, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(this.source, level, exception, message, category, attributes);
            }
        }

        /// <summary>
        /// The explicit source overrides this manager's Source for this call, and every manager
        /// down the chain receives it.
        /// </summary>
        public void Append(string source, LogLevel level, Exception exception, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, exception, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, exception, message, category);
            }
        }
        /// <summary>
        /// Fullest form; the other overloads differ from it only in which arguments they omit.
        /// </summary>
        public void Append(string source, LogLevel level, Exception exception, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {            
                this.dispatcherWrapper.Append(source, level, exception, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, exception, message, category, attributes);
            }
        }

        #endregion
        #region AppendNext

        /// <summary>
        /// Chain step: receives the source chosen by the first manager, so every manager logs the
        /// entry under that source rather than its own.
        /// </summary>
        internal void AppendNext(string source, String message)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, message);
            }
            if (nextLogManager != null)
            {
                // Recursive hand-off: each manager calls the next directly, so a chain of n
                // managers nests n calls deep.
                nextLogManager.AppendNext(source, message);
            }
        }

        /// <summary>
        /// Attribute form of the chain step. All receiving managers share the dictionary instance,
        /// so a change one dispatcher makes to it is seen by later ones.
        /// </summary>
        internal void AppendNext(string source, String message, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, message, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, message, attributes);
            }
        }

        /// <summary>
        /// Same two steps as Append; a dummy in the middle of the chain still forwards, so it never
        /// breaks the chain.
        /// </summary>
        internal void AppendNext(string source, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, message, category);
            }
        }

        internal void AppendNext(string source, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, message, category, attributes);
            }
        }

        /// <summary>
        /// Mirrors the public level overload; the source argument replaces this manager's own
        /// Source field.
        /// </summary>
        internal void AppendNext(string source, LogLevel level, String message)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, message);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, message);
            }
        }

        internal void AppendNext(string source, LogLevel level, String message, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, message, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, message, attributes);
            }
        }

        internal void AppendNext(string source, LogLevel level, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, message, category);
            }
        }

        internal void AppendNext(string source, LogLevel level, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, message, category, attributes);
            }
        }

        /// <summary>
        /// The exception forms mirror their public counterparts argument for argument.
        /// </summary>
        internal void AppendNext(string source, Exception exception)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, exception);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, exception);
            }
        }

        internal void AppendNext(string source, Exception exception, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, exception, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, exception, attributes);
            }
        }

        internal void AppendNext(string source, Exception exception, String message)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, exception, message);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, exception, message);
            }
        }

        internal void AppendNext(string source, Exception exception, String message, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, exception, message, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, exception, message, attributes);
            }
        }

        internal void AppendNext(string source, Exception exception, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, exception, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, exception, message, category);
            }
        }

        internal void AppendNext(string source, Exception exception, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, exception, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, exception, message, category, attributes);
            }
        }

        /// <summary>
        /// Same order as every other chain step: own dispatcher first, then the next manager.
        /// </summary>
        internal void AppendNext(string source, LogLevel level, Exception exception)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, exception);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, exception);
            }
        }

        internal void AppendNext(string source, LogLevel level, Exception exception, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, exception, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, exception, attributes);
            }
        }

        /// <summary>
        /// Reached both from the level-exception-message-category Append and from its
        /// explicit-source variant.
        /// </summary>
        internal void AppendNext(string source, LogLevel level, Exception exception, String message, String category)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, exception, message, category);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, exception, message, category);
            }
        }

        /// <summary>
        /// Last AppendNext form. A new public Append overload needs a matching AppendNext here, or
        /// the chain cannot forward it.
        /// </summary>
        internal void AppendNext(string source, LogLevel level, Exception exception, String message, String category, StringDictionary attributes)
        {
            if (!this.dummy)
            {
                this.dispatcherWrapper.Append(source, level, exception, message, category, attributes);
            }
            if (nextLogManager != null)
            {
                nextLogManager.AppendNext(source, level, exception, message, category, attributes);
            }
        }

        #endregion

        #region Publisher
        /// <summary>
        /// Loads and adds the specified publisher entry.
        /// </summary>
        public void AddPublisher(string identifier, string typeName,
            string assemblyName,
            string configuration)
        {
            // A dummy has no dispatcher, so publisher changes on it are silently ignored.
            if (this.dummy)
            {
                return;
            }

            // Only this manager's dispatcher gets the publisher; managers further down the chain
            // are unaffected.
            this.dispatcherWrapper.AddPublisher(identifier, typeName,
                assemblyName,
                configuration);
        }
        /// <summary>
        /// Variant that also passes a path to the dispatcher.
        /// </summary>
        public void AddPublisher(string identifier, string typeName, string path,
            string assemblyName,
            string configuration)
        {
            if (this.dummy)
            {
                return;
            }

            this.dispatcherWrapper.AddPublisher(identifier, typeName, path, 
                assemblyName,
                configuration);
        }

        /// <summary>
        /// Removes by identifier from this manager's dispatcher only; ignored on a dummy.
        /// </summary>
        public void RemovePublisher(string identifier)
        {
            if (this.dummy)
            {
                return;
            }
            
            this.dispatcherWrapper.RemovePublisher(identifier);
        }

        /// <summary>
        /// Not forwarded: flushing a whole chain means calling Flush on each manager, where a dummy
        /// simply returns.
        /// </summary>
        public void Flush()
        {
            if (this.dummy)
            {
                return;
            }

            this.dispatcherWrapper.Flush();

        }

        #endregion

        #region Properties

        /// <summary>
        /// Source of subsequent log entries
        /// </summary>
        public string Source
        {
            get { return this.source; }
            // Changing Source affects only later calls of the source-less Append overloads.
            set { this.source = value; }
        }

        public LogManager NextLogManager
        {
            get { return this.nextLogManager; }
            set
            {
                // Example: this manager has config "A", and the value is B("A") followed by
                // C("B"). B matches and is skipped, C differs, so NextLogManager becomes C. Only
                // the leading run of matches is skipped; matches further down remain. If every
                // member matches, the link ends up null.
                this.nextLogManager = value;
                while (nextLogManager != null)
                {
                    if (this.dispatcherConfiguration == nextLogManager.dispatcherConfiguration)
                    {
                        nextLogManager = nextLogManager.NextLogManager;
                    }
                    else
                    {
                        break;
                    }
                }

            }
        }
               
        #endregion

    }
}
