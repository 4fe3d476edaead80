using System;
using System.Diagnostics;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Log
{
	/// <summary>
	/// ログをTraceに出力するDiagnosticsLogPublisherクラスの定義です。
	/// </summary>
	public class DiagnosticsLogPublisher : ILogPublisher, IComponent
	{
		/// <summary>
		/// ロギング用のリソースキー(メッセージ)です。
		/// </summary>
		private readonly static L10nKey L10nKeyMessage = L10nKeys.L10nKeyMessage;

		/// <summary>
		/// ロギング用のリソースキー(例外)です。
		/// </summary>
		private readonly static L10nKey L10nKeyException = L10nKeys.L10nKeyException;

		/// <summary>
		/// ロギング用のリソースキー(メッセージと例外)です。
		/// </summary>
		private readonly static L10nKey L10nKeyMessageAndException = L10nKeys.L10nKeyMessageAndException;

		/// <summary>
		/// リソースオブジェクトです。
		/// </summary>
		private static readonly AisRes res = AisRes.GetInstance();

		/// <summary>
		/// 名前です。
		/// </summary>
		private string name;

		/// <summary>
		/// 静的初期化子
		/// </summary>
		static DiagnosticsLogPublisher()
		{
			// リソースを初期化する
			L10nKey.InitializeLocalizationKeys(typeof(DiagnosticsLogPublisher));
		}

		/// <summary>
		/// name指定コンストラクタ
		/// </summary>
		/// <param name="name">名前</param>
		public DiagnosticsLogPublisher(string name)
		{
			// The name is kept exactly as given, null included, and no check is made.
			this.name = name;
		}

		/// <summary>
		/// ログを出力します。
		/// </summary>
		/// <param name="logTime">ログ時間</param>
		/// <param name="threadName">スレッド名</param>
		/// <param name="category">ログカテゴリ</param>
		/// <param name="source">ログ発生元</param>
		/// <param name="message">メッセージ</param>
		public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message)
		{
			// エラーのみログにする
			if ( category == LogCategory.Error )
			{
				// Traceログにメッセージを出力
				Trace.WriteLine(Res.GetMessage(L10nKeyMessage,
					logTime.Ticks,
					threadName,
					category,
					source,
					message
					));
			}

		}

		/// <summary>
		/// ログを出力します。
		/// </summary>
		/// <param name="logTime">ログ時間</param>
		/// <param name="threadName">スレッド名</param>
		/// <param name="category">ログカテゴリ</param>
		/// <param name="source">ログ発生元</param>
		/// <param name="exception">例外情報</param>
		public void Log(DateTime logTime, string threadName, LogCategory category, string source, Exception exception)
		{
			// エラーのみログにする
			if ( category == LogCategory.Error )
			{
				// Traceログに例外情報を出力
				Trace.WriteLine(Res.GetMessage(L10nKeyException,
					logTime.Ticks,
					threadName,
					category,
					source,
					exception.ToString()
					));
			}
		}
		/// <summary>
		/// ログを出力します。
		/// </summary>
		/// <param name="logTime">ログ時間</param>
		/// <param name="threadName">スレッド名</param>
		/// <param name="category">ログカテゴリ</param>
		/// <param name="source">ログ発生元</param>
		/// <param name="message">メッセージ</param>
		/// <param name="exception">例外情報</param>
		public void Log(DateTime logTime, string threadName, LogCategory category, string source, string message,
					Exception exception)
		{   
			//  エラーのみログにする
			if ( category == LogCategory.Error )
			{
				// Traceログにメッセージと例外情報を出力
				Trace.WriteLine(Res.GetMessage(L10nKeyMessageAndException,
					logTime.Ticks,
					threadName,
					category,
					source,
					message,
					exception.ToString()
					));
			}
		}


		/// <summary>
		/// ログパブリッシャの名前を取得します。
		/// </summary>
		public string Name
		{
			// Only the constructor assigns the name, so it never changes afterwards.
			get { return name; }
		}

		/// <summary>
		/// リソースオブジェクトを取得します。
		/// </summary>
		private AisRes Res
		{
			// Every instance shares one resource object, fetched once when the type is first used.
			// All three Log overloads format through it, and only entries in the Error category
			// are written; others are dropped without output. The time goes in as logTime.Ticks, a
			// raw count of 100-nanosecond units rather than a formatted date. In the overloads
			// that take an exception, it must not be null for an Error entry, because ToString is
			// called on it before anything is written.
			get { return res; }
		}
	}
}
