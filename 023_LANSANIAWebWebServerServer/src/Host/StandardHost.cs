/*
 * Root host that owns applications keyed by name and routes each request to one of them by virtual
 * directory. Applications, engine, prefixes and server name can change only while isRunning is
 * false. Starting the host starts every application that has a lifecycle and builds a table of
 * virtual directories sorted longest first; OnProcessRequest then picks the first directory that
 * is a prefix of the request path. Stopping and pausing stop the applications, clear isRunning and
 * drop the table, so requests get 503 until the next start or continue.
 */
using System;
using System.Collections;
using System.Globalization;

using LANSANIA.Web.WebServer.Server.Internationalization;
using LANSANIA.Web.WebServer.Server.Core;

namespace LANSANIA.Web.WebServer.Server.Host
{
	/// <summary>
	/// 標準のホスティング実装です。
	/// AIS の土台となるアプリケーションホスティングのルートオブジェクトです。
	/// </summary>
	public class StandardHost : LifeCycleComponentBase, IHost
	{
		private static readonly L10nKey L10nKeyErrorStoppingComponents;

		private IEngine engine;
		private Hashtable applications;
		private string serverName;
		private string[] prefixes;
		/// <summary>
		/// Non-null only after a successful OnStart, and ordered by VirtualDirectoryComparer so
		/// that longer directories are tried first.
		/// </summary>
		private SortedList virtualDirectoryTable;
		/// <summary>
		/// Set at the end of a successful OnStart and cleared first in OnStop; it gates both
		/// configuration changes and request handling.
		/// </summary>
		private bool isRunning;

		/// <summary>
		/// Orders directory keys by descending length, then by string comparison.
		/// </summary>
		private class VirtualDirectoryComparer : IComparer
		{
			internal VirtualDirectoryComparer()
			{
			}

			/// <summary>
			/// 2つの IDictionaryEntry オブジェクトのキー項目を比較し、その相対値を示す値を返します。
			/// </summary>
			/// <param name="x">比較対象となる IDictionaryEntry オブジェクトのキー項目です。</param>
			/// <param name="y">比較対象となる別の IDictionaryEntry オブジェクトのキー項目です。</param>
			public int Compare( object x, object y)
			{
				string dir1 = x as string;
				string dir2 = y as string;

				if (dir1 == null && dir2 == null)
				{
					throw new ArgumentNullException();
				}

				// パス階層の深い順に比較して、キー項目を返却します
				// eg. /test20/ > /test2/
				int result = -(dir1.Length - dir2.Length);
				// The negated length difference puts longer keys first. Comparing "/app/" (5
				// chars) with "/" (1) gives -4, so "/app/" sorts before "/".
				if (0 != result)
				{
					return result;
				}

				// Keys of equal length fall back to a case-sensitive invariant-culture comparison.
				// Equal strings return 0, which makes SortedList reject the second key.
				return String.Compare(dir1, dir2, false, CultureInfo.InvariantCulture);
			}
		}

		static StandardHost()
		{
			InitializeLocalizationKeys( typeof( StandardHost ) );
		}

		/// <summary>
		/// コンポーネントを初期化して、入力パラメータの検証を行います。 
		/// </summary>
		/// <param name="name">コンポーネント名</param>
		public StandardHost( string name  ): base( name )
		{
			this.applications = new Hashtable();
			// Empty rather than null, so the getter returns an array before any configuration.
			this.prefixes = new string[] {};
			this.virtualDirectoryTable = null;
		}

		/// <summary>
		/// エンジンを取得および設定します。
		/// </summary>
		/// <exception cref="InvalidOperationException">
        /// <para>処理の実行を開始したあとにそのプロパティを設定しようとしました。</para>
        /// </exception>
		public virtual IEngine Engine
		{
			get
			{
				return this.engine;
			}
			set
			{
				if ( this.isRunning )
				{
					throw new System.InvalidOperationException();
				}
				this.engine = value;
			}
		}

		/// <summary>
		/// サーバが応答すべき、HTTPリクエストのプレフィクスを取得および設定します。
		/// </summary>
		/// <exception cref="InvalidOperationException">
        /// <para>処理の実行を開始したあとにそのプロパティを設定しようとしました。</para>
        /// </exception>
		public virtual string[] Prefixes
		{
			get
			{
				return this.prefixes;
			}
			set
			{
				if( this.isRunning )
				{
					throw new System.InvalidOperationException();
				}
				this.prefixes = value;
			}
		}


		/// <summary>
		/// サーバ名を取得および設定します。
		/// </summary>
		/// <exception cref="InvalidOperationException">
        /// <para>処理の実行を開始したあとにそのプロパティを設定しようとしました。</para>
        /// </exception>
		public virtual string ServerName
		{
			get
			{
				return this.serverName;
			}
			set
			{
				if( this.isRunning )
				{
					throw new System.InvalidOperationException();
				}
				this.serverName = value;
			}
		}

		/// <summary>
		/// アプリケーションを登録します。
		/// </summary>
		/// <param name="application">登録するアプリケーション</param>
		/// <exception cref="ArgumentNullException">
        /// <para><paramref name="application" /> が <see langword="null" /> です。</para>
        /// </exception>
		/// <exception cref="InvalidOperationException">
        /// <para>処理の実行を開始したあとにそのメソッドを呼び出しました。</para>
        /// </exception>
		public virtual void AddApplication(IApplication application)
		{
			if ( null == application )
			{
				throw new ArgumentNullException("application");
			}
			if( this.isRunning )
			{
				throw new System.InvalidOperationException();
			}
			application.Host = this;
			// Names must be unique, because Hashtable.Add throws ArgumentException on a repeated
			// name.
			this.applications.Add(application.Name, application);
		}

		/// <summary>
		/// アプリケーションオブジェクトを取得します。
		/// </summary>
		/// <param name="name">取得するアプリケーション名</param>
		/// <exception cref="ArgumentNullException">
        /// <para><paramref name="name" /> が <see langword="null" /> です。</para>
        /// </exception>
		public virtual IApplication GetApplication(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			// The Hashtable indexer returns null for an unknown name, so callers get null rather
			// than an exception.
			return (IApplication)this.applications[name];
		}

		/// <summary>
		/// アプリケーションオブジェクトを列挙します。
		/// </summary>
		public virtual IApplication[] GetApplications()
		{
			// Copies the values into a new array so callers cannot change the registry through it;
			// the order follows the Hashtable and is unspecified.
			IApplication[] applications = new IApplication[ this.applications.Values.Count ];
			int index = 0;
			foreach( IApplication application in this.applications.Values )
			{
				applications[ index ] = application;
				index++;
			}
			return applications;
		}

		/// <summary>
		/// アプリケーションオブジェクトを削除します。
		/// </summary>
		/// <param name="name">アプリケーション名</param>
		/// <exception cref="ArgumentNullException">
        /// <para><paramref name="name" /> が <see langword="null" /> です。</para>
        /// </exception>
		/// <exception cref="InvalidOperationException">
        /// <para>処理の実行を開始したあとにそのメソッドを呼び出しました。</para>
        /// </exception>
		public virtual void RemoveApplication(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			if( this.isRunning )
			{
				throw new System.InvalidOperationException();
			}
			IApplication application = this.GetApplication(name);
			// Unknown names are ignored, and a removed application has its Host cleared.
			if (application != null)
			{
				application.Host = null;
				this.applications.Remove(name);
			}
		}

		/// <summary>
		/// いずれかのアプリケーションが存在するかどうかを確認します。
		/// </summary>
		/// <returns>
		/// <para>いずれかのアプリケーションが存在する場合は true になります。</para>
		/// <para>すべてのアプリケーションが削除された場合は false になります。</para>
		/// </returns>
		public bool HasApplications()
		{
			return 0 < this.applications.Count;
		}

		#region コンポーネント状態遷移

			/// <summary>
			/// ホストコンポーネントを開始します。
			/// </summary>
			protected override void OnStart( State previousState )
			{
				ILifeCycle application;
				ArrayList startupApplications = new ArrayList();
				// Built in a local and published only after every application has started, so a
				// failed start publishes no partial table.
				SortedList virtualDirectoryTable = new SortedList( new VirtualDirectoryComparer() );

				try
				{
					foreach( IApplication app in this.applications.Values )
					{
						// 内部アプリケーションの場合のみ LifeCycle を持っている
						application = app as ILifeCycle;
						if( null != application )
						{
							// Started before being added to the rollback list, so an application
							// whose Start throws is not in that list.
							application.Start();
							startupApplications.Add( application );
						}
						// Applications without a lifecycle are still routed. SortedList.Add throws
						// ArgumentException when two applications share a virtual directory, which
						// fails the whole start and triggers the rollback below.
						virtualDirectoryTable.Add(app.VirtualDirectory, app);
					}

					// 起動に成功したら Start() ～ Stop() 区間のいずれかのフェーズにいる。検索テーブルを作成する。
					this.virtualDirectoryTable = virtualDirectoryTable;
					this.isRunning = true;
				}
				catch( Exception )
				{
					// コンポーネント起動に失敗したものが存在した場合、起動済みものはシャットダウンする
					foreach( ILifeCycle startupApplication in startupApplications )
					{
						try
						{
							// Errors during rollback are swallowed so every started application
							// gets a Stop call and the original start exception is the one
							// rethrown.
							startupApplication.Stop();
						}
						catch
						{
						}
					}
					throw;
				}
			}

			/// <summary>
			/// ホストコンポーネントを一時停止します。
			/// </summary>
			protected override void OnPause( State previousState )
			{
				// Pause stops all applications and drops the routing table; Continue rebuilds
				// everything through OnStart.
				this.OnStop( previousState );
			}

			/// <summary>
			/// ホストコンポーネントを一時停止から復帰させます。
			/// </summary>
			protected override void OnContinue( State previousState )
			{
				this.OnStart( previousState );
			}

			/// <summary>
			/// ホストコンポーネントを停止します。
			/// </summary>
			protected override void OnStop( State previousState )
			{
				// Cleared first so that ProcessRequest refuses new requests with 503 while the
				// applications are being stopped.
				this.isRunning = false;
				ILifeCycle application;

				bool isFailed = false;
				string failedAppNames = String.Empty;
				// Every application is asked to stop, even after an earlier one fails.
				foreach( IApplication app in this.applications.Values )
				{
					try
					{
						// 内部アプリケーションの場合のみ LifeCycle を持つ
						application = app as ILifeCycle;
						if( null != application )
						{
							application.Stop();
						}
					}
					catch
					{
						isFailed = true;
						// Builds ", 'a', 'b'"; the Substring(2) below strips the leading ", " to
						// give "'a', 'b'" for the message.
						failedAppNames += ", '" + app.Name + "'";
					}
				}

				// リクエストの封止が必要
				this.virtualDirectoryTable = null;

				if( isFailed )
				{
					string exceptionMessage = Res.GetMessage( L10nKeyErrorStoppingComponents, failedAppNames.Substring(2) );
					throw new LifeCycleException( exceptionMessage );
				}
			}
		#endregion

		/// <summary>
		/// このホストで処理を実行します。
		/// </summary>
		/// <param name="context">処理を実行するためのコンテキスト</param>
		public virtual void ProcessRequest( IContext context )
		{
			if(!this.isRunning)
			{
				throw new ServiceUnavailableException();
			}
			OnProcessRequest(context);
		}

		/// <summary>
		/// このホストで処理を実行します。
		/// </summary>
		/// <param name="context">処理を実行するためのコンテキスト</param>
		protected void OnProcessRequest(IContext context)
		{
			// Stamps the host's configured server name onto every request context before routing.
			context.ServerName = this.serverName;

			string absolutePath = context.Request.Url.AbsolutePath;
			IApplication application = null;
			// Walks the directories longest first and takes the first one that is a prefix of the
			// path. With "/app/" and "/" registered, "/app/x" goes to "/app/" and "/other" falls
			// through to "/".
			foreach (DictionaryEntry entry in this.virtualDirectoryTable)
			{
				string directory = (string)entry.Key;
				if (absolutePath.StartsWith(directory))
				{
					application = (IApplication)entry.Value;
					break;
				}
			}
			if (application == null)
			{
				// No directory matched, for example when no application is registered at "/" and
				// the path matches none of the others.
				throw new NotFoundException();
			}
			application.ProcessRequest(context);
		}
	}
}
