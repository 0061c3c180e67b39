/*
 * Runs an overridable Main on a background thread that other threads can pause, stop or put into
 * error through shared flags. ThreadStart clears the stop flag and starts Task, which clears the
 * error state, runs Main, catches any exception, stores its message as the step message, and then
 * clears the boot and error flags. Pause, error and stop only take effect where Main calls Poll
 * (SetError calls it too). Poll waits in 10 ms sleeps while paused or in error, and ends Main by
 * throwing. The message properties share a lock on a Form object.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace JaldaLor
{
	//! スレッド管理クラス
	/*! このクラスを継承し、仮装関数を使用することでスレッド管理を行う
	 *  仮装関数： 
		protected virtual void SetError(string Message)
		protected virtual void Poll()
		protected virtual void Task()
		protected virtual void Main()
		protected virtual void ProcStop()
		protected virtual void ProcPause()
		protected virtual void ProcError()
		protected virtual void ProcErrorReset()
	*/
	public class ZalratoThread
	{
		protected string _StepMsg;
		protected string _ErrorMsg;

		protected bool _StopFlag;
		protected bool _Pause;

		protected bool _Booting;
		protected bool _Error;
		protected Form _LockObject = new Form();

		protected Thread _Thread;

		//コンストラクタ
		public ZalratoThread()
		{

			StepMsg = "";
			ErrorMsg = "";
		}

		//スレッドの起動を判別する
		public bool IsStatusBoot()
		{
			return _Booting;
		}

		//スレッド開始前を判別する
		public bool IsStatusInit()
		{
			return !(_Booting);
		}

		//一時停止を判別する
		public bool IsStatusPause()
		{
			return _Pause;
		}

		//処理メッセージのプロパティ
		public virtual string StepMsg
		{
			get
			{
				lock (_LockObject)
				{
					return _StepMsg;
				}
			}
			set
			{
				lock (_LockObject)
				{
					_StepMsg = value;
				}
			}
		}

		//エラーメッセージのプロパティ
		public virtual string ErrorMsg
		{
			get
			{
				lock (_LockObject)
				{
					return _ErrorMsg;
				}
			}
			set
			{
				lock (_LockObject)
				{
					_ErrorMsg = value;
				}
			}
		}

		//エラー状態にする
		protected virtual void SetError(string Message)
		{
			ErrorMsg = Message;
			_Error = true;
			// Poll runs right after the flag is set, so the calling thread blocks in Poll's error
			// wait until ResetError or ThreadStop clears it, and then Main ends by exception.
			Poll();
		}

		//エラー状態の判別
		public bool IsError()
		{
			return _Error;
		}

		//エラー状態のリセット
		public void ResetError()
		{
			_Error = false;
			ErrorMsg = "";
		}

		//一時停止,エラーで止める 停止処理優先
		protected virtual void Poll()
		{
			if (_Pause)
			{
				ProcPause();
				while (_Pause)
				{
					if (_StopFlag)
					{
						// A stop request ends the pause by exception instead of waiting for
						// ThreadRestart.
						throw new ApplicationException("Recv Stop Command In Pausing");
					}
					Thread.Sleep(10);
				}
			}

			if (_Error)
			{
				ProcError();
				while (_Error)
				{
					if (_StopFlag)
					{
						_Error = false;
						throw new ApplicationException("Recv Stop Command In Error");
					}
					Thread.Sleep(10);
				}
				// An error ends the run even after it is reset: the reset hook runs and then Poll
				// throws.
				ProcErrorReset();
				throw new ApplicationException("Error Stop");
			}

			if (_StopFlag)
			{
				ProcStop();
				throw new ApplicationException("Recv Stop Command");
			}
		}

		//処理ルーチン
		protected virtual void Task()
		{
			_Booting = true;
			_Error = false;
			ErrorMsg = "";

			try
			{
				Main();
			}
			catch (Exception e)
			{
				// The caught message becomes the final step message, e.g. "Error Stop" after an
				// error was reset.
				_StepMsg = e.Message;
			}
			_Booting = false;
			_Error = false;
		}

		//処理ルーチン本体
		protected virtual void Main()
		{

		}

		//停止時処理部分
		protected virtual void ProcStop()
		{

		}

		//一時停止処理部分
		protected virtual void ProcPause()
		{

		}

		//エラー処理部分
		protected virtual void ProcError()
		{

		}

		//エラー解除後処理部分
		protected virtual void ProcErrorReset()
		{

		}

		//スレッドの起動
		public void ThreadStart()
		{
			_StopFlag = false;
			// Set before the thread runs, so IsStatusBoot is already true when ThreadStart
			// returns.
			_Booting = true;
			_Thread = new System.Threading.Thread(new ThreadStart(Task));
			_Thread.IsBackground = true;
			_Thread.Start();
		}

		//スレッドの停止
		public void ThreadStop()
		{
			_StopFlag = true;
		}

		//スレッドの一時停止
		public void ThreadPause()
		{
			_Pause = true;
		}

		//スレッドの一時停止解除
		public void ThreadRestart()
		{
			_Pause = false;
		}

		//一定時間の待ち
		protected void Sleep(int milliseconds)
		{
			Thread.Sleep(milliseconds);
		}

	}
}
