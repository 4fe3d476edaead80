/*
 * Runs one ASP.NET application inside an ASP.NET-managed application domain and forwards requests
 * and object creation to it. Settings and directories are collected at any time, but OnStart asks
 * System.Web.Hosting.ApplicationManager for a new AspNetHost, copies the directories and every
 * stored setting into it, and only then publishes it in aspNetHost. ProcessRequest and
 * CreateInstance work only while that field is set. OnStop and OnPause shut the host down and
 * clear it, and OnContinue builds a fresh one.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Lifetime;

using LANSANIA;
using LANSANIA.Web.WebServer.Server.Core;
using LANSANIA.Web.WebServer.Server.AspNetSupport;

namespace LANSANIA.Web.WebServer.Server.Application
{
	/// <summary>
	/// ASP.NET アプリケーションを実装します。
	/// </summary>
	public class AspNetApplication : LifeCycleComponentBase, IApplication, ISponsor
	{
		private IHost host;
		/// <summary>
		/// Null while stopped or paused, and non-null only between a successful OnStart and the
		/// next OnStop; each forwarding method checks it.
		/// </summary>
		private AspNetHost aspNetHost;
		private string virtualDirectory;
		private string physicalDirectory;
		/// <summary>
		/// Pairs passed to SetConfig, kept so that each newly created host can be given all of them
		/// again.
		/// </summary>
		private Hashtable settings;

		static AspNetApplication()
		{
			InitializeLocalizationKeys( typeof( AspNetApplication ) );
		}

		/// <summary>
		/// アプリケーションを初期化します。
		/// </summary>
		/// <param name="name">アプリケーション名。</param>
		public AspNetApplication( string name )
			: base( name )
		{
			// Defaults to the site root, so StandardHost routes to this application any path that
			// no longer directory claims.
			this.virtualDirectory = "/";
			this.physicalDirectory = null;
			settings = new Hashtable();
		}

		/// <summary>
		/// アプリケーションが登録されている Host を取得および設定します。
		/// </summary>
		public virtual IHost Host
		{
			get
			{
				return this.host;
			}
			set
			{
				this.host = value;
			}
		}

		/// <summary>
		/// アプリケーションの仮想ディレクトリを取得および設定します。
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// <para>value が <see langword="null" /> です。</para>
		/// </exception>
		public virtual string VirtualDirectory
		{
			get
			{
				return this.virtualDirectory;
			}
			set
			{
				if ( null == value )
				{
					throw new ArgumentNullException();
				}
				this.virtualDirectory = value;
			}
		}

		/// <summary>
		/// アプリケーションの物理ディレクトリを取得および設定します。
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// <para>value が <see langword="null" /> です。</para>
		/// </exception>
		public virtual string PhysicalDirectory
		{
			get
			{
				return this.physicalDirectory;
			}
			set
			{
				if ( null == value )
				{
					throw new ArgumentNullException();
				}
				this.physicalDirectory = value;
			}
		}

		/// <summary>
		/// インスタンスの生成を行います。
		/// </summary>
		/// <returns>生成されたオブジェクト。</returns>
		/// <exception cref="InvalidOperationException">
		/// <para>アプリケーションが開始されていません。</para>
		/// </exception>
		public object CreateInstance( Type type, params object[] parameters )
		{
			// Read once into a local so that a concurrent OnStop clearing the field cannot cause a
			// null dereference between the check and the call.
			AspNetHost localAspNetHost = this.aspNetHost;
			if ( null == localAspNetHost )
			{
				throw new System.InvalidOperationException();
			}
			object instance = localAspNetHost.CreateInstance( type, parameters );

			return instance;
		}

		/// <summary>
		/// インスタンスに設定値を渡します。
		/// </summary>
		/// <param name="key">キー</param>
		/// <param name="value">値</param>
		public void SetConfig( string key, string value )
		{
			// Hashtable.Add throws ArgumentException for a key already present, so each key can be
			// set only once.
			settings.Add( key, value );
			// When the application is running, the live host gets the value at once; otherwise it
			// is applied at the next OnStart.
			AspNetHost revAsp = this.aspNetHost;
			if ( null != revAsp )
			{
				revAsp.SetConfig( key, value );
			}
		}

		#region LifeCycleComponentBase を継承したときに実装するメソッド

			/// <summary>
			/// アプリケーション処理で行われるイベントを開始します。
			/// </summary>
			protected override void OnStart( State previousState )
			{
				String virDir = this.virtualDirectory;
				String phyDir = this.physicalDirectory;
				// A fresh GUID on each start gives every host a distinct application id, so the
				// failIfExists argument does not trip after a pause and continue.
				String appId = Guid.NewGuid().ToString();
				System.Web.Hosting.ApplicationManager applicationManager = System.Web.Hosting.ApplicationManager.GetApplicationManager();
				// The two trailing true arguments make CreateObject throw if the id already exists
				// or creation fails, instead of returning null.
				AspNetHost newAspNetHost = (AspNetHost)applicationManager.CreateObject( appId, typeof(AspNetHost), virDir, phyDir, true, true );

				// AspNetHost の設定
				newAspNetHost.VirtualDirectory = virDir;
				newAspNetHost.PhysicalDirectory = phyDir;

				// Replays the stored settings because the new host starts with none.
				foreach( DictionaryEntry entry in this.settings )
				{
					newAspNetHost.SetConfig( entry.Key as string, entry.Value as string );
				}

				// Published last so requests never reach a half-configured host.
				this.aspNetHost = newAspNetHost;
			}

			/// <summary>
			/// アプリケーション処理で行われるイベントを一時停止します。
			/// </summary>
			protected override void OnPause( State previousState )
			{
				// Pausing tears the host down completely, so while paused ProcessRequest answers
				// 503 through ServiceUnavailableException.
				this.OnStop( previousState );
			}

			/// <summary>
			/// アプリケーション処理で行われるイベントを再開します。
			/// </summary>
			protected override void OnContinue( State previousState )
			{
				this.OnStart( previousState );
			}

			/// <summary>
			/// アプリケーション処理で行われるイベントを停止します。
			/// </summary>
			protected override void OnStop( State previousState )
			{
				AspNetHost localAspNetHost = this.aspNetHost;
				if ( null != localAspNetHost )
				{
					localAspNetHost.Shutdown();
				}
				this.aspNetHost = null;
			}
		#endregion

		/// <summary>
		/// リクエストを処理します。
		/// </summary>
		/// <param name="context">リクエスト情報とレスポンス情報を含むコンテキスト</param>
		public virtual void ProcessRequest( IContext context )
		{
			AspNetHost localAspNetHost = this.aspNetHost;
			if( null == localAspNetHost )
			{
				throw new ServiceUnavailableException();
			}

			ContextWrapper wrapper = new ContextWrapper(context, this);
			try
			{
				localAspNetHost.ProcessRequest(wrapper);
			}
			finally
			{
				// Disposed in finally so the wrapper is released even when the host throws.
				wrapper.Dispose();
			}
		}

		/// <summary>
		/// リモートオブジェクトに関連するリースの有効期間を更新します。
		/// </summary>
		public TimeSpan Renewal( ILease lease )
		{
			// When consulted as a lease sponsor, extends the lease by 10 seconds each time it
			// would expire.
			return new TimeSpan( 0, 0, 10 );
		}
	}
}
