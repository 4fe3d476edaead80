namespace LANSANIA.Adapter.Integration.Runtime
{
	using System;
	using System.ComponentModel;

	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Definition;
	using LANSANIA.Adapter.Data.Helpers;
	using LANSANIA.Adapter.Integration.Runtime.Context;
	using LANSANIA.Adapter.Integration.Resources;

	/// <summary>
    /// This is the Schedule base. A Schedule is a trigger used to control the timing
    /// of processing execution.
    /// </summary>
    /// <seealso cref="IComponent"/>
    /// <seealso cref="ICollaboration"/>
    /// <seealso cref="CollaborationBase"/>
	public abstract class ScheduleBase : ComponentBase {

		#region Constructors
		/// <summary>
        /// The schedule constructor.
        /// </summary>
        /// <seealso cref="ICollaboration"/>
        /// <seealso cref="CollaborationBase"/>
        protected ScheduleBase () : this(null) {}
        
        /// <summary>
        /// The schedule constructor.
        /// </summary>
        /// <param name="collaborationBase">the parent <see cref="CollaborationBase"/> container</param>
        /// <seealso cref="ICollaboration"/>
        /// <seealso cref="CollaborationBase"/>
        protected ScheduleBase (CollaborationBase collaborationBase) : base(collaborationBase) {}
        #endregion // Constructors

        #region Local Methods
        /// <summary>
        /// The method is private and has an empty body.
        /// </summary>
        private void Initialize () {
        }
        #endregion

        #region Properties
        /// <summary>
        /// This field provides a reference to the Schedule Context. The <see cref="IScheduleContext"/> is a
        /// convenient reference model for schedule state information in addition to 
        /// access to Adapter environment services. 
        /// </summary>
        public IScheduleContext Context {
            get {
				// The context is cast with "as", so this is null when the base context is not an
				// IScheduleContext.
				return base.Context as IScheduleContext;
			}
		}

		/// <summary>
		/// Gets the Parent Object
		/// </summary>
		public CollaborationBase Parent {
			get {
				// The parent is cast with "as", so this is null when the base parent is not a
				// CollaborationBase.
				return base.Parent as CollaborationBase;
			}
		}
		#endregion // Properties

		/// <summary>
		/// Disposes the schedule
		/// </summary>
		public override void Dispose () {}
	}
}
