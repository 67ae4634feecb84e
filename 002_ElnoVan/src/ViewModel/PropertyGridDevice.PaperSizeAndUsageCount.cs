/*
 * Declares, as one part of the partial class PropertyGridDevice, a set of nullable integer page
 * counters that an Xceed WPF Toolkit PropertyGrid shows as locked rows. Every property carries the
 * same stack of attributes: ReadOnly plus a ReadOnlyTextEditor editor to block editing in the
 * grid, Category and DisplayName key strings that group and label the row, a PropertyOrder that
 * fixes its position, and an InfoType tag that is e_GetInfo.ACQUIRE_PRTCNT_STATUS on every
 * property here. Counters are grouped by paper size inside the region, and by printer, copy, fax,
 * other and standard-interface usage after it. The properties hold no logic: each stays null until
 * other code assigns it.
 */
using System.ComponentModel;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        #region ご利用枚数
        /// <summary>
        /// A6 group, all under Category key Index1176 with orders 513 to 518. Unlike the later
        /// paper groups it has no total, mono or color row and starts directly with the simplex and
        /// duplex split. ReadOnly(true) only stops edits from the grid; the public setter still
        /// lets code assign the count.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1176")]
        [DisplayName("Index1168")]
        [PropertyOrder(513)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? A6HagakiSimplexPages { get; set; }
        /// <summary>
        /// Display-name keys repeat across groups: Index1169 also labels B4LegalDuplexPages and
        /// B5DuplexPages. Rows that share a label are told apart only by their Category key, so
        /// changing a key's text changes every group that uses it.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1176")]
        [DisplayName("Index1169")]
        [PropertyOrder(514)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? A6HagakiDuplexPages { get; set; }
        /// <summary>
        /// Key numbers do not decide row order: Index1166 appears after Index1168 and Index1169
        /// because its PropertyOrder, 515, is higher than 513 and 514.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1176")]
        [DisplayName("Index1166")]
        [PropertyOrder(515)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? A6HagakiSimplexMonoPages { get; set; }
        /// <summary>
        /// Simplex mono and simplex color use Index1166 and Index1167 here and in every later paper
        /// group, so a new group should reuse the same pair to keep its labels consistent.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1176")]
        [DisplayName("Index1167")]
        [PropertyOrder(516)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? A6HagakiSimplexColorPages { get; set; }
        /// <summary>
        /// Index1223 and Index1224 label duplex mono and duplex color in each paper group.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1176")]
        [DisplayName("Index1223")]
        [PropertyOrder(517)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? A6HagakiDuplexMonoPages { get; set; }
        /// <summary>
        /// A6 ends at order 518 and B4 starts at 530, so 519 to 529 are free for a new A6 row
        /// without renumbering anything.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1176")]
        [DisplayName("Index1224")]
        [PropertyOrder(518)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? A6HagakiDuplexColorPages { get; set; }


        // ******** B4(リーガル)紙 ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index885")]
        [PropertyOrder(530)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalTotalPages { get; set; }
        /// <summary>
        /// B4 opens with B4LegalTotalPages (Index885, order 530), followed by mono and color. Mono
        /// uses Index887 and is placed before color's Index886, the same arrangement as in every
        /// later group.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index887")]
        [PropertyOrder(531)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalMonoPages { get; set; }
        /// <summary>
        /// Nothing ties the total to its parts. Each auto-property accepts any int or null on its
        /// own, so Total 10, Mono 4 and Color 3 stay exactly as assigned.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index886")]
        [PropertyOrder(532)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalColorPages { get; set; }
        /// <summary>
        /// Matching split rows sit 20 orders apart from group to group: SimplexPages is 513 for A6,
        /// 533 for B4, 553 for B5 and 573 for Others.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index1168")]
        [PropertyOrder(533)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalSimplexPages { get; set; }
        /// <summary>
        /// Duplex count, order 534, directly after the simplex row.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index1169")]
        [PropertyOrder(534)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalDuplexPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index1166")]
        [PropertyOrder(535)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalSimplexMonoPages { get; set; }
        /// <summary>
        /// Order 536, Index1167 as in the A6 group.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index1167")]
        [PropertyOrder(536)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalSimplexColorPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index1223")]
        [PropertyOrder(537)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalDuplexMonoPages { get; set; }
        /// <summary>
        /// Last B4 row at 538. The free range 539 to 549 lies before B5 begins at 550.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1177")]
        [DisplayName("Index1224")]
        [PropertyOrder(538)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B4LegalDuplexColorPages { get; set; }


        // ******** B5以下 ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index885")]
        [PropertyOrder(550)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5TotalPages { get; set; }
        /// <summary>
        /// B5 group under Category key Index1181, with the same nine-row layout as B4 and orders
        /// 550 to 558.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index887")]
        [PropertyOrder(551)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5MonoPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index886")]
        [PropertyOrder(552)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5ColorPages { get; set; }
        /// <summary>
        /// Order 553, twenty above B4SimplexPages at 533.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index1168")]
        [PropertyOrder(553)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5SimplexPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index1169")]
        [PropertyOrder(554)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5DuplexPages { get; set; }
        /// <summary>
        /// Index1166 again, now under Index1181.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index1166")]
        [PropertyOrder(555)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5SimplexMonoPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index1167")]
        [PropertyOrder(556)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5SimplexColorPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index1223")]
        [PropertyOrder(557)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5DuplexMonoPages { get; set; }
        /// <summary>
        /// Last B5 row at 558, which leaves 559 to 569 free before the Others group.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1181")]
        [DisplayName("Index1224")]
        [PropertyOrder(558)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? B5DuplexColorPages { get; set; }


        // ******** その他(消耗品利用) ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index885")]
        [PropertyOrder(570)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersTotalPages { get; set; }
        /// <summary>
        /// Others group under Category key Index1182, orders 570 to 578, with the same nine rows as
        /// B4 and B5.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index887")]
        [PropertyOrder(571)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersMonoPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index886")]
        [PropertyOrder(572)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersColorPages { get; set; }
        /// <summary>
        /// Order 573 follows the 20-step pattern of the other paper groups.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index1168")]
        [PropertyOrder(573)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersSimplexPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index1169")]
        [PropertyOrder(574)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersDuplexPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index1166")]
        [PropertyOrder(575)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersSimplexMonoPages { get; set; }
        /// <summary>
        /// Order 576 with Index1167.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index1167")]
        [PropertyOrder(576)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersSimplexColorPages { get; set; }
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index1223")]
        [PropertyOrder(577)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersDuplexMonoPages { get; set; }
        /// <summary>
        /// Last property inside the region. Order 579 is the only free slot before the usage groups
        /// start at 580. The region only folds the code in the editor; it does not affect how the
        /// grid orders or groups rows.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1182")]
        [DisplayName("Index1224")]
        [PropertyOrder(578)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? OthersDuplexColorPages { get; set; }
        #endregion  // ご利用枚数


        // ******** 印刷枚数 ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1877")]
        [DisplayName("Index885")]
        [PropertyOrder(580)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsagePrinterTotalPages { get; set; }
        /// <summary>
        /// Each usage group has just three rows, total, mono and color, reusing the keys Index885,
        /// Index887 and Index886 from the paper groups but under its own Category key, here
        /// Index1877.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1877")]
        [DisplayName("Index887")]
        [PropertyOrder(581)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsagePrinterMonoPages { get; set; }
        /// <summary>
        /// Orders 580 to 594 run without gaps across the five usage groups. A fourth printer row
        /// given 583 would share that order with UsageCopyTotalPages, so adding rows here means
        /// shifting later values.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1877")]
        [DisplayName("Index886")]
        [PropertyOrder(582)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsagePrinterColorPages { get; set; }


        // ******** コピー枚数 ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1878")]
        [DisplayName("Index885")]
        [PropertyOrder(583)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageCopyTotalPages { get; set; }
        /// <summary>
        /// Copy group, Category key Index1878, orders 583 to 585.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1878")]
        [DisplayName("Index887")]
        [PropertyOrder(584)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageCopyMonoPages { get; set; }
        /// <summary>
        /// Last copy row at 585; the fax group follows at 586.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1878")]
        [DisplayName("Index886")]
        [PropertyOrder(585)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageCopyColorPages { get; set; }


        // ******** ファクスによる通信枚数 ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1879")]
        [DisplayName("Index885")]
        [PropertyOrder(586)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageFaxTotalPages { get; set; }
        /// <summary>
        /// Fax group, Category key Index1879, orders 586 to 588.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1879")]
        [DisplayName("Index887")]
        [PropertyOrder(587)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageFaxMonoPages { get; set; }
        /// <summary>
        /// As in every group, null marks a counter that no code has assigned yet, separate from a
        /// real count of 0.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1879")]
        [DisplayName("Index886")]
        [PropertyOrder(588)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageFaxColorPages { get; set; }


        // ******** その他 ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1880")]
        [DisplayName("Index885")]
        [PropertyOrder(589)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageOtherTotalPages { get; set; }
        /// <summary>
        /// Other-usage group, Category key Index1880, orders 589 to 591, separate from the
        /// Index1182 Others paper group despite the similar name.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1880")]
        [DisplayName("Index887")]
        [PropertyOrder(590)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageOtherMonoPages { get; set; }
        /// <summary>
        /// Order 591 ends the other-usage group.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1880")]
        [DisplayName("Index886")]
        [PropertyOrder(591)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageOtherColorPages { get; set; }


        // ******** 標準インターフェース ********
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2503")]
        [DisplayName("Index885")]
        [PropertyOrder(592)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageSTDInterfaceTotalPages { get; set; }
        /// <summary>
        /// Standard-interface group, Category key Index2503, orders 592 to 594.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2503")]
        [DisplayName("Index887")]
        [PropertyOrder(593)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageSTDInterfaceMonoPages { get; set; }
        /// <summary>
        /// Order 594 is the highest PropertyOrder among these properties. A row added after it can
        /// take 595 without renumbering.
        /// </summary>
        [ReadOnly(true)]  // 編集禁止
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2503")]
        [DisplayName("Index886")]
        [PropertyOrder(594)]
        [InfoType(e_GetInfo.ACQUIRE_PRTCNT_STATUS)]
        public int? UsageSTDInterfaceColorPages { get; set; }

    }
}
