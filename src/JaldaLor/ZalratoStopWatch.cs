using System.Diagnostics;

namespace JaldaLor
{
	//! 秒式ストップウォッチクラス
	/*! 秒式ストップウォッチクラス
	*/
	public class ZalratoStopWatch
	{
		private Stopwatch m_Timer = new Stopwatch();
		System.Collections.Generic.List<long> m_RapList = new System.Collections.Generic.List<long>();
		private long m_Time;

		//! コンストラクタ
		/*! なし */
		public ZalratoStopWatch()
		{
			Reset();
		}

		// 計測状態を取得
		public bool IsStop
		{
			get;
			set;
		}

		//! リセット
		/*! なし */
		public void Reset()
		{
			m_Time = 0;
			m_Timer.Reset();
			ClearRap();
			IsStop = true;
		}

		//! クロック開始
		/*! なし */
		public void Start()
		{
			// Start while already running does nothing; Start after Stop resumes, and the elapsed
			// time keeps adding up until Reset.
			if (IsStop == true)
			{
				m_Timer.Start();
				IsStop = false;
			}
		}

		//! クロック停止
		/*! なし */
		public void Stop()
		{
			// m_Time is stored but the getters read the running Stopwatch directly.
			m_Time = m_Timer.ElapsedMilliseconds;
			m_Timer.Stop();
			IsStop = true;
		}

		//! クロック計測値をミリ秒で取得
		/*! なし */
		public long GetEllapseTimeMilliSecconds()
		{
			return m_Timer.ElapsedMilliseconds;
		}

		//! クロック計測値を秒で取得
		/*! なし */
		public double GetEllapseTimeSec()
		{
			return (double)m_Timer.ElapsedMilliseconds / 1000.0;
		}

		//! ラップ保存
		/*! なし */
		public double Rap()
		{
			// Each lap records the total elapsed time at that moment, e.g. laps at 1200 and 2500
			// ms, not 1300 ms for the second lap.
			long val = m_Timer.ElapsedMilliseconds;
			m_RapList.Add(val);
			return val;
		}

		//! ラップ保存解除
		/*! なし */
		public void ClearRap()
		{
			m_RapList.Clear();
		}

		//! ラップ数取得
		/*! なし */
		public int GetRapCount()
		{
			int val;
			val = m_RapList.Count;
			return val;
		}

		//! ラップ値取得
		/*! @param int id 取得するラップ番号
		*/
		public double GetRapSec(int id)
		{
			// An id outside 0..GetRapCount()-1 throws ArgumentOutOfRangeException.
			long val = m_RapList[id];
			return (double)val / 1000.0;
		}

		//! ラップ値取得
		/*! @param int id 取得するラップ番号
		*/
		public double GetRapMilliSeconds(int id)
		{
			long val = m_RapList[id];
			return (double)val;
		}
	}
}
