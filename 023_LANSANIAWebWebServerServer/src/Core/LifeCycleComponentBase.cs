/*
 * Drives a component through a start, pause, continue and stop state machine and calls the derived
 * class's On* hook for each transition. Each public method checks the current state and moves to a
 * transitional state under a lock on the instance, then runs the hook outside the lock. Success
 * moves to the resting state; any exception moves to Error and is rethrown. From Error only Stop
 * is accepted, so a failed component must be stopped before it can start again.
 */
using System;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Core
{
    /// <summary>
    /// ライフサイクル管理ができるコンポーネントの基本クラスです。
    /// </summary>
    public abstract class LifeCycleComponentBase : ComponentBase, ILifeCycle
    {
        /// <summary>
        /// Message templates formatted with the component name as {0} and the current state as {1}
        /// when a transition is refused.
        /// </summary>
        private static readonly L10nKey L10nKeyComponentCantStart;
        private static readonly L10nKey L10nKeyComponentCantPause;
        private static readonly L10nKey L10nKeyComponentCantContinue;
        private static readonly L10nKey L10nKeyComponentCantStop;
        /// <summary>
        /// Written only by the public transition methods; derived classes read it through
        /// CurrentState.
        /// </summary>
        private State state;

        /// <summary>
        /// The transitional values Starting, Pausing, Continueing and Stopping mean a hook is
        /// running, and every transition request made in one of them is refused.
        /// </summary>
        protected enum State
        {
            Stopped,
            Starting,
            Running,
            Pausing,
            Paused,
            Continueing,
            Stopping,
            Error,
        }

        #region constructor

        static LifeCycleComponentBase()
        {
            InitializeLocalizationKeys( typeof( LifeCycleComponentBase ) );
        }

        protected LifeCycleComponentBase( string name )
            : base( name )
        {
            this.state = State.Stopped;
        }
        #endregion

        #region ILifeCycle メンバ

        /// <summary>
        /// Startイベント処理を行います。
        /// 派生クラスでは、このメソッドをオーバーライドして、Startイベント処理を行います。
        /// </summary>
        /// <param name="previousState">イベント処理を行う前の実行状態</param>
        protected abstract void OnStart( State previousState );

        /// <summary>
        /// Startイベントを発行します。
        /// 停止状態にあるときのみ実行可能です。
        /// </summary>
        public virtual void Start()
        {
            State previous;

            // The check and the move to Starting happen together under the lock, so of two
            // concurrent Start calls only one passes and the other sees Starting and throws.
            lock ( this )
            {
                if ( State.Stopped != state )
                {
                    string string1 = Res.GetString( L10nKeyComponentCantStart );
                    string message = string.Format( string1, Name, state );
                    throw new LifeCycleException( message );
                }
                previous = state;
                state = State.Starting;
            }

            try
            {
                // The lock is not held while the hook runs; other callers are still refused
                // because the state is transitional.
                OnStart( previous );
                state = State.Running;
            }
            catch ( Exception )
            {
                // Any failure leaves the component in Error, from which only Stop is accepted.
                state = State.Error;
                throw;
            }
        }
        /// <summary>
        /// Pauseイベント処理を行います。
        /// 派生クラスでは、このメソッドをオーバーライドして、Pauseイベント処理を行います。
        /// </summary>
        /// <param name="previousState">イベント処理を行う前の実行状態</param>
        protected abstract void OnPause( State previousState );

        /// <summary>
        /// Pauseイベントを発行します。
        /// 運転状態にあるときならば実行可能です。
        /// </summary>
        public virtual void Pause()
        {
            State previous;

            lock ( this )
            {
                // Only a running component can pause; for example, calling Pause on a Paused
                // component throws.
                if ( State.Running != state )
                {
                    string string1 = Res.GetString( L10nKeyComponentCantPause );
                    string message = string.Format( string1, Name, state );
                    throw new LifeCycleException( message );
                }
                previous = state;
                state = State.Pausing;
            }

            try
            {
                OnPause( previous );
                state = State.Paused;
            }
            catch ( Exception )
            {
                state = State.Error;
                throw;
            }
        }
        /// <summary>
        /// Continueイベント処理を行います。
        /// 派生クラスでは、このメソッドをオーバーライドして、Continueイベント処理を行います。
        /// </summary>
        /// <param name="previousState">イベント処理を行う前の実行状態</param>
        protected abstract void OnContinue( State previousState );

        /// <summary>
        /// Continueイベントを発行します。
        /// PAUSE状態にあるときのみ実行可能です。
        /// </summary>
        public virtual void Continue()
        {
            State previous;

            lock ( this )
            {
                if ( State.Paused != state )
                {
                    string string1 = Res.GetString( L10nKeyComponentCantContinue );
                    string message = string.Format( string1, Name, state );
                    throw new LifeCycleException( message );
                }
                previous = state;
                state = State.Continueing;
            }

            try
            {
                OnContinue( previous );
                state = State.Running;
            }
            catch ( Exception )
            {
                state = State.Error;
                throw;
            }
        }
        /// <summary>
        /// Stopイベント処理を行います。
        /// 派生クラスでは、このメソッドをオーバーライドして、Stopイベント処理を行います。
        /// </summary>
        /// <param name="previousState">イベント処理を行う前の実行状態</param>
        protected abstract void OnStop( State previousState );

        /// <summary>
        /// Stopイベントを発行します。
        /// 運転中、ポーズ中、エラー状態にあるときならば実行可能です。
        /// </summary>
        public virtual void Stop()
        {
            // Stopping a component that never started, or that is already stopped, is a silent
            // no-op, so a host can call Stop on every application.
            if ( State.Stopped == state )
            {
                return;	// まだ何も始まっていないので、何もしない。
            }

            State previous;

            lock ( this )
            {
                // Error is accepted so that a failed start, pause or continue can be cleaned up
                // through OnStop.
                if ( State.Running != state && State.Paused != state && State.Error != state )
                {
                    string string1 = Res.GetString( L10nKeyComponentCantStop );
                    string message = string.Format( string1, Name, state );
                    throw new LifeCycleException( message );
                }
                previous = state;
                state = State.Stopping;
            }

            try
            {
                // OnStop receives Running, Paused or Error as previousState, so the hook can tell
                // cleanup after a failure from a normal stop.
                OnStop( previous );
                state = State.Stopped;
            }
            catch ( Exception )
            {
                state = State.Error;
                throw;
            }
        }

        /// <summary>
        /// 実行状態を取得します。
        /// </summary>
        protected State CurrentState
        {
            get
            {
                return state;
            }
        }
        #endregion
    }
}
