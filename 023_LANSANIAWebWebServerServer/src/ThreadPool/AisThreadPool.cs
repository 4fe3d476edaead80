using System;
using System.Collections;
using System.Threading;
using LANSANIA.Web.WebServer.Server.Core;
using LANSANIA.Web.WebServer.Server.Internationalization;
using LANSANIA.Web.WebServer.Server.Log;

namespace LANSANIA.Web.WebServer.Server.ThreadPool
{
	/// <summary>
	/// Klasa predstavlja implementaciju kolekcije niti.
	/// Niti se alociraju, inicijaliziraju i dealociraju u pozadini.
	/// </summary>
	public class AisThreadPool : LifeCycleComponentBase, IThreadPool
	{
		/// <summary>
		/// Number of distinct int values (2^32), computed in long so it does not overflow; used to
		/// map a wrapped negative counter back to a positive thread number.
		/// </summary>
		private const long intRange = (long) int.MaxValue - (long) int.MinValue + 1;
		private static readonly L10nKey L10nKeyThreadName;				// Naziv niti.
		private static readonly L10nKey L10nKeyThreadsHighWaterMark;	// Poruka o najvecem broju aktivnih niti.

		/// <summary>
		/// All three limits can only be changed while the pool is not running, because the queue
		/// and spare workers are built from them in OnStart.
		/// </summary>
		private int				minSpareThreads;				// Minimalni broj niti koje su pripravne za rad.
		private int				maxSpareThreads;				// Maksimalni broj niti koje su pripravne za rad. 
		private int				maxThreads;						// Ukupan broj niti koje se briju i ciji se rad provjerava.
		private int				nThreads;						// Trenutni broj aktivnih nit.
		private int				nThreadsHighWaterMark;			// Do do sada dostignuti broj aktivnih nit.
		private Queue			workers;						// Kolekcija niti.
		private volatile bool	isRunning;						// Oznacava da li je thread pool pokrenut.
		private ManualResetEvent shutDownHandle;				// Signalizira zaustavljanje radnih niti.
		private int				threadNumber;					// Broj unutar naziva niti


		/// <summary>
		/// Resolves the static L10nKey fields of this type before any instance can format a thread
		/// name or message.
		/// </summary>
		static AisThreadPool()
		{
			InitializeLocalizationKeys(typeof(AisThreadPool));
		}
		
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="name">Ime komponente.</param>
        public AisThreadPool(string name)
            : base(name)
		{
			// Defaults: keep at least 4 idle workers, queue at most 50 idle ones, and never create
			// more than 200 in total.
			minSpareThreads	= 4;
			maxSpareThreads = 50;
			maxThreads		= 200;			
			shutDownHandle	= new ManualResetEvent(false);
		}

		/// <summary>
		/// Dohvati/postavi minimalni broj pripravnih niti.
		/// </summary>
		public int MinSpareThreads
		{
			get {return minSpareThreads;}

			set
			{
				// Changing limits while running would break the counts that GetWorker, AddWorker
				// and CreateWorker rely on.
				if (isRunning) 
				{
					throw new InvalidOperationException();
				}
				if (value <= 0) 
				{
					throw new ArgumentOutOfRangeException("MinSpareThreads", value, "Must be greater than 0");
				}

				minSpareThreads = value;
			}
		}

		/// <summary>
		/// Dohvati/postavi maksimalni broj pripravnih niti.
		/// </summary>
		public int MaxSpareThreads
		{
			get {return maxSpareThreads;}

			set
			{
				if (isRunning) 
				{
					throw new InvalidOperationException();
				}
				if (value <= 0) 
				{
					throw new ArgumentOutOfRangeException("MaxSpareThreads", value, "Must be greater than 0");
				}

				maxSpareThreads = value;
			}
		}

		/// <summary>
		/// Dohvati/postavi sveukupan broj niti u thread pool-u.
		/// </summary>       
		public int MaxThreads
		{
			get {return maxThreads;}

			set
			{				
				if (isRunning) 
				{
					throw new InvalidOperationException();
				}
				if (value <= 0) 
				{
					throw new ArgumentOutOfRangeException("MaxThreads", value, "Must be greater than 0");
				}

				maxThreads = value;				
			}
		}

		/// <summary>
		/// Pokretanje niti iz kolekcije(thread pool-a).
		/// </summary>
		/// <param name="cb">Delegat na metodu koja se pokrece u novom thread-u.</param>
		/// <returns>true ako nit je pokrenuta, inace false.</returns>
		public bool StartThread(WaitCallback cb)
		{
			Worker worker = GetWorker();
			if (null == worker) 
			{				
				return false;
			}

			worker.NewWork(cb);
			return true;
		}

		/// <summary>
		/// Pokretanje niti iz kolekcije(thread pool-a).
		/// </summary>
		/// <param name="cb">Delegat na metodu koja se pokrece u novom thread-u.</param>
		/// <param name="param">Parametar za metodu delegata.</param>
		/// <returns>true ako nit je pokrenuta, inace false.</returns>
		public bool StartThread(WaitCallback cb, object param)
		{
			Worker worker = GetWorker();
			if (null == worker) 
			{				
				return false;
			}

			worker.NewWork(cb, param);
			return true;
		}

		/// <summary>
		/// The queue is built before isRunning is set, so InitPool queues its spare workers
		/// directly instead of through AddWorker.
		/// </summary>
		protected override void OnStart(State previousState)
		{
			shutDownHandle.Reset();
			InitPool();
			isRunning = true;
		}

		protected override void OnPause(State previousState)
		{
			isRunning = false;
		}

		protected override void OnContinue(State previousState)
		{
			isRunning = true;
		}

		protected override void OnStop(State previousState)
		{
			// Clearing the flag first makes idle workers that return drop out of the queue;
			// setting the shared handle then wakes every worker waiting in WaitAny.
			isRunning = false;
			shutDownHandle.Set();
		}

		/// <summary>
		/// Funkcija vraća nit na izvršenje.
		/// </summary>
		/// <returns>Thread za izvršenje.</returns>
		private Worker GetWorker()
		{
			// A paused or stopped pool hands out no worker, and StartThread then returns false.
			if (!isRunning) 
			{
				return null;
			}

			Worker worker = null;

			// The queue lock is held for both the refill and the dequeue, so two callers cannot
			// take the same idle worker.
			lock (workers) 
			{
				// One worker is about to leave the queue, so the spare count excludes it. With 4
				// queued and a minimum of 4, nSpares is 3 and one more worker is created.
				int nSpares = workers.Count - 1;
				if (nSpares < minSpareThreads) 
				{					
					// Kolekcija treba provjeriti na dovoljan broj dostupnih niti.
					for (int i = nSpares; i < minSpareThreads; ++i) 
					{
						Worker w = CreateWorker();
						// CreateWorker returns null once maxThreads workers exist, so the refill
						// can stop short of the minimum.
						if (w != null)
							AddWorker(w);
					}
				}

				// The queue can still be empty when the thread limit is reached, in which case
				// null is returned.
				if (workers.Count > 0) 
				{
					worker = (Worker) workers.Dequeue();				
				}
			}

			return worker;
		}

		/// <summary>
		/// Dodaje nit u kolekciju.
		/// </summary>
		/// <param name="worker">Objekt koji se sprema u kolekciju</param>
		/// <returns>true ako je worker dodan u kolekciju, inace false</returns>
		private bool AddWorker(Worker worker)
		{
			// Once the pool is not running, a worker returning from a job gets false and its loop
			// ends.
			if (!isRunning) 
			{
				ReleaseWorker(worker);
				return false;
			}

			// Monitor locks are re-entrant, so this lock is also taken safely from GetWorker,
			// which already holds it.
			lock (workers) 
			{
				// Above the idle limit the worker is not queued; the thread count goes down and
				// the worker's loop ends after this call.
				if (workers.Count >= maxSpareThreads) 
				{					
					// Svi workeri su zauzeti radeci sa vise novih zahtijeva.
					ReleaseWorker(worker);
					return false;
				}

				workers.Enqueue(worker);
			}

			return true;
		}

		/// <summary>
		/// Inicijalizacija liste.
		/// </summary>
		private void InitPool()
		{
			// A new queue on each start discards any workers that were queued before.
			workers = new Queue(maxThreads);
			for (int i = 0; i < minSpareThreads; i++) 
			{
				Worker worker = CreateWorker();
				if (worker != null)
					workers.Enqueue(worker);
			}
		}
		
		/// <summary>
		/// Kreira nit.
		/// </summary>
		/// <returns>Nit.</returns>
		private Worker CreateWorker() 
		{
			Worker worker = null;
			// The count is raised before the limit check. A worker that is not created lowers the
			// count again.
			int newCount = Interlocked.Increment(ref nThreads);

			if (newCount <= maxThreads) 
			{
				int nCounter = Interlocked.Increment(ref threadNumber);
				// The name counter wraps after int.MaxValue; for example -2147483648 becomes
				// 2147483648, so names keep growing without going negative.
				long counter = (nCounter < 0) ? intRange + nCounter : nCounter; 
				string threadName = Res.GetMessage(L10nKeyThreadName, counter);

				worker = new Worker(threadName, this, shutDownHandle);
                // High-water mark of threads created; it is updated without a lock, so concurrent
                // creates may record a slightly lower peak.
                if (newCount > nThreadsHighWaterMark)
                    nThreadsHighWaterMark = newCount;
			}
			else
			{
				Interlocked.Decrement(ref nThreads);
			}

			return worker;
		}

		/// <summary>
		/// Smanjuje broj aktivnih radnih threadova.
		/// </summary>
		/// <param name="worker"></param>
		private void ReleaseWorker(Worker worker) 
		{
			System.Threading.Interlocked.Decrement(ref nThreads);
		}

		/// <summary>
		/// Klasa predstavlja jedan dretvu u 
		/// pozadini koju koristi odgovarajući thread pool.
		/// </summary>
		private class Worker 
		{
			private const int indexShutdown = 0;			// Oznacava poziciju signalne varijable za zaustavljanje niti.
			private const int indexWorkAvailable = 1;		// Oznacava poziciju signalne varijable koja se aktivira kada nit dobije deleget za izvrsavanje.

			private AisThreadPool pool;						// Referenca na kolekciju
			private AutoResetEvent workAvailable;			// Thread event klasa za sinhronizaciju. Koristi se za signaliziranje kada je delegat spreman za run.
			private WaitCallback workMethod;
			private object[] parameters;
			private Thread thread;
			private WaitHandle[] waitHandles;
			
			/// <summary>
			/// Konstruktor.
			/// </summary>
			/// <param name="pool">Collection(thread pool) koji sadrzi workere.</param>
			/// <param name="shutDownHandle">Signalna varijabla za gasenje thread-ova, potrebna za sinhronizaciju.</param>
			internal Worker(string threadName, AisThreadPool pool, WaitHandle shutDownHandle)
			{
				this.pool				= pool;				
				this.workAvailable		= new AutoResetEvent(false);

				// WaitAny returns the lowest signalled index, so shutdown at index 0 wins when
				// both events are set.
				this.waitHandles		= new WaitHandle[2];
				this.waitHandles[indexShutdown]			= shutDownHandle;
				this.waitHandles[indexWorkAvailable]	= this.workAvailable;

				this.thread				= new Thread(new ThreadStart(ThreadMethod));
				this.thread.Name		= threadName;
				this.thread.Start();
			}

			/// <summary>
			/// Dodaje novi zahtijev za radne thread-ove.
			/// </summary>
			/// <param name="workMethod">Metoda koju treba izvrsiti nit.</param>
			internal void NewWork(WaitCallback workMethod)
			{
				// Job and arguments are stored before Set so the worker thread sees them when it
				// wakes.
				this.workMethod = workMethod;
				this.parameters = new object[]{null};
				this.workAvailable.Set();
			}

			/// <summary>
			/// Dodaje novi zahtijev za radne thread-ove.
			/// </summary>
			/// <param name="workMethod">Delegat na metodu koju treba izvrsiti nit.</param>
			/// <param name="param">Parametar za metodu.</param>
			internal void NewWork(WaitCallback workMethod, object param)
			{
				this.workMethod = workMethod;
				// DynamicInvoke receives the argument array; a null array means the callback is
				// invoked with no arguments.
				this.parameters = new object[]{param};
				this.workAvailable.Set();
			}

			/// <summary>
			/// Glavna metoda izvrsavanja radnog thread-a.
			/// Dretva se izvrsava dok se ne dobije signal za kraj izvrsavanja.
			/// </summary>
			private void ThreadMethod()
			{
				do 
				{
					int n = WaitHandle.WaitAny(waitHandles);
					if (n == indexShutdown) break;

					try 
					{
						// Exceptions from the job are caught and dropped so that one failing job
						// does not end the worker thread.
						workMethod.DynamicInvoke(parameters);
					} 
					catch(Exception) {}

				} 
				while (pool.AddWorker(this));
			}
		}
	}
}
