/*
 * Base for server components. It holds the component name, a per-instance Logging object built
 * from the runtime type and that name, and one resource object shared by all components. The
 * logging helpers are marked Conditional, so calls to them are removed from any caller compiled
 * without LOG_ALL or the matching level symbol. Derived classes call InitializeLocalizationKeys
 * from their own static constructors with their own type, so their keys are ready before instances
 * use Res.
 */
using System;
using System.Diagnostics;
using LANSANIA.Web.WebServer.Server.Log;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Core
{
    /// <summary>
    /// AIS の基礎となるフレームワークを提供します。
    /// すべての AIS コンポーネントの基本クラスです。
    /// </summary>
	public class ComponentBase : IComponent
	{
        /// <summary>
        /// Static, so every component in the application domain shares this one resource instance.
        /// </summary>
        private static AisRes res = AisRes.GetInstance();
        private string name;
        private Logging log;

        static ComponentBase()
        {
            InitializeLocalizationKeys( typeof( ComponentBase ) );
        }

        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        /// <param name="name"></param>
        protected ComponentBase( string name )
		{
            this.name = name;
            // GetType() returns the most derived type, so a StandardHost logs under StandardHost
            // rather than ComponentBase.
            this.log = Logging.GetInstance( this.GetType(), this.name );
		}

        /// <summary>
        /// コンポーネントの名前を取得します。
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// 指定した型に定義されているローカライズキーを初期化します。
        /// </summary>
        /// <param name="type"></param>
        protected static void InitializeLocalizationKeys( Type type )
        {
            // Protected and static so that derived static constructors can call it with their own
            // type.
            L10nKey.InitializeLocalizationKeys( type );
        }

        /// <summary>
        /// ローカライズ後のメッセージを取得するためのインスタンスを取得します。
        /// </summary>
        protected AisRes Res
        {
            get
            {
                return res;
            }
        }

        /// <summary>
        /// Each overload carries two Conditional attributes, and a call is kept if either symbol is
        /// defined where the call is compiled; LOG_ALL therefore turns on every level at once.
        /// </summary>
        [Conditional("LOG_ALL")]
        [Conditional("LOG_CRITICAL")]
        protected void LogCritical( string message )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_CRITICAL")]
        protected void LogCritical( Exception exception )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_CRITICAL")]
        protected void LogCritical( Exception exception, string message )
        {
        }

        [Conditional("LOG_ALL")]
        [Conditional("LOG_ERROR")]
        protected void LogError( string message )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_ERROR")]
        protected void LogError( Exception exception )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_ERROR")]
        protected void LogError( Exception exception, string message )
        {
        }

        [Conditional("LOG_ALL")]
        [Conditional("LOG_WARNING")]
        protected void LogWarning( string message )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_WARNING")]
        protected void LogWarning( Exception exception )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_WARNING")]
        protected void LogWarning( Exception exception, string message )
        {
        }

        [Conditional("LOG_ALL")]
        [Conditional("LOG_INFORMATION")]
        protected void LogInformation( string message )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_INFORMATION")]
        protected void LogInformation( Exception exception )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_INFORMATION")]
        protected void LogInformation( Exception exception, string message )
        {
        }

        /// <summary>
        /// Debug overloads are controlled by LOG_DEBUG, separate from LOG_TRACE, which controls the
        /// LogEnter and LogLeave helpers below.
        /// </summary>
        [Conditional("LOG_ALL")]
        [Conditional("LOG_DEBUG")]
        protected void LogDebug( string message )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_DEBUG")]
        protected void LogDebug( Exception exception )
        {
        }
        [Conditional("LOG_ALL")]
        [Conditional("LOG_DEBUG")]
        protected void LogDebug( Exception exception, string message )
        {
        }

		/// <summary>
		/// トレースログにエンターを与えます。
		/// </summary>
		/// <param name="method">メソッド名</param>
		[Conditional("LOG_ALL")]
		[Conditional("LOG_TRACE")]
		protected void LogEnter( string method )
		{
		}
		/// <summary>
		/// トレースログにリーブを与えます。
		/// </summary>
		/// <param name="method">メソッド名</param>
		[Conditional("LOG_ALL")]
		[Conditional("LOG_TRACE")]
		protected void LogLeave( string method )
		{
		}

        /// <summary>
        /// ログ出力を行うためのインスタンスを取得します。
        /// </summary>
        protected Logging Log
        {
            get
            {
                // Returns the instance made in the constructor; unlike Res, it belongs to this
                // component alone.
                return log;
            }
        }
    }
}
