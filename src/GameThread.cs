using System.Threading;

namespace Nortemex
{
	/// <summary>
	/// Runs the interpreter on one background thread. State is static, so only one game runs at a
	/// time.
	/// </summary>
	public class GameThread
	{
		private static Thread gameThread;

		private static bool isRunning = false;
		private static bool isSleeping = false;
		private static bool stopRequest = false;


		/// <summary>
		/// Starts the game thread
		/// </summary>
		public static void Start()
		{
			if (gameThread == null)
			{
				gameThread = new Thread(new ThreadStart(ThreadProc));

				isRunning = true;
				isSleeping = false;
				stopRequest = false;

				gameThread.Start();

 				Logger.Log(typeof(GameThread), "Start");
			}
		}

		/// <summary>
		/// Stops the game thread
		/// </summary>
		public static void Stop()
		{
			if (gameThread != null)
			{
 				Logger.Log(typeof(GameThread), "Stop: " + gameThread.ThreadState + " -> Stop");

				// Set before waking the thread so that, when it resumes, it sees the stop request.
				stopRequest = true;

				Interpreter.StopGame();

				// A sleeping thread would never see the stop, so it is woken.
				if (isSleeping)
					Resume();
			}
		}

		/// <summary>
		/// Sleeps the game thread (until the next Resume)
		/// </summary>
		public static void Sleep()
		{
			if (gameThread != null && !isSleeping)
			{
 				Logger.Log(typeof(GameThread), "Sleep: " + gameThread.ThreadState + " -> Sleep");

				try
				{
					isSleeping = true;
					// Blocks the calling thread, meant to be the game thread, until Resume
					// interrupts it.
					Thread.Sleep(Timeout.Infinite);
				}
				catch (ThreadInterruptedException)
				{
					isSleeping = false;
					Logger.Log(typeof(GameThread), "Sleep: Interrupted");
				}
			}
		}

		/// <summary>
		/// Resumes a sleeping game thread
		/// </summary>
		public static void Resume()
		{
			if (gameThread != null && isSleeping)
			{
 				Logger.Log(typeof(GameThread), "Resume: " + gameThread.ThreadState + " -> Resume");

				// Interrupt raises ThreadInterruptedException inside Sleep, which ends the
				// infinite wait.
				gameThread.Interrupt();
			}
		}

		/// <summary>
		/// Joins with the current game thread
		/// </summary>
		public static void Join()
		{
			// Read once: the game thread clears the field as it ends.
			Thread thread = gameThread;
			if (thread != null)
				thread.Join();
		}


		/// <summary>
		/// Runs the game in a background thread until exit
		/// </summary>
		private static void ThreadProc()
		{
			while (Interpreter.RunGame()) ;
			isRunning = false;
			// Cleared here so a later Start can create a fresh thread.
			gameThread = null;

			Interpreter.os_flush();

			Logger.Log(typeof(GameThread), "ThreadProc: Exit");
		}

		public static bool StopRequest
		{
			get { return stopRequest; }
		}

		public static bool IsRunning
		{
			get { return isRunning; }
		}

		public static bool IsSleeping
		{
			get { return isSleeping; }
		}
	}
}
