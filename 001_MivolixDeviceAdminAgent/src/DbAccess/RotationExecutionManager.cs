/*
 * Allows at most one rotation at a time for each database file name, comparing only the file name
 * and ignoring case. Execute registers a RotationTask under the lower-cased name and runs the
 * caller's action on the calling thread with a fresh DBAccessCoreMultiple. It removes the entry
 * when the action ends, and it returns at once if the name is already registered. Cancel and
 * IsProcessing look up the same shared dictionary from other threads under the same lock. Cancel
 * flags the running task, cancels its open cores and waits for the action to finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
			internal sealed class RotationExecutionManager
			{
//------------------------------------------------------------------------------
//! @brief        オブジェクト取得
//! @return       オブジェクト
//------------------------------------------------------------------------------
public static RotationExecutionManager GetInstance()
{
	return _singleton;
}

#region Fields
private static readonly RotationExecutionManager _singleton = new RotationExecutionManager();

/// <summary>
/// Keyed by lower-cased file name with no directory part, and guarded by locking on the dictionary
/// itself.
/// </summary>
private readonly Dictionary<string, RotationTask> _rotationTaskList = new Dictionary<string, RotationTask>();
#endregion

private RotationExecutionManager()
{
}

#region Methods
//------------------------------------------------------------------------------
//! @brief        ローテーション処理の実行
//! @param[in]    dbName          ローテーション対象のデータベースファイル名
//! @param[in]    rotationAction  ローテーションの実処理
//! @return       なし
//------------------------------------------------------------------------------
public void Execute(string dbName, Func<RotationTask, DBAccessCoreMultiple, bool> rotationAction)
{
	// For example, "C:\Data\Log.DB" becomes "log.db", so a file with the same name in a different
	// folder counts as the same rotation.
	var dbFileName = Path.GetFileName(dbName).ToLowerInvariant();
	RotationTask task = null;
	lock (_rotationTaskList)
	{
		// A second Execute for a file that is already rotating returns without running its action;
		// it does not wait for the first one.
		if (_rotationTaskList.TryGetValue(dbFileName, out task))
		{
			return;
		}
		task = new RotationTask();
		_rotationTaskList.Add(dbFileName, task);
	}
	try
	{
		task.Execute(rotationAction);
	}
	finally
	{
		// Removing the entry in finally frees the name even when the action throws, so a later
		// Execute can run.
		lock (_rotationTaskList)
		{
			_rotationTaskList.Remove(dbFileName);
		}
	}
}

//------------------------------------------------------------------------------
//! @brief        ローテーション処理のキャンセル
//! @param[in]    dbNames         キャンセル対象のデータベースファイル
//! @return       ローテーションが成功しているか
//------------------------------------------------------------------------------
public bool Cancel(params string[] dbNames)
{
	RotationTask task = null;
	lock (_rotationTaskList)
	{
		// The task used is the one for the first listed name that is registered; names after it
		// are not checked.
		if (_rotationTaskList.Count > 0)
		{
			foreach (var dbName in dbNames)
			{
				var dbFileName = Path.GetFileName(dbName).ToLowerInvariant();
				if (_rotationTaskList.TryGetValue(dbFileName, out task))
				{
					break;
				}
			}
		}

		if (task == null)
		{
			return true;
		}
		// Waits for the running action to finish before IsRotated is read, so the result reflects
		// the action's final return value.
		task.Cancel();
		// Returns true when nothing was running or when the cancelled action reported no rotation,
		// and false when the rotation had completed.
		return !task.IsRotated;
	}
}

//------------------------------------------------------------------------------
//! @brief        排他中か診断
//! @param[in]    dbNames         診断対象のデータベースファイル名リスト
//! @return       排他中か
//------------------------------------------------------------------------------
public bool IsProcessing(params string[] dbNames)
{
	lock (_rotationTaskList)
	{
		if (_rotationTaskList.Count > 0)
		{
			foreach (var dbName in dbNames)
			{
				var dbFileName = Path.GetFileName(dbName).ToLowerInvariant();
				if (_rotationTaskList.ContainsKey(dbFileName))
				{
					return true;
				}
			}
		}
		return false;
	}
}
#endregion


	/// <summary>
	/// Tracks one rotation run. The action receives the task itself so it can poll IsCancel, and
	/// Cancel reaches the connection group the action works with through the locked DBAccess field.
	/// </summary>
	internal sealed class RotationTask
	{
		//! 二重呼出し禁止ロック用オブジェクト
		private readonly object _EnableCancelLock = new object();
		//! データベースアクセスオブジェクトロック用オブジェクト
		private readonly object _dbAccessLock = new object();
		//! キャンセル状態アクセスロック用オブジェクト
		private readonly object _isCancelLock = new object();
		//! ローテーション済状態アクセスロック用オブジェクト
		private readonly object _isRotatedLock = new object();

		//! データベースアクセスオブジェクト
		private DBAccessCoreMultiple _dbAccess;
		//! キャンセル中か
		private bool _isCancel;
		//! ローテーション完了しているか
		private bool _isRotated;

		//! 処理完了イベント
		private ManualResetEventSlim _event = new ManualResetEventSlim(true);

		//------------------------------------------------------------------------------
		//! @brief        データベースアクセスオブジェクトのアクセサ
		//------------------------------------------------------------------------------
		private DBAccessCoreMultiple DBAccess
		{
			get
			{
				lock (_dbAccessLock)
				{
					return _dbAccess;
				}
			}
			set
			{
				lock (_dbAccessLock)
				{
					_dbAccess = value;
				}
			}
		}

		//------------------------------------------------------------------------------
		//! @brief        キャンセルされているか
		//------------------------------------------------------------------------------
		public bool IsCancel
		{
			get
			{
				lock (_isCancelLock)
				{
					return _isCancel;
				}
			}
			set
			{
				lock (_isCancelLock)
				{
					_isCancel = value;
				}
			}
		}

		//------------------------------------------------------------------------------
		//! @brief        ローテーションが完了しているか
		//------------------------------------------------------------------------------
		public bool IsRotated
		{
			get
			{
				lock (_isRotatedLock)
				{
					return _isRotated;
				}
			}
			set
			{
				lock (_isRotatedLock)
				{
					_isRotated = value;
				}
			}
		}

		//------------------------------------------------------------------------------
		//! @brief        キャンセル
		//! @return       なし
		//------------------------------------------------------------------------------
		public void Cancel()
		{
			// The flag is set first so the action can see it even when no cores are open yet.
			IsCancel = true;

			lock (_dbAccessLock)
			{
				// _dbAccess stays null until Execute assigns it; a Cancel before that point only
				// sets the flag and then waits.
				if (_dbAccess != null)
				{
					_dbAccess.Cancel();
				}
			}

			Join();
		}

		//------------------------------------------------------------------------------
		//! @brief        ローテーション処理実行
		//! @param[in]    rotationAction  ローテーションの実処理
		//! @return       なし
		//------------------------------------------------------------------------------
		public void Execute(Func<RotationTask, DBAccessCoreMultiple, bool> rotationAction)
		{
			//ロック
			_event.Reset();
			try
			{
				// The using block disposes the group, and with it every core opened through the
				// group, once the action returns or throws.
				using (DBAccess = new DBAccessCoreMultiple())
				{
					// The action's return value alone decides IsRotated; a throwing action leaves
					// it false.
					IsRotated = rotationAction(this, DBAccess);
				}
			}
			finally
			{
				// Set releases any thread waiting in Join. The event is then disposed, so a later
				// Join gets ObjectDisposedException, which it treats as finished.
				_event.Set();
				_event.Dispose();
			}
			//ロック解除
		}

		//------------------------------------------------------------------------------
		//! @brief        ローテーション完了待ち
		//! @return       なし
		//------------------------------------------------------------------------------
		public void Join()
		{
			try
			{
				// The event starts signalled, so a Join before Execute has called Reset returns
				// immediately.
				_event.Wait();
			}
			catch (ObjectDisposedException)
			{
			}
		}
	} //RotationTask
			}
}
