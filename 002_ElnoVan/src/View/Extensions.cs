/*
 * Provides two extension methods that find the nearest object of a given type by climbing from a
 * starting element toward the root, one along the visual tree and one along the logical tree.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Xceed.Wpf.DataGrid;
using System.Windows.Threading;

namespace ElnoVan.View
{
    /// <summary>
    /// 拡張メソッド郡
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// ビジュアルツリーから指定したタイプのオブジェクトを取得する
        /// (Window、テンプレート内の取得用)
        /// </summary>
        /// <typeparam name="T">取得するオブジェクトの型</typeparam>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>取得したオブジェクト</returns>
        public static T GetVisualObject<T>(this DependencyObject dependencyObject) where T : class
        {
            // The start object itself counts as a match, and reaching the root yields null, so
            // callers get null when no ancestor of type T exists.
            if (dependencyObject is T || dependencyObject == null)
            {
                return (dependencyObject as T);
            }
            return GetVisualObject<T>(VisualTreeHelper.GetParent(dependencyObject));
        }

        /// <summary>
        /// ロジカルツリーから指定したタイプのオブジェクトを取得する
        /// (DataGridRow、DataGridCell等の取得用)
        /// </summary>
        /// <typeparam name="T">取得するオブジェクトの型</typeparam>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>取得したオブジェクト</returns>
        public static T GetLogicalObject<T>(this DependencyObject dependencyObject) where T : class
        {
            if (dependencyObject is T || dependencyObject == null)
            {
                return (dependencyObject as T);
            }
            // Recursion depth equals the number of parents climbed before a match or the root is
            // reached.
            return GetLogicalObject<T>(LogicalTreeHelper.GetParent(dependencyObject));
        }
    }
}
