/*
 * Dialog that lists previously used mail addresses in an Xceed grid, with a view model it creates
 * itself. OK sets a true dialog result. AddSelectedAddressToString merges the grid's selected
 * addresses into a given address string through MailAddressUtility. A right-click on an unselected
 * row selects that row alone.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ElnoVan.ViewModel;
using ElnoVan.Common;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// MailHistoryWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MailHistoryWindow : Window
    {
        public MailHistoryWindow()
        {
            InitializeComponent();
            // The view model is created here rather than passed in, so each window instance gets
            // its own.
            this.DataContext = new MailHistoryWindowViewModel();
        }

        // ViewModel
        private MailHistoryWindowViewModel ViewModel
        {
            get
            {
                return this.DataContext as MailHistoryWindowViewModel;
            }
        }

        /// <summary>
        /// 当ウィンドウがLoadされた時の処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 1092:履歴
            listBoxMailList.Columns[0].Title = ElnoVan.Properties.Resources.Index1092;
            // Clears any selection so the dialog opens with no address chosen.
            listBoxMailList.SelectedItem = null;
        }



        /// <summary>
        /// 入力対象の文字列に、選択したアドレスを追記する。
        /// </summary>
        /// <param name="input">入力対象の文字列</param>
        /// <returns>出力文字列</returns>
        public string AddSelectedAddressToString(string input)
        {
            // 入力文字列をスペースとカンマで分割
            // スペースは入力されないように制御しているが、一応対応はしておく
            List<string> addrList = MailAddressUtility.Split(input);

            // The foreach casts each selected item to string, so grid items must be strings; no
            // duplicate check is made here.
            foreach (string addr in listBoxMailList.SelectedItems)
            {
                // リストに追加
                addrList.Add(addr);
            }

            // スペースとカンマでまとめて一つの文字列にする。
            return MailAddressUtility.Concatnate(addrList);
        }

        /// <summary>
        /// OKボタンが押下された場合の処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modally shown window closes it and makes ShowDialog return
            // true.
            this.DialogResult = true;
        }



        /// <summary>
        /// リストボックスの項目を選択状態とします。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataRow_listBoxMailList_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            //選択した時右クリックではSelectionChanged実行されず、SelectedItemの値も変化しない。
            //そこでここで処理を行うことで右クリックで選択時にドラッグ処理を有効とする
            DataRow dr = sender as DataRow;
            // An already selected row is left alone, so a right-click inside an existing multi-row
            // selection keeps it.
            if (dr != null && !dr.IsSelected)
            {
                DataGridControl gridControl = DataGridControl.GetDataGridContext(dr).DataGridControl;

                // マウスが右クリックされた行のインデックスを取得
                int index = gridControl.Items.IndexOf(gridControl.GetItemFromContainer(dr));
                // Clearing first and then setting the index leaves only the clicked row selected.
                gridControl.SelectedItems.Clear();
                gridControl.SelectedIndex = index;
            }
        }
    }
}
