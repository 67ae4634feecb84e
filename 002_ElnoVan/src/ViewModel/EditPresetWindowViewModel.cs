/*
 * Lets the user reorder and delete the preset views and choose the start-up view, working on an
 * edit list built from BindDataManager.Instance.CustomViewList. Delete, DeleteByID, Up, Down and
 * SetAsDefault only change EditCustomViewList. Nothing reaches storage until Commmit compares the
 * two lists, deletes and saves views, and stores the view order and the default view in
 * OptionSettings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;
using ElnoVan.ViewModel.BindData;

using Mivolix.EDAdmin.ComLib.Dto.Device;

namespace ElnoVan.ViewModel
{
    class EditPresetWindowViewModel : Common.ViewModelBase
    {
        #region public
        #region common
        public EditPresetWindow View { get; set; }

        public EditPresetWindowViewModel()
        {
            EditCustomViewList = new PresetViewDataList(BindDataManager.Instance.CustomViewList);
            // The default mark is taken from OptionSettings' View.DefaultView.
            EditCustomViewList.SetDefaultViewID(OptionSettings.GetInstance().View.DefaultView);
        }
        #endregion common

        #region viewlist
        public PresetViewDataList EditCustomViewList { get; set; }

        /// <summary>
        /// プリセット削除
        /// </summary>
        /// <param name="name">プリセット名</param>
        public void Delete(string name)
        {
            // Reserved names cannot be deleted. When the default view is deleted, the default ID
            // is set to "-1" before the removal.
            if (PresetViewUtility.IsReservedName(name) == false)
            {
                PresetViewData view = this.EditCustomViewList.GetByName(name);
                if (view != null)
                {
                    if (view.IsDefault)
                    {
                        this.EditCustomViewList.SetDefaultViewID("-1");
                    }
                    this.EditCustomViewList.Remove(view);
                }
            }
        }

        /// <summary>
        /// プリセットをIDで削除
        /// </summary>
        /// <param name="id"></param>
        public void DeleteByID(string id)
        {
            // Unlike Delete, this performs no reserved-name check.
            PresetViewData view = this.EditCustomViewList.GetByID(id);
            if (view != null)
            {
                if (view.IsDefault)
                {
                    this.EditCustomViewList.SetDefaultViewID("-1");
                }
                this.EditCustomViewList.Remove(view);
            }
        }

        public void Rename(string newName, string oldName)
        {
        }
        /// <summary>
        /// プリセットを上に
        /// </summary>
        /// <param name="name"></param>
        public void Up(string name)
        {
            int index = this.EditCustomViewList.IndexOf(this.EditCustomViewList.GetByName(name));
            // When index is 0 or negative, index - 1 is below zero and nothing moves.
            if ((index - 1) >= 0)
            {
                this.EditCustomViewList.Move(index, index - 1);
            }
        }

        /// <summary>
        /// プリセットを下に
        /// </summary>
        /// <param name="name"></param>
        public void Down(string name)
        {
            int index = this.EditCustomViewList.IndexOf(this.EditCustomViewList.GetByName(name));
            // Moves only when the name was found and the view is not already last.
            if (index != -1 && (index + 1) < this.EditCustomViewList.Count)
            {
                this.EditCustomViewList.Move(index, index + 1);
            }
        }

        /// <summary>
        /// 初期表示プリセットの変更
        /// </summary>
        /// <param name="id"></param>
        public void SetAsDefault(string id)
        {
            this.EditCustomViewList.SetDefaultViewID(id);
        }


        /// <summary>
        /// 編集結果をコミットする
        /// </summary>
        public void Commmit()
        {
            var isSuccess = true;

            var deleteList = new List<string>();

            // Views that are in the shared list but whose ID is missing from the edit list are the
            // ones deleted in this session.
            foreach (var view in BindDataManager.Instance.CustomViewList)
            {
                if (EditCustomViewList.GetByID(view.ID) == null)
                {
                    deleteList.Add(view.ID);
                }
            }

            foreach (var deleteID in deleteList)
            {
                // A failed delete marks the commit as failed, but the loop continues with the
                // rest.
                if (PresetSubViewModel.DBDeletePresetViewData(BindDataManager.Instance.CustomViewList.GetByID(deleteID)) == false)
                {
                    isSuccess = false;
                }
            }

            foreach (var view in EditCustomViewList)
            {
                // Views with the IDs "BasicView" and "LFPView" are not saved. Every other view is
                // written, and the first failure stops the remaining saves.
                if (view.ID != "BasicView" && view.ID != "LFPView")
                {
                    if (PresetSubViewModel.DBSetViewData(view) == false)
                    {
                        isSuccess = false;
                        break;
                    }
                }
            }

            // One error box covers all failures; the order and default below are stored even when
            // saving failed.
            if (isSuccess == false)
            {
                MessageBox.Show(View, Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);

            }

            // The new order is applied to the shared list and also stored in OptionSettings
            // together with the default ID, and then the settings are written out.
            BindDataManager.Instance.CustomViewList.SetViewOrder(EditCustomViewList.ExportViewOrder());

            OptionSettings.GetInstance().View.DefaultView = EditCustomViewList.GetDefaultViewID();
            OptionSettings.GetInstance().View.ViewOrder = EditCustomViewList.ExportViewOrder();

            PresetSubViewModel.WriteOptionSettings();
        }
        #endregion viewlist
        #endregion public
    }
}
