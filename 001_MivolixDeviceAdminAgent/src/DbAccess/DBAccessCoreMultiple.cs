/*
 * Holds a group of DBAccessCore connections so that they can be committed, rolled back, cancelled
 * and closed together. CreateAndOpen, Open and OpenAndBeginTransaction add a core to the list only
 * after it has opened successfully. The indexer and Count expose the cores in the order they were
 * added. Dispose, which Close and the finalizer also reach, disposes every listed core and empties
 * the list.
 */
using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{

			internal sealed class DBAccessCoreMultiple : IDisposable
			{
				/// <summary>
				/// Insertion order is the order used by Commit, Rollback, Close and Cancel, and its
				/// reverse is used for a LIFO commit.
				/// </summary>
				private List<DBAccessCore> _coreList = new List<DBAccessCore>();

				#region IDisposable メンバ

				~DBAccessCoreMultiple()
				{
					Dispose();
				}

				//------------------------------------------------------------------------------
				//! @brief        破棄処理
				//! @param        なし
				//! @return       なし
				//! @note         --
				//------------------------------------------------------------------------------
				public void Dispose()
				{
					foreach (var core in _coreList)
					{
						core.Dispose();
					}
					// Clearing the list means a second Dispose, for example Close followed by the
					// Dispose of a using block, finds nothing left to dispose.
					_coreList.Clear();
					GC.SuppressFinalize(this);
				}
				#endregion

				#region プロパティ

				/// <summary>
				/// コアの数を返す
				/// </summary>
				public int Count
				{
					get
					{
						return _coreList.Count;
					}
				}

				/// <summary>
				/// 対象のインデックスの Core を返す
				/// </summary>
				/// <param name="index">Indexer</param>
				public DBAccessCore this[int index]
				{
					get
					{
						return _coreList[index];
					}
				}

				#endregion

				#region メソッド

				public DBAccessCore CreateAndOpen(params string[] dbFile)
				{
					DBAccessCore core = null;
					try
					{
						core = new DBAccessCore();
						core.CreateAndOpen(dbFile);
						_coreList.Add(core);
						return core;
					}
					catch
					{
						// A core that failed to open is disposed here and never added, so the list
						// holds only opened cores; the original exception is rethrown unchanged.
						if (core != null)
						{
							core.Dispose();
						}
						throw;
					}
				}

				public DBAccessCore Open(params string[] dbFile)
				{
					DBAccessCore core = null;
					try
					{
						core = new DBAccessCore();
						core.Open(dbFile);
						_coreList.Add(core);
						return core;
					}
					catch
					{
						if (core != null)
						{
							core.Dispose();
						}
						throw;
					}
				}

				public DBAccessCore OpenAndBeginTransaction(params string[] dbFile)
				{
					// Open has already registered the core, so if BeginTransaction throws, the
					// core stays in the list and is disposed with the rest of the group.
					var core = this.Open(dbFile);
					core.BeginTransaction();
					return core;
				}

				//------------------------------------------------------------------------------
				//! @brief        コミット処理
				//! @param[in]    isLIFO          逆順コミットするか
				//------------------------------------------------------------------------------
				public void Commit(bool isLIFO = false)
				{
				    if (isLIFO)
				    {
						// With isLIFO true the last-opened core commits first; with three cores
						// the order is index 2, then 1, then 0.
						for (var i = _coreList.Count - 1; i >= 0; --i) 
						{
							_coreList[i].Commit();
						}
				    }
					else
				    {
						foreach (var core in _coreList)
						{
							// An exception from one Commit ends the loop, so cores after it in the
							// list are not committed by this call.
							core.Commit();
						}
					}
				}

				//------------------------------------------------------------------------------
				//! @brief        ロールバック処理
				//! @param        なし
				//! @return       なし
				//! @note         --
				//------------------------------------------------------------------------------
				public void Rollback()
				{
				    foreach (var core in _coreList)
				    {
						core.Rollback();
				    }
				}

				//------------------------------------------------------------------------------
				//! @brief        クローズ処理
				//! @return       なし
				//! @note         --
				//------------------------------------------------------------------------------
				public void Close()
				{
				    foreach (var core in _coreList)
				    {
						core.Close();
				    }
					// After each core is closed, Dispose empties the list, so Count becomes 0 and
					// the indexer has nothing left to return.
					Dispose();
				}

				//------------------------------------------------------------------------------
				//! @brief        キャンセル
				//! @return       なし
				//! @note         --
				//------------------------------------------------------------------------------
				public void Cancel()
				{
				    foreach (var core in _coreList)
				    {
						core.Cancel();
				    }
				}
				#endregion
			}
}
