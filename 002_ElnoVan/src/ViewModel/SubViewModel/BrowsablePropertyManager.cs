using System.Collections.Generic;

namespace ElnoVan.ViewModel.SubViewModel
{
	/// <summary>
	/// 起動時にデバイスアプリ側で非表示にしたいデバイス属性(プロパティ)のリスト
	/// 新機能追加時に、非表示にしたいデバイス属性があれば、下記クラスにユニークなキーを登録すると、自動抽出対象から除外される。
	/// </summary>
	public sealed class BrowsablePropertyManager
	{
		/// <summary>
		/// シングルトンパターンのインスタンス保持用フィールド
		/// </summary>
		private static volatile BrowsablePropertyManager m_Instance = null;

		/// <summary>
		/// インスタンス作成処理の排他制御オブジェクト
		/// </summary>
		private static object m_SyncRoot = new object();

		/// <summary>
		/// HashSet追加時の排他制御オブジェクト
		/// </summary>
		private static object m_LockHashSet = new object();

		/// <summary>
		/// デバイスアプリで非表示にしたいデバイス属性名を保持するハッシュセット
		/// </summary>
		private HashSet<string> m_Properties = new HashSet<string>();

		/// <summary>
		/// Singletonimplementation
		/// </summary>
		private BrowsablePropertyManager() { }

		/// <summary>
		/// Singleton Instance
		/// </summary>
		public static BrowsablePropertyManager Instance
		{
			get
			{
				// Double-checked locking; volatile makes the fully built instance visible to other
				// threads.
				if (m_Instance == null)
				{
					lock (m_SyncRoot)
					{
						if (m_Instance == null)
						{
							m_Instance = new BrowsablePropertyManager();
						}
					}
				}
				return m_Instance;
			}
		}

		/// <summary>
		/// ハッシュセットに次で指定した文字列が格納されているを確認.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public bool IsBrowsableProperty(string propertyName)
		{
			lock (m_LockHashSet)
			{
				// A null name makes HashSet.Contains return false rather than throw.
				if (m_Properties.Contains(propertyName))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// ハッシュセットに文字列をセット
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public bool AddProperty(string propertyName)
		{
			lock (m_LockHashSet)
			{
				// Null is rejected before it reaches the set; Add returns false for a duplicate.
				if (propertyName == null)
				{
					return false;
				}
				return m_Properties.Add(propertyName);
			}
		}

		/// <summary>
		/// ハッシュセットから次で指定した文字列を削除
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public bool RemoveProperty(string propertyName)
		{
			lock (m_LockHashSet)
			{
				if (propertyName == null)
				{
					return false;
				}
				return m_Properties.Remove(propertyName);
			}
		}

		/// <summary>
		/// ハッシュセットをClearする。
		/// </summary>
		public void ClearProperties()
		{
			lock (m_LockHashSet)
			{
				m_Properties.Clear();
			}
		}

	}
}
