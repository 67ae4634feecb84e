/*
 * Builds one AddTypeInfo row for each device passed in, each starting as ReAdd, and exposes the
 * rows through SelectorResult so the user can choose, device by device, whether to skip, retry or
 * replace it. AddTypeSelector supplies the resource text shown for each choice. OK closes the
 * dialog with DialogResult true, after which the caller reads the choices from SelectorResult.
 */
using ElnoVan.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
	public partial class ConfirmAddType : Window
	{
		private ObservableCollection<AddTypeInfo> _devices;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConfirmAddType(Window view, ICollection<Mivolix.EDAdmin.ComLib.Dto.Device.Device> src)
		{
			// Owner is set before InitializeComponent, and Title is then taken from
			// BindDataManager, overriding any title set in markup.
			this.Owner = view;
			InitializeComponent();

			this.Title = BindDataManager.Instance.ApplicationTitle;

			// デバイスとの重複判定で選択肢を提示したいため、デバイスの属性を選択肢追加するための属性に変換して保持する.
			var convert = src
				.Select(p => new AddTypeInfo
											{
												AddType = AddType.ReAdd,
												ModelName = p.ModelName,
												MacAddress = ViewModel.MainViewModel.GetMAC(p.Mac),
												DeviceId = p.DeviceId,
												SerialNumber = p.Sn
											});

			// Each row carries the MAC as formatted by MainViewModel.GetMAC and the serial number
			// from Sn. An empty source gives an empty collection rather than null.
			_devices = convert != null && convert.Count() > 0
						? new ObservableCollection<AddTypeInfo>(convert)
						: new ObservableCollection<AddTypeInfo>();
		}

		/// <summary>
		/// どの選択肢が選ばれているかの閲覧用文字列
		/// </summary>
		public Dictionary<AddType, string> AddTypeSelector
		{
			get
			{
				// Returns the static table shared by all dialogs, which holds one entry for each
				// of the three AddType members.
				return _addTypeSelector;
			}
		}

		/// <summary>
		/// デバイスを追加するための判断情報を格納している項目へのアクセッサ
		/// </summary>
		public ObservableCollection<AddTypeInfo> SelectorResult
		{
			get
			{
				return _devices;
			}
			set
			{
				_devices = value;
			}
		}

		/// <summary>
		/// デバイスを追加するための判断情報のクラス
		/// </summary>
		public class AddTypeInfo
		{
			/// <summary>
			/// 追加方法
			/// </summary>
			public AddType AddType { get; set; }
			/// <summary>
			/// 追加するデバイスのモデル名
			/// </summary>
			public string ModelName { get; set; }
			/// <summary>
			/// 追加するデバイスのMacアドレス
			/// </summary>
			public string MacAddress { get; set; }
			/// <summary>
			/// 追加するデバイスのデバイスID
			/// </summary>
			public string DeviceId { get; set; }
			/// <summary>
			/// 追加するデバイスのシリアルNo
			/// </summary>
			public string SerialNumber { get; set; }
		}

		// どの選択肢を選んだかを保持するための型
		public enum AddType
		{
			NotAdd = 0,		// 追加しない
			/// <summary>
			/// NotAdd and ReAdd are fixed at 0 and 1; Replace follows as 2.
			/// </summary>
			ReAdd = 1,		// 再試行
			Replace,		// 置き換える
		}

		// どの選択肢が選ばれているかを判断するための、対応する値と文字列を定義した辞書
		private static Dictionary<AddType, string> _addTypeSelector = new Dictionary<AddType, string>()
		{
			{AddType.NotAdd, Properties.Resources.Index1211}, {AddType.ReAdd, Properties.Resources.Index1212},
			{AddType.Replace, Properties.Resources.Index1213},
		};

		/// <summary>
		/// 上部のOKボタン押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}
	}
}
