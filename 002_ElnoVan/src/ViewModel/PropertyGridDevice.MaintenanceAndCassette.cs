/*
 * Declares part of PropertyGridDevice that holds consumable-part and paper-cassette readings as
 * plain auto-properties shown in an Xceed WPF PropertyGrid. Each group of rows shares one Category
 * key, and DisplayName keys repeat across groups: "Index945" labels the remaining rows, "Index948"
 * the replacement counts and "Index951" the base model numbers, with the C1 and C2 variants taking
 * the next keys in sequence. Remaining counts carry no ReadOnly attribute, so they can be edited;
 * the other rows are marked ReadOnly(true) and shown through ReadOnlyTextEditor. The setters are
 * auto-properties, so assigning a value from code raises no change notification from this code.
 */
using System.ComponentModel;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        #region Maintenance controls

        #region Liquid 

        /// <summary>
        /// Takes DisplayName key "Index953", the same key as OptimizerModelNumberC2, so both rows
        /// get the same label under different categories. ReadOnly(true) with ReadOnlyTextEditor
        /// leaves the row display-only.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2607")]
        [DisplayName("Index953")]
        [PropertyOrder(790)]
        [InfoType(InfoTypes.Event)]
        public string MaintenanceLiquidModelNumberC2 { get; set; }

        #endregion

        #region Optimizer

        /// <summary>
        /// Has no ReadOnly attribute, so the grid lets the user edit it. The value is written
        /// straight into the auto-property with no range check, and the int? type also allows null.
        /// </summary>
        [Category("Index2609")]
        [DisplayName("Index945")]
        [PropertyOrder(795)]
        [InfoType(InfoTypes.Event)]
        public int? OptimizerRemaining { get; set; }

        /// <summary>
        /// The C1 variant follows the base remaining count. Its DisplayName key "Index946" is the
        /// next one after "Index945".
        /// </summary>
        [Category("Index2609")]
        [DisplayName("Index946")]
        [PropertyOrder(796)]
        [InfoType(InfoTypes.Event)]
        public int? OptimizerRemainingC1 { get; set; }

        /// <summary>
        /// The C2 remaining count, with key "Index947" and order 797. It is the last editable row
        /// in this category, because from order 798 onward every optimizer row is read-only.
        /// </summary>
        [Category("Index2609")]
        [DisplayName("Index947")]
        [PropertyOrder(797)]
        [InfoType(InfoTypes.Event)]
        public int? OptimizerRemainingC2 { get; set; }

        /// <summary>
        /// The replacement count is an int? but is routed to ReadOnlyTextEditor rather than a
        /// numeric editor, so it is shown as text and cannot be changed in the grid.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2609")]
        [DisplayName("Index948")]
        [PropertyOrder(798)]
        [InfoType(InfoTypes.Event)]
        public int? OptimizerReplacements { get; set; }

        /// <summary>
        /// Order 799 keeps the C1 replacement count directly after the base count, with label key
        /// "Index949".
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2609")]
        [DisplayName("Index949")]
        [PropertyOrder(799)]
        [InfoType(InfoTypes.Event)]
        public int? OptimizerReplacementsC1 { get; set; }

        /// <summary>
        /// Closes the replacement counts. Its keys follow the same pattern: order 800 and label
        /// "Index950".
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2609")]
        [DisplayName("Index950")]
        [PropertyOrder(800)]
        [InfoType(InfoTypes.Event)]
        public int? OptimizerReplacementsC2 { get; set; }

        /// <summary>
        /// The model numbers are strings and come after all the counts in this category, at orders
        /// 801 to 803.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2609")]
        [DisplayName("Index951")]
        [PropertyOrder(801)]
        [InfoType(InfoTypes.Event)]
        public string OptimizerModelNumber { get; set; }

        /// <summary>
        /// The C1 model number, with label key "Index952".
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2609")]
        [DisplayName("Index952")]
        [PropertyOrder(802)]
        [InfoType(InfoTypes.Event)]
        public string OptimizerModelNumberC1 { get; set; }

        /// <summary>
        /// The C2 model number takes "Index953", the same label key as
        /// MaintenanceLiquidModelNumberC2.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2609")]
        [DisplayName("Index953")]
        [PropertyOrder(803)]
        [InfoType(InfoTypes.Event)]
        public string OptimizerModelNumberC2 { get; set; }


        #endregion

        #region Varnish

        /// <summary>
        /// The varnish group has a single read-only model-number row. Order 804 continues the
        /// numbering that follows the optimizer rows.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2612")]
        [DisplayName("Index951")]
        [PropertyOrder(804)]
        [InfoType(InfoTypes.Event)]
        public string VarnishModelNumber { get; set; }

        #endregion

        #region Rear ASF Roller

        /// <summary>
        /// The rear ASF roller group has an editable remaining count and a read-only replacement
        /// count, at orders 805 and 806, but no model-number row.
        /// </summary>
        [Category("Index1876")]
        [DisplayName("Index945")]
        [PropertyOrder(805)]
        [InfoType(InfoTypes.Event)]
        public int? RearASFRollerRemaining { get; set; }

        /// <summary>
        /// Read-only like every other replacement count. It uses the same "Index948" label, so the
        /// Category key is the only thing that tells these rows apart in the grid.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1876")]
        [DisplayName("Index948")]
        [PropertyOrder(806)]
        [InfoType(InfoTypes.Event)]
        public int? RearASFRollerReplacements { get; set; }


        #endregion

        #region Maintenance Roller 1

        /// <summary>
        /// Each maintenance roller group has the same three rows, each under its own Category key:
        /// an editable remaining count, a read-only replacement count and a read-only model number.
        /// </summary>
        [Category("Index941")]
        [DisplayName("Index945")]
        [PropertyOrder(807)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller1Remaining { get; set; }

        /// <summary>
        /// The replacement count for roller 1, at order 808.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index941")]
        [DisplayName("Index948")]
        [PropertyOrder(808)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller1Replacements { get; set; }

        /// <summary>
        /// The model number is a string shown as read-only text, at order 809.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index941")]
        [DisplayName("Index951")]
        [PropertyOrder(809)]
        [InfoType(InfoTypes.Event)]
        public string MaintenanceRoller1ModelNumber { get; set; }

        #endregion

        #region Maintenance Roller 2

        /// <summary>
        /// Roller 2 continues the orders at 810 to 812.
        /// </summary>
        [Category("Index942")]
        [DisplayName("Index945")]
        [PropertyOrder(810)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller2Remaining { get; set; }

        /// <summary>
        /// The read-only replacement count for roller 2.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index942")]
        [DisplayName("Index948")]
        [PropertyOrder(811)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller2Replacements { get; set; }

        /// <summary>
        /// The read-only model number for roller 2.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index942")]
        [DisplayName("Index951")]
        [PropertyOrder(812)]
        [InfoType(InfoTypes.Event)]
        public string MaintenanceRoller2ModelNumber { get; set; }

        #endregion

        #region Maintenance Roller 3

        /// <summary>
        /// From roller 3 on, each group starts at a multiple of ten (820, 830, 840), which leaves
        /// gaps between the groups.
        /// </summary>
        [Category("Index943")]
        [DisplayName("Index945")]
        [PropertyOrder(820)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller3Remaining { get; set; }

        /// <summary>
        /// The read-only replacement count for roller 3, at order 821.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index943")]
        [DisplayName("Index948")]
        [PropertyOrder(821)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller3Replacements { get; set; }

        /// <summary>
        /// The read-only model number for roller 3, at order 822.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index943")]
        [DisplayName("Index951")]
        [PropertyOrder(822)]
        [InfoType(InfoTypes.Event)]
        public string MaintenanceRoller3ModelNumber { get; set; }

        #endregion

        #region Maintenance Roller 4

        /// <summary>
        /// Roller 4 uses orders 830 to 832.
        /// </summary>
        [Category("Index944")]
        [DisplayName("Index945")]
        [PropertyOrder(830)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller4Remaining { get; set; }

        /// <summary>
        /// The read-only replacement count for roller 4.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index944")]
        [DisplayName("Index948")]
        [PropertyOrder(831)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller4Replacements { get; set; }

        /// <summary>
        /// The read-only model number for roller 4.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index944")]
        [DisplayName("Index951")]
        [PropertyOrder(832)]
        [InfoType(InfoTypes.Event)]
        public string MaintenanceRoller4ModelNumber { get; set; }

        #endregion

        #region Maintenance Roller 5

        /// <summary>
        /// Roller 5 uses orders 840 to 842, the same values as the cyan developing unit. The two
        /// groups sit under different Category keys.
        /// </summary>
        [Category("Index2690")]
        [DisplayName("Index945")]
        [PropertyOrder(840)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller5Remaining { get; set; }

        /// <summary>
        /// The read-only replacement count for roller 5.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2690")]
        [DisplayName("Index948")]
        [PropertyOrder(841)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRoller5Replacements { get; set; }

        /// <summary>
        /// The read-only model number for roller 5.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2690")]
        [DisplayName("Index951")]
        [PropertyOrder(842)]
        [InfoType(InfoTypes.Event)]
        public string MaintenanceRoller5ModelNumber { get; set; }

        #endregion

        #region Maintenance Roller HC

        /// <summary>
        /// The HC roller restarts the orders at 1 to 3. These low values only rank its three rows
        /// against each other inside category "Index2098".
        /// </summary>
        [Category("Index2098")]
        [DisplayName("Index945")]
        [PropertyOrder(1)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRollerHCRemaining { get; set; }

        /// <summary>
        /// The read-only replacement count, at order 2.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2098")]
        [DisplayName("Index948")]
        [PropertyOrder(2)]
        [InfoType(InfoTypes.Event)]
        public int? MaintenanceRollerHCReplacements { get; set; }

        /// <summary>
        /// The read-only model number, at order 3.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2098")]
        [DisplayName("Index951")]
        [PropertyOrder(3)]
        [InfoType(InfoTypes.Event)]
        public string MaintenanceRollerHCModelNumber { get; set; }
        #endregion

        #region ADF Roller

        /// <summary>
        /// The ADF roller group repeats the three-row layout, also at orders 1 to 3, under its own
        /// Category key.
        /// </summary>
        [Category("Index2099")]
        [DisplayName("Index945")]
        [PropertyOrder(1)]
        [InfoType(InfoTypes.Event)]
        public int? ADFRollerRemaining { get; set; }

        /// <summary>
        /// The read-only replacement count for the ADF roller.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2099")]
        [DisplayName("Index948")]
        [PropertyOrder(2)]
        [InfoType(InfoTypes.Event)]
        public int? ADFRollerReplacements { get; set; }

        /// <summary>
        /// The read-only model number for the ADF roller.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2099")]
        [DisplayName("Index951")]
        [PropertyOrder(3)]
        [InfoType(InfoTypes.Event)]
        public string ADFRollerModelNumber { get; set; }
        #endregion

        #region Cyan developing Unit

        /// <summary>
        /// The four colour developing-unit groups copy the roller layout, starting at orders 840,
        /// 850, 860 and 870.
        /// </summary>
        [Category("Index1872")]
        [DisplayName("Index945")]
        [PropertyOrder(840)]
        [InfoType(InfoTypes.Event)]
        public int? CyanDevelopingUnitRemaining { get; set; }

        /// <summary>
        /// The read-only replacement count for cyan.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1872")]
        [DisplayName("Index948")]
        [PropertyOrder(841)]
        [InfoType(InfoTypes.Event)]
        public int? CyanDevelopingUnitReplacements { get; set; }

        /// <summary>
        /// The read-only model number for cyan.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1872")]
        [DisplayName("Index951")]
        [PropertyOrder(842)]
        [InfoType(InfoTypes.Event)]
        public string CyanDevelopingUnitModelNumber { get; set; }

        #endregion

        #region Magenta developing Unit

        /// <summary>
        /// The magenta group, at orders 850 to 852.
        /// </summary>
        [Category("Index1873")]
        [DisplayName("Index945")]
        [PropertyOrder(850)]
        [InfoType(InfoTypes.Event)]
        public int? MagentaDevelopingUnitRemaining { get; set; }

        /// <summary>
        /// The read-only replacement count for magenta.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1873")]
        [DisplayName("Index948")]
        [PropertyOrder(851)]
        [InfoType(InfoTypes.Event)]
        public int? MagentaDevelopingUnitReplacements { get; set; }

        /// <summary>
        /// The read-only model number for magenta.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1873")]
        [DisplayName("Index951")]
        [PropertyOrder(852)]
        [InfoType(InfoTypes.Event)]
        public string MagentaDevelopingUnitModelNumber { get; set; }

        #endregion

        #region Yellow developing Unit

        /// <summary>
        /// The yellow group, at orders 860 to 862.
        /// </summary>
        [Category("Index1874")]
        [DisplayName("Index945")]
        [PropertyOrder(860)]
        [InfoType(InfoTypes.Event)]
        public int? YellowDevelopingUnitRemaining { get; set; }

        /// <summary>
        /// The read-only replacement count for yellow.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1874")]
        [DisplayName("Index948")]
        [PropertyOrder(861)]
        [InfoType(InfoTypes.Event)]
        public int? YellowDevelopingUnitReplacements { get; set; }

        /// <summary>
        /// The read-only model number for yellow.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1874")]
        [DisplayName("Index951")]
        [PropertyOrder(862)]
        [InfoType(InfoTypes.Event)]
        public string YellowDevelopingUnitModelNumber { get; set; }

        #endregion

        #region Black developing Unit

        /// <summary>
        /// The black group, at orders 870 to 872.
        /// </summary>
        [Category("Index1875")]
        [DisplayName("Index945")]
        [PropertyOrder(870)]
        [InfoType(InfoTypes.Event)]
        public int? BlackDevelopingUnitRemaining { get; set; }

        /// <summary>
        /// The read-only replacement count for black.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1875")]
        [DisplayName("Index948")]
        [PropertyOrder(871)]
        [InfoType(InfoTypes.Event)]
        public int? BlackDevelopingUnitReplacements { get; set; }

        /// <summary>
        /// The read-only model number for black.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1875")]
        [DisplayName("Index951")]
        [PropertyOrder(872)]
        [InfoType(InfoTypes.Event)]
        public string BlackDevelopingUnitModelNumber { get; set; }

        #endregion

        #region Transport Belt 

        /// <summary>
        /// The transport belt uses orders 1 to 3, like the HC and ADF groups. Its remaining count
        /// is editable.
        /// </summary>
        [Category("Index2097")]
        [DisplayName("Index945")]
        [PropertyOrder(1)]
        [InfoType(InfoTypes.Event)]
        public int? TransportBeltRemaining { get; set; }

        /// <summary>
        /// The read-only replacement count for the transport belt.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2097")]
        [DisplayName("Index948")]
        [PropertyOrder(2)]
        [InfoType(InfoTypes.Event)]
        public int? TransportBeltReplacements { get; set; }

        /// <summary>
        /// The read-only model number for the transport belt.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2097")]
        [DisplayName("Index951")]
        [PropertyOrder(3)]
        [InfoType(InfoTypes.Event)]
        public string TransportBeltModelNumber { get; set; }

        #endregion

        #region Cassette 1

        /// <summary>
        /// Every cassette row is a read-only string, so the grid shows whatever text is assigned,
        /// with no numeric formatting or validation. "Index2222" labels the paper size.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1384")]
        [DisplayName("Index2222")]
        [PropertyOrder(1)]
        [InfoType(InfoTypes.Event)]
        public string Cassette1PaperSize { get; set; }

        /// <summary>
        /// Unlike the consumable remaining counts, this is a string and read-only. It still uses
        /// the shared "Index945" label.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1384")]
        [DisplayName("Index945")]
        [PropertyOrder(2)]
        [InfoType(InfoTypes.Event)]
        public string Cassette1PaperRemaining { get; set; }

        #endregion

        #region Cassette 2

        /// <summary>
        /// Cassette 2 repeats the cassette 1 layout under its own Category key.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1385")]
        [DisplayName("Index2222")]
        [PropertyOrder(1)]
        [InfoType(InfoTypes.Event)]
        public string Cassette2PaperSize { get; set; }

        /// <summary>
        /// The read-only remaining text for cassette 2, at order 2.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1385")]
        [DisplayName("Index945")]
        [PropertyOrder(2)]
        [InfoType(InfoTypes.Event)]
        public string Cassette2PaperRemaining { get; set; }

        #endregion

        #region Cassette 3 

        /// <summary>
        /// Cassette 3 has only a paper-size row in this group, at order 1.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index1386")]
        [DisplayName("Index2222")]
        [PropertyOrder(1)]
        [InfoType(InfoTypes.Event)]
        public string Cassette3PaperSize { get; set; }
        #endregion
        #endregion
    }
}
